/*
 * Finds a face in a picture given as a bitmap or a file path. InitCade must run first: it loads
 * two networks and the face-mesh detector, sets detectorReady, then calls UpRepPar. UpRepPar sets
 * the output size, the border color and backgroundImage from the output parameters, and can be
 * called again later to change them. Each GetFaceDnn call frees the previous frame's work images,
 * loads a new three-channel sourceImage and hands it to CropFaceImage through that field. Dispose
 * frees the images and networks and clears detectorReady.
 */
using System;
using OpenCvSharp;
using OpenCvSharp.Dnn;
using Models;
using System.IO;
using System.Runtime.CompilerServices;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        /// <summary>
        /// Checked by both GetFaceDnn methods before any work. It is set only at the end of
        /// InitCade, and Dispose clears it.
        /// </summary>
        bool detectorReady;
        MediaPipeFaceMeshDetector faceMeshDetector;
        Net faceNet;
        Net segmentationNet;
        Net auxiliaryNet;

        /// <summary>
        /// Holds the current input picture. CropFaceImage takes no image argument, so this field is
        /// how the loaded picture reaches it.
        /// </summary>
        Mat sourceImage;
        Mat displayImage;
        float displayScale;
        Mat scaledImage;

        OpenCvSharp.Size targetSize;
        Scalar borderColor;
        /// <summary>
        /// Replaced on every UpRepPar call where a replacement background is enabled, and sized to
        /// targetSize.
        /// </summary>
        Mat backgroundImage;
        OpenCvSharp.Rect faceRect;


        GetImgResult lastImageResult;
        Mat canvasImage;
        Point2f[] landmarkPoints;
        int lastWidth;
        int lastHeight;
        long lastFrameId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Work images are released first, then the background and the models. Nulling each
            // field afterwards lets a second Dispose pass every null check and do nothing.
            DisposeWorkImages();
            if (backgroundImage != null) backgroundImage.Dispose();
            if (faceMeshDetector != null) faceMeshDetector.Dispose();
            if (faceNet != null) faceNet.Dispose();
            if (segmentationNet != null) segmentationNet.Dispose();
            if (auxiliaryNet != null) auxiliaryNet.Dispose();

            backgroundImage = null;
            faceMeshDetector = null;
            faceNet = null;
            segmentationNet = null;
            auxiliaryNet = null;
            detectorReady = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void DisposeMat(ref Mat mat)
        {
            // The ref parameter nulls the caller's field itself, so later null checks see the
            // release and a repeated call is harmless.
            if (mat == null) return;
            mat.Dispose();
            mat = null;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DisposeWorkImages()
        {
            DisposeMat(ref sourceImage);
            DisposeMat(ref displayImage);
            DisposeMat(ref scaledImage);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string InitCade(outParStru outPar)
        {
            string re = null;
            try
            {
                // A failure of either network returns at once, leaving detectorReady false so
                // detection calls are refused.
                faceNet = (Net)ReadTensorflowNet(GetTensorflowWeightsBytes(), GetTensorflowConfigBytes());
            }
            catch (Exception)
            {
                return "faceMesh initCade error:";
            }
            try
            {
                segmentationNet = (Net)ReadOnnxNet(GetOnnxModelBytes());
            }
            catch (Exception e2)
            {
                return "classify initCade error:" + e2.Message;
            }
            try
            {
                faceMeshDetector = new MediaPipeFaceMeshDetector((byte[])GetSupportResource());
            }
            catch (Exception e4)
            {
                // Unlike the network failures, a face-mesh failure is only recorded and setup
                // continues. This message then takes precedence over UpRepPar's result in the
                // return value.
                re = "madiaPipe initCade error:" + e4.Message;
            }
            detectorReady = true;
            string re3 = UpRepPar(outPar);
            return re ?? re3;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string UpRepPar(outParStru outPar)//修改參數
        {
            string re = null;
            targetSize = new OpenCvSharp.Size(outPar.outSizeW, outPar.outSizeH);
            // Mode 0 gives a white border; every other mode value gives black.
            borderColor = GetKoutuMode(GetReplacePar(outPar)) == 0 ? new Scalar(255, 255, 255) : new Scalar(0, 0, 0);
            try
            {
                if (GetUseRepBg(outPar))
                {
                    // The old background is released before a new one is built, so repeated calls
                    // do not accumulate mats.
                    if (backgroundImage != null) backgroundImage.Dispose();
                    var replacePar = (ReplacePar)GetReplacePar(outPar);
                    // Type 0 fills a targetSize mat with the configured red, green and blue
                    // values; any other type uses an image file.
                    if (GetReType(replacePar) == 0)
                    {
                        backgroundImage = new Mat(targetSize, MatType.CV_8UC3, Scalar.FromRgb(GetRedChannel(replacePar), GetGreenChannel(replacePar), GetBlueChannel(replacePar)));
                    }
                    else
                    {
                        string repBgPath = (string)GetRepBgPath(replacePar);
                        if (File.Exists(repBgPath))
                        {
                            backgroundImage = ReadColorMat(repBgPath); // not Cv2.ImRead: see ReadColorMat
                            // Resizing in place stretches the file to exactly targetSize, with no
                            // aspect-ratio preservation.
                            Cv2.Resize(backgroundImage, backgroundImage, targetSize, 0, 0, InterpolationFlags.Linear);
                            // A successful file load returns here with its own message instead of
                            // falling through to "ok".
                            return (string)BoxInt(420) + repBgPath;
                        }
                        // A missing file still leaves a usable background: a black mat of the
                        // output size.
                        backgroundImage = new Mat(targetSize, MatType.CV_8UC3, Scalar.Black);
                    }
                }
                else if (backgroundImage != null)
                {
                    backgroundImage.Dispose();
                }
            }
            catch (Exception er)
            {
                // Any exception becomes the returned text; otherwise the caller gets "ok".
                re = er.Message;
            }
            return re ?? "ok";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Mat ResizeForDisplay(Mat image, OpenCvSharp.Rect rect, System.Drawing.Size controlSize, out float scale)
        {
            // A control with no usable size falls back to 300 by 400.
            if (controlSize.Width < 1 || controlSize.Height < 1) controlSize = new System.Drawing.Size(300, 400);
            OpenCvSharp.Size newSize;
            // Both ratios use integer division. For a 1200x1600 image in a 300x400 control, both
            // are 4, so the else branch fits the width: 300 by 1600*300/1200 = 400.
            if (image.Width / controlSize.Width < image.Height / controlSize.Height)
                newSize = new OpenCvSharp.Size(image.Width * controlSize.Height / image.Height, controlSize.Height);
            else
                newSize = new OpenCvSharp.Size(controlSize.Width, image.Height * controlSize.Width / image.Width);
            // Output width divided by input width; the same factor maps the face rectangle into
            // display coordinates.
            scale = (float)newSize.Width / (float)image.Width;

            Mat resized = image.Resize(newSize, 0, 0, InterpolationFlags.Linear);
            var scaledRect = new OpenCvSharp.Rect((int)(rect.X * scale), (int)(rect.Y * scale), (int)(rect.Width * scale), (int)(rect.Height * scale));
            Cv2.Rectangle(resized, scaledRect, Scalar.Green, 2, LineTypes.Link8, 0);
            return resized;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetImgResult GetFaceDnnBySysImage(System.Drawing.Bitmap sysImg, System.Drawing.Size dstControSize, bool isRote, bool roateByHeadMid, float addAngle)
        {
            var re = new GetImgResult();
            if (!detectorReady)
            {
                SetResultInformation(re, BoxInt(448));
                return re;
            }
            if (sysImg == null)
            {
                SetResultInformation(re, "no img");
                return re;
            }
            // Releases the previous frame's images before a new picture is loaded.
            DisposeWorkImages();
            try
            {
                sourceImage = ToMat(sysImg);
                // Four-channel bitmaps lose their alpha channel in place, so later steps see BGR.
                if (sourceImage.Type() == MatType.CV_8UC4) Cv2.CvtColor(sourceImage, sourceImage, ColorConversionCodes.BGRA2BGR);
            }
            catch (Exception)
            {
                DisposeMat(ref sourceImage);
                SetResultInformation(re, "read img error:");
                return re;
            }

            // Single-channel images are rejected and the mat is freed, so no partial state
            // remains.
            if (sourceImage.Type() == MatType.CV_8UC1)
            {
                DisposeMat(ref sourceImage);
                SetResultInformation(re, BoxInt(502));
                return re;
            }
            // Zero-size images are rejected the same way before cropping.
            if (sourceImage.Width == 0 || sourceImage.Height == 0)
            {
                DisposeMat(ref sourceImage);
                SetResultInformation(re, BoxInt(536));
                return re;
            }

            // Reached only with a non-empty, non-grayscale sourceImage.
            return CropFaceImage(dstControSize, isRote, roateByHeadMid, addAngle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetImgResult GetFaceDnnByPath(string picPath, System.Drawing.Size dstControSize, bool isRote, bool roateByHeadMid, float addAngle)
        {
            var re = new GetImgResult();
            if (!detectorReady)
            {
                SetResultInformation(re, BoxInt(448));
                return re;
            }
            // As with the bitmap path, the previous frame's images are released before reading.
            DisposeWorkImages();
            try
            {
                // The read always gives 3 channels; an unreadable file throws (not Cv2.ImRead: see
                // ReadColorMat).
                sourceImage = ReadColorMat(picPath);
            }
            catch (Exception)
            {
                DisposeMat(ref sourceImage);
                SetResultInformation(re, "read img error:");
                return re;
            }
            // An image with no area is refused with the same message as a read failure.
            if (sourceImage.Width == 0 || sourceImage.Height == 0)
            {
                DisposeMat(ref sourceImage);
                SetResultInformation(re, "read img error:");
                return re;
            }

            // Reached only with a non-empty three-channel sourceImage.
            return CropFaceImage(dstControSize, isRote, roateByHeadMid, addAngle);
        }
    }
}
