/*
 * Supports the face detector with manual cropping and beautification of images held as OpenCV
 * matrices. A manual crop works from a Bitmap, a crop rectangle in that Bitmap's coordinates and
 * an angle. It reuses the cached standardized matrix (canvasImage) when its size matches, and
 * otherwise converts the Bitmap to 8-bit BGR. It then pads the image where the crop would reach
 * outside it, rotates about the crop center, cuts and scales the crop, frames it and converts it
 * back to a Bitmap. SetManualCache and ClearManualCache manage that cache between crops.
 * Beautification finds landmarks, cached per request id and image size, and passes them with
 * strengths derived from the beauty value to a beauty processor.
 */
using Models; // 添加这行，解决 outParStru 找不到的问题
using OpenCvSharp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        #region 面部矫正和美颜处理

        /// <summary>
        /// Finds dense face landmarks for src and remembers them with the image size and request
        /// id, so a repeated call for the same frame skips detection. Points are returned only when
        /// a face rectangle is found and the mesh yields at least 478 points; otherwise, or on any
        /// exception, the result is null. A null result is stored too, but the cache check requires
        /// non-null points, so a frame without a face is detected again on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point2f[] DetectLandmarks(Mat src, long requestId)
        {
            Point2f[] landmarks = null;

            // 同一帧、同尺寸时直接使用缓存的点位
            if (landmarkPoints != null && lastWidth == src.Width && lastHeight == src.Height && lastFrameId == requestId)
            {
                return landmarkPoints;
            }

            try
            {
                // The mesh detector runs only inside the face rectangle found first; a missing
                // detector or no face leaves landmarks null.
                if (faceMeshDetector != null && TryDetectFace(src, out Rect faceRect))
                {
                    System.ValueTuple<Point2f, Point2f, Point2f[]>? faceMesRes = faceMeshDetector.Detect(src, faceRect);
                    if (faceMesRes.HasValue)
                    {
                        //精细的轮廓点
                        Point2f[] points = faceMesRes.Value.Item3;
                        if (points != null && points.Length >= 478)
                        {
                            landmarks = points;
                        }
                    }
                }
            }
            catch
            {
                landmarks = null;
            }
            // The cache is updated after every attempt, failed ones included, so it always
            // describes the latest request.
            landmarkPoints = landmarks;
            lastWidth = src.Width;
            lastHeight = src.Height;
            lastFrameId = requestId;
            return landmarks;
        }


        /// <summary>
        /// Returns a beautified matrix when the beauty value is positive and landmarks are found,
        /// otherwise src itself. On success src is disposed and the caller owns the new matrix; if
        /// the processor throws, src comes back undisposed, so callers keep only the returned
        /// matrix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Mat ApplyBeauty(Mat src, outParStru output, long requestId)
        {
            Mat finalMat;

            if (src == null || src.Empty()) { return src; }

            //这里取决否执行美颜
            int beautyValue = output.BeautyValue;
            if (beautyValue <= 0)
            {
                return src; // 不启用美颜，返回原图
            }

            // Both strengths grow linearly and cap at value 100: 50 gives smoothing 0.4 and tone
            // 0.175, while 200 gives the caps 0.8 and 0.35.
            float smoothStrength = Math.Min(0.8f, beautyValue / 100f * 0.8f);
            float toneStrength = Math.Min(0.35f, beautyValue / 100f * 0.35f);
            if (smoothStrength <= 0.001f && toneStrength <= 0.001f)
            {
                return src;
            }

            // Passing requestId lets repeated calls for the same frame reuse cached landmarks.
            Point2f[] sourceLandmarks = DetectLandmarks(src, requestId);
            if (sourceLandmarks == null)
            {
                return src; // 未检测到人脸，返回原图
            }

            // 执行美颜处理
            try
            {
                finalMat = IdPhotoBeautyProcessor.ApplyNaturalBeauty(
                    src,
                    sourceLandmarks,
                    smoothStrength,
                    toneStrength
                );
                // The input is released only after the new matrix exists, so a throwing processor
                // still leaves src valid for the fallback.
                src.Dispose();
            }
            catch
            {
                // 如果处理过程中发生异常，返回原始图像
                finalMat = src;
            }
            return finalMat;
        }





        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetPubSrcBitmap()
        {
            // With no source image loaded this yields null rather than a Bitmap.
            if (sourceImage == null) return null;
            // MatToBitmapDirect creates a new Bitmap, which the caller must dispose.
            return MatToBitmapDirect(sourceImage);
        }

        /// <summary>
        /// 获取手动裁剪参数对应的矩形（以原图坐标，左上角为原点），仅根据outPar，不依赖getPubSrcBitmap。
        /// 用户调整时调用以更新裁剪框，再仅通过 GetImgByManualPar 得到裁剪结果。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetManualCutRect(outParStru outPar)
        {
            string msg = string.Empty;
            Rect r = ComputeCropRect(outPar, ref msg);
            // default(Rect) signals that ComputeCropRect failed. The message it fills in is not
            // passed on.
            if (r != default(Rect))
                return new Rectangle(r.X, r.Y, r.Width, r.Height);
            // Callers can test IsEmpty on the result to detect a failed computation.
            return Rectangle.Empty;
        }

        /// <summary>
        /// 可选：预先把「已旋转的原图」设为当前缓存，后续 GetManualCutRect 会用此缓存算裁剪区域、GetImgByManualPar 会在此图上截取，避免重复旋转。
        /// 仅当你已在后台对 pubSrc 做过 GetImgByManualPar 的「仅旋转」时可调用；不调则逻辑与原来一致。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetManualCache(Bitmap cropSrc)
        {
            // The old cached matrix is released first so replacing it leaves nothing alive;
            // passing null therefore just clears the cache.
            DisposeMat(ref canvasImage);
            if (cropSrc == null) return;
            // If conversion fails the cache stays null and crops convert their own Bitmap. The
            // cache is used only when its size equals the Bitmap passed to GetImgByManualPar.
            canvasImage = ToStandardMat(cropSrc);
        }

        /// <summary>
        /// 可选：清除手动裁剪缓存（已旋转的原图 Mat）。想「重建」缓存时先 Clear 再 Set，或由调用方决定何时 Clear、何时 SetManualCache。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearManualCache()
        {
            DisposeMat(ref canvasImage);
        }

        /// <summary>
        /// Converts a Bitmap to the 8-bit 3-channel BGR matrix the manual crop works on.
        /// Four-channel input is converted in place, dropping alpha. Any other type, such as
        /// single-channel, a zero-size result or any exception yields null, and the partly built
        /// matrix is disposed. The caller owns the returned matrix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Mat ToStandardMat(Bitmap src)
        {
            Mat mat = null;

            // 如果图片为空，直接返回空
            if (src == null)
            {
                return null;
            }

            try
            {
                // 将 Bitmap 转换为 OpenCV 的 Mat 格式
                mat = ToMat(src);

                // 强制统一为 8位 3通道 BGR（核心！）
                if (mat.Type() == MatType.CV_8UC4)
                    Cv2.CvtColor(mat, mat, ColorConversionCodes.BGRA2BGR);

                // 确保进入手动裁剪绝对不会是空
                if (mat.Type() != MatType.CV_8UC3 || mat.Width == 0 || mat.Height == 0)
                {
                    mat.Dispose();
                    return null;
                }

                return mat; // 返回处理后的 OpenCV Mat
            }
            catch
            {
                // 捕获所有可能的格式转换异常，增强鲁棒性
                if (mat != null) mat.Dispose();
                return null;
            }
        }




        /// <summary>
        /// Crops over the whole source; Rectangle.Empty as region means no sub-region of the cache
        /// is cut out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Models.GetImgResult GetImgByManualPar(Bitmap src, 
            RectangleF cropRect, 
            float angleDeg, 
            outParStru  outPar, 
            bool fast)
        {
            return GetImgByManualPar(src, cropRect, angleDeg, outPar, fast, Rectangle.Empty);
        }

        /// <summary>
        /// 根据手动选取区域 + 旋转角度 + outPar 的 width:height，得到最终裁剪 Bitmap
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Models.GetImgResult GetImgByManualPar(Bitmap src, 
            RectangleF cropRect, 
            float angleDeg, 
            outParStru outPar, 
            bool fast, 
            Rectangle region)
        {
            Models.GetImgResult res = new GetImgResult();
            Mat srcMat   = null;
            RectangleF  cutRect = RectangleF.Empty;

            // Each early failure returns res with only resultInfor set and no result image
            // assigned.
            if (!detectorReady)
            {
                res.resultInfor = "ManualCut：未初始化";
                return res;
            }

            if (src == null)
            {
                res.resultInfor = "ManualCut：图片为空";
                return res;
            }

            // 基础校验
            if (cropRect.Width < 2 || cropRect.Height < 2 || outPar.outSizeW < 1 || outPar.outSizeH < 1)
            {
                res.resultInfor = "ManualCut：参数无效";
                return res;
            }

            // cutRect is the crop in the coordinates of the matrix actually processed; it changes
            // only when a cache sub-region is used.
            cutRect = cropRect;

            try
            {

                // 先封装缓存
                if (canvasImage != null && !canvasImage.Empty() &&
                    canvasImage.Width == (int)src.Width && canvasImage.Height == (int)src.Height)
                {
                    // The region is clipped to the cache bounds; if it is empty after clipping or
                    // covers the whole cache, the full cache is used.
                    Rectangle reg = region;
                    if (reg.Width >= 1 && reg.Height >= 1)
                    {
                        reg = Rectangle.Intersect(reg, new Rectangle(0, 0, canvasImage.Width, canvasImage.Height));
                    }
                    if (reg.Width >= 1 && reg.Height >= 1 &&
                        (reg.X != 0 || reg.Y != 0 || reg.Width != canvasImage.Width ||
                         reg.Height != canvasImage.Height))
                    {
                        // The sub-matrix is a view sharing pixels with the cache, so the crop is
                        // shifted into its coordinates: crop x 300 with region x 200 becomes x
                        // 100. Disposing this view later releases only the view.
                        srcMat = new Mat(canvasImage, new Rect(reg.X, reg.Y, reg.Width, reg.Height));
                        cutRect = new RectangleF(
                            cropRect.X - reg.X, cropRect.Y - reg.Y, cropRect.Width, cropRect.Height);
                    }
                    else
                        srcMat = canvasImage;
                }
                else
                {
                    // Without a matching cache the Bitmap is converted afresh; this matrix is
                    // owned here and released in the final block.
                    srcMat = ToStandardMat(src);
                    if (srcMat == null)
                    {
                        res.resultInfor = "ManualCut：GetMat 失败";
                        return res;
                    }
                }

                // 角度（度 -> 弧度，顺时针）
                double theta = -(double)angleDeg * Math.PI / 180.0;
                // theta is the negated angle, matching the -angleDeg given to OpenCV, which treats
                // positive angles as counter-clockwise, so a positive angleDeg turns the image
                // clockwise.
                double cos = Math.Cos(theta);
                double sin = Math.Sin(theta);

                // 裁剪矩形的中心（原图坐标）
                float rectCenterX = cutRect.X + cutRect.Width / 2f;
                float rectCenterY = cutRect.Y + cutRect.Height / 2f;

                // 计算旋转角度后的 AABB
                double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
                // Maps the crop corners back into the source with the inverse of the later
                // rotation, bounding the pixels the crop will sample. A 100 by 100 crop centered
                // at (50, 50) turned 45 degrees reaches about 70.7 from its center, so minX and
                // minY are about -20.7.
                for (int i = 0; i < 4; i++)
                {
                    double px = ((i % 2 == 0) ? -1 : 1) * cutRect.Width / 2.0;    // 使用 RectangleF 尺寸的一半
                    double py = ((i < 2) ? -1 : 1) * cutRect.Height / 2.0;
                    double rx = rectCenterX + px * cos - py * sin;
                    double ry = rectCenterY + px * sin + py * cos;
                    minX = Math.Min(minX, rx);
                    maxX = Math.Max(maxX, rx);
                    minY = Math.Min(minY, ry);
                    maxY = Math.Max(maxY, ry);
                }

                // OpenCV 坐标，计算超出原图范围需要扩充的边距
                int padLeft = Math.Max(0, (int)Math.Ceiling(-minX)) + 2;
                int padTop = Math.Max(0, (int)Math.Ceiling(-minY)) + 2;
                int padRight = Math.Max(0, (int)Math.Ceiling(maxX - (srcMat.Cols - 1))) + 2;
                int padBottom = Math.Max(0, (int)Math.Ceiling(maxY - (srcMat.Rows - 1))) + 2;

                // 背景色
                OpenCvSharp.BorderTypes borderType = outPar.IsComplementColor ? OpenCvSharp.BorderTypes.Replicate : OpenCvSharp.BorderTypes.Constant;

                // Replicate repeats edge pixels into padding and uncovered corners; otherwise they
                // are white, and the colour is ignored for Replicate.
                Scalar bg = Scalar.White;

                Mat baseMat = srcMat;
                bool bordered = false;
                // Every side carries the 2-pixel margin, so a sum of exactly 8 means the crop
                // already lies inside the image and no bordered copy is made.
                if (padLeft + padRight + padTop + padBottom > 8)
                {
                    Mat tmp = new Mat();
                    Cv2.CopyMakeBorder(baseMat, tmp, padTop, padBottom, padLeft, padRight, borderType, bg);
                    baseMat = tmp;
                    bordered = true;
                }

                try
                {
                    // Padding moves the origin, so the rotation center shifts by the left and top
                    // pads to stay on the crop center.
                    Point2f rotCenter = bordered ? new Point2f(rectCenterX + padLeft, rectCenterY + padTop) : new Point2f(rectCenterX, rectCenterY);

                    // 角度为 0 时直接使用 baseMat
                    bool isZeroAngle = Math.Abs(angleDeg) < 0.01f;

                    Mat rotatedMat;
                    int w, h;
                    Point2f posInRotated;

                    // Below 0.01 degree the image is used unrotated and the crop center keeps its
                    // position.
                    if (isZeroAngle)
                    {
                        rotatedMat = baseMat;
                        w = baseMat.Cols;
                        h = baseMat.Rows;
                        posInRotated = rotCenter;
                    }
                    else
                    {
                        // 计算旋转后 AABB：角点相对中心旋转，求合并坐标范围
                        double aabbMinX = double.MaxValue, aabbMinY = double.MaxValue, aabbMaxX = double.MinValue, aabbMaxY = double.MinValue;
                        // Rotates the whole image's corners about the crop center with the same
                        // transform as the affine matrix, so w and h hold the rotated image
                        // without clipping.
                        for (int i = 0; i < 4; i++)
                        {
                            double px = ((i % 2 == 0) ? 0 : baseMat.Cols) - rotCenter.X;
                            double py = ((i < 2) ? 0 : baseMat.Rows) - rotCenter.Y;
                            double x = rotCenter.X + px * cos + py * sin;
                            double y = rotCenter.Y - px * sin + py * cos;
                            aabbMinX = Math.Min(aabbMinX, x);
                            aabbMaxX = Math.Max(aabbMaxX, x);
                            aabbMinY = Math.Min(aabbMinY, y);
                            aabbMaxY = Math.Max(aabbMaxY, y);
                        }

                        w = Math.Max(1, (int)Math.Ceiling(aabbMaxX - aabbMinX));
                        h = Math.Max(1, (int)Math.Ceiling(aabbMaxY - aabbMinY));

                        Mat affine = Cv2.GetRotationMatrix2D(rotCenter, -angleDeg, 1.0);
                        // Shifting the translation by the box minimum puts the rotated image at
                        // (0, 0) on the w by h canvas.
                        affine.At<double>(0, 2) += -aabbMinX;
                        affine.At<double>(1, 2) += -aabbMinY;

                        rotatedMat = new Mat();
                        Cv2.WarpAffine(baseMat, rotatedMat, affine, new OpenCvSharp.Size(w, h), InterpolationFlags.Linear, borderType, bg);
                        if (affine != null) affine.Dispose();
                        // The rotation center is the rotation's fixed point, so after the shift it
                        // sits at the center minus the box minimum.
                        posInRotated = new Point2f(rotCenter.X - (float)aabbMinX, rotCenter.Y - (float)aabbMinY);
                    }

                    try
                    {
                        // 目标裁剪矩形（转后坐标）
                        int destW = Math.Min((int)Math.Round(cutRect.Width), w);
                        // Sizes are rounded and capped at the canvas so the crop never exceeds the
                        // matrix.
                        int destH = Math.Min((int)Math.Round(cutRect.Height), h);

                        // The crop is centered and clamped inside the canvas: center x 30 with
                        // width 100 gives left edge -20, clamped to 0, shifting the crop right.
                        int tlX = Math.Max(0, Math.Min((int)Math.Round(posInRotated.X - destW / 2.0), w - destW));
                        int tlY = Math.Max(0, Math.Min((int)Math.Round(posInRotated.Y - destH / 2.0), h - destH));

                        // 裁剪 + 缩放返回
                        Mat cropped = new Mat();
                        // Area interpolation scales straight to the output size, stretching the
                        // crop if its aspect ratio differs.
                        using (var part = new Mat(rotatedMat, new Rect(tlX, tlY, destW, destH)))
                            Cv2.Resize(part, cropped, new OpenCvSharp.Size(outPar.outSizeW, outPar.outSizeH), 0, 0, InterpolationFlags.Area);

                        // The framed result is released once copied into the Bitmap, even if
                        // conversion throws.
                        Mat finalMat = PatchImgFrame(cropped, outPar, fast);

                        try
                        {
                            res.CutResultImg = MatToBitmapDirect(finalMat);
                        }
                        finally
                        {
                            finalMat.Dispose();
                        }
                        res.resultInfor = "ManualCut：成功";



                    }
                    finally
                    {
                        // With zero angle rotatedMat is baseMat, released by the outer block, so
                        // it is disposed here only when a warp created it.
                        if (!isZeroAngle) rotatedMat.Dispose();
                    }
                }
                finally
                {
                    // bordered marks that baseMat is the bordered copy made here rather than
                    // srcMat, so only that copy is released.
                    if (bordered) baseMat.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in resultInfor instead of being thrown.
                res.resultInfor = "ManualCut：失败 " + ex.Message;
            }
            finally
            {
                if (srcMat != null && srcMat != canvasImage)  // 仅当不是缓存时才释放
                    srcMat.Dispose();
            }

            return res;
        }


        /// <summary>
        /// Returns the mean of the image's grayscale conversion, 0 to 255 for 8-bit input. The
        /// argument is cast to Mat, so any other object throws, and the gray buffer is released
        /// even then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double MeasureBrightness(object o)
        {
            var gray = new Mat();
            try
            {
                Cv2.CvtColor((Mat)o, gray, ColorConversionCodes.BGR2GRAY);
                var mean = Cv2.Mean(gray);
                return mean.Val0;
            }
            finally
            {
                if (gray != null) gray.Dispose();

            }

        }

        #endregion

    }



}
