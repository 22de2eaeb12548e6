/*
 * Static colour filters for 8-bit BGR OpenCV images, each returning a new Mat that the caller must
 * dispose. Hue and saturation are edited in HSV space. Colour balance builds soft shadow, midtone
 * and highlight weight masks from the HSV value channel, and ApplyToneRange uses them to add
 * weighted per-channel offsets. It can then restore the source's Lab lightness. Brightness and
 * contrast are a single linear scale and offset.
 */
using System;
using System.Collections.Generic;
using OpenCvSharp;


namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        /// <summary>
        /// Hue is clamped, not wrapped, so a hue of 170 with hueDelta 20 ends at 180 after the Min
        /// step. On an 8-bit input, a negative result saturates at 0 during the Add.
        /// </summary>
        public static Mat AdjustHueSaturation(
    Mat src,
    int hueDelta = 0,
    double saturationScale = 1.0)
        {
            var dst = new Mat();
            Mat[] hsv;
            // When the defaults are neutral, the matching channel is left untouched and only the
            // colour round trip runs.
            bool adjustHue = hueDelta != 0;
            bool adjustSaturation = saturationScale != 1.0;

            // Convert BGR to HSV
            Cv2.CvtColor(src, dst, ColorConversionCodes.BGR2HSV);
            hsv = Cv2.Split(dst);

            if (adjustHue)
            {
                // Adjust hue and clamp
                Cv2.Add(hsv[0], new Scalar(hueDelta), hsv[0]);
                Cv2.Min(hsv[0], 180, hsv[0]);
                Cv2.Max(hsv[0], 0, hsv[0]);
            }

            // The MatExpr product saturates to the 8-bit range, and ConvertScaleAbs writes it back
            // as 8-bit. For example, saturation 200 with scale 1.5 becomes 255.
            if (adjustSaturation)
            {
                // Adjust saturation with clamping
                Cv2.ConvertScaleAbs(hsv[1] * saturationScale, hsv[1], 1.0, 0);
            }

            // Merge HSV channels back
            Cv2.Merge(hsv, dst);
            var result = new Mat();
            Cv2.CvtColor(dst, result, ColorConversionCodes.HSV2BGR);
            // The split channels and the HSV buffer are intermediates, so only result outlives the
            // call.
            foreach (Mat channel in hsv)
            {
                channel.Dispose();
            }
            dst.Dispose();
            return result;
        }
        /// <summary>
        /// Adds shadowW*shadowAdjust + midW*midAdjust + highW*highAdjust to each pixel of channel
        /// in place. The channel must be CV_32F and match the masks in size, because Add needs
        /// matching types. For example, weights 0.2/0.8/0 with adjusts 10/-5/30 give +2-4+0 = -2.
        /// </summary>
        static void ApplyToneRange(
    ref Mat channel,
    Mat shadowWeights,  // Shadow weights (CV_32F)
    int shadowAdjust,   // Shadow adjustment
    Mat midtoneWeights, // Midtone weights (CV_32F)
    int midtoneAdjust,  // Midtone adjustment
    Mat highlightWeights, // Highlight weights (CV_32F)
    int highlightAdjust) // Highlight adjustment
        {
            using Mat shadowTerm = shadowWeights * shadowAdjust;
            using Mat midtoneTerm = midtoneWeights * midtoneAdjust;
            using Mat highlightTerm = highlightWeights * highlightAdjust;

            using var tempChannel = new Mat();
            Cv2.Add(shadowTerm, midtoneTerm, tempChannel);
            Cv2.Add(tempChannel, highlightTerm, tempChannel);

            Cv2.Add(channel, tempChannel, channel);
        }
        /// <summary>
        /// The offsets are in 8-bit levels per channel and per tonal range.
        /// </summary>
        public static Mat ApplyColorBalance(
    Mat src,
    (int Red, int Green, int Blue) shadows,
    (int Red, int Green, int Blue) midtones,
    (int Red, int Green, int Blue) highlights,
    bool preserveLuminosity = true)
        {
            // Only 8-bit three-channel images pass, so every later conversion can assume BGR
            // bytes.
            if (src.Type() != MatType.CV_8UC3)
            {
                throw new ArgumentException("Input image must have three channels.");
            }

            // Copy the source
            Mat floatSrc = new Mat();
            src.CopyTo(floatSrc);


            // Convert to HSV color space
            Mat hsvImage = new Mat();
            Cv2.CvtColor(floatSrc, hsvImage, ColorConversionCodes.BGR2HSV);

            // Shadow, Midtone, and Highlight Masks
            Mat[] hsvChannels = Cv2.Split(hsvImage);
            // The V channel is the per-pixel maximum of B, G and R, and it serves as the lightness
            // for the masks.
            Mat lightnessChannel = hsvChannels[2];

            Mat normalizedLightness = new Mat();
            // Scaling by 1/255 maps V into 0..1, which lets the mask thresholds at 1/3 and 2/3
            // apply directly.
            lightnessChannel.ConvertTo(normalizedLightness, MatType.CV_32F, 1.0 / 255.0);



            Mat shadowMask = new Mat(normalizedLightness.Size(), MatType.CV_32F);
            Mat highlightMask = new Mat(normalizedLightness.Size(), MatType.CV_32F);

            using (var lightnessClone = normalizedLightness.Clone())
            {
                var twoThirds = new Mat(lightnessClone.Size(), MatType.CV_32F, new Scalar(2.0 / 3.0));
                var difference = new Mat();
                Cv2.Subtract(new Scalar(1.0 / 3.0), lightnessClone, difference);

                var oneThird = new Mat(lightnessClone.Size(), MatType.CV_32F, new Scalar(1.0 / 3.0));
                // shadow = clamp((1/3 - L) * 3, 0, 1). L=0 gives 1, L=1/6 gives 0.5, and L>=1/3
                // gives 0.
                Cv2.Divide(difference, oneThird, shadowMask);
                Cv2.Min(shadowMask, 1.0, shadowMask);
                Cv2.Max(shadowMask, 0.0, shadowMask);

                Cv2.Subtract(lightnessClone, twoThirds, difference);
                // highlight = clamp((L - 2/3) * 3, 0, 1). L=1 gives 1, L=5/6 gives 0.5, and L<=2/3
                // gives 0.
                Cv2.Divide(difference, oneThird, highlightMask);
                Cv2.Min(highlightMask, 1.0, highlightMask);
                Cv2.Max(highlightMask, 0.0, highlightMask);
                twoThirds.Dispose();
                difference.Dispose();
                oneThird.Dispose();
            }

            // Apply blurring to the masks
            Cv2.GaussianBlur(shadowMask, shadowMask, new OpenCvSharp.Size(0, 0), 10, 0);
            // The masks are blurred with sigma 10 and a kernel size derived from sigma. This
            // softens the mask boundaries so the offsets fade in and out instead of switching
            // abruptly.
            Cv2.GaussianBlur(highlightMask, highlightMask, new OpenCvSharp.Size(0, 0), 10, 0);

            // midtone = max(1 - shadow - highlight, 0). For L=0.5 both edge masks start at 0, so
            // the midtone weight is 1 there.
            Mat midtoneMask = new Mat(normalizedLightness.Size(), MatType.CV_32F, new Scalar(1.0));
            Cv2.Subtract(midtoneMask, shadowMask, midtoneMask);
            Cv2.Subtract(midtoneMask, highlightMask, midtoneMask);
            Cv2.Max(midtoneMask, 0.0, midtoneMask);

            Mat totalMask = new Mat();
            Cv2.Add(shadowMask, midtoneMask, totalMask);
            Cv2.Add(totalMask, highlightMask, totalMask);

            // The tiny epsilon keeps the division finite where all three masks are zero.
            Mat epsilonMat = new Mat(totalMask.Size(), MatType.CV_32F, new Scalar(1e-6));
            Cv2.Add(totalMask, epsilonMat, totalMask);

            // Normalizing makes the three weights sum to about 1 at every pixel. For example,
            // blurred shadow 0.6 and highlight 0.6 give midtone 0 and total 1.2, so each becomes
            // 0.5. dtype -1 keeps CV_32F.
            Cv2.Divide(shadowMask, totalMask, shadowMask, 1, -1);
            Cv2.Divide(midtoneMask, totalMask, midtoneMask, 1, -1);
            Cv2.Divide(highlightMask, totalMask, highlightMask,1, -1);

            // The channels come from the unmodified copy and are converted to float. Offsets can
            // then push values below 0 or above 255 until the clamp.
            Mat[] rgbChannels = Cv2.Split(floatSrc);
            Mat blueChannel = rgbChannels[0];
            Mat greenChannel = rgbChannels[1];
            Mat redChannel = rgbChannels[2];

            blueChannel.ConvertTo(blueChannel, MatType.CV_32F, 1.0, 0);
            greenChannel.ConvertTo(greenChannel, MatType.CV_32F, 1.0, 0);
            redChannel.ConvertTo(redChannel, MatType.CV_32F, 1.0, 0);

            ApplyToneRange(ref blueChannel, shadowMask, shadows.Blue, midtoneMask, midtones.Blue, highlightMask, highlights.Blue);
            ApplyToneRange(ref greenChannel, shadowMask, shadows.Green, midtoneMask, midtones.Green, highlightMask, highlights.Green);
            ApplyToneRange(ref redChannel, shadowMask, shadows.Red, midtoneMask, midtones.Red, highlightMask, highlights.Red);

            // Each channel is clamped to 0..255 before the 8-bit conversion, so out-of-range sums
            // end at the range limits.
            Cv2.Min(blueChannel, 255.0, blueChannel);
            Cv2.Max(blueChannel, 0.0, blueChannel);
            Cv2.Min(greenChannel, 255.0, greenChannel);
            Cv2.Max(greenChannel, 0.0, greenChannel);
            Cv2.Min(redChannel, 255.0, redChannel);
            Cv2.Max(redChannel, 0.0, redChannel);

            blueChannel.ConvertTo(blueChannel, MatType.CV_8U, 1.0, 0);
            greenChannel.ConvertTo(greenChannel, MatType.CV_8U, 1.0, 0);
            redChannel.ConvertTo(redChannel, MatType.CV_8U, 1.0, 0);

            // Merge channels
            Cv2.Merge(new[] { blueChannel,greenChannel,redChannel }, floatSrc);
            // blue/green/red are the same Mat objects as rgbChannels, and Merge has already copied
            // their data into floatSrc.
            foreach (Mat channel in rgbChannels)
            {
                channel.Dispose();
            }

            // The corrected image and the source both go to Lab, and the corrected L is swapped
            // for the original before converting back. Only the a/b colour shift then remains. For
            // example, a red boost that brightened a dark pixel returns to its source lightness.
            if (preserveLuminosity)
            {
                Mat labCorrected = new Mat();
                Cv2.CvtColor(floatSrc, labCorrected, ColorConversionCodes.BGR2Lab);
                Mat[] labChannels = Cv2.Split(labCorrected);

                Mat labOriginal = new Mat();
                Cv2.CvtColor(src, labOriginal, ColorConversionCodes.BGR2Lab);
                Mat[] labOriginalChannels = Cv2.Split(labOriginal);

                // Replace the luminosity channel with the original
                labChannels[0].Dispose();
                labChannels[0] = labOriginalChannels[0];
                Cv2.Merge(labChannels, labCorrected);
                Cv2.CvtColor(labCorrected, floatSrc, ColorConversionCodes.Lab2BGR);
                foreach (Mat a in labChannels)
                {
                    a.Dispose();
                }
                foreach (Mat b in labOriginalChannels)
                {
                    b.Dispose();
                }

                labCorrected.Dispose();
                labOriginal.Dispose();
            }

          
            // lightnessChannel is hsvChannels[2], so the loop below frees it. floatSrc is the
            // returned image.
            normalizedLightness.Dispose();
            shadowMask.Dispose();
            midtoneMask.Dispose();
            highlightMask.Dispose();
            totalMask.Dispose();
            epsilonMat.Dispose();
            foreach (Mat channel in hsvChannels)
            {
                channel.Dispose();
            }
            hsvImage.Dispose();
            return floatSrc;
        }




        /// <summary>
        /// Computes src*alpha + beta per element, saturated to the source type (-1 keeps it). For
        /// example, on 8-bit, 100 with alpha 1.2 and beta 10 gives 130, while 220 gives 274 and
        /// becomes 255.
        /// </summary>
        public static Mat AdjustBrightnessContrast(Mat src, double alpha = 1.0, double beta = 0)
        {
            var dst = new Mat();

            src.ConvertTo(dst, -1, alpha, beta);
            return dst;
        }



       
    }
}
