using System;

namespace Models
{
    /// <summary>
    /// Holds slider values for the colour adjustments and is marked Serializable so it can be
    /// stored as a whole. Reset clears everything except AutoAdjValue.
    /// </summary>
    [Serializable]
    public class ColorAdjPar
    {
        /// <summary>
        /// 反选
        /// </summary>
        public bool IsAutoBrightLever { get; set; }

        /// <summary>
        /// 自动补光
        /// </summary>
        public int AutoAdjValue { get; set; }
        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdlCyanRed { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdlMagentaGreen { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdlYellowBlue { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdmCyanRed { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdmMagentaGreen { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdmYellowBlue { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdhCyanRed { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdhMagentaGreen { get; set; }

        /// <summary>
        /// 色彩平衡
        /// </summary>
        public int CdhYellowBlue { get; set; }

        /// <summary>
        /// 色彩平衡保持亮度
        /// </summary>
        public bool IsCdKeepLight { get; set; }

        /// <summary>
        /// 亮度
        /// </summary>
        public int Brightness { get; set; }
        /// <summary>
        /// 对比度
        /// </summary>
        public int ContrastUi { get; set; }
        /// <summary>
        /// 对比度
        /// </summary>
        public double GetUseContrast { get { return (ContrastUi + 100) / 100.0; } }

        /// <summary>
        /// 色相
        /// </summary>
        public int HueDelta { get; set; }

        /// <summary>
        /// 饱和度
        /// </summary>
        public int SaturationScaleUi { get; set; }
        /// <summary>
        /// 饱和度[0,2]
        /// </summary>
        public double GetUseSaturationScale
        {
            // Shifts the UI value by 100 and divides by 100.0 so the result stays fractional: -100
            // gives 0, 0 gives 1.0 (unchanged), 100 gives 2.0. Nothing here clamps the input, so
            // UI values outside -100..100 fall outside [0,2].
            get { return (SaturationScaleUi + 100) / 100.0; }
        }
        /// <summary>
        /// 清空调整值
        /// </summary>
        public void Reset()
        {
            // Zero is the neutral UI value; the scale getters turn it into 1.0.
            SaturationScaleUi = HueDelta = 0;
            // AutoAdjValue is not in this chain, so it keeps its value across Reset.
            ContrastUi = CdmYellowBlue = CdmMagentaGreen = CdmCyanRed = CdlYellowBlue = CdlMagentaGreen = CdlCyanRed = CdhYellowBlue = CdhMagentaGreen = CdhCyanRed = Brightness = 0;
            IsCdKeepLight = false;
            IsAutoBrightLever = false;
        }
    }
}
