using System;

namespace Models
{
    /// <summary>
    /// 换背景参数
    /// </summary>
    [Serializable]
    public class ReplacePar
    {
        /// <summary>
        /// 换背景类型
        /// </summary>
        public byte ReType { get; set; }
        /// <summary>
        /// 蒙版扣取模式
        /// </summary>
        public byte KoutuMode { get; set; }
  
        /// <summary>
        /// 纯色背景 红
        /// </summary>
        public byte R { get; set; }
        /// <summary>
        /// 纯色背景 绿
        /// </summary>
        public byte G { get; set; }
        /// <summary>
        /// 纯色背景 蓝
        /// </summary>
        public byte B { get; set; }
        /// <summary>
        /// 图片背景地址
        /// </summary>
        public string RepBgPath { get; set; }
        /// <summary>
        /// 透明背景
        /// </summary>
        public bool IsTransparent { get; set; }
        /// <summary>
        /// A new instance has R, G, B, ReType and KoutuMode at 0, RepBgPath null and IsTransparent
        /// false.
        /// </summary>
        public ReplacePar()
        {
        }
    }
}
