/*
 * Holds the settings for drawing a text string: its text, font, colours and border, where a
 * rectangle sits, and how output files are named. It has no behaviour beyond the constructor's
 * border defaults.
 */
using System;
using System.Drawing;

namespace Models
{
    /// <summary>
    /// Marked serializable so runtime serializers that check this attribute accept instances. All
    /// state lives in the public auto-properties.
    /// </summary>
    [Serializable]
    public class StrPar
    {
        public string strInfor { get; set; }
        public Color FontColor { get; set; }
        
        public Color BorderColor { get; set; }
        public float BorderWide { get; set; }
        public bool IsBorder { get; set; }
        public string FontName { get; set; }
        public string FileName { get; set; }

        public string OutPath { get; set; }

        public int FontSize { get; set; }
        public bool IsFontBold { get; set; }

        public int RectX { get; set; }
        public int RectY { get; set; }    
        public int GapX { get; set; }
        public int GapY { get; set; }

        public int excutX { get; set; }
        public int excutY { get; set; }
        public int RectWidth { get; set; }
        public int RectHeight { get; set; }

        public string BerfoInfor { get; set; }
        public string AfterInfor { get; set; }
        public int NumCount { get; set; }
        public int StartId { get; set; }
        public string EndId { get; set; }
        public int Quality { get; set; }
        public string ExFileName { get; set; }
        public bool IsUseExFileName { get; set; }
        public bool IsUseDate { get; set; }
        public bool IsUseTime { get; set; }
        /// <summary>
        /// Only the border fields get explicit defaults. Strings start null, numbers zero, flags
        /// false, and both colours default(Color), which is Color.Empty.
        /// </summary>
        public StrPar()
        {
            // The width is preset to 2 even though the border is turned off.
            this.BorderWide = 2;
            this.IsBorder = false;
        }
    }
}
