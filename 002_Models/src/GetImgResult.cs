using System.Drawing;

namespace Models
{
    /// <summary>
    /// Not Serializable, unlike the settings classes, because it holds Image objects. Those are
    /// IDisposable, so whoever drops a result owns their disposal.
    /// </summary>
    public class GetImgResult
    {
        /// <summary>
        /// 转换后的图片
        /// </summary>
        public Image CutResultImg { get; set; }
        /// <summary>
        /// 显示的小页面
        /// </summary>
        public Image SmallPreImg { get; set; }
        /// <summary>
        /// 人像方框
        /// </summary>
        public Rectangle faceRect { get; set; }

        /// <summary>
        /// 处理的基本结果信息
        /// </summary>
        public string resultInfor { get; set; }
        /// <summary>
        /// 处理的基本结果信息的辅助说明
        /// </summary>
        public string SencondInfor { get; set; }
        /// <summary>
        /// The images and strings start null and faceRect starts as Rectangle.Empty until they are
        /// set.
        /// </summary>
        public GetImgResult()
        {
        }
    }
    /// <summary>
    /// 转换时存储错误信息
    /// </summary>
    public struct WrongInfor
    {
        /// <summary>
        /// 错误文件名
        /// </summary>
        public string wrongFileName { get; set; }
        /// <summary>
        /// 错误原因
        /// </summary>
        public string wrongInfor { get; set; }
    }
}
