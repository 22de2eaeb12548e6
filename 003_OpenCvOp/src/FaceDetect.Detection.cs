/*
 * Finds a face in sourceImage with a DNN detector and can level the image by rotating it by an
 * estimated roll angle before it records the face rectangle and builds a display image.
 * CropFaceImage drives the flow: it calls DetectFace, then optionally TryGetFaceAngle, then
 * rotates the image in place and detects again, then calls ResizeForDisplay. The methods share
 * sourceImage, faceRect, displayImage and displayScale, and they overwrite these fields in place.
 * DetectFace reports errors as strings, and an empty string means success.
 */
using Common;
using Models;
using OpenCvSharp;
using OpenCvSharp.Dnn;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String DetectFace(ref Rect outRect)
        {
            // A detection below this confidence ends the search.
            float confidenceThreshold = 0.625f;
            using Mat blob = CvDnn.BlobFromImage(this.sourceImage, 1.0, new OpenCvSharp.Size(300, 300), new Scalar(104.0, 117.0, 123.0), false, false);
            // The blob is the image scaled to 300x300 with the per-channel means subtracted, and
            // no channel swap or crop.
            this.faceNet.SetInput(blob, "data");
            using Mat results = this.faceNet.Forward("detection_out");
            using Mat detections = Mat.FromPixelData(results.Size(2), results.Size(3), MatType.CV_32F, results.Ptr(0));
            if (detections.Rows < 1)
            {
                return "No detection result";
            }
            int i = 0;
            int index = -1;
            float xMin = 0, yMin = 0, xMax = 0, yMax = 0;
            // At most the first 7 rows are examined.
            for (i = 0; i < 7 && i < detections.Rows; i++)
            {
                if (detections.At<float>(i, 2) < confidenceThreshold)
                {
                    break;
                }
                xMin = detections.At<float>(i, 3);
                yMin = detections.At<float>(i, 4);
                xMax = detections.At<float>(i, 5);
                yMax = detections.At<float>(i, 6);
                // The box is accepted only if it overlaps the central region (x 0.3 to 0.7, y 0.25
                // to 0.75) and its right and bottom edges stay inside the image.
                if (xMax > 0.3 && yMax > 0.25 && xMin < 0.7 && yMin < 0.75 && xMax < 1 && yMax < 1)
                {
                    index = i;
                    break;
                }
            }
            if (index == -1)
            {
                // Only this failure path clears sourceImage.
                this.sourceImage = null;
                return "No face found";
            }

            // Normalized corners become pixels. For example, xMin 0.25 on a 640-column image gives
            // left = 160.
            int left = Convert.ToInt32(xMin * this.sourceImage.Cols);
            int top = Convert.ToInt32(yMin * this.sourceImage.Rows);
            int right = Convert.ToInt32(xMax * this.sourceImage.Cols);
            int bottom = Convert.ToInt32(yMax * this.sourceImage.Rows);
            outRect = new Rect(left, top, right - left, bottom - top);

            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private GetImgResult CropFaceImage(System.Drawing.Size desSz, bool isRote, bool roateByHeadMid, float addAngle)
        {
            Rect outRect = default(Rect);
            this.faceRect = default(Rect);
            GetImgResult getImgResult = new GetImgResult();
            // A second call after rotation reuses outRect, so the result always refers to the
            // current sourceImage.
            String error = DetectFace(ref outRect);
            if (error != "")
            {
                SetResultInformation(getImgResult, "Face detection failed");
                return getImgResult;
            }

            if (isRote)
            {
                double roll;
                bool noAngle = !this.TryGetFaceAngle(outRect, roateByHeadMid, out roll);
                // This path returns the unrotated rectangle without refreshing displayImage or
                // displayScale.
                if (noAngle)//空洞可以返回了
                {
                    SetResultInformation(getImgResult, "空洞可以返回了");
                    this.faceRect = outRect;
                    SetFaceRect(getImgResult, new System.Drawing.Rectangle(outRect.X, outRect.Y, outRect.Width, outRect.Height));
                    return getImgResult;
                }

                // addAngle is an offset subtracted from the measured roll, in degrees.
                roll -= addAngle;
                Console.WriteLine("Roll: " + roll.ToString());

                // Rolls of 0.1 degrees or less are left as they are.
                if (Math.Abs(roll) > 0.1)
                {
                    using Mat rotation = Cv2.GetRotationMatrix2D(new Point2f(this.sourceImage.Cols / 2, this.sourceImage.Rows / 2), roll, 1);
                    // The rotation happens in place about the image centre. Reflect101 fills the
                    // corners from the image, so the Scalar.White border value has no effect.
                    Cv2.WarpAffine(this.sourceImage, this.sourceImage, rotation,
                        new OpenCvSharp.Size(this.sourceImage.Cols, this.sourceImage.Rows), InterpolationFlags.Linear, BorderTypes.Reflect101, Scalar.White);
                    // Rotation moves the face, so the rectangle from the first detection no longer
                    // applies.
                    error = this.DetectFace(ref outRect);
                    if (error != "")
                    {
                        SetResultInformation(getImgResult, "Face detection after rotation failed: " + error);
                        return getImgResult;
                    }

                    // The secondary message is only set for rolls above 4 degrees.
                    if (Math.Abs(roll) > 4)
                    {
                        SetSecondInformation(getImgResult, "Face rotated");
                    }
                }
            }

            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(outRect.X, outRect.Y, outRect.Width, outRect.Height);
            this.faceRect = outRect;
            // The previous matrix is released before ResizeForDisplay supplies a new one.
            DisposeMat(ref this.displayImage);
            this.displayImage = this.ResizeForDisplay(this.sourceImage, this.faceRect, desSz, out this.displayScale);
            SetFaceRect(getImgResult, rect);
            SetResultInformation(getImgResult, "");
            return getImgResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetXRadianByPd(PointD p1, PointD p2)
        {
            double angle = 0;
            if (p2.X > p1.X)
            {
                angle = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);
            }
            else
            {
                angle = Math.Atan2(p2.Y - p1.Y, p1.X - p2.X);
            }
            Console.WriteLine("Angle: " + angle.ToString());
            // Dividing by Acos(-1), which is π, turns the value into degrees. Because the x
            // difference is taken as positive, the result lies between -90 and 90. For example, p1
            // (0,0) and p2 (-10,10) give atan2(10,10), which is 45.
            return angle * 180 / Math.Acos(-1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryGetFaceAngle(Rect faceRect, bool byHeadMid, out double angle)
        {
            angle = 0;

            if (faceMeshDetector == null) return false;

            (Point2f, Point2f, Point2f[])? result;
            try
            {
                result = faceMeshDetector.Detect(this.sourceImage, faceRect);
            }
            catch (Exception)
            {
                return false;
            }
            if (!result.HasValue) return false;

            Point2f first = result.Value.Item1;
            Point2f second = result.Value.Item2;
            Point2f[] points = result.Value.Item3;

            // Fewer than 478 mesh points counts as no angle.
            if (points == null || points.Length < 478)
            {
                return false;
            }

            double eyeGap = Math.Sqrt(Math.Pow(second.X - first.X, 2) + Math.Pow(second.Y - first.Y, 2));
            // First and second must be at least 15% of the face width apart.
            if (eyeGap < faceRect.Width * 0.15)
            {
                return false;
            }

            if (byHeadMid)
            {
                double x = 0;
                double y = 0;
                for (int i = 0; i < points.Length; i++)
                {
                    x += points[i].X;
                    y += points[i].Y;
                }
                // This is the offset from the midpoint of first and second to the centroid of all
                // points.
                x = x / points.Length - (first.X + second.X) / 2f;
                y = y / points.Length - (first.Y + second.Y) / 2f;
                // The centroid must lie below the midpoint in image coordinates.
                if (y <= 0)
                {
                    return false;
                }
                // For example, x = -10 and y = 100 give atan2(10, 100), which is about 5.7
                // degrees.
                angle = Math.Atan2(-x, y) * 180 / Math.PI;
            }
            else
            {
                PointD p1 = new PointD(first.X, first.Y);
                PointD p2 = new PointD(second.X, second.Y);
                angle = GetXRadianByPd(p1, p2);
            }

            // Angles larger than 45 degrees are rejected.
            if (Math.Abs(angle) > 45)
            {
                return false;
            }
            return true;
        }
    }
}
