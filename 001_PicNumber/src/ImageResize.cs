/*
 * Resizes an image into a new Bitmap according to a numeric mode, a target size, optional
 * transparency or background fill, and a DPI. Callers set NewSize, ResizeMode, Dpi and the
 * background options, then call GetResizeImg. GetResizeImg assigns the image through SrcImg so its
 * aspect ratio is computed, allocates a bitmap, and then either replaces it or draws into it
 * depending on the mode. NewSize must be set before the call, because its setter computes the
 * target aspect that mode 2 compares against.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace PicNumber
{
    /// <summary>
    /// 图片类
    /// </summary>
    public class ImageResize
    {
        private System.Drawing.Image srcImg;     //原始图片
        private System.Drawing.Size newSize;       //输出图片
        private int resizeMode = 0;             //调整参数
        /// <summary>
        /// Width divided by height, recalculated every time SrcImg is assigned.
        /// </summary>
        private float srcAspect = 0;              //原始图片比例
        /// <summary>
        /// Set only by the NewSize setter. Mode 2 compares it with srcAspect to decide which side
        /// fits.
        /// </summary>
        private float newAspect = 0;              //输出图片比例
        private System.Drawing.Color backColor;     //背景填充色
        private bool isScaleNoLoss = false;     //是否无损缩放
        /// <summary>
        /// Passed to SetResolution for both axes at the end of GetResizeImg. It defaults to 0.
        /// </summary>
        private int dpi = 0;   //设置格式的DPI大小
        private bool transparentBackground = false;

        /// <summary>
        /// 原始图片
        /// </summary>
        public System.Drawing.Image SrcImg
        {
            get
            {
                return srcImg;
            }

            set
            {
                srcImg = value;
                // Converting to float avoids integer division, so 400x300 gives 1.333 rather than
                // 1. A zero height gives Infinity or NaN.
                srcAspect = Convert.ToSingle(srcImg.Width) / Convert.ToSingle(srcImg.Height);
            }
        }

        /// <summary>
        /// 输出图片尺寸
        /// </summary>
        public System.Drawing.Size NewSize
        {
            get
            {
                return newSize;
            }

            set
            {
                newSize = value;
                // In mode 3 one side may be 0, which makes this 0 or Infinity. Mode 3 never reads
                // it.
                newAspect = Convert.ToSingle(newSize.Width) / Convert.ToSingle(newSize.Height);
            }
        }

        /// <summary>
        /// 调整参数
        /// </summary>
        public int ResizeMode
        {
            get => resizeMode;
            set => resizeMode = value;
        }

        /// <summary>
        /// 背景填充色
        /// </summary>
        public Color backFillColor
        {
            get => backColor;
            set => backColor = value;
        }

        /// <summary>
        /// 是否无损缩放
        /// </summary>
        public bool IsScaleNoLoss
        {
            get => isScaleNoLoss;
            set => isScaleNoLoss = value;
        }
        /// <summary>
        /// 设置格式的DPI大小
        /// </summary>
        public int Dpi
        {
            get => dpi;
            set => dpi = value;
        }
        /// <summary>
        /// 是否修改背景为透明
        /// </summary>
        public bool TransparentBackground
        {
            get => transparentBackground;
            set => transparentBackground = value;
        }
        /// <summary>
        /// 获取缩放图
        /// </summary>
        /// <param name="img">原始图片</param>
        /// <returns>返回图片</returns>
        public System.Drawing.Image GetResizeImg(Image img)
        {
            SrcImg = img;

            Bitmap bmp;
            if (TransparentBackground)//去除背景，透明
            {
                // The transparent path uses NewSize as given, without the fallback to 10 used
                // below.
                bmp = new Bitmap(NewSize.Width, NewSize.Height, PixelFormat.Format32bppArgb);//背景透明
            }
            else
            {
                // A non-positive side becomes 10, so the constructor gets a positive size even
                // when mode 3 is given 0 for one side.
                bmp = new Bitmap(NewSize.Width > 0 ? NewSize.Width : 10, NewSize.Height > 0 ? NewSize.Height : 10);
            }

            // Modes 1 and 3 dispose the bitmap just created and build a new one. Mode 2 draws into
            // it. Any other value returns the blank bitmap.
            switch (ResizeMode)
            {
                case 1:
                    //直接拉伸到新图尺寸
                    bmp.Dispose();
                    if (TransparentBackground)
                    {
                        bmp = new Bitmap(NewSize.Width, NewSize.Height, PixelFormat.Format32bppArgb);//背景透明
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.Transparent);
                            g.DrawImage(SrcImg, 0, 0, NewSize.Width, NewSize.Height);
                        }
                    }
                    else
                    {
                        // Scales the source to exactly NewSize, ignoring the aspect ratio.
                        bmp = new Bitmap(SrcImg, NewSize);
                    }
                    break;
                case 2:
                    {
                        //等比缩放，居中，空白处填充背景
                        Graphics g = Graphics.FromImage(bmp);
                        if (TransparentBackground)
                        {
                            g.Clear(Color.Transparent);
                        }
                        else
                        {
                            g.Clear(backFillColor);
                        }

                        PointF point;
                        int drawWidth, drawHeight;
                        // Example: a 400x300 source (1.33) into 200x200 (1.0). newAspect is not
                        // greater, so the width is 200, the height is 300*200/400=150, and the y
                        // offset is (200-150)/2=25.
                        if (newAspect > srcAspect)
                        {
                            //图片压缩到新图的高度，水平居中
                            drawHeight = NewSize.Height;
                            // Multiplying before dividing keeps the integer result from collapsing
                            // toward zero.
                            drawWidth = SrcImg.Width * NewSize.Height / SrcImg.Height;
                            // The offset uses integer division, so an odd leftover pixel goes to
                            // the right or bottom edge.
                            point = new PointF((NewSize.Width - drawWidth) / 2, 0);
                        }
                        else
                        {
                            //图片压缩到新图的宽度，垂直居中
                            drawWidth = NewSize.Width;
                            drawHeight = SrcImg.Height * NewSize.Width / SrcImg.Width;
                            point = new PointF(0, (NewSize.Height - drawHeight) / 2);
                        }

                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;//消除锯齿
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        // The explicit width and height scale the source into the computed box,
                        // leaving the cleared margins visible.
                        g.DrawImage(SrcImg, point.X, point.Y, drawWidth, drawHeight);
                        g.Dispose();
                    }
                    break;
                case 3:
                    {
                        //按宽度或高度比例缩放
                        int width = 0;
                        int height = 0;
                        // Width takes precedence. If it is positive, the height is derived from
                        // it; otherwise Height is used. Example: a 400x300 source with NewSize
                        // (0,150) gives a width of 400*150/300=200.
                        if (NewSize.Width > 0)
                        {
                            width = NewSize.Width;
                            height = SrcImg.Height * NewSize.Width / SrcImg.Width;
                        }
                        else
                        {
                            height = NewSize.Height;
                            width = SrcImg.Width * NewSize.Height / SrcImg.Height;
                        }

                        // The output takes the computed size rather than NewSize, so the earlier
                        // bitmap is discarded.
                        bmp.Dispose();
                        if (TransparentBackground)
                        {
                            bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);//背景透明
                            using (Graphics g = Graphics.FromImage(bmp))
                            {
                                g.Clear(Color.Transparent);
                                g.DrawImage(SrcImg, 0, 0, width, height);
                            }
                        }
                        else
                        {
                            bmp = new Bitmap(SrcImg, width, height);
                        }
                    }
                    break;
                default:
                    break;
            }
            // Applies to whichever bitmap the selected mode left in bmp.
            bmp.SetResolution(Dpi, Dpi);//设置新的DPI大小
            return bmp;
        }

        /// <summary>
        /// Only zeros the aspect fields. backColor keeps the default Color until backFillColor is
        /// set.
        /// </summary>
        public ImageResize()
        {
            srcAspect = 0;
            newAspect = 0;
        }
    }
}
