/*
 * Builds an elliptical mask the size of an image, optionally with a blurred (feathered) edge, and
 * appends it as an extra channel so the picture shows only inside the ellipse. ToEllipseMat and
 * ReadPic both call CreateFeatheredEllipse with the image size, split the image into channels, add
 * the mask and merge them back. ReadPic also loads the image from disk, shows each stage in a
 * window, writes the result and returns it as an Image. Window titles and the output path come
 * from GetLocalizedString.
 */
using System;
using System.Drawing;
using System.Linq;
using OpenCvSharp;
using Size = OpenCvSharp.Size;

namespace OpenCvOp
{
    /// <summary>
    /// 效果图生成器类
    /// </summary>
    public class Emergence
    {
        /// <summary>
        /// 将指定矩形框更改为椭圆
        /// </summary>
        /// <param name="src">原始矩形Mat</param>
        /// <param name="EmergenceDis">羽化距离</param>
        /// <returns>传出边缘羽化后的椭圆区域Mat，若羽化距离为0则返回标准椭圆mat</returns>
        public Mat ToEllipseMat(Mat src, int EmergenceDis)
        {
            // The mask is built at src's own size, which Merge needs to combine it with the split
            // channels. It is white inside the ellipse, so it becomes the last channel.
            var erMat = CreateFeatheredEllipse(EmergenceDis, src.Size());
            var spl = src.Split().ToList();
            spl.Add(erMat);
            var dstArray = spl.ToArray();
            var merged = new Mat(src.Size(), MatType.CV_8UC4);
            Cv2.Merge(dstArray, merged);
            return merged;
        }

