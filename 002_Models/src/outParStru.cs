/*
 * A serializable bag of output settings (path, size, dpi, naming, cutting, color adjustment,
 * background replacement, layout and compression) that other code fills in and reads; it has no
 * behavior of its own, and only its constructor assigns starting values.
 */
using System;

namespace Models
{
     /// <summary>
     /// Binary-style serializers that honor this attribute store the public fields and the auto
     /// properties' backing fields together, so renaming members can break reading data stored
     /// earlier.
     /// </summary>
     [Serializable]
    public class outParStru
    {
        public string outPath { get; set; }

        public float horizontalPercent;
        public float verticalPercent;
        public int outSizeW;
        public int outSizeH;

        public int dpi;

        public string nameBefore { get; set; }

        public string nameAfter { get; set; }

        public int outRdoIndex { get; set; }

        public int outCmbIndex { get; set; }

        public bool IsEllipse;

        public int EllipEmergenceDis;

        public bool IsCorrectionAngle { get; set; }

        /// <summary>
        /// Nullable, so it has a third state; it stays null unless assigned.
        /// </summary>
        public bool? IsAutoCut { get; set; }

        public bool isPerMode { get; set; }

        public ushort CutMode { get; set; }
        public bool IsShowHeadLine { get; set; }

        public float HeadHeight { get; set; }

        public float SideDis { get; set; }

        public bool IsComplementColor { get; set; }

        public bool IsMode2UseWide { get; set; }

        public bool IsUseColorAdj { get; set; }

        public bool IsUseBeauty { get; set; }

        public int BeautyValue { get; set; }

        /// <summary>
        /// Reference-typed, so it is null until a caller assigns it, just like replacePar.
        /// </summary>
        public ColorAdjPar AdjPar { get; set; }

        public bool IsUseRepBg { get; set; }

        public ReplacePar replacePar { get; set; }

        public ushort LayoutId { get; set; }

        public float OutSpaceW { get; set; }

        public float OutSpaceH { get; set; }

        public int CompressionId { get; set; }

        public int MaxFileLenth { get; set; }

        public float AddAngle { get; set; }

        public bool RoateByHeadMid { get; set; }

        public byte HeadTopMode { get; set; }

        public bool IsSmooth { get; set; }

        /// <summary>
        /// Members not set here keep their type defaults: false, 0 (CutMode, LayoutId,
        /// HeadTopMode), or null.
        /// </summary>
        public outParStru()
        {
            this.horizontalPercent = 0.6f;
            this.verticalPercent = 0.7f;
            this.outSizeW = 800;
            this.outSizeH = 1400;
            this.dpi = 300;
            this.IsEllipse = false;
            // This stays 15 even though IsEllipse starts false.
            this.EllipEmergenceDis = 15;
        }

    }
}
