/*
 * Beautifies a BGR face crop by blending a smoothed copy of the image into skin areas and then
 * raising lightness there, guided by face landmarks. ApplyNaturalBeauty builds two things from the
 * untouched input: a feathered float skin map in [0, 1] from ComputeAccurateSkinMask, and a
 * smoothed 8-bit image from ExtractHighFreqDetail. It then runs FilterSkinAndAddDetail and
 * ApplyNaturalWhitening in that order on one working copy, and both write into it in place. The
 * input Mat is only read, and the caller owns and disposes the returned Mat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenCvSharp;

/// <summary>
/// 证件照自然美化算法
/// 原理：低频瑕疵磨皮（双边滤波保留五官边缘 + 肤色区域掩码 + 高斯平滑） + 美白 + 保留原始细节
/// 目标：在证件照合规范围内实现自然、真诚的磨皮和美白效果
/// </summary>
public class IdPhotoBeautyProcessor
{
    /// <summary>
    /// 自然证件照美化主入口
    /// </summary>
    /// <param name="srcBgr">原始高清人脸ROI区域（BGR，建议先放大到512×512或更高）</param>
    /// <param name="landmarks478">人脸关键点（相对于srcBgr的坐标）</param>
    /// <param name="smoothStrength">磨皮强度 0.0 ~ 1.0（默认 0.5）</param>
    /// <param name="whitenStrength">美白强度 0.0 ~ 1.0（默认 0.2，极力推荐保持自然）</param>
    /// <returns>美化后的BGR人脸区域</returns>
    public static Mat ApplyNaturalBeauty(Mat srcBgr, IList<Point2f> landmarks478,
                                         float smoothStrength = 0.5f, float whitenStrength = 0.2f)
    {
        if (srcBgr.Empty())
            throw new ArgumentException("input is empty");
        // Every index in the landmark tables below is under 468, so this check keeps GetPts from
        // indexing past the list.
        if (landmarks478 == null || landmarks478.Count < 468)
            throw new ArgumentException("landmarks478 must contain at least 468 points");

        // Clamping keeps the blend weight skinMask * smoothStrength within [0, 1], so the inverse
        // weight in the blend never goes negative.
        smoothStrength = Math.Max(0f, Math.Min(1f, smoothStrength));
        whitenStrength = Math.Max(0f, Math.Min(1f, whitenStrength));

        // ---------------------------------------------------------
        // 计算高精度肤色掩码（保护五官、前发、眉毛等非肤色区域）
        // ---------------------------------------------------------
        using (Mat skinMask = ComputeAccurateSkinMask(srcBgr, landmarks478))
        using (Mat detailLayer = ExtractHighFreqDetail(srcBgr))
        {
            // The working copy starts as the original, so a step that is skipped because its
            // strength is near zero leaves the original pixels.
            Mat result = new Mat();
            srcBgr.CopyTo(result); // 初始化结果为原图

            // ---------------------------------------------------------
            // 磨皮处理（低频磨皮 + 高频细节恢复）
            // ---------------------------------------------------------
            if (smoothStrength > 0.001f)
            {
                // Scaling the feathered map gives the per-pixel share of the smoothed image. For
                // example, mask 0.8 with strength 0.5 gives 0.4.
                using (Mat weightedMask = skinMask * smoothStrength)
                {
                    // 最终像素 = 原图 * (1 - skinMask * smooth) + 磨皮图 * skinMask * smooth
                    FilterSkinAndAddDetail(result, detailLayer, weightedMask, result);
                }
            }

            // ---------------------------------------------------------
            // 自然美白处理（只对肤色区域进行亮度提升）
            // ---------------------------------------------------------
            if (whitenStrength > 0.001f)
            {
                // Whitening uses the unscaled skin map, so its reach does not depend on
                // smoothStrength.
                ApplyNaturalWhitening(result, skinMask, whitenStrength);
            }

            return result;
        }
    }

    /// <summary>
    /// 计算高精度肤色掩码：保留眉毛、眼睛、嘴唇、胡子等非肤色区域
    /// </summary>
    private static Mat ComputeAccurateSkinMask(Mat bgr, IList<Point2f> landmarks)
    {
        int h = bgr.Rows;
        int w = bgr.Cols;

        // Starts all zero; only pixels inside the face hull and outside the excluded features, and
        // also within the skin color range, stay at 255 before feathering.
        using (Mat initialMask = new Mat(h, w, MatType.CV_8UC1, Scalar.Black))
        {
            // 1. 绘制面部整体凸包（覆盖脸颊、额头）
            Point[] faceOval = GetPts(landmarks, FACE_OVAL);
            Cv2.FillConvexPoly(initialMask, faceOval, Scalar.White);

            // 排除嘴唇、眉毛等非肤色区域
            using (Mat excludeMask = new Mat(h, w, MatType.CV_8UC1, Scalar.Black))
            {
                // The jaw outline is drawn as an open one-pixel line, not filled. After dilation
                // it becomes a band that is cut out along the hull edge.
                Cv2.Polylines(excludeMask, new[] { GetPts(landmarks, JAW_OUTLINE) }, false, Scalar.White);
                Cv2.FillPoly(excludeMask, new[] { GetPts(landmarks, LIP_OUTER) }, Scalar.White);
                Cv2.FillPoly(excludeMask, new[] { GetPts(landmarks, LEFT_EYEBROW) }, Scalar.White);
                Cv2.FillPoly(excludeMask, new[] { GetPts(landmarks, RIGHT_EYEBROW) }, Scalar.White);
                Cv2.FillPoly(excludeMask, new[] { GetPts(landmarks, NOSE_BRIDGE_SKIN) }, Scalar.White);

                // 稍微膨胀以覆盖边缘
                int kSize = Math.Max(3, (int)(w * 0.008));
                // Structuring elements are kept odd-sized. For w = 512, 512 * 0.008 = 4.096 gives
                // 4, which is bumped to 5.
                if (kSize % 2 == 0) kSize++;
                using (Mat k = Cv2.GetStructuringElement(MorphShapes.Ellipse, new Size(kSize, kSize)))
                {
                    Cv2.Dilate(excludeMask, excludeMask, k);
                }

                // After inversion the jaw outline and the feature polygons are 0, so the AND
                // removes them from the face hull.
                Cv2.BitwiseNot(excludeMask, excludeMask);
                Cv2.BitwiseAnd(initialMask, excludeMask, initialMask);
            }

            // 2. 利用 YCrCb 颜色空间进行二次肤色过滤
            using (Mat ycrcb = new Mat())
            using (Mat skinColorMask = new Mat())
            {
                // In InRange only the Cr and Cb bounds matter, because Y is allowed its full 0–255
                // range.
                Cv2.CvtColor(bgr, ycrcb, ColorConversionCodes.BGR2YCrCb);
                // 标准肤色范围 (Cr:130~178, Cb:75~130)
                Cv2.InRange(ycrcb,
                    new Scalar(0, 130, 75),
                    new Scalar(255, 178, 130),
                    skinColorMask);

                // 填补细小空洞（闭运算）
                using (Mat kernel = Cv2.GetStructuringElement(MorphShapes.Ellipse, new Size(7, 7)))
                {
                    // Closing fills small gaps in the color mask, such as specular spots, before
                    // it is intersected with the landmark mask.
                    Cv2.MorphologyEx(skinColorMask, skinColorMask, MorphTypes.Close, kernel);
                }

                // 与初始掩码求交集
                Cv2.BitwiseAnd(initialMask, skinColorMask, initialMask);
            }

            // 3. 掩码全图平滑羽化（过渡自然）
            int blurSize = Math.Max(15, (int)(w * 0.03));
            // For w = 512 the feather kernel is max(15, 15) = 15. For w = 1024 it is 30, which is
            // bumped to 31.
            if (blurSize % 2 == 0) blurSize++;
            Cv2.GaussianBlur(initialMask, initialMask, new Size(blurSize, blurSize), 0);

            // 转化为浮点型 [0, 1]
            Mat floatMask = new Mat();
            // Dividing by 255 turns the blurred 0–255 mask into blend weights in [0, 1].
            initialMask.ConvertTo(floatMask, MatType.CV_32FC1, 1.0 / 255.0);
            return floatMask;
        }
    }

    /// <summary>
    /// 生成磨皮图：双边滤波高反差 + 高斯平滑后叠加回原图
    /// </summary>
    private static Mat ExtractHighFreqDetail(Mat bgr)
    {
        // For 512 columns, 512 * 0.015 = 7.68 gives 7, raised to the minimum 9. For 1024 columns
        // it gives 15.
        int diameter = Math.Max(9, (int)(bgr.Cols * 0.015));
        if (diameter % 2 == 0) diameter++;

        using (Mat filtered = new Mat())
        using (Mat srcF = new Mat())
        using (Mat filteredF = new Mat())
        using (Mat highPass = new Mat())
        {
            Cv2.BilateralFilter(bgr, filtered, diameter, 45.0, 45.0);
            bgr.ConvertTo(srcF, MatType.CV_32FC3);
            filtered.ConvertTo(filteredF, MatType.CV_32FC3);

            // 高反差：滤波图 - 原图 + 128
            Cv2.Subtract(filteredF, srcF, highPass);
            // The subtraction is done in float so negative differences survive. The +128 offset is
            // removed again later by the −256.
            Cv2.Add(highPass, new Scalar(128.0, 128.0, 128.0), highPass);

            int blurSize = Math.Max(3, diameter / 3);
            if (blurSize % 2 == 0) blurSize++;
            // The blur is linear, so the +128 offset passes through unchanged and the net result
            // is src + 2 * blur(filtered − src).
            Cv2.GaussianBlur(highPass, highPass, new Size(blurSize, blurSize), 0.0, 0.0);

            using (Mat doubled = new Mat())
            using (Mat sum = new Mat())
            {
                // 原图 + 2 * 高反差 - 256
                Cv2.Multiply(highPass, new Scalar(2.0, 2.0, 2.0), doubled);
                Cv2.Add(srcF, doubled, sum);
                // Worked pixel: src 100, filtered 110 gives highPass 138, then 100 + 276 − 256 =
                // 120.
                Cv2.Subtract(sum, new Scalar(256.0, 256.0, 256.0), sum);

                Mat smoothed = new Mat();
                // The conversion to 8-bit saturates, so values outside 0–255 are clamped rather
                // than wrapped.
                sum.ConvertTo(smoothed, MatType.CV_8UC3);
                return smoothed;
            }
        }
    }

    /// <summary>
    /// 磨皮混合：保护五官边缘，磨平皮肤纹理
    /// </summary>
    private static void FilterSkinAndAddDetail(Mat bgr, Mat detail, Mat mask, Mat dst)
    {
        using (Mat mask3 = new Mat())
        using (Mat inverseMask = new Mat())
        using (Mat bgrF = new Mat())
        using (Mat detailF = new Mat())
        using (Mat blended = new Mat())
        {
            // Expands the one-channel float weights to three identical channels so they can
            // multiply the BGR images element-wise.
            Cv2.CvtColor(mask, mask3, ColorConversionCodes.GRAY2BGR);
            Cv2.Subtract(new Scalar(1.0, 1.0, 1.0), mask3, inverseMask);

            // The caller passes the same Mat as bgr and dst. This works because bgr is fully read
            // into bgrF here, before dst is written.
            bgr.ConvertTo(bgrF, MatType.CV_32FC3);
            detail.ConvertTo(detailF, MatType.CV_32FC3);

            Cv2.Multiply(detailF, mask3, detailF);
            Cv2.Multiply(bgrF, inverseMask, bgrF);
            // Per-pixel blend: weight 0.4, smoothed 120 and original 100 give 0.4 * 120 + 0.6 *
            // 100 = 108.
            Cv2.Add(detailF, bgrF, blended);

            blended.ConvertTo(dst, MatType.CV_8UC3);
        }
    }

    /// <summary>
    /// 自然亮白处理：只在掩码范围内极其自然地拉亮肤色
    /// </summary>
    private static void ApplyNaturalWhitening(Mat bgr, Mat mask, float strength)
    {
        using (Mat lab = new Mat())
        {
            // For 8-bit input OpenCV scales L to 0–255, so the +18 maximum below is on that scale.
            Cv2.CvtColor(bgr, lab, ColorConversionCodes.BGR2Lab);
            Mat[] channels = Cv2.Split(lab);

            using (Mat lightness = new Mat())
            using (Mat boost = new Mat())
            {
                channels[0].ConvertTo(lightness, MatType.CV_32FC1);

                // 亮度增量 = 掩码 * 强度 * 18
                Cv2.Multiply(mask, (double)(strength * 18f), boost);
                // With mask 1 and strength 0.2 the lift is 3.6. Non-skin pixels with mask 0 get
                // nothing, and feathered edges get a partial lift.
                Cv2.Add(lightness, boost, lightness);

                // Converting back rounds the values and clamps anything above 255, so bright skin
                // cannot wrap around to dark.
                lightness.ConvertTo(channels[0], MatType.CV_8UC1);
                Cv2.Merge(channels, lab);
                Cv2.CvtColor(lab, bgr, ColorConversionCodes.Lab2BGR);
            }

            // Split returns new Mats that the using block does not cover, so they are released
            // here.
            foreach (Mat channel in channels)
                channel.Dispose();
        }
    }

    /// <summary>
    /// 私有工具函数：OpenCV 转换
    /// </summary>
    private static Point[] GetPts(IList<Point2f> all, int[] idx)
    {
        // Rounds each float landmark to the nearest integer pixel, because the polygon drawing
        // calls take integer points.
        return idx.Select(i => new Point((int)Math.Round(all[i].X), (int)Math.Round(all[i].Y))).ToArray();
    }

    // 脸颊轮廓连通区域（封闭多边形，包含部分额头和下颌）
    private static readonly int[] FACE_OVAL = new[] { 10, 338, 297, 332, 284, 251, 389, 356, 454, 323, 361, 288, 397, 365, 379, 378, 400, 377, 152, 148, 176, 149, 150, 136, 172, 58, 132, 93, 234, 127, 162, 21, 54, 103, 67, 109 };
    /// <summary>
    /// Walks the same hull points as FACE_OVAL, starting from a different point. It is drawn open,
    /// so no closing edge joins its two ends.
    /// </summary>
    private static readonly int[] JAW_OUTLINE = new[] { 177, 137, 234, 127, 162, 21, 54, 103, 67, 109, 10, 338, 297, 332, 284, 251, 389, 356, 454, 323, 361, 288, 397, 365, 379, 378, 400, 377, 152, 148, 176, 149, 150, 136 };
    private static readonly int[] LIP_OUTER = new[] { 61, 185, 40, 39, 37, 0, 267, 269, 270, 409, 291, 375, 321, 405, 314, 17, 84, 181, 91, 146, 61 };
    private static readonly int[] LEFT_EYEBROW = new[] { 70, 63, 105, 66, 107, 55, 65, 52, 53, 46, 70 }; // 分开左右眉
    private static readonly int[] RIGHT_EYEBROW = new[] { 300, 293, 334, 296, 336, 285, 295, 282, 283, 276, 300 };
    /// <summary>
    /// Filled as a four-point polygon and dilated with the other features, which removes that area
    /// from the skin map.
    /// </summary>
    private static readonly int[] NOSE_BRIDGE_SKIN = new[] { 168, 417, 37, 108 };
}
