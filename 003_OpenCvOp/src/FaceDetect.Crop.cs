/*
 * Cuts a region out of the source image, marks it on a preview, pads it where it reaches past the
 * image edges, resizes it to targetSize and runs post-processing, reporting each outcome in a
 * GetImgResult. GetImgByOutPar drives the flow: ComputeCropRect picks the region, and the field
 * scaledImage holds the working crop between steps. PatchImgFrame then applies color adjustment,
 * beauty, background replacement and the ellipse step in a fixed order. TryDetectFace runs a DNN
 * detector on a 3-channel image and returns the first confident face near the center.
 * ComputeImageHash builds a cheap fingerprint from the image size and five sampled pixels, which
 * PatchImgFrame passes to the beauty step.
 */
using Models;
using OpenCvSharp;
using OpenCvSharp.Dnn;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        /// <summary>
        /// 获取图片最终流 主函数
        /// </summary>
        /// <param name="outPar"></param>
        /// <returns>最终处理图片流</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetImgResult GetImgByOutPar(outParStru outPar)
        {
            GetImgResult strResult = new GetImgResult();
            // Both images must be present; otherwise only an information message is set and no
            // preview or cut image is produced.
            if (null == sourceImage || null == displayImage)
            {
                SetResultInformation(strResult, "输入图形为空");
                return strResult;
            }

            // The frame is drawn on a clone so that displayImage is left unmarked.
            using Mat previewMat = displayImage.Clone();
            string cropMsg = string.Empty;
            Rect targetRect = ComputeCropRect(outPar, ref cropMsg);
            // A default rectangle ends the call only when the cut mode is nonzero, and then the
            // unmarked preview is returned without a cut image.
            if (targetRect == default(Rect) && GetCutMode(outPar) != 0)
            {
                SetSmallPreviewImage(strResult, MatToBitmapDirect(previewMat));
                SetResultInformation(strResult, BoxInt(880));
                return strResult;
            }

            //在预览图上标出截取区域
            Rect markRect = new Rect((int)(targetRect.X * displayScale), (int)(targetRect.Y * displayScale),
                (int)(targetRect.Width * displayScale), (int)(targetRect.Height * displayScale));
            // The frame is scaled by displayScale and clamped to the preview, so the red box is
            // always drawn inside it.
            Point topLeft = new Point(markRect.Left < 0 ? 0 : markRect.Left,
                markRect.Top < 0 ? 0 : markRect.Top);
            // The corner is clamped to Width-1 and Height-1 because Cv2.Rectangle takes inclusive
            // corner points.
            Point bottomRight = new Point(markRect.Right > previewMat.Width - 1 ? previewMat.Width - 1 : markRect.Right,
                markRect.Bottom > previewMat.Height - 1 ? previewMat.Height - 1 : markRect.Bottom);
            Cv2.Rectangle(previewMat, topLeft, bottomRight, Scalar.Red, 2, LineTypes.Link8, 0);
            SetSmallPreviewImage(strResult, MatToBitmapDirect(previewMat));
            // The previous working crop is released before scaledImage is reassigned below.
            DisposeMat(ref scaledImage);

            // Right and Bottom are exclusive, so a frame ending exactly on the image edge lies
            // inside the image and is cut directly.
            if (targetRect.X < 0
                || targetRect.Y < 0
                || targetRect.Right > sourceImage.Width
                || targetRect.Bottom > sourceImage.Height)
            {
                //截取区域超出原图 是否需要补齐
                if (!GetIsComplementColor(outPar))
                {
                    SetResultInformation(strResult, BoxInt(896));
                    SetCutResultImage(strResult, null);
                    return strResult;
                }

                // cropTemp holds the left, top, right and bottom edges clipped to the image, and
                // padding holds how far targetRect reaches past each edge.
                var cropTemp = new int[4];
                var padding = new int[4]; //left,top,right,bottom

                if (targetRect.X < 0)
                {
                    cropTemp[0] = 0;
                    padding[0] = -targetRect.X;
                }
                else
                {
                    cropTemp[0] = targetRect.X;
                }

                if (targetRect.Y < 0)
                {
                    cropTemp[1] = 0;
                    padding[1] = -targetRect.Y;
                }
                else
                {
                    cropTemp[1] = targetRect.Y;
                }

                if (targetRect.Right > sourceImage.Width)
                {
                    cropTemp[2] = sourceImage.Width;
                    // The crop ends at the image edge and the padding makes up the rest, so the
                    // padded result keeps targetRect's size. For example, with Width 1000, X 700
                    // and width 400, Right is 1100: the crop is 300 wide, the padding is 100, and
                    // the total is 400.
                    padding[2] = targetRect.Right - sourceImage.Width;
                }
                else
                {
                    cropTemp[2] = targetRect.Right;
                }

                if (targetRect.Bottom > sourceImage.Height)
                {
                    cropTemp[3] = sourceImage.Height;
                    padding[3] = targetRect.Bottom - sourceImage.Height;
                }
                else
                {
                    cropTemp[3] = targetRect.Bottom;
                }

                Rect cropRect = new Rect(cropTemp[0], cropTemp[1],
                    cropTemp[2] - cropTemp[0],
                    cropTemp[3] - cropTemp[1]);
                scaledImage = sourceImage.SubMat(cropRect);
                // CopyMakeBorder takes its margins as top, bottom, left, right. Replicate repeats
                // the edge pixels rather than filling with a fixed color, and the padded crop ends
                // up the size of targetRect.
                Cv2.CopyMakeBorder(scaledImage, scaledImage, padding[1], padding[3], padding[0], padding[2], BorderTypes.Replicate);
            }
            else
            {
                scaledImage = sourceImage.SubMat(targetRect);
            }

            // Every path is resized to targetSize whatever the crop size, using area
            // interpolation.
            Cv2.Resize(scaledImage, scaledImage, targetSize, 0d, 0d, InterpolationFlags.Area);
            // The resized Mat is kept so that it can be disposed if PatchImgFrame returns a
            // different Mat. If the same Mat comes back, it stays alive as the result.
            Mat cut = scaledImage;
            scaledImage = PatchImgFrame(scaledImage, outPar, false);
            if (cut != scaledImage) cut.Dispose();
            SetCutResultImage(strResult, MatToBitmapDirect(scaledImage));
            SetResultInformation(strResult, BoxInt(440));

            return strResult;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        Mat PatchImgFrame(Mat outInput, outParStru outPar, bool isJustEllipseImg)
        {
            Mat outp = outInput;
            // The hash stays 0 when beauty is off.
            long imgHash = 0L;
            if (GetIsUseBeauty(outPar))
            {
                // The hash is taken before color adjustment, so it reflects the input pixels
                // rather than the adjusted ones.
                imgHash = ComputeImageHash(outp);
            }
            if (GetIsUseColorAdjustment(outPar))
            {
                outp = ApplyColorAdjustments(outp, (ColorAdjPar)GetAdjustmentParams(outPar), outPar, isJustEllipseImg);
            }
            // isJustEllipseImg skips beauty and background replacement but still allows color
            // adjustment and the ellipse step.
            if (!isJustEllipseImg && GetIsUseBeauty(outPar))
            {
                outp = ApplyBeauty(outp, outPar, imgHash);
            }
            if (!isJustEllipseImg && GetUseRepBg(outPar))//需要替换底色
            {
                outp = ReplaceBg(outp, GetIsReplaceTransparent(GetReplacePar(outPar)));
            }
            if (outPar.IsEllipse)
            {
                // The ellipse step runs last, on the output of all earlier steps.
                outp = new Emergence().ToEllipseMat(outp, outPar.EllipEmergenceDis);
            }

            return outp;
        }

        /// <summary>
        /// Returns true with the face rectangle in pixels of o, or false with a default rectangle
        /// when there is no input, no network, no 3-channel image or no qualifying detection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryDetectFace(Mat o, out Rect outputT)
        {
            outputT = default(Rect);
            if (o == null
                || o.Empty()
                || faceNet == null)
            {
                return false;
            }
            if (o.Channels() != 3)
            {
                return false;
            }
            // The image is scaled to 300x300 with factor 1 and the per-channel means 104, 117 and
            // 123 subtracted, without swapping channels or cropping.
            using (var blob = CvDnn.BlobFromImage(o, 1, new Size(300, 300), new Scalar(104, 117, 123),
                                    false, false))//将图片转为一个四维的blob
            {
                faceNet.SetInput(blob, "data");
                // Dimensions 2 and 3 of the output give the detection count and the values per
                // detection. detectionMat wraps detection's memory, so detection must outlive it,
                // which the nested using blocks ensure.
                using (var detection = faceNet.Forward("detection_out"))
                using (var detectionMat = Mat.FromPixelData(detection.Size(2), detection.Size(3), MatType.CV_32F, detection.Ptr(0)))
                {
                    if (detectionMat.Rows < 1)
                    {
                        return false;
                    }
                    // At most seven detections are examined.
                    int maxRows = Math.Min(7, detectionMat.Rows);
                    for (int index = 0; index < maxRows; index++)
                    {
                        float conf = detectionMat.At<float>(index, 2);
                        // The loop breaks rather than skipping, so rows after the first one below
                        // 0.625 are never checked.
                        if (conf < 0.625f)
                        {
                            break;
                        }
                        //人脸识别可视区域
                        float _startX = detectionMat.At<float>(index, 3);
                        float _startY = detectionMat.At<float>(index, 4);
                        float _endX = detectionMat.At<float>(index, 5);
                        float _endY = detectionMat.At<float>(index, 6);
                        // Coordinates are fractions of the image size. The box must overlap the
                        // central band, and its right and bottom edges must lie below 1.
                        if (_endX > 0.3
                            && _endY > 0.25
                            && _startX < 0.7
                            && _startY < 0.75
                            && _endX < 1f
                            && _endY < 1f)
                        {
                            // For example, with 400 columns and 500 rows, a box from (0.25, 0.2)
                            // to (0.75, 0.6) becomes Rect(100, 100, 200, 200).
                            int startX = (int)(_startX * o.Cols);
                            int startY = (int)(_startY * o.Rows);
                            int endX = (int)(_endX * o.Cols);
                            int endY = (int)(_endY * o.Rows);
                            // Width and height are kept at least 1 even when truncation makes the
                            // ends meet.
                            outputT = new Rect(startX, startY, Math.Max(1, endX - startX), Math.Max(1, endY - startY));
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for a null or empty Mat. Each pixel is read as Vec3b, so the input is expected
        /// to be 8-bit 3-channel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long ComputeImageHash(object o)
        {
            Mat mat = (Mat)o;
            if (mat == null || mat.Empty())
            {
                return 0L;
            }
            int width = mat.Width;
            int height = mat.Height;
            // The size is folded in first, so images of different dimensions start from different
            // seeds.
            long hash = width * 1000003L + height;
            // The samples are the four corners and the center pixel.
            int[] sampleX = new int[] { 0, width - 1, 0, width - 1, width / 2 };
            int[] sampleY = new int[] { 0, 0, height - 1, height - 1, height / 2 };
            for (int i = 0; i < sampleX.Length; i++)
            {
                // The clamp keeps every sample inside the image. For a 1x1 image, all five samples
                // fall on (0,0).
                int x = Math.Max(0, Math.Min(width - 1, sampleX[i]));
                int y = Math.Max(0, Math.Min(height - 1, sampleY[i]));
                Vec3b pixel = mat.At<Vec3b>(y, x);
                // Each pixel is packed as B + G*256 + R*65536 and mixed with factor 31. Long
                // arithmetic is unchecked by default, so large values wrap instead of throwing.
                hash = hash * 31L + pixel.Item0 + pixel.Item1 * 256 + pixel.Item2 * 65536;
            }
            return hash;
        }
    }
}
