/*
 * Numeric helpers for face-region tone work: piecewise tone curves, a clamped ACES-style curve,
 * rectangle clipping and rescaling between a detection zone and a frame, 8-bit histogram
 * percentiles, Lab lightness and colour statistics, and a soft elliptical face mask.
 * ComputeLabStatistics feeds each Lab channel into ComputeHistogramPercentile, and MapRectToSize
 * passes its rescaled rectangle to AdjustRectToSize. The other helpers are independent static
 * functions with no shared state.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Models;
using OpenCvSharp;
using static OpenCvSharp.LineTypes;
using Bitmap = System.Drawing.Bitmap;
using static OpenCvSharp.BorderTypes;
using static OpenCvSharp.Cv2;
using static OpenCvSharp.ColorConversionCodes;
using Rect = OpenCvSharp.Rect;
using Size = OpenCvSharp.Size;
using Point = OpenCvSharp.Point;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        /// <summary>
        /// Piecewise curve over four input segments, 0 to x1, x1 to x2, x2 to x3 and x3 to 255,
        /// whose ends map to y1 through y4. The breakpoints are tested in order, so they should
        /// ascend. For example, x = (64, 128, 192) sends 100 into the x1 to x2 segment, which maps
        /// to y1 to y2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double MapChannelWithRange(double value, double x1, double x2, double x3, double y1, double y2, double y3, double y4)
        {
            if (value <= x1)
            {
                return MapRangeValue(value, 0d, x1, 0d, y1);
            }

            if (value <= x2)
            {
                return MapRangeValue(value, x1, x2, y1, y2);
            }

            if (value <= x3)
            {
                return MapRangeValue(value, x2, x3, y2, y3);
            }

            return MapRangeValue(value, x3, 255d, y3, y4);
        }

        /// <summary>
        /// Rational tone curve clamped to 0 to 1. An input of 0 gives 0 / 0.14 = 0, and 1 gives
        /// 2.54 / 3.16 ≈ 0.80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double ToneMapAces(double value)
        {
            double mapped = value * (2.51 * value + 0.03) / (value * (2.43 * value + 0.59) + 0.14);

            if (mapped < 0d)
            {
                return 0d;
            }

            if (mapped > 1d)
            {
                return 1d;
            }

            return mapped;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static OpenCvSharp.Rect ClipRectToSize(Rect rect, Size frame)
        {
            // This intersects the rectangle with the frame. For example, (-5, 10, 20, 20) in a
            // 100×100 frame becomes (0, 10, 15, 20). No overlap gives default(Rect).
            int left = MaxInt(0, rect.X);
            int top = MaxInt(0, rect.Y);
            int right = MinInt(frame.Width, rect.Right);
            int bottom = MinInt(frame.Height, rect.Bottom);
            int width = right - left;
            int height = bottom - top;

            if (width < 1 || height < 1)
            {
                return default(Rect);
            }

            return new Rect(left, top, width, height);
        }

        /// <summary>
        /// Rescales a rectangle from detection-zone coordinates into frame coordinates. With a zone
        /// of (50, 50, 200, 200), a 400×400 frame and a rect of (60, 70, 20, 20), the scale is 2,
        /// giving (20, 40, 40, 40).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static OpenCvSharp.Rect MapRectToSize(Rect rect, Rect detectZone, Size frame)
        {
            // An empty rect or zone returns default(Rect), and the zone check also keeps the
            // divisions below from dividing by zero.
            if (rect.Width < 1 || rect.Height < 1 || detectZone.Width < 1 || detectZone.Height < 1)
            {
                return default(Rect);
            }

            int x = (int)RoundValue((double)(rect.X - detectZone.X) * (double)frame.Width / detectZone.Width);
            int y = (int)RoundValue((double)(rect.Y - detectZone.Y) * (double)frame.Height / detectZone.Height);
            int width = (int)RoundValue((double)rect.Width * (double)frame.Width / detectZone.Width);
            int height = (int)RoundValue((double)rect.Height * (double)frame.Height / detectZone.Height);

            return AdjustRectToSize(new Rect(x, y, width, height), frame);
        }

        /// <summary>
        /// Reads the source as an 8-bit single-channel Mat. A null, empty or zero-pixel source
        /// yields 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double ComputeHistogramPercentile(object source, double percentile)
        {
            if (source == null || IsMatEmpty(source))
            {
                return 0d;
            }

            percentile = ClampValue(percentile, 0d, 1d);

            var histogram = new int[256];

            int pixelCount = GetMatRows(source) * GetMatCols(source);
            if (pixelCount < 1)
            {
                return 0d;
            }

            for (int cy = 0; cy < GetMatRows(source); cy++)
            {
                for (int cx = 0; cx < GetMatCols(source); cx++)
                {
                    // Each pixel increments the bin for its byte value, so this counts every pixel
                    // once.
                    histogram[(int)((Mat)source).At<byte>(cy, cx)]++;
                }
            }

            // Returns the first bin whose running count exceeds percentile × (n − 1). For the
            // values 10, 10, 20, 30, 40 at 0.5, the target is 2, the count reaches 2 at bin 10 and
            // 3 at bin 20, so the result is 20.
            var percentValue = percentile * MaxInt(pixelCount - 1, 0);
            var total = 0;
            for (var i = 0; i < histogram.Length; i++)
            {
                total += histogram[i];

                if (total > percentValue)
                {
                    return i;
                }
            }

            return 255d;
        }

        /// <summary>
        /// Expects an 8-bit BGR Mat, so each Lab channel is 8-bit, as the percentile histogram
        /// requires.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LabStatistics ComputeLabStatistics(object source)
        {
            using (var lab = new OpenCvSharp.Mat())
            {
                CvtColor((OpenCvSharp.Mat)source, lab, ColorConversionCodes.BGR2Lab);

                var channels = Split(lab);

                try
                {
                    Scalar mean, std;
                    MeanStdDev(channels[0], out mean, out std);

                    // The initializer reads every channel before the finally block disposes them.
                    return new LabStatistics
                    {
                        MedianL = ComputeHistogramPercentile(channels[0], 0.5),
                        MeanL = mean.Val0,
                        HighL = ComputeHistogramPercentile(channels[0], 0.9),
                        LowL = ComputeHistogramPercentile(channels[0], 0.1),
                        StdDevL = std.Val0,
                        MeanA = channels[1].Mean().Val0,
                        MeanB = channels[2].Mean().Val0
                    };
                }
                finally
                {
                    foreach (var channel in channels)
                    {
                        if (channel == null)
                        {
                            continue;
                        }

                        channel.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a single-channel mask that is black outside a filled, blurred ellipse centred on
        /// the ROI. A default ROI returns an all-black mask.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static OpenCvSharp.Mat CreateFaceMask(Size source, Rect roi)
        {
            var background = new Mat(source, MatType.CV_8UC1, Scalar.Black);

            if (AreRectsEqual(roi, default(Rect)))
            {
                return background;
            }

            var ellipsePoint = new Point(roi.X + roi.Width / 2, roi.Y + roi.Height / 2);
            // The floors of 10 and 12 keep very small ROIs from producing a degenerate ellipse.
            var ellipseSize = new Size(MaxInt(10, (int)RoundValue(roi.Width * 0.72)), MaxInt(12, (int)RoundValue(roi.Height * 0.86)));
            DrawEllipse(ToInputOutputArray(background), ellipsePoint, ellipseSize, 0d, 0d, 360d, Scalar.White, -1, LineTypes.AntiAlias, 0);

            // Division binds before |, so min/3 is forced odd and then floored at 15. For a
            // 100×100 ROI this gives 33|1 = 33, and for 30×30 it gives 11, raised to 15.
            int kernelSize = MaxInt(15, MinInt(roi.Width, roi.Height) / 3 | 1);
            if (kernelSize % 2 == 0)
            {
                kernelSize++;
            }

            // Blurring the mask in place feathers the ellipse edge, so values ramp from 0 to 255
            // instead of switching hard.
            ApplyGaussianBlur(MatToInputArray(background), ToOutputArray(background), new Size(kernelSize, kernelSize), 0d, 0d, BorderTypes.Reflect101);

            return background;
        }
    }
}
