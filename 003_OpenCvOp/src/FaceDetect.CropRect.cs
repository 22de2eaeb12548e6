/*
 * Computes a crop rectangle around the detected face (the shared faceRect) in sourceImage,
 * choosing one of three cut modes. Mode 0 sizes the box directly from face width and output
 * aspect. Other modes first find a head-top row in a strip above the face via LocateBoundary,
 * which dispatches to face-top detection or to a forward or backward scan of per-row HSV averages.
 * The box is then built row-based by BuildRowRect, or in mode 1 from head height, dpi and output
 * size. Failures return a default Rect, sometimes with status 1094 written to s.
 */
using System;
using System.Linq;
using OpenCvSharp;
using System.Runtime.CompilerServices;
using Models;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        #region 算法

        private Rect ComputeCropRect(outParStru o, ref string s)
        {
            var curRect = default(Rect);
            // Margin trimmed from each side of the search strip, e.g. face width 100 gives edge 20
            // and a strip 60 wide.
            var edge = ToInt(faceRect.Width * 0.2);
            var cutMode = GetCutMode(o);

            if (cutMode == 0)
            {
                var w = ToFloat(faceRect.Width) / o.horizontalPercent;
                var h = w * ToFloat(o.outSizeH) / ToFloat(o.outSizeW);
                var x = faceRect.X + faceRect.Width / 2 - w / 2f;
                var bottom = faceRect.Bottom - h;
                float top = faceRect.Top;
                // With verticalPercent at 0 the box bottom sits on the face bottom, and with verticalPercent at 1 the
                // box top sits on the face top.
                var y = bottom + (top - bottom) * o.verticalPercent;
                curRect = new Rect(ToInt(x), ToInt(y), ToInt(w), ToInt(h));
                return curRect;
            }

            // 人脸框上方的搜索区域
            var cTop = 0;
            // The strip is 60% of face height; e.g. face height 200 gives 120, and if faceRect.Top
            // is only 80 the strip instead runs from row 0 to the face top.
            var cSpan = ToInt(faceRect.Height * 0.6);
            Rect cRect;
            if (faceRect.Top > cSpan)
            {
                cTop = faceRect.Top - cSpan;
                cRect = new Rect(faceRect.X + edge, cTop, faceRect.Width - edge * 2, cSpan);
            }
            else
            {
                cRect = new Rect(faceRect.X + edge, 0, faceRect.Width - edge * 2, faceRect.Top);
            }

            if (cutMode == 1)
            {
                // Mode 1 also rejects a strip whose right edge reaches the image width.
                if (cRect.Height < 1 || cRect.Right >= GetMatWidth(sourceImage))
                {
                    s = (string)BoxInt(1094);
                    return default(Rect);
                }
            }
            else if (cRect.Height < 1)
            {
                s = (string)BoxInt(1094);
                return default(Rect);
            }

            // The sub-image is disposed by the using declaration when the method returns.
            using var ct = (Mat)GetSubMat(sourceImage, cRect);
            var headTop = LocateBoundary(ct, GetHeadTopMode(o));
            if (headTop == -1)
            {
                return default(Rect);
            }
            // The scan result is relative to the strip, so cTop (0 when the strip starts at row 0)
            // maps it back to image rows.
            headTop += cTop;

            if (cutMode != 1)
            {
                curRect = BuildRowRect(o, headTop);
                return curRect;
            }

            var faceH = faceRect.Bottom - headTop;
            // Face height from head top to face bottom is treated as the head height, so this
            // ratio turns it into the margin left above the head.
            float ratio = GetSideDis(o) / GetHeadHeight(o);
            var space = ToInt(faceH * ratio);
            // Head height in millimetres is converted to pixels by /25.4*dpi; e.g. faceH 300, head
            // height 25.4 at dpi 300 and outSizeH 413 give outH 413, and outW follows the
            // outSizeW/outSizeH aspect.
            var outH = ToInt(faceH * o.outSizeH / (GetHeadHeight(o) / 25.4f * o.dpi));
            var outW = ToInt(faceH * o.outSizeH / (GetHeadHeight(o) / 25.4f * o.dpi) * o.outSizeW / o.outSizeH);

            // If the face would be narrower than horizontalPercent of the crop width, the width-based box is
            // used instead and status 1112 is reported.
            if (GetIsMode2UseWide(o) && ToFloat(faceRect.Width) / ToFloat(outW) < o.horizontalPercent)
            {
                curRect = BuildRowRect(o, headTop);
                s = (string)BoxInt(1112);
            }
            else
            {
                float x = faceRect.X + faceRect.Width / 2 - outW / 2;
                curRect = new Rect(ToInt(x), headTop - space, outW, outH);
            }
            return curRect;
        }

        private Rect BuildRowRect(outParStru o, int headTop)
        {
            // Side distance in millimetres becomes pixels at dpi, then a fraction of outSizeH;
            // e.g. 5.08 mm at 300 dpi is 60 px, over outSizeH 600 gives r1 0.1, so a box 800 high
            // starts 80 px above headTop.
            var sp = ToInt(GetSideDis(o) / 25.4f * o.dpi);
            var r1 = ToFloat(sp) / o.outSizeH;
            // Width is chosen so the face covers horizontalPercent of it, e.g. face width 200 at
            // 0.5 gives 400.
            var w = ToFloat(faceRect.Width) / o.horizontalPercent;
            var h = w * ToFloat(o.outSizeH) / ToFloat(o.outSizeW);
            var x = faceRect.X + faceRect.Width / 2 - w / 2f;
            var space = ToInt(h * r1);
            return new Rect(ToInt(x), headTop - space, ToInt(w), ToInt(h));
        }

        /// <summary>
        /// Mode 1 uses face-top detection, mode 2 scans backward, and every other value scans
        /// forward.
        /// </summary>
        private int LocateBoundary(Mat img, byte headTopMode)
        {
            switch (headTopMode)
            {
                case 1:
                    return DetectFaceTop(img);
                case 2:
                    return ScanBackward(img);
                default:
                    return ScanForward(img);
            }
        }

        private int ScanForward(Mat o)
        {
            return ScanProfile(o, false);
        }

        private int ScanBackward(Mat o)
        {
            return ScanProfile(o, true);
        }

        /// <summary>
        /// Needs a non-empty 3-channel image of at least 16 rows, else -1; cut is passed to both
        /// the colour distance and the final judge.
        /// </summary>
        private int ScanProfile(Mat img, bool cut)
        {
            if (img == null || IsMatEmpty(img) || GetMatChannels(img) != 3)
            {
                return -1;
            }

            var imgHsv = new Mat();
            try
            {
                ConvertColor(MatToInputArray(img), ToOutputArray(imgHsv), ColorConversionCodes.BGR2HSV, 0);
                var rows = GetMatRows(imgHsv);
                var cols = GetMatCols(imgHsv);
                if (rows < 16)
                {
                    return -1;
                }

                // 每行的平均色
                var hs = new double[rows];
                var ss = new double[rows];
                var vs = new double[rows];
                for (var y = 0; y < rows; y++)
                {
                    using var row = new Mat(imgHsv, new Rect(0, y, cols, 1));
                    var mean = GetMeanScalar(MatToInputArray(row), null);
                    hs[y] = mean.Val0;
                    ss[y] = mean.Val1;
                    vs[y] = mean.Val2;
                }

                var gap = 8;
                var half = 2;
                var span = 10;
                // Margin is 5% of rows, at least 1; e.g. 100 rows give margin 5 and start 16,
                // whose upper window covers rows 6 to 10.
                var margin = MaxInt(1, (int)(rows * 0.05));
                var start = margin + gap + half + 1;
                if (start + half + 1 >= rows)
                {
                    return -1;
                }

                // 上下两段的颜色差
                var diffs = new double[rows];
                // Rows before start keep a difference of 0, and y+half<rows keeps the lower window
                // inside the image.
                for (var y = start; y + half < rows; y++)
                {
                    var above = ComputeRangeAverage(hs, ss, vs, y - gap - half, y - gap + half);
                    var here = ComputeRangeAverage(hs, ss, vs, y - half, y + half);
                    diffs[y] = ComputeColorDistance(above, here, cut);
                }

                // 平滑
                var smoothed = new double[rows];
                for (var y = start; y < rows; y++)
                {
                    // Neighbours are clamped to start and the last row, so the edge rows average
                    // two values instead of three.
                    var from = MaxInt(start, y - 1);
                    var to = MinInt(rows - 1, y + 1);
                    double sum = 0d;
                    var count = 0;
                    for (var i = from; i <= to; i++)
                    {
                        sum += diffs[i];
                        count++;
                    }
                    smoothed[y] = sum / MaxInt(1, count);
                }

                // A second try relaxes both thresholds to 0.75 and 0.48 before giving up with -1.
                double limit = 1.25, limit2 = 0.8;
                for (var tries = 0; tries < 2; tries++)
                {
                    var row = light_range_judge(smoothed, hs, ss, vs, start, rows, gap, span, limit, limit2, cut);
                    if (row >= 0)
                    {
                        return row;
                    }
                    limit *= 0.6;
                    limit2 *= 0.6;
                }
                return -1;
            }
            finally
            {
                // Runs on every exit, including the early -1 returns inside the try.
                DisposeObject(imgHsv);
            }
        }
        #endregion
    }
}
