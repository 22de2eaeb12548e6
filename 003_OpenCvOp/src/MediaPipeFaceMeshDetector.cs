/*
 * Finds 478 face landmarks in a source image by running an ONNX network on a 256x256 crop around a
 * given face box, then maps the points back to source-image coordinates. Detect builds a square
 * crop 1.5 times the box's longer side and reads points 468 and 473 as the eyes. If the line
 * between the eyes tilts more than 5 and at most 45 degrees, it runs the crop again rotated by
 * that angle. DetectFaceBox warps the crop, runs the network loaded once in the constructor, picks
 * the landmark output and maps it back through the inverse warp.
 */
using System;
using System.Diagnostics;
using System.Linq;
using OpenCvSharp;
using OpenCvSharp.Dnn;

namespace OpenCvOp
{
    public class MediaPipeFaceMeshDetector : IDisposable
    {
        private readonly Net _net;
        private readonly string[] _outNames;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MediaPipeFaceMeshDetector(byte[] onnxModel)
        {
            _net = CvDnn.ReadNetFromOnnx(onnxModel);
            _net.SetPreferableBackend(Backend.OPENCV);
            _net.SetPreferableTarget(Target.CPU);
            _outNames = _net.GetUnconnectedOutLayersNames();
        }

        /// <summary>获取人脸关键点坐标</summary>
        /// <param name="srcImage">原图（BGR格式，HWC布局）</param>
        /// <param name="faceBox">人脸框（XYWH格式）</param>
        /// <returns>左眼、右眼、所有关键点</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public (Point2f leftEye, Point2f rightEye, Point2f[] keyPoints)? Detect(Mat srcImage, Rect faceBox)
        {
            var faceCenterX = faceBox.X + faceBox.Width / 2d;
            var faceCenterY = faceBox.Y + faceBox.Height / 2d;
            // For example, a 100x80 box gives scale 150, so DetectFaceBox zooms by 256/150 and 150
            // source pixels fill the crop.
            var scale = 1.5 * Math.Max(faceBox.Width, faceBox.Height);
            if (!DetectFaceBox(srcImage, faceCenterX, faceCenterY, scale, 0, out var kps)) return null;
            var pt1 = kps![468];
            var pt2 = kps![473];
            // Ordering the pair by X keeps the angle measured left to right, so its magnitude
            // stays within 90 degrees.
            var leftPoint = pt1.X <= pt2.X ? pt1 : pt2;
            var rightPoint = pt1.X <= pt2.X ? pt2 : pt1;
            var degree = Math.Atan2(rightPoint.Y - leftPoint.Y, rightPoint.X - leftPoint.X) * 180 / Math.PI;
            if (Math.Abs(degree) is > 5 and <= 45)
            {
                // If the rotated pass finds no landmark output, the unrotated points are kept.
                if (DetectFaceBox(srcImage, faceCenterX, faceCenterY, scale, degree, out var rotateKps)) kps = rotateKps;
            }
            var leftEye = kps![468];
            var rightEye = kps![473];
            // The eyes are ordered by X again because kps may now come from the rotated pass.
            return leftEye.X <= rightEye.X ? (leftEye, rightEye, kps) : (rightEye, leftEye, kps);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool DetectFaceBox(Mat image, double cx, double cy, double scale, double angle, out Point2f[]? outKeyPoints)
        {
            const int d = 256;
            using var matrix = Cv2.GetRotationMatrix2D(new Point2f((float)cx, (float)cy), angle, d / scale);
            Debug.Assert(matrix != null, nameof(matrix) + " != null");
            // GetRotationMatrix2D keeps (cx, cy) fixed, so adding d/2 - cx and d/2 - cy moves the
            // face centre to the crop centre (128, 128).
            matrix.At<double>(0, 2) += d / 2f - cx;
            matrix.At<double>(1, 2) += d / 2f - cy;
            using var affineImage = new Mat();
            using var matrixInv = new Mat();
            Cv2.WarpAffine(image, affineImage, matrix, new Size(d, d), InterpolationFlags.Linear, BorderTypes.Constant, Scalar.All(0));
            // The inverse maps crop coordinates back to the source image; getPoints applies it to
            // every landmark.
            Cv2.InvertAffineTransform(matrix, matrixInv);
            // Pixels are scaled to 0..1 and swapRB turns BGR into RGB; the image is already
            // 256x256, so no resize or crop occurs.
            using var inputBlob = CvDnn.BlobFromImage(affineImage, 1.0 / 255, new Size(d, d), new Scalar(0, 0, 0), true, false);
            _net.SetInput(inputBlob);
            var outputList = _outNames.Select(_ => new Mat()).ToArray();
            try
            {
                _net.Forward(outputList, _outNames);
                using var landmarks = getMaxMat(outputList);
                if (landmarks == null)
                {
                    outKeyPoints = null;
                    return false;
                }
                outKeyPoints = getPoints(landmarks, matrixInv);
                return true;
            }
            finally
            {
                // Every output Mat is released even when Forward throws.
                foreach (var output in outputList) output?.Dispose();
            }
        }

        private static Mat? getMaxMat(object? outputs)
        {
            var outputList = (Mat[])outputs!;
            foreach (var mat in outputList)
            {
                // The first output with at least three dimensions and 478 entries in dimension 1
                // is taken as the landmarks; otherwise null signals failure.
                if (mat is { Dims: >= 3 } && mat.Size(1) == 478) return mat;
            }
            return null;
        }

        private static Point2f[]? getPoints(object? landmarks, object? inverseMatrix)
        {
            var m00 = ((Mat)inverseMatrix!).At<double>(0, 0);
            var m01 = ((Mat)inverseMatrix).At<double>(0, 1);
            var m02 = ((Mat)inverseMatrix).At<double>(0, 2);
            var m10 = ((Mat)inverseMatrix).At<double>(1, 0);
            var m11 = ((Mat)inverseMatrix).At<double>(1, 1);
            var m12 = ((Mat)inverseMatrix).At<double>(1, 2);
            var points = new Point2f[478];
            for (var i = 0; i < 478; i++)
            {
                // Element (0, i, 0..1) holds the x and y of landmark i in crop pixels; any further
                // values in dimension 2 are not read.
                var x = ((Mat)landmarks!).At<float>(0, i, 0);
                var y = ((Mat)landmarks).At<float>(0, i, 1);
                points[i] = new Point2f((float)(m00 * x + m01 * y + m02), (float)(m10 * x + m11 * y + m12));
            }
            return points;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose() => _net?.Dispose();
    }
}
