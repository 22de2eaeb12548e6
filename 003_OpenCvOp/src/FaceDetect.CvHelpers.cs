/*
 * Thin static adapters for the partial FaceDetect class: each takes loosely typed object
 * arguments, casts them to concrete OpenCvSharp, System.Drawing, DNN or model types, and forwards
 * to one library call, property or sibling helper. Callers can hold Mats, bitmaps, nets,
 * parameters and results as object and still reach resizing, color conversion, DNN inference,
 * bitmap locking, drawing and math through these names. No state is kept here. Casting an object
 * to a class type applies no user-defined conversion, so each argument must already hold the exact
 * target type or an InvalidCastException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using OpenCvSharp;
using OpenCvSharp.Dnn;
using Models;
using Point = OpenCvSharp.Point;
using Size = OpenCvSharp.Size;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        /// <summary>
        /// The object is first cast to Mat, then OpenCvSharp's Mat-to-OutputArray conversion runs.
        /// The result can be passed to helpers below that cast their dst argument straight to
        /// OutputArray.
        /// </summary>
        internal static object ToOutputArray(object mat)
        {
            return (OutputArray)(Mat)mat;
        }

        /// <summary>
        /// src and dst must already be InputArray and OutputArray wrappers, for example from
        /// ToOutputArray. When dsize is zero, the output size comes from fx and fy instead: a
        /// 640x480 source with fx = fy = 0.5 gives 320x240.
        /// </summary>
        internal static void ResizeImage(object src, object dst, Size dsize, double fx, double fy, InterpolationFlags interpolation)
        {
            Cv2.Resize((InputArray)src, (OutputArray)dst, dsize, fx, fy, interpolation);
        }

        internal static int GetMatWidth(object mat) => ((Mat)mat).Width;

        internal static int GetMatHeight(object mat) => ((Mat)mat).Height;

        /// <summary>
        /// Convert.ToSingle from int is exact up to 2^24 and rounds larger magnitudes to the
        /// nearest representable float.
        /// </summary>
        internal static float ToFloat(int value)
        {
            return Convert.ToSingle(value);
        }

        /// <summary>
        /// Unlike ResizeImage, this returns a new Mat rather than writing into a caller-supplied
        /// destination.
        /// </summary>
        internal static object ResizeMat(object mat, Size dsize, double fx, double fy, InterpolationFlags interpolation) => ((Mat)mat).Resize(dsize, fx, fy, interpolation);

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 2.5f gives 2 and 3.5f gives 4. Values outside
        /// the int range throw OverflowException rather than wrapping.
        /// </summary>
        internal static int ToInt(float value)
        {
            return Convert.ToInt32(value);
        }

        internal static void DrawRectangleOnMat(object mat, Rect rect, Scalar color, int thickness, LineTypes lineType, int shift) => ((Mat)mat).Rectangle(rect, color, thickness, lineType, shift);

        /// <summary>
        /// The information argument must be a string or null; any other type fails the cast.
        /// </summary>
        internal static void SetResultInformation(object result, object information) => ((GetImgResult)result).resultInfor = (string)information;

        internal static object ConvertBitmapToMat(object bitmap)
        {
            return ToMat((Bitmap)bitmap);
        }

        internal static MatType GetMatType(object mat) => ((Mat)mat).Type();

        /// <summary>
        /// MatType equality compares the packed depth-and-channel code, so CV_8UC3 and CV_8UC4
        /// differ even though both are 8-bit.
        /// </summary>
        internal static bool AreMatTypesEqual(MatType first, MatType second)
        {
            return first == second;
        }

        /// <summary>
        /// When dstChannels is 0, OpenCV derives the channel count from the conversion code.
        /// </summary>
        internal static void ConvertColor(object src, object dst, ColorConversionCodes code, int dstChannels)
        {
            Cv2.CvtColor((InputArray)src, (OutputArray)dst, code, dstChannels);
        }

        /// <summary>
        /// OpenCV subtracts the mean from each pixel, then multiplies by scaleFactor. swapRB
        /// exchanges the first and third channels. crop chooses between center-cropping after an
        /// aspect-preserving resize and plain stretching. The result is a 4-D NCHW blob.
        /// </summary>
        internal static object BlobFromImage(object image, double scaleFactor, Size size, Scalar mean, bool swapRB, bool crop)
        {
            return CvDnn.BlobFromImage((Mat)image, scaleFactor, size, mean, swapRB, crop);
        }

        /// <summary>
        /// SetInput must run before ForwardNet, because Forward computes from whatever input was
        /// last set on the same Net.
        /// </summary>
        internal static void SetNetInput(object net, object blob, object name) => ((Net)net).SetInput((Mat)blob, (string)name);

        internal static object ForwardNet(object net, object outputName) => ((Net)net).Forward((string)outputName);

        /// <summary>
        /// Use this per-dimension size for 4-D blobs and network outputs, where Rows and Cols
        /// report -1 because dims exceeds 2.
        /// </summary>
        internal static int GetMatSize(object mat, int dimension) => ((Mat)mat).Size(dimension);

        /// <summary>
        /// Reinterprets a raw OpenCV type code as a MatType without validating it.
        /// </summary>
        internal static MatType ToMatType(int value)
        {
            return (MatType)value;
        }

        /// <summary>
        /// Returns the address of the start of the given row. Reading past Cols times element size
        /// from that address leaves the row.
        /// </summary>
        internal static IntPtr GetMatPtr(object mat, int row) => ((Mat)mat).Ptr(row);

        internal static int GetMatRows(object mat) => ((Mat)mat).Rows;

        internal static int GetMatCols(object mat) => ((Mat)mat).Cols;

        /// <summary>
        /// C# string inequality compares contents, not references. Two nulls count as equal, and
        /// null differs from any non-null string.
        /// </summary>
        internal static bool AreStringsDifferent(object first, object second)
        {
            return (string)first != (string)second;
        }

        internal static void SetFaceRect(object result, Rectangle rect) => ((GetImgResult)result).faceRect = rect;

        internal static void PrintLine(object text)
        {
            Console.WriteLine((string)text);
        }

        internal static double AbsValue(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// The angle is in degrees, and a positive value rotates counterclockwise about center. The
        /// result is a 2x3 affine matrix suited to WarpAffine.
        /// </summary>
        internal static object GetRotationMatrix(Point2f center, double angle, double scale)
        {
            return Cv2.GetRotationMatrix2D(center, angle, scale);
        }

        internal static void SetSecondInformation(object result, object information) => ((GetImgResult)result).SencondInfor = (string)information;

        /// <summary>
        /// Argument order is (y, x). The result is in radians within [-π, π], and the signs pick
        /// the quadrant: (1, -1) gives 3π/4.
        /// </summary>
        internal static double Atan2Value(double y, double x)
        {
            return Math.Atan2(y, x);
        }

        /// <summary>
        /// Inputs outside [-1, 1] give NaN instead of throwing, so a cosine computed slightly out
        /// of range by rounding must be clamped first.
        /// </summary>
        internal static double AcosValue(double value)
        {
            return Math.Acos(value);
        }

        internal static double PowValue(double value, double power)
        {
            return Math.Pow(value, power);
        }

        /// <summary>
        /// A negative input gives NaN rather than an exception.
        /// </summary>
        internal static double SqrtValue(double value)
        {
            return Math.Sqrt(value);
        }

        internal static int GetImageWidth(object image) => ((Image)image).Width;

        internal static int GetImageHeight(object image) => ((Image)image).Height;

        internal static PixelFormat GetImagePixelFormat(object image) => ((Image)image).PixelFormat;

        /// <summary>
        /// Every successful lock must be released with UnlockBitmapBits on the same bitmap. Until
        /// then, the bitmap cannot be locked again or drawn.
        /// </summary>
        internal static object LockBitmapBits(object bitmap, Rectangle rect, ImageLockMode lockMode, PixelFormat format) => ((Bitmap)bitmap).LockBits(rect, lockMode, format);

        internal static MatType PixelFormatToMatType(PixelFormat format)
        {
            return MatTypeOfPixelFormat(format);
        }

        /// <summary>
        /// Stride is the byte width of one locked row including padding, and is negative for
        /// bottom-up bitmaps. It can differ from the Mat step returned by GetMatStep, so row copies
        /// must use each side's own pitch.
        /// </summary>
        internal static int GetBitmapDataStride(object bitmapData) => ((BitmapData)bitmapData).Stride;

        /// <summary>
        /// Step is the number of bytes per Mat row, for example 3 * 641 = 1923 for a continuous
        /// 8UC3 Mat 641 pixels wide.
        /// </summary>
        internal static long GetMatStep(object mat) => ((Mat)mat).Step();

        internal static int GetMatChannels(object mat) => ((Mat)mat).Channels();

        internal static IntPtr GetBitmapDataScan0(object bitmapData) => ((BitmapData)bitmapData).Scan0;

        internal static IntPtr GetMatData(object mat) => ((Mat)mat).Data;

        /// <summary>
        /// Useful for copying the shorter of two row pitches, such as a bitmap stride against a Mat
        /// step.
        /// </summary>
        internal static int MinInt(int first, int second)
        {
            return Math.Min(first, second);
        }

        internal static void UnlockBitmapBits(object bitmap, object bitmapData) => ((Bitmap)bitmap).UnlockBits((BitmapData)bitmapData);

        /// <summary>
        /// The format string may reference only index 0, because just one argument is supplied;
        /// "{1}" throws FormatException.
        /// </summary>
        internal static object FormatString(object format, object argument)
        {
            return string.Format((string)format, argument);
        }

        internal static bool AreMatTypesDifferent(MatType first, MatType second)
        {
            return first != second;
        }

        internal static int GetBitmapDataWidth(object bitmapData) => ((BitmapData)bitmapData).Width;

        /// <summary>
        /// Clone allocates independent pixel memory, so edits to the copy leave the source
        /// unchanged, unlike GetSubMat.
        /// </summary>
        internal static object CloneMat(object mat) => ((Mat)mat).Clone();

        /// <summary>
        /// Rect equality requires X, Y, Width and Height all to match.
        /// </summary>
        internal static bool AreRectsEqual(Rect first, Rect second)
        {
            return first == second;
        }

        internal static ushort GetCutMode(object parameters) => ((outParStru)parameters).CutMode;

        internal static object ConvertMatToBitmap(object mat)
        {
            return MatToBitmapDirect((Mat)mat);
        }

        internal static void SetSmallPreviewImage(object result, object image) => ((GetImgResult)result).SmallPreImg = (Image)image;

        internal static void DrawRectangleByPoints(object mat, Point pt1, Point pt2, Scalar color, int thickness, LineTypes lineType, int shift)
        {
            Cv2.Rectangle((Mat)mat, pt1, pt2, color, thickness, lineType, shift);
        }

        internal static bool GetIsComplementColor(object parameters) => ((outParStru)parameters).IsComplementColor;

        /// <summary>
        /// The sub-Mat shares pixel memory with its parent, so drawing on it or copying into it
        /// changes the parent region. The roi must lie inside the Mat, or OpenCV throws.
        /// </summary>
        internal static object GetSubMat(object mat, Rect roi) => ((Mat)mat).SubMat(roi);

        internal static void SetCutResultImage(object result, object image) => ((GetImgResult)result).CutResultImg = (Image)image;

        internal static bool GetIsUseBeauty(object parameters) => ((outParStru)parameters).IsUseBeauty;

        internal static long ImageHashValue(object value)
        {
            return ComputeImageHash(value);
        }

        internal static bool GetIsUseColorAdjustment(object parameters) => ((outParStru)parameters).IsUseColorAdj;

        internal static object GetAdjustmentParams(object parameters) => ((outParStru)parameters).AdjPar;

        internal static bool GetIsReplaceTransparent(object parameters) => ((ReplacePar)parameters).IsTransparent;

        /// <summary>
        /// Empty is true when the Mat holds no data, for example after a failed load or a zero-size
        /// result.
        /// </summary>
        internal static bool IsMatEmpty(object mat) => ((Mat)mat).Empty();

        internal static int MaxInt(int first, int second)
        {
            return Math.Max(first, second);
        }

        /// <summary>
        /// DisposeIDisposable accepts any IDisposable. DisposeDisposable below requires an
        /// OpenCvSharp DisposableObject, such as a Mat or Net.
        /// </summary>
        internal static void DisposeIDisposable(object disposable) => ((IDisposable)disposable).Dispose();

        internal static int GetBeautyValue(object parameters) => ((outParStru)parameters).BeautyValue;

        /// <summary>
        /// Math.Min returns NaN if either argument is NaN.
        /// </summary>
        internal static float MinFloat(float first, float second)
        {
            return Math.Min(first, second);
        }

        internal static object ConvertBitmapToStandardMat(object bitmap)
        {
            return ToStandardMat((Bitmap)bitmap);
        }

        /// <summary>
        /// When the rectangles do not overlap, the result is Rectangle.Empty, with zero width and
        /// height.
        /// </summary>
        internal static Rectangle IntersectRectangles(Rectangle first, Rectangle second)
        {
            return Rectangle.Intersect(first, second);
        }

        /// <summary>
        /// The argument is in radians, unlike the degree angles taken by GetRotationMatrix and
        /// DrawEllipse.
        /// </summary>
        internal static double CosValue(double value)
        {
            return Math.Cos(value);
        }

        internal static double SinValue(double value)
        {
            return Math.Sin(value);
        }

        internal static double MinDouble(double first, double second)
        {
            return Math.Min(first, second);
        }

        internal static double MaxDouble(double first, double second)
        {
            return Math.Max(first, second);
        }

        internal static double CeilingValue(double value)
        {
            return Math.Ceiling(value);
        }

        internal static float AbsFloat(float value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Math.Round defaults to banker's rounding: 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        internal static double RoundValue(double value)
        {
            return Math.Round(value);
        }

        /// <summary>
        /// The result holds one mean per channel, taken only over pixels where the mask is
        /// non-zero.
        /// </summary>
        internal static Scalar GetMeanScalar(object src, object mask)
        {
            return Cv2.Mean((InputArray)src, (InputArray)mask);
        }

        internal static object CombineImages(object first, object second, object third, bool flag)
        {
            return BlendImages(first, second, third, flag);
        }

        /// <summary>
        /// Only pixels where the mask is non-zero are copied; the other pixels of dst keep their
        /// values.
        /// </summary>
        internal static void CopyMatTo(object src, object dst, object mask) => ((Mat)src).CopyTo((Mat)dst, (InputArray)mask);

        internal static int GetMatDims(object mat) => ((Mat)mat).Dims;

        /// <summary>
        /// A channels or rows value of 0 keeps the current count. For example, (1, 0) on a 10x10
        /// 3-channel Mat gives 10x30 with 1 channel.
        /// </summary>
        internal static object ReshapeMat(object mat, int channels, int rows) => ((Mat)mat).Reshape(channels, rows);

        /// <summary>
        /// The returned Mat[] holds one single-channel Mat per channel, which MergeChannels accepts
        /// back.
        /// </summary>
        internal static object SplitMat(object mat) => ((Mat)mat).Split();

        internal static Size GetMatSizeAsSize(object mat) => ((Mat)mat).Size();

        /// <summary>
        /// Each element becomes saturate(src * alpha + beta) in the target type. For example, alpha
        /// = 1/255.0 and beta = 0 turn 8-bit 255 into 1.0.
        /// </summary>
        internal static void ConvertMatTo(object src, object dst, MatType type, double alpha, double beta) => ((Mat)src).ConvertTo((OutputArray)dst, type, alpha, beta);

        /// <summary>
        /// Returns the threshold actually used; with the Otsu or Triangle flags this is computed
        /// from the image rather than taken from thresh.
        /// </summary>
        internal static double ApplyThreshold(object src, object dst, double thresh, double maxValue, ThresholdTypes type)
        {
            return Cv2.Threshold((InputArray)src, (OutputArray)dst, thresh, maxValue, type);
        }

        /// <summary>
        /// The converted Scalar carries the value in its first component only, whereas
        /// CreateScalarAll fills all four.
        /// </summary>
        internal static Scalar ToScalar(double value)
        {
            return (Scalar)value;
        }

        /// <summary>
        /// The result is a lazy MatExpr, not a Mat. ToInputArray below wraps such an expression for
        /// calls that take InputArray.
        /// </summary>
        internal static object SubtractFromScalar(Scalar scalar, object mat)
        {
            return scalar - (Mat)mat;
        }

        internal static object ToInputArray(object expression)
        {
            return (InputArray)(MatExpr)expression;
        }

        /// <summary>
        /// Each output pixel holds the distance to the nearest zero pixel of src, so src is
        /// expected to be an 8-bit single-channel mask.
        /// </summary>
        internal static void ComputeDistanceTransform(object src, object dst, DistanceTypes distanceType, DistanceTransformMasks maskSize, int dstType)
        {
            Cv2.DistanceTransform((InputArray)src, (OutputArray)dst, distanceType, maskSize, dstType);
        }

        /// <summary>
        /// When ksize is zero, it is computed from the sigmas. When sigmaY is 0, it takes sigmaX.
        /// </summary>
        internal static void ApplyGaussianBlur(object src, object dst, Size ksize, double sigmaX, double sigmaY, BorderTypes borderType)
        {
            Cv2.GaussianBlur((InputArray)src, (OutputArray)dst, ksize, sigmaX, sigmaY, borderType);
        }

        internal static object GetStructuringElement(MorphShapes shape, Size ksize)
        {
            return Cv2.GetStructuringElement(shape, ksize);
        }

        internal static void MergeChannels(object channels, object dst)
        {
            Cv2.Merge((Mat[])channels, (Mat)dst);
        }

        /// <summary>
        /// Each element is src1 * src2 * scale, saturated. A dtype of -1 keeps the source depth.
        /// </summary>
        internal static void MultiplyArrays(object src1, object src2, object dst, double scale, int dtype)
        {
            Cv2.Multiply((InputArray)src1, (InputArray)src2, (OutputArray)dst, scale, dtype);
        }

        internal static Scalar CreateScalarAll(double value)
        {
            return Scalar.All(value);
        }

        /// <summary>
        /// The sum is written only where the mask is non-zero. A dtype of -1 keeps the source
        /// depth, and 8-bit results saturate at 255.
        /// </summary>
        internal static void AddArrays(object src1, object src2, object dst, object mask, int dtype)
        {
            Cv2.Add((InputArray)src1, (InputArray)src2, (OutputArray)dst, (InputArray)mask, dtype);
        }

        /// <summary>
        /// For 8-bit sources, the table must have 256 entries, indexed by each source pixel value.
        /// </summary>
        internal static void LookupTable(object src, object lut, object dst)
        {
            Cv2.LUT((InputArray)src, (InputArray)lut, (OutputArray)dst);
        }

        /// <summary>
        /// Math.Log(0) gives negative infinity and a negative input gives NaN, with no exception.
        /// </summary>
        internal static double LogValue(double value)
        {
            return Math.Log(value);
        }

        internal static double ExpValue(double value)
        {
            return Math.Exp(value);
        }

        internal static double ClampValue(double first, double second, double third)
        {
            return Clamp(first, second, third);
        }

        internal static double MapRangeValue(double first, double second, double third, double fourth, double fifth)
        {
            return MapRangeClamped(first, second, third, fourth, fifth);
        }

        internal static Rect AdjustRectToSize(Rect rect, Size size)
        {
            return ClipRectToSize(rect, size);
        }

        internal static double HistogramPercentileValue(object source, double value)
        {
            return ComputeHistogramPercentile(source, value);
        }

        internal static void DisposeDisposable(object disposable) => ((DisposableObject)disposable).Dispose();

        /// <summary>
        /// Produces the wrapper that DrawEllipse casts its img argument to.
        /// </summary>
        internal static object ToInputOutputArray(object mat)
        {
            return (InputOutputArray)(Mat)mat;
        }

        /// <summary>
        /// The axes are half-lengths. All three angles are in degrees, and startAngle 0 with
        /// endAngle 360 draws a full ellipse.
        /// </summary>
        internal static void DrawEllipse(object img, Point center, Size axes, double angle, double startAngle, double endAngle, Scalar color, int thickness, LineTypes lineType, int shift)
        {
            Cv2.Ellipse((InputOutputArray)img, center, axes, angle, startAngle, endAngle, color, thickness, lineType, shift);
        }

        internal static double MapChannelValue(double v1, double v2, double v3, double v4, double v5, double v6, double v7, double v8)
        {
            return MapChannelWithRange(v1, v2, v3, v4, v5, v6, v7, v8);
        }

        internal static byte ToByteValue(double value)
        {
            return ToByteSaturated(value);
        }

        /// <summary>
        /// The difference is written only where the mask is non-zero. Results in unsigned 8-bit
        /// saturate at 0 rather than wrapping.
        /// </summary>
        internal static void SubtractArrays(object src1, object src2, object dst, object mask, int dtype)
        {
            Cv2.Subtract((InputArray)src1, (InputArray)src2, (OutputArray)dst, (InputArray)mask, dtype);
        }
    }
}