        #region
        public Image ReadPic(string path, int EmergenceDis)
        {
            using var mat = Cv2.ImRead(path, ImreadModes.Color);
            Cv2.ImShow(GetLocalizedString(226), mat);
            var erMat = CreateFeatheredEllipse(EmergenceDis, mat.Size());
            Cv2.ImShow(GetLocalizedString(234), erMat);
            var splitPicList = mat.Split().ToList();
            splitPicList.Add(erMat);
            var dstPicArray = splitPicList.ToArray();
            using var AddedChannelMat = new Mat(mat.Size(), MatType.CV_8UC4);
            Cv2.Merge(dstPicArray, AddedChannelMat);
            // Once merged, the split channels are released. erMat is in this list, so it is
            // disposed here too.
            foreach (var channel in splitPicList) channel.Dispose();
            Cv2.ImShow(GetLocalizedString(246), AddedChannelMat);
            Cv2.ImWrite(GetLocalizedString(260), AddedChannelMat);
            // AddedChannelMat is disposed by its using declaration only when the method returns,
            // after this conversion has run.
            return FaceDetect.MatToBitmapDirect(AddedChannelMat);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 生成标准椭圆mat或内缩形mat
        /// </summary>
        /// <param name="EmergenceDis">椭圆下内缩距离，传入0返回标准椭圆</param>
        /// <param name="size">设定边长</param>
        /// <returns>椭圆标志图</returns>
        private Mat CreateEllipseMark(int EmergenceDis, MatType type, Size size)
        {
            Mat emerMat;
            if (EmergenceDis > 0)
            {
                // With feathering, the mark is drawn on a fixed 100x100 canvas, blurred, and then
                // stretched to size at the end. EmergenceDis is therefore measured in canvas
                // units, not in pixels of size. The ellipse is black on white, the reverse of
                // CreateFeatheredEllipse.
                emerMat = new Mat(100, 100, type, Scalar.White);
                RotatedRect EllipseRange = new RotatedRect(new Point2f(49.5f, 49.5f), new Size2f(100f, 100f), 0.0f);
                emerMat.Ellipse(EllipseRange, Scalar.Black, -1, LineTypes.Link8);
                // For any EmergenceDis of 1 or more, 2*EmergenceDis-1 is odd and positive, as
                // GaussianBlur requires; for example, 3 gives a 5x5 kernel. Blurring twice widens
                // and smooths the edge transition.
                int gaussSize = EmergenceDis * 2 - 1;
                Cv2.GaussianBlur(emerMat, emerMat, new Size(gaussSize, gaussSize), 0.0, 0.0, BorderTypes.Reflect101);
                Cv2.GaussianBlur(emerMat, emerMat, new Size(gaussSize, gaussSize), 0.0, 0.0, BorderTypes.Reflect101);
            }
            else
            {
                emerMat = new Mat(size, type, Scalar.White);
                RotatedRect Range = new RotatedRect(new Point2f((float)((size.Width - 1) / 2), (float)((size.Height - 1) / 2)), new Size2f((float)size.Width, (float)size.Height), 0.0f);
                emerMat.Ellipse(Range, Scalar.Black, -1, LineTypes.Link8);
            }

            Cv2.Resize(emerMat, emerMat, size);
            return emerMat;
        }

        /// <summary>
        /// 生成标志性质的椭圆图形
        /// </summary>
        /// <param name="EmergenceDis">内缩距离</param>
        /// <param name="size">设定生成图尺寸</param>
        /// <returns>描边内缩的椭圆mat</returns>
        private Mat CreateFeatheredEllipse(int EmergenceDis, Size size)
        {
            Size picSize = new Size();
            float picHeight;
            float picWidth;
            Mat mat = null;
            if (EmergenceDis > 0)
            {
                // Scales the working canvas so its shorter side is 500 while keeping the aspect
                // ratio. For example, 800x400 becomes 1000x500, and 300x600 becomes 500x1000.
                if (size.Width > size.Height) 
                {
                    picSize = new Size(Convert.ToInt32((Convert.ToSingle(size.Width) / Convert.ToSingle(size.Height)) * 500), 500);
                }
                else
                {
                    picSize = new Size(500, Convert.ToInt32((Convert.ToSingle(size.Height) / Convert.ToSingle(size.Width)) * 500)); 
                }
                picWidth = Convert.ToSingle(picSize.Width);
                picHeight = Convert.ToSingle(picSize.Height);
                mat = new Mat(picSize, MatType.CV_8UC1, Scalar.Black);
                // Both axes are shrunk by 2*EmergenceDis so the blurred edge stays inside the
                // canvas. With EmergenceDis 10 on a 1000x500 canvas, the ellipse is 980x480.
                RotatedRect smallEmeRect = new RotatedRect(new Point2f((picWidth - 1) / 2, (picHeight - 1) / 2), 
                                                                       new Size2f(picWidth - EmergenceDis*2, picHeight - EmergenceDis*2), 0f);
                mat.Ellipse(smallEmeRect, Scalar.White, -1);
                Size gaussSize = new Size(EmergenceDis * 2 - 1, EmergenceDis * 2 - 1);
                Cv2.GaussianBlur(mat, mat, gaussSize, 0.0, 0.0, BorderTypes.Reflect101);
                Cv2.GaussianBlur(mat, mat, gaussSize, 0.0, 0.0, BorderTypes.Reflect101);
                // The blur is done at canvas scale and then resized back to size. As a result, the
                // feather width scales with the image instead of being EmergenceDis source pixels.
                Cv2.Resize(mat, mat, size);
                return mat;
            }
            // Without feathering, the ellipse fills the whole size. Because (size.Width - 1) / 2
            // uses integer division before the float cast, a width of 100 gives a center x of 49.
            RotatedRect ellipseRange = new RotatedRect(new Point2f((float)((size.Width - 1) / 2), (float)((size.Height - 1) / 2)), 
                                                       new Size2f((float)size.Width, (float)size.Height), 0.0f);
            mat = new Mat(size, MatType.CV_8UC1, Scalar.Black);
            mat.Ellipse(ellipseRange, Scalar.White, -1, LineTypes.Link8);
            Cv2.Resize(mat, mat, size);
            return mat;
        }

        private static string GetLocalizedString(int id)
        {
            // The lookup result for id is cast to string, so a non-string result throws
            // InvalidCastException.
            return (string)ResourceKeys.ResourceKeyMapper.phBZ1wclNN(id);
        }

        #endregion
    }
}
