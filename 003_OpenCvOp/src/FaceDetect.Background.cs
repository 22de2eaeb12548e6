/*
 * Replaces the background behind a person, or makes it transparent, using a segmentation network
 * held in the segmentationNet field. ReplaceBg asks BuildPersonMask for a single-channel 0–255
 * mask the size of the input, then passes the image, the backgroundImage field and that mask to
 * CombineImages. BuildPersonMask letterboxes the image into a 512x512 canvas filled with
 * borderColor, runs the network, crops the prediction back to the image area, resizes it,
 * thresholds it and feathers its edge. BlendImages mixes foreground and background by the mask or
 * emits a four-channel image with the mask as alpha. The remaining static helpers work on single
 * values or lookup tables.
 */
using System;
using System.Runtime.CompilerServices;
using OpenCvSharp;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Mat ReplaceBg(Mat personImg, bool isTranBg)
        {
            // The mask is created here and freed in the finally block even if CombineImages
            // throws; the returned Mat belongs to the caller.
            Mat mask = BuildPersonMask(personImg);

            try
            {
                return (Mat)CombineImages(personImg, backgroundImage, mask, isTranBg);
            }
            finally
            {
                if (mask != null) DisposeIDisposable(mask);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Mat BuildPersonMask(Mat image)
        {
            int width = GetMatWidth(image);
            int height = GetMatHeight(image);
            // The scale fits the longer side to 512 while keeping the aspect ratio, e.g. 1024x768
            // gives min(0.5, 0.667) = 0.5, so the image becomes 512x384.
            float scale = MinFloat(512f / width, 512f / height);
            int scaledWidth = (int)(width * scale);
            int scaledHeight = (int)(height * scale);
            Size scaledSize = new Size(scaledWidth, scaledHeight);

            Mat resized = new Mat();
            ResizeImage(MatToInputArray(image), ToOutputArray(resized), scaledSize, 0, 0,
                InterpolationFlags.Linear);

            // Filling the canvas with borderColor gives the padding a fixed value before the
            // network sees it.
            Mat canvas = new Mat(new Size(512, 512), GetMatType(image), borderColor);
            int offsetX = 0;
            // The image sits at the left edge and is centred vertically: for a height of 384,
            // offsetY = (512 - 384) / 2 = 64. Portrait images leave the padding on the right.
            int offsetY = (512 - scaledHeight) / 2;
            Rect roi = new Rect(offsetX, offsetY, scaledWidth, scaledHeight);

            // The Mat(Mat, Rect) constructor makes a view that shares the canvas data, so copying
            // into it writes the resized image into the canvas. Disposing the view leaves the
            // canvas intact.
            Mat canvasRoi = new Mat(canvas, roi);
            try
            {
                CopyMatTo(resized, canvasRoi, null);
            }
            finally
            {
                if (canvasRoi != null) DisposeIDisposable(canvasRoi);
            }

            // The 1/255 factor maps pixel values 0–255 into 0–1 before inference.
            Mat blob = (Mat)BlobFromImage(canvas, 1 / 255d, new Size(512, 512), borderColor, true, true);
            try
            {
                SetNetInput(segmentationNet, blob, "");
                Mat output = (Mat)ForwardNet(segmentationNet, null);
                try
                {
                    int[] shape = new int[GetMatDims(output)];
                    for (int i = 0; i < GetMatDims(output); i++)
                    {
                        shape[i] = GetMatSize(output, i);
                    }

                    // Only a four-dimensional output is accepted. Any other rank throws, and the
                    // message includes the rank.
                    if (shape.Length != 4)
                        throw new Exception((string)FormatString(BoxInt(954), shape.Length));

                    // Passing 0 keeps the channel count and sets 512 rows, turning the network
                    // blob into a 2-D Mat. Channel 0 of the split is then read as the person
                    // probability.
                    Mat reshaped = (Mat)ReshapeMat(output, 0, 512);
                    try
                    {
                        Mat[] channels = (Mat[])SplitMat(reshaped);
                        Mat probability = channels[0];
                        // Cropping with the same roi used for the letterbox drops the padded rows,
                        // so only the real image area is scaled back to the input size.
                        Mat probabilityRoi = new Mat(probability, roi);
                        try
                        {
                            Mat mask = new Mat();
                            try
                            {
                                ResizeImage(MatToInputArray(probabilityRoi), ToOutputArray(mask),
                                    GetMatSizeAsSize(image), 0, 0, InterpolationFlags.Linear);
                                // Scaling by 255 turns probabilities 0–1 into bytes, and the
                                // threshold then sets pixels above 128 (about probability 0.5) to
                                // 255 and all others to 0.
                                ConvertMatTo(mask, ToOutputArray(mask), MatType.CV_8UC1, 255, 0);
                                ApplyThreshold(MatToInputArray(mask), ToOutputArray(mask), 128, 255,
                                    ThresholdTypes.Binary);

                                Mat distance = new Mat();
                                // Inverting the mask makes each background pixel hold its L2
                                // distance to the nearest person pixel; person pixels get 0.
                                ComputeDistanceTransform(
                                    ToInputArray(SubtractFromScalar(ToScalar(255), mask)),
                                    ToOutputArray(distance), DistanceTypes.L2, DistanceTransformMasks.Precise, 4);

                                Mat distance8U = new Mat();
                                // Converting to 8 bits saturates distances above 255. Only the
                                // comparison with 5 matters afterwards.
                                ConvertMatTo(distance, ToOutputArray(distance8U), MatType.CV_8UC1, 1, 0);

                                Mat farRegion = new Mat();
                                // farRegion is 255 where a pixel lies more than 5 px from the
                                // person.
                                ApplyThreshold(MatToInputArray(distance8U), ToOutputArray(farRegion), 5, 255,
                                    ThresholdTypes.Binary);

                                Mat blurred = new Mat();
                                ApplyGaussianBlur(MatToInputArray(mask), ToOutputArray(blurred), new Size(7, 7), 0, 0,
                                    BorderTypes.Default);

                                // Pixels within 5 px of the person, the person included, take the
                                // 7x7 blurred value, which feathers the edge, and pixels farther out
                                // keep the hard 0/255 value.
                                using Mat result = new Mat(GetMatSizeAsSize(mask), MatType.CV_8UC1, Scalar.Black);
                                CopyMatTo(blurred, result, ToInputArray(SubtractFromScalar(ToScalar(255), farRegion)));
                                CopyMatTo(mask, result, MatToInputArray(farRegion));

                                // These intermediates, including resized and canvas from the start
                                // of the method, are freed only when every step succeeds.
                                DisposeObject(distance);
                                DisposeObject(distance8U);
                                DisposeObject(farRegion);
                                DisposeObject(blurred);
                                DisposeObject(resized);
                                DisposeObject(canvas);

                                // A clone is returned because the using declaration disposes
                                // result when this scope ends.
                                return (Mat)CloneMat(result);
                            }
                            finally
                            {
                                if (mask != null) DisposeIDisposable(mask);
                            }
                        }
                        finally
                        {
                            if (probabilityRoi != null) DisposeIDisposable(probabilityRoi);
                            // Split allocates new Mats, so every channel, probability included, is
                            // disposed here.
                            foreach (Mat channel in channels) DisposeIDisposable(channel);
                        }
                    }
                    finally
                    {
                        if (reshaped != null) DisposeIDisposable(reshaped);
                    }
                }
                finally
                {
                    if (output != null) DisposeIDisposable(output);
                }
            }
            finally
            {
                if (blob != null) DisposeIDisposable(blob);
            }
        }

        /// <summary>
        /// Erodes the mask with a 13x13 rectangle, which shrinks white regions by about 6 px on
        /// each side. It returns a clone because eroded is disposed on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Mat ErodeMask(object mask)
        {
            using Mat eroded = new Mat();
            using Mat kernel = (Mat)GetStructuringElement(MorphShapes.Rect, new Size(13, 13));
            Cv2.Erode((InputArray)MatToInputArray(mask), (OutputArray)ToOutputArray(eroded),
                (InputArray)MatToInputArray(kernel), null, 1, BorderTypes.Constant, null);
            return (Mat)CloneMat(eroded);
        }

        /// <summary>
        /// The single-channel mask is copied to three channels and scaled to a 0–1 alpha, so alpha
        /// 1 keeps the person and 0 keeps the background. Both branches return a new Mat that the
        /// caller must dispose.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Mat BlendImages(object person, object background, object mask, bool transparent)
        {
            Mat result;
            if (transparent)
            {
                using Mat mask3 = new Mat();
                MergeChannels(new Mat[] { (Mat)mask, (Mat)mask, (Mat)mask }, mask3);

                using Mat alpha = new Mat();
                ConvertMatTo(mask3, ToOutputArray(alpha), MatType.CV_32FC3, 1 / 255d, 0);

                using Mat foreground = new Mat();
                ConvertMatTo(person, ToOutputArray(foreground), MatType.CV_32FC3, 1, 0);
                // The foreground is premultiplied by alpha. In the transparent branch the
                // background is not read.
                MultiplyArrays(MatToInputArray(foreground), MatToInputArray(alpha), ToOutputArray(foreground), 1, -1);

                using Mat foreground8U = new Mat();
                ConvertMatTo(foreground, ToOutputArray(foreground8U), MatType.CV_8UC3, 1, 0);

                Mat alphaChannel = new Mat();
                CopyMatTo(mask, alphaChannel, null);

                Mat[] channels = (Mat[])SplitMat(foreground8U);
                // Resizing the array to four slots keeps the three colour planes and adds the mask
                // copy as the alpha plane, which gives BGRA order after the merge.
                Array.Resize(ref channels, 4);
                channels[3] = alphaChannel;

                Mat bgra = new Mat();
                MergeChannels(channels, bgra);
                // Merge writes into bgra, so the split planes and the alpha copy can be freed.
                foreach (Mat channel in channels) channel.Dispose();
                result = bgra;
            }
            else
            {
                using Mat mask3 = new Mat();
                MergeChannels(new Mat[] { (Mat)mask, (Mat)mask, (Mat)mask }, mask3);

                using Mat alpha = new Mat();
                ConvertMatTo(mask3, ToOutputArray(alpha), MatType.CV_32FC3, 1 / 255d, 0);

                using Mat foreground = new Mat();
                ConvertMatTo(person, ToOutputArray(foreground), MatType.CV_32FC3, 1, 0);
                MultiplyArrays(MatToInputArray(foreground), MatToInputArray(alpha), ToOutputArray(foreground), 1, -1);

                using Mat back = new Mat();
                ConvertMatTo(background, ToOutputArray(back), MatType.CV_32FC3, 1, 0);
                // The background is weighted by 1 - alpha, e.g. alpha 0.25, person 200, background
                // 100 gives 50 + 75 = 125 after the add.
                MultiplyArrays(MatToInputArray(back),
                    ToInputArray(SubtractFromScalar(CreateScalarAll(1), alpha)), ToOutputArray(back), 1, -1);

                using Mat blended = new Mat();
                AddArrays(MatToInputArray(foreground), MatToInputArray(back), ToOutputArray(blended), null, -1);
                // Converting back to 8 bits rounds and saturates each sum into 0–255.
                ConvertMatTo(blended, ToOutputArray(blended), MatType.CV_8UC3, 1, 0);

                result = (Mat)CloneMat(blended);
            }

            return result;
        }

        /// <summary>
        /// Builds a 256-entry table with entry i = (i/255)^gamma * 255, truncated, and maps every
        /// pixel through it. For gamma 2, i = 128 gives 64. A gamma below 1 brightens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe Mat BuildGammaLut(Mat image, double gamma)
        {
            Mat lut = new Mat(1, 256, ToMatType(0));
            byte* table = lut.DataPointer;
            for (int i = 0; i < 256; i++)
            {
                table[i] = (byte)(PowValue(i / 255d, gamma) * 255d);
            }

            Mat result = new Mat();
            LookupTable(MatToInputArray(image), MatToInputArray(lut), ToOutputArray(result));
            return result;
        }

        /// <summary>
        /// Blends value with a logistic curve around 0.5. Strength 1 gives steepness 1 and weight
        /// 0, so the value comes back unchanged. Strength 2 gives steepness 1.347 and weight 1, so
        /// 0.75 is stretched to 0.837 and returns a sigmoid of about 0.937.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double ApplySigmoidEase(double value, double strength)
        {
            double center = 0.5;
            double steepness = 1d + AbsValue(LogValue(strength)) * 0.5;
            double stretched = (value - center) * steepness + center;
            double sigmoid = 1d / (1d + ExpValue(-8d * (stretched - 0.5)));
            double weight = AbsValue(strength - 1d) * 2d;
            weight = MinDouble(weight, 1d);
            return value * (1d - weight) + sigmoid * weight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double Clamp(double value, double min, double max)
        {
            if (value < min)
                return min;
            if (value > max)
                return max;
            return value;
        }

        /// <summary>
        /// Values below 0 or above 255 clamp to the limit; others round, e.g. 254.6 becomes 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte ToByteSaturated(double value)
        {
            if (value < 0d)
                return 0;
            if (value > 255d)
                return 255;
            return (byte)RoundValue(value);
        }

        /// <summary>
        /// This is the extended Reinhard curve: a scaled value equal to white maps to exactly 1.
        /// For exposure 1 and white 2, a value of 1 maps to 1 * 1.25 / 2 = 0.625.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double TonemapReinhard(double value, double exposure, double white)
        {
            double scaled = value * exposure;
            double whiteSquared = white * white;
            double mapped = scaled * (1d + scaled / whiteSquared) / (1d + scaled);
            return mapped;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double MapRangeClamped(double value, double inMin, double inMax, double outMin, double outMax)
        {
            // An empty or inverted input range cannot be normalised, so outMax is returned.
            if (inMax <= inMin)
                return outMax;
            // Clamping t keeps the result within outMin..outMax, e.g. 75 in 50..100 mapped to
            // 0..10 gives t = 0.5 and a result of 5.
            double t = ClampValue((value - inMin) / (inMax - inMin), 0d, 1d);
            return outMin + (outMax - outMin) * t;
        }
    }
}
