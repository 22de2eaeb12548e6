/*
 * Adjusts a BGR image's colour in stages: hue and saturation, then per-tone colour balance, then
 * either face-driven tone mapping or plain brightness and contrast. ApplyColorAdjustments runs
 * these stages in that order, and each stage's returned Mat becomes the running result. For the
 * face stage it samples Lab statistics from the inner face area of the shared sourceImage. It then
 * builds a person mask and a face ROI mask and passes them to BuildToneMappedImage. That method
 * remaps L through a curve between the measured face luminance and a strength-based target, blends
 * the result back by mask weight, and nudges a and b inside the ROI.
 */
using System;
using System.Runtime.CompilerServices;
using Models;
using OpenCvSharp;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Mat BuildToneMappedImage(Mat image, Mat personMask, Mat roiMask, FaceDetect.LabStatistics labStats, int strength)
        {
            var lab = new Mat();
            Cv2.CvtColor(image, lab, ColorConversionCodes.BGR2Lab);
            var channels = lab.Split();
            var blurredL = new Mat();
            var mappedL = new Mat();
            var lFloat = new Mat();
            var blurredFloat = new Mat();
            var mappedFloat = new Mat();
            var detail = new Mat();
            var toned = new Mat();
            var personPart = new Mat();
            var roiPart = new Mat();
            var weight = new Mat();
            var ones = new Mat();
            var inverseWeight = new Mat();
            var originalPart = new Mat();
            var tonedPart = new Mat();
            var blended = new Mat();
            var roiScale = new Mat();
            var aFloat = new Mat();
            var bFloat = new Mat();
            var aOffset = new Mat();
            var bOffset = new Mat();
            try
            {
                // Strength is held to 0..100, and 0 returns an untouched copy so the caller always
                // gets a Mat it can dispose.
                int level = Math.Max(0, Math.Min(100, strength));
                if (level == 0)
                    return image.Clone();

                double ratio = level / 100.0;
                // mid is the output target for the face median L: level 30 gives 4 + 176 *
                // 0.5^0.82 ≈ 103.7, and both branches meet at 180 at level 60 before rising more
                // slowly to 240 at level 100.
                double mid;
                if (level <= 60)
                    mid = 4 + 176 * Math.Pow(level / 60.0, 0.82);
                else
                {
                    var upper = (level - 60) / 40.0;
                    mid = 180 + 60 * Math.Pow(upper, 0.85);
                }
                var excess = Math.Max(0.0, (level - 60) / 40.0);
                // At level 60, low, high and top come out as 121, 230 and 247, and at level 100 as
                // 187, 253 and 255; the lower bounds keep high at least 8 above mid and top not
                // below high.
                var low = ClampValue(mid - (68 - 15 * ratio), 0, 245);
                var high = ClampValue(mid + 50 - 37 * Math.Pow(excess, 0.8), mid + 8, 253);
                var top = ClampValue(high + 20 - 5 * ratio, high, 255.0);
                // Input points come from the sampled face statistics and are kept increasing and
                // at least 4 apart, so each input segment of the curve has some width.
                var inLow = ClampValue(labStats.LowL, 2, 243);
                var inMid = ClampValue(labStats.MedianL, inLow + 4, 247);
                var inHigh = ClampValue(labStats.HighL, inMid + 4, 253);

                // The curve is applied to a blurred L so it moves local brightness, and the detail
                // the blur removes is added back afterwards as L minus blurred.
                Cv2.GaussianBlur(channels[0], blurredL, new Size(9, 9), 0, 0, BorderTypes.Default);

                // The table evaluates MapChannelValue once for each possible 8-bit L, so LUT maps
                // every pixel by lookup instead of recomputing the curve.
                var table = new byte[256];
                for (int v = 0; v < 256; v++)
                {
                    var mapped = MapChannelValue(v, inLow, inMid, inHigh, low, mid, high, top);
                    table[v] = ToByteValue(mapped);
                }

                using (var lookup = Mat.FromPixelData(1, 256, MatType.CV_8UC1, table))
                {
                    Cv2.LUT(blurredL, lookup, mappedL);
                }

                channels[0].ConvertTo(lFloat, MatType.CV_32FC1, 1);
                blurredL.ConvertTo(blurredFloat, MatType.CV_32FC1, 1);
                mappedL.ConvertTo(mappedFloat, MatType.CV_32FC1, 1);
                Cv2.Subtract(lFloat, blurredFloat, detail);

                // Example: StdDevL 10 gives 1.06 - 0.02 = 1.04.
                var detailGain = ClampValue(1.06 - labStats.StdDevL / 500.0, 1.0, 1.05);
                Cv2.Multiply(detail, Scalar.All(detailGain), detail);
                Cv2.Add(mappedFloat, detail, toned);

                // Detail can push values past the 8-bit range, so they are clamped before
                // blending.
                Cv2.Max(toned, 0.0, toned);
                Cv2.Min(toned, 255.0, toned);

                // Each pixel's weight is baseWeight, plus 0.5 under a full person mask and
                // roiWeight under a full ROI mask; at level 60 these are 0.16 and 0.34, so a pixel
                // full in both masks reaches 1 and takes the toned L alone, while background keeps
                // 84% of its original L. baseWeight reaches 0.26 at levels 20 and 100.
                var baseWeight = 0.16 + Math.Min(0.1, Math.Abs(level - 60) / 400.0);
                var personWeight = 0.5;
                var roiWeight = 1 - baseWeight - personWeight;

                personMask.ConvertTo(personPart, MatType.CV_32FC1, personWeight / 255);
                roiMask.ConvertTo(roiPart, MatType.CV_32FC1, roiWeight / 255);
                Cv2.Add(personPart, roiPart, weight);
                Cv2.Add(weight, Scalar.All(baseWeight), weight);
                // Capping at 1 keeps 1 - weight from going negative.
                Cv2.Min(weight, 1.0, weight);

                // The blend is original * (1 - weight) + toned * weight, computed per pixel.
                ones = new Mat(weight.Size(), MatType.CV_32FC1, Scalar.All(1.0));
                Cv2.Subtract(ones, weight, inverseWeight);
                Cv2.Multiply(lFloat, inverseWeight, originalPart);
                Cv2.Multiply(toned, weight, tonedPart);
                Cv2.Add(originalPart, tonedPart, blended);

                Cv2.Max(blended, 0.0, blended);
                Cv2.Min(blended, 255.0, blended);
                blended.ConvertTo(channels[0], MatType.CV_8UC1, 1);

                // a and b are pulled toward 146 and 150, and only where the ROI mask is set.
                var aTarget = 146.0;
                var bTarget = 150.0;
                // Example: MeanA 136 gives (146 - 136) * 0.2 = 2.
                var aShift = ClampValue((aTarget - labStats.MeanA) * 0.2, -3, 4);
                var bShift = ClampValue((bTarget - labStats.MeanB) * 0.18, -3, 4.5);
                // The scale turns a mask value of 255 into 0.22, so even inside a full mask a
                // moves by at most 4 * 0.22 = 0.88 and b by at most 0.99.
                roiMask.ConvertTo(roiScale, MatType.CV_32FC1, 0.0008627450980392157);
                channels[1].ConvertTo(aFloat, MatType.CV_32FC1, 1);
                channels[2].ConvertTo(bFloat, MatType.CV_32FC1, 1);

                Cv2.Multiply(roiScale, Scalar.All(aShift), aOffset);
                Cv2.Multiply(roiScale, Scalar.All(bShift), bOffset);

                Cv2.Add(aFloat, aOffset, aFloat);
                Cv2.Add(bFloat, bOffset, bFloat);

                Cv2.Max(aFloat, 0.0, aFloat);
                Cv2.Min(aFloat, 255.0, aFloat);
                Cv2.Max(bFloat, 0.0, bFloat);
                Cv2.Min(bFloat, 255.0, bFloat);

                aFloat.ConvertTo(channels[1], MatType.CV_8UC1, 1);
                bFloat.ConvertTo(channels[2], MatType.CV_8UC1, 1);

                // Merging reuses lab as scratch; the returned result is a separate Mat owned by
                // the caller.
                Cv2.Merge(channels, lab);

                var result = new Mat();
                Cv2.CvtColor(lab, result, ColorConversionCodes.Lab2BGR);

                return result;
            }
            finally
            {
                // Split returns separate Mats, so each channel is disposed on its own in addition
                // to lab.
                foreach (var item in channels)
                {
                    if (item == null) continue;
                    item.Dispose();
                }
                lab.Dispose();
                blurredL.Dispose();
                mappedL.Dispose();
                lFloat.Dispose();
                blurredFloat.Dispose();
                mappedFloat.Dispose();
                detail.Dispose();
                toned.Dispose();
                personPart.Dispose();
                roiPart.Dispose();
                weight.Dispose();
                ones.Dispose();
                inverseWeight.Dispose();
                originalPart.Dispose();
                tonedPart.Dispose();
                blended.Dispose();
                roiScale.Dispose();
                aFloat.Dispose();
                bFloat.Dispose();
                aOffset.Dispose();
                bOffset.Dispose();
            }
        }

        /// <summary>
        /// Works on a clone, so the caller's image is not changed here. skipFaceTone bypasses only
        /// the face stage; brightness and contrast still stay off while the auto lever is on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Mat ApplyColorAdjustments(Mat image, ColorAdjPar adjPar, outParStru outPar, bool skipFaceTone = false)
        {
            if (image == null)
                return null;

            var result = image.Clone();

            // Each stage runs only when one of its parameters is nonzero, so with everything at
            // zero the clone is returned unchanged.
            if (GetHueDelta(adjPar) != 0 || GetSaturationScaleUi(adjPar) != 0)
                result = AdjustHueSaturation(result, GetHueDelta(adjPar), GetUseSaturationScale(adjPar));

            if (GetCdlCyanRed(adjPar) != 0 || GetCdlMagentaGreen(adjPar) != 0 || GetCdlYellowBlue(adjPar) != 0
                || GetCdmCyanRed(adjPar) != 0 || GetCdmMagentaGreen(adjPar) != 0 || GetCdmYellowBlue(adjPar) != 0
                || GetCdhCyanRed(adjPar) != 0 || GetCdhMagentaGreen(adjPar) != 0 || GetCdhYellowBlue(adjPar) != 0)
            {
                (int, int, int) shadows = (GetCdlCyanRed(adjPar), GetCdlMagentaGreen(adjPar), GetCdlYellowBlue(adjPar));
                (int, int, int) midtones = (GetCdmCyanRed(adjPar), GetCdmMagentaGreen(adjPar), GetCdmYellowBlue(adjPar));
                (int, int, int) highlights = (GetCdhCyanRed(adjPar), GetCdhMagentaGreen(adjPar), GetCdhYellowBlue(adjPar));
                result = ApplyColorBalance(result, shadows, midtones, highlights, GetIsCdKeepLight(adjPar));
            }

            // Face toning needs the auto lever, no skip request, a source image and a detected
            // face with nonzero width.
            bool faceTone = GetIsAutoBrightLever(adjPar) && !skipFaceTone && sourceImage != null && faceRect.Width > 0;
            if (faceTone)
            {
                int topMargin = ToInt(faceRect.Height * 0.35);
                // An auto value of 0 or less returns here, so neither tone mapping nor the
                // brightness/contrast branch runs.
                if (GetAutoAdjValue(adjPar) <= 0)
                {
                    return result;
                }
                // For a 200x200 face the margins are 70 top, 30 bottom and 30 per side, giving a
                // 140x100 sample away from the face edges.
                int bottomMargin = ToInt(faceRect.Height * 0.15);
                int sideMargin = ToInt(faceRect.Width * 0.15);

                var sampleRect = new Rect(faceRect.X + sideMargin, faceRect.Y + topMargin,
                    faceRect.Width - sideMargin * 2, faceRect.Height - topMargin - bottomMargin);
                sampleRect = AdjustRectToSize(sampleRect, sourceImage.Size());

                var cropInfo = string.Empty;
                // cropInfo only satisfies ComputeCropRect's ref parameter and is not read
                // afterwards.
                var cropRect = ComputeCropRect(outPar, ref cropInfo);
                var roiRect = ClampRect(faceRect, cropRect, targetSize);

                // A default Rect from either helper means there is no usable region, and result is
                // left as it is.
                if (sampleRect != default(Rect) && roiRect != default(Rect))
                {
                    // Statistics come from sourceImage rather than result, so the earlier hue and
                    // balance edits do not shift the measured face values.
                    var sample = (Mat)GetSubMat(sourceImage, sampleRect);
                    try
                    {
                        var labStats = ToLabStatistics(sample);
                        var personMask = BuildPersonMask(result);
                        try
                        {
                            var roiMask = (Mat)CreateRoi(targetSize, roiRect);
                            try
                            {
                                // Taking the pixelwise minimum limits the ROI to pixels the person
                                // mask also covers.
                                Cv2.Min(roiMask, personMask, roiMask);
                                var toned = BuildToneMappedImage(result, personMask, roiMask, labStats, GetAutoAdjValue(adjPar));
                                // BuildToneMappedImage returns a new Mat, so the previous result
                                // is disposed before it is replaced.
                                result.Dispose();
                                result = toned;
                            }
                            finally
                            {
                                if (roiMask != null) roiMask.Dispose();
                            }
                        }
                        finally
                        {
                            if (personMask != null) personMask.Dispose();
                        }
                    }
                    finally
                    {
                        if (sample != null) sample.Dispose();
                    }
                }
            }
            else if (!GetIsAutoBrightLever(adjPar) && (GetContrastUi(adjPar) != 0 || GetBrightness(adjPar) != 0))
            {
                result = AdjustBrightnessContrast(result, GetUseContrast(adjPar), GetBrightness(adjPar));
            }

            return result;
        }
    }
}
