/*
 * Finds the first row where an image stops looking like its top background, as a head-top position
 * in a BGR image. DetectFaceTop converts to HSV and takes the mean of the top 5% of rows as the
 * background colour. It scores each row by how far its small band is from that colour, smooths the
 * scores and picks the best run of high rows, relaxing the threshold once before a final simple
 * fallback. light_range_judge, ComputeColorDistance and ComputeRangeAverage do a similar scan over
 * precomputed per-row arrays with a similar value/saturation/hue weighting. The remaining static
 * members are casting wrappers over OpenCvSharp, files and embedded resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Models;
using OpenCvSharp;
using OpenCvSharp.Dnn;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        /// <summary>
        /// Scans indexes start..end-1 for a run of at least two entries with lightList above
        /// light_threshold. It then compares the mean colour of `length` rows ending two rows above
        /// the run with `lookahead` rows starting two rows below it. A run whose upper and lower
        /// colours differ by more than std_threshold is accepted unless more than five consecutive
        /// rows from its start to end match the upper colour. Returns the first accepted run start,
        /// or -1.
        /// </summary>
        private int light_range_judge(double[] lightList, double[] hueList, double[] satList, double[] valueList, int start, int end,
            int length, int lookahead, double light_threshold, double std_threshold, bool valueOnly)
        {
            int minLightCount = 2;
            int maxBgCount = 5;
            int i = start;
            while (i < end)
            {
                if (lightList[i] <= light_threshold)
                {
                    i++;
                    continue;
                }
                int tempStart = i;
                while (i < end && lightList[i] > light_threshold)
                {
                    i++;
                }
                // i already points past the short run, so continuing cannot loop forever on it.
                if (i - tempStart < minLightCount)
                    continue;
                // The two-row gap keeps transition rows out of both samples; indexes above row 0
                // are clipped by ComputeRangeAverage.
                HsvMean aboveStart = ComputeRangeAverage(hueList, satList, valueList, tempStart - length - 2, tempStart - 2);
                HsvMean belowStart = ComputeRangeAverage(hueList, satList, valueList, tempStart + 2, tempStart + 2 + lookahead);
                if (!(ComputeColorDistance(aboveStart, belowStart, valueOnly) > std_threshold))
                    continue;
                int continueBgCount = 0;
                bool islight = true;
                for (int bgIndex = tempStart; bgIndex < end; bgIndex++)
                {
                    HsvMean current = ComputeRangeAverage(hueList, satList, valueList, bgIndex, bgIndex);
                    if (ComputeColorDistance(aboveStart, current, valueOnly) < std_threshold)
                    {
                        continueBgCount++;
                        // For example, six background-like rows in a row reject the run, while any
                        // differing row resets the counter to zero.
                        if (continueBgCount > maxBgCount)
                        {
                            islight = false;
                            break;
                        }
                    }
                    else
                    {
                        continueBgCount = 0;
                    }
                }
                if (islight)
                    return tempStart;
            }
            return -1;
        }

        /// <summary>
        /// Treats Z as value, Y as saturation and X as hue, each difference divided by a floor or a
        /// percentage of the smaller mean. Example: Z of 100 and 130 with isadvanceStd false gives
        /// std = max(9, 6) = 9 and mul_std ≈ 3.33. With isadvanceStd true, only this value term is
        /// returned, with a floor of 7.
        /// </summary>
        private double ComputeColorDistance(HsvMean first, HsvMean last, bool isadvanceStd)
        {
            double std = MaxDouble(isadvanceStd ? 7 : 9, 0.06 * MinDouble(first.Z, last.Z));
            double mul_std = AbsValue(last.Z - first.Z) / std;
            if (isadvanceStd)
                return mul_std;
            double satStd = MaxDouble(8, 0.08 * MinDouble(first.Y, last.Y));
            double sigma_std = AbsValue(last.Y - first.Y) / satStd;
            double result = 0.9 * mul_std + 0.9 * sigma_std;
            // Hue joins the score only when both colours are saturated and bright enough, because
            // hue is unstable for greyish or dark pixels.
            if (first.Y > 42.5 && first.Z > 45.5 && last.Y > 42.5 && last.Z > 45.5)
                result += 0.25 * (AngularDifferenceValue(first.X, last.X) / 12);
            return result;
        }

        /// <summary>
        /// Averages the inclusive index range, swapping reversed bounds and clamping to the bounds
        /// of xList. For example, start -5 and end 3 average indexes 0..3 with length 4.
        /// </summary>
        private HsvMean ComputeRangeAverage(double[] xList, double[] yList, double[] zList, int start, int end)
        {
            int i, length;
            double X_sum, Y_sum, Z_sum;
            HsvMean result;
            if (end < start)
            {
                int temp = start;
                start = end;
                end = temp;
            }
            if (start < 0)
                start = 0;
            if (end > xList.Length - 1)
                end = xList.Length - 1;
            X_sum = 0;
            Y_sum = 0;
            Z_sum = 0;
            for (i = start; i <= end; i++)
            {
                X_sum += xList[i];
                Y_sum += yList[i];
                Z_sum += zList[i];
            }
            length = end - start + 1;
            result = default(HsvMean);
            result.X = X_sum / length;
            result.Y = Y_sum / length;
            result.Z = Z_sum / length;
            return result;
        }

        //人脸检测或位置检测
        private int DetectFaceTop(Mat image)
        {
            //变换到HSV颜色空间，便于计算指标
            Mat image_hsv;
            int start, i, j, head, maxBgBgIsZero, minCount;
            double[] luminance;
            // Only 3-channel input is handled, because the BGR2HSV conversion below expects it;
            // anything else returns -1 at once.
            if (image == null || IsMatEmpty(image) || GetMatChannels(image) != 3)
            {
                return -1;
            }
            image_hsv = new Mat();
            // The finally block disposes image_hsv on every return path below.
            try
            {
                ConvertColor(MatToInputArray(image), ToOutputArray(image_hsv), ColorConversionCodes.BGR2HSV, 0);
                int rows = GetMatRows(image_hsv);
                int cols = GetMatCols(image_hsv);
                // Fewer than 8 rows returns -1.
                if (rows < 8)
                    return -1;
                //获取背景亮度
                //计算前5%区域的亮度特征
                head = MaxInt(1, (int)(rows * 0.05));
                using var strip = new Mat(image_hsv, new Rect(0, 0, cols, head));
                Scalar meanHsv = GetMeanScalar(MatToInputArray(strip), null);
                double ColorMeanValue = meanHsv.Val0;
                double satMean = meanHsv.Val1;
                double valueMean = meanHsv.Val2;
                // The floors stop dark or grey backgrounds from magnifying small differences; for
                // example, valueMean 200 gives valueScale 24, and valueMean 50 gives 12.
                double valueScale = MaxDouble(12, valueMean * 0.12);
                double satScale = MaxDouble(8, satMean * 0.12);
                double hueScale = 18;
                double satHighMean = 42.5, valueHighMean = 45.5;
                maxBgBgIsZero = 3;
                //定义最小的持续长度
                minCount = 3;
                int hafMinBgCount = minCount / 2;
                //统计亮度特征
                //计算数据的亮度，饱和度和色度分量
                luminance = new double[rows];
                for (i = 0; i < rows; i++)
                {
                    j = MaxInt(0, i - hafMinBgCount);
                    // Each band starts one row above i and is up to three rows tall, shortened at
                    // the bottom. Example with 400 rows: i = 0 uses rows 0–2, and i = 399 uses
                    // rows 398–399.
                    int end = MinInt(maxBgBgIsZero, rows - j);
                    using var band = new Mat(image_hsv, new Rect(0, j, cols, end));
                    Scalar mean = GetMeanScalar(MatToInputArray(band), null);
                    double hm = mean.Val0;
                    double sm = mean.Val1;
                    double vm = mean.Val2;
                    //计算一个位置的当地背景偏移量
                    double hDis = AngularDifferenceValue(ColorMeanValue, hm);
                    double sDis = AbsValue(satMean - sm);
                    double vDis = AbsValue(valueMean - vm);
                    // The hue term is used only when the band is saturated and bright and the
                    // background has some saturation. Otherwise value and saturation alone are
                    // weighted 1.025 each.
                    bool isbg = sm > satHighMean && vm > valueHighMean && satMean > 8;
                    double HValue = vDis / valueScale;
                    double SValue = sDis / satScale;
                    double HMeanValue = isbg ? hDis / hueScale : 0;
                    double HuesaturationRatio = isbg ? 0.9 * HValue + 0.9 * SValue + 0.25 * HMeanValue : 1.025 * HValue + 1.025 * SValue;
                    // A score of about 1 means the band differs from the background by roughly one
                    // scale unit.
                    luminance[i] = HuesaturationRatio;
                }
                //数据平滑化亮度
                //对平滑化后的亮度进行分析
                //mean values are smoothed over neighboring areas
                double[] muList = new double[rows];
                int mu_boxwidth = 5;
                int mu_half_width = mu_boxwidth / 2;
                // Applies a 5-row box average that shrinks at the edges; cnt is never zero here,
                // so MaxInt only guards.
                for (i = 0; i < rows; i++)
                {
                    j = MaxInt(0, i - mu_half_width);
                    int end = MinInt(rows - 1, i + mu_half_width);
                    //***求对应数组区间段的元素和
                    double sum = 0;
                    int cnt = 0;
                    for (int k = j; k <= end; k++)
                    {
                        sum += luminance[k];
                        cnt++;
                    }
                    muList[i] = sum / MaxInt(1, cnt);
                }
                double light_range_threshold = 1.3;
                // Scanning starts below the sampled strip, so the background rows themselves are
                // never chosen.
                start = head;
                int scanStart = start;
                var areaList = new List<(int start, int end, double maxLight)>();
                //找到所有的潜在光点区间,得到光点区间
                while (start < rows)
                {
                    if (muList[start] > light_range_threshold)
                    {
                        int tempStart = start;
                        double max = muList[start];
                        while (start < rows && muList[start] > light_range_threshold)
                        {
                            if (muList[start] > max)
                                max = muList[start];
                            start = start + 1;
                        }
                        int tempEnd = start - 1;
                        // Only runs of at least minCount (3) rows are kept, so single noisy rows
                        // are ignored.
                        if (tempEnd - tempStart + 1 >= minCount) areaList.Add((tempStart, tempEnd, max));
                    }
                    else
                    {
                        start++;
                    }
                }
                //没找到
                if (GetTupleCount(areaList) < 1)
                {
                    //阈值角度放宽
                    light_range_threshold = light_range_threshold * 0.6;
                    // The second pass uses 1.3 × 0.6 = 0.78 and starts at head again, since
                    // scanStart equals head.
                    start = MaxInt(scanStart, head);
                    while (start < rows)
                    {
                        if (muList[start] > light_range_threshold)
                        {
                            int tempStart = start;
                            double max = muList[start];
                            while (start < rows && muList[start] > light_range_threshold)
                            {
                                if (muList[start] > max)
                                    max = muList[start];
                                start = start + 1;
                            }
                            int tempEnd = start - 1;
                            if (tempEnd - tempStart + 1 >= minCount) areaList.Add((tempStart, tempEnd, max));
                        }
                        else
                        {
                            start++;
                        }
                    }
                }

                if (GetTupleCount(areaList) > 0)
                {
                    double markbestValue = double.NegativeInfinity;
                    var bestArea = areaList[0];
                    foreach (var item in areaList)
                    {
                        double relativeY = (item.start + item.end) / 2.0 / rows;
                        // The score favours strong and lower runs. Example with 400 rows: rows
                        // 100–140 with peak 2.0 score 2.0 + 0.3 × 0.8 = 2.24, while rows 300–320
                        // with peak 1.8 score 2.42 and win. Because the test is strict, ties keep
                        // the earlier run.
                        double score = item.maxLight * 1 + relativeY * 0.8;
                        if (!(score > markbestValue))
                            continue;
                        markbestValue = score;
                        bestArea = item;
                    }

                    return MaxInt(0, bestArea.start);
                }
                // Reached only when neither pass found a run. It returns the first row of three
                // consecutive rows above 0.6; for example, rows 50–52 return 50 when i reaches 52.
                int continueCount = 0;
                for (i = head; i < rows; i++)
                {
                    if (muList[i] > 0.6)
                    {
                        continueCount++;
                        if (continueCount >= minCount)
                            return MaxInt(0, i - minCount + 1);
                    }
                    else
                    {
                        continueCount = 0;
                    }
                }
                return -1;
            }
            finally
            {
                DisposeObject(image_hsv);
            }
        }

        /// <summary>
        /// Hue is circular on OpenCV's 0–179 scale, so differences above 90 wrap. For example, 10
        /// and 170 give 160, which becomes 20.
        /// </summary>
        private static double AngularDifference(double first, double second)
        {
            double diff = AbsValue(first - second);
            if (diff > 90)
                diff = 180 - diff;
            return diff;
        }

        /// <summary>
        /// Sets default field values before InitializeInstance receives the instance.
        /// </summary>
        public FaceDetect()
        {
            ResetNativeState();
            detectorReady = false;
            displayScale = 0f;
            lastImageResult = new GetImgResult();
            canvasImage = null;
            InitializeInstance(this);
        }

        /// <summary>
        /// The runtime loads once per process, before the first use of FaceDetect.
        /// </summary>
        static FaceDetect()
        {
            LoadRuntime();
        }

        /// <summary>
        /// These wrappers take object and cast it, so an argument of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        internal static void DisposeObject(object obj) => ((DisposableObject)obj).Dispose();

        internal static void DisposeFaceMeshDetector(object detector) => ((MediaPipeFaceMeshDetector)detector).Dispose();

        internal static object ConcatStrings(object first, object second) => string.Concat((string)first, (string)second);

        internal static object GetTensorflowWeightsBytes() => Properties.Resources.kuaQueryInferenc;

        internal static object GetTensorflowConfigBytes() => Properties.Resources.faceInference;

        /// <summary>
        /// Builds a network from in-memory byte arrays, weights first and configuration second.
        /// </summary>
        internal static object ReadTensorflowNet(object model, object config) => CvDnn.ReadNetFromTensorflow((byte[])model, (byte[])config);

        internal static object GetOnnxModelBytes() => Properties.Resources.slimeV2MasterFaceOnnx;

        internal static object ReadOnnxNet(object model) => CvDnn.ReadNetFromOnnx((byte[])model);

        internal static object GetExceptionMessage(object ex) => ((Exception)ex).Message;

        internal static object GetSupportResource() => Properties.Resources.face;

        internal static object GetReplacePar(object par) => ((outParStru)par).replacePar;

        internal static byte GetKoutuMode(object par) => ((ReplacePar)par).KoutuMode;

        internal static bool GetUseRepBg(object par) => ((outParStru)par).IsUseRepBg;

        internal static byte GetReType(object par) => ((ReplacePar)par).ReType;

        internal static byte GetRedChannel(object par) => ((ReplacePar)par).R;

        internal static byte GetGreenChannel(object par) => ((ReplacePar)par).G;

        internal static byte GetBlueChannel(object par) => ((ReplacePar)par).B;

        internal static Scalar ScalarFromRgb(int r, int g, int b) => Scalar.FromRgb(r, g, b);

        internal static object GetRepBgPath(object par) => ((ReplacePar)par).RepBgPath;

        internal static bool FileExists(object path) => File.Exists((string)path);

        internal static object ReadImage(object path, ImreadModes mode) => Cv2.ImRead((string)path, mode);

        /// <summary>
        /// Relies on OpenCvSharp's explicit conversion from Mat to InputArray.
        /// </summary>
        internal static object MatToInputArray(object mat) => (InputArray)(Mat)mat;
    }
}
