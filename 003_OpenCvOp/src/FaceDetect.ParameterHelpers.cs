/*
 * Thin static wrappers that take OpenCV matrices and parameter models as object, cast them back,
 * and forward to a single OpenCV call, property read or private FaceDetect routine, each kept as
 * its own non-inlined method. Casts are checked only at run time. Passing anything other than the
 * expected Mat, MatExpr, ColorAdjPar, outParStru or tuple list throws InvalidCastException at the
 * call. FrameState holds four plain counters; its static constructor starts the native runtime
 * once, and each new instance resets the native state before InitializeFrame runs. HsvMean and
 * LabStatistics carry computed numbers by value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenCvSharp;
using System.Drawing;

namespace OpenCvOp
{
    public partial class FaceDetect : IDisposable
    {
        /// <summary>
        /// The Scalar is converted to an InputArray and boxed, so callers must cast the result back
        /// to InputArray before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToInputArray(Scalar o) { return (InputArray)o; }
        /// <summary>
        /// Per-element max against a scalar, so ac is a lower bound. Following this with
        /// MinMatScalar clamps values into a range. The output ad may be the same Mat as o.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MaxMatScalar(object o, double ac, object ad) { Cv2.Max((Mat)o, ac, (Mat)ad); }
        /// <summary>
        /// Per-element min against a scalar, so ac is an upper bound on every element written to
        /// ad.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MinMatScalar(object o, double ac, object ad) { Cv2.Min((Mat)o, ac, (Mat)ad); }
        /// <summary>
        /// Math.Abs throws OverflowException for int.MinValue, whose positive value does not fit in
        /// an int; every other input gives zero or more.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AbsInt(int o) { return (System.Math.Abs(o)); }
        /// <summary>
        /// Like every model reader below, a null argument casts to null and then throws
        /// NullReferenceException on the property read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetHueDelta(object o) { return ((Models.ColorAdjPar)o).HueDelta; }
        /// <summary>
        /// The slider integer and the double that ColorAdjPar exposes as GetUseSaturationScale are
        /// read by separate helpers; any conversion between them lives in the model.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetSaturationScaleUi(object o) { return ((Models.ColorAdjPar)o).SaturationScaleUi; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetUseSaturationScale(object o) { return ((Models.ColorAdjPar)o).GetUseSaturationScale; }
        /// <summary>
        /// The nine readers from here on each return one int axis, cyan-red, magenta-green or
        /// yellow-blue, for the Cdl, Cdm and Cdh groups, with no range check; EngineTests sets
        /// CdmCyanRed to 40 and expects the crop to change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdlCyanRed(object o) { return ((Models.ColorAdjPar)o).CdlCyanRed; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdlMagentaGreen(object o) { return ((Models.ColorAdjPar)o).CdlMagentaGreen; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdlYellowBlue(object o) { return ((Models.ColorAdjPar)o).CdlYellowBlue; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdmCyanRed(object o) { return ((Models.ColorAdjPar)o).CdmCyanRed; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdmMagentaGreen(object o) { return ((Models.ColorAdjPar)o).CdmMagentaGreen; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdmYellowBlue(object o) { return ((Models.ColorAdjPar)o).CdmYellowBlue; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdhCyanRed(object o) { return ((Models.ColorAdjPar)o).CdhCyanRed; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdhMagentaGreen(object o) { return ((Models.ColorAdjPar)o).CdhMagentaGreen; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCdhYellowBlue(object o) { return ((Models.ColorAdjPar)o).CdhYellowBlue; }
        /// <summary>
        /// Both flags are passed through as stored, with no default applied here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsCdKeepLight(object o) { return ((Models.ColorAdjPar)o).IsCdKeepLight; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsAutoBrightLever(object o) { return ((Models.ColorAdjPar)o).IsAutoBrightLever; }
        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2 and 3.5
        /// gives 4, unlike a cast, which truncates; NaN or a value outside the int range throws
        /// OverflowException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt(double o) { return (System.Convert.ToInt32(o)); }
        /// <summary>
        /// With IsAutoBrightLever on, a value of 0 leaves the crop unchanged, as EngineTests checks
        /// pixel for pixel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetAutoAdjValue(object o) { return ((Models.ColorAdjPar)o).AutoAdjValue; }
        /// <summary>
        /// SetTo writes the scalar into o wherever the mask ad is non-zero, changing o in place,
        /// and hands back o itself rather than a copy; OpenCV requires an 8-bit mask of o's size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SetToMat(object o, Scalar ac, object ad) { return ((Mat)o).SetTo(ac, (Mat)ad); }
        /// <summary>
        /// Does nothing itself: o, ac and ad go unchanged to MapRectToSize, which decides the
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static OpenCvSharp.Rect ClampRect(OpenCvSharp.Rect o, OpenCvSharp.Rect ac, OpenCvSharp.Size ad) { return (MapRectToSize(o, ac, ad)); }
        /// <summary>
        /// Rect compares by value, so this is true when any of X, Y, Width or Height differs, for
        /// example (0,0,10,10) against (0,0,10,11).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool RectsDiffer(OpenCvSharp.Rect o, OpenCvSharp.Rect ac) { return (o != ac); }
        /// <summary>
        /// The caller receives its own copy of the struct that ComputeLabStatistics returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static FaceDetect.LabStatistics ToLabStatistics(object o) { return (ComputeLabStatistics(o)); }
        /// <summary>
        /// Passes the image size and rectangle unchanged to CreateFaceMask and returns its result
        /// boxed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateRoi(OpenCvSharp.Size o, OpenCvSharp.Rect ac) { return (CreateFaceMask(o, ac)); }
        /// <summary>
        /// Per-element minimum of two matrices that OpenCV requires to share size and type; ad may
        /// be either input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MinMat(object o, object ac, object ad) { Cv2.Min((Mat)o, (Mat)ac, (Mat)ad); }
        /// <summary>
        /// As with saturation, the contrast slider integer and the model's GetUseContrast double
        /// are read separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetContrastUi(object o) { return ((Models.ColorAdjPar)o).ContrastUi; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBrightness(object o) { return ((Models.ColorAdjPar)o).Brightness; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetUseContrast(object o) { return ((Models.ColorAdjPar)o).GetUseContrast; }
        /// <summary>
        /// Cv2.Split returns a new Mat for each channel, three for a BGR image, boxed as one array;
        /// each must be disposed by whoever uses it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SplitChannels(object o) { return (Cv2.Split((Mat)o)); }
        /// <summary>
        /// The + operator only builds a MatExpr; nothing is computed until ExprToMat evaluates it,
        /// and on 8-bit images the sum saturates at 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddScalar(object o, Scalar ac) { return ((Mat)o + ac); }
        /// <summary>
        /// Casting evaluates the expression into a newly allocated Mat, which the caller then owns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ExprToMat(object o) { return ((Mat)(MatExpr)o); }
        /// <summary>
        /// Also a MatExpr: on an 8-bit image a factor of 1.2 turns 200 into 240 but 230 into 255,
        /// since 276 saturates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MultiplyScalar(object o, double ac) { return ((Mat)o * ac); }
        /// <summary>
        /// Writes saturate(|o * ad + ae|) as 8-bit into ac: with ad 1.5 and ae -20, a pixel of 100
        /// becomes 130 and a pixel of 10 becomes |15 - 20| = 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ConvertScaleAbs(object o, object ac, double ad, double ae) { Cv2.ConvertScaleAbs((InputArray)o, (OutputArray)ac, ad, ae); }
        /// <summary>
        /// EngineTests runs HeadTopMode 0, 1 and 2, each giving the full output size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte GetHeadTopMode(object o) { return ((Models.outParStru)o).HeadTopMode; }
        /// <summary>
        /// ParaOp defaults HeadHeight to 60 when no parameter file can be read; EngineTests uses
        /// 30.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetHeadHeight(object o) { return ((Models.outParStru)o).HeadHeight; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetSideDis(object o) { return ((Models.outParStru)o).SideDis; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsMode2UseWide(object o) { return ((Models.outParStru)o).IsMode2UseWide; }
        /// <summary>
        /// Both angles go unchanged to AngularDifference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double AngularDifferenceValue(double o, double ac) { return (AngularDifference(o, ac)); }
        /// <summary>
        /// The object must be exactly a List of (int, int, double) tuples; any other collection
        /// type, even with equal items, throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTupleCount(object o) { return ((System.Collections.Generic.List<System.ValueTuple<int,int,double>>)o).Count; }
        /// <summary>
        /// The same calls as FrameState.ResetNative and StartRuntime, reachable without creating a
        /// FrameState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetNativeState() { NativeRuntimeLoader.NativeRuntimeState.Reset(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadRuntime() { Launcher.NativeInteropState.Start(); }

        private partial class FrameState
        {
            /// <summary>
            /// Hidden from the debugger's variable view, so the counters appear there only through
            /// the properties below.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int frameIndex;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int frameCount;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int lastResult;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int retryCount;

            /// <summary>
            /// None of the four properties checks its value: negatives or out-of-order indexes are
            /// stored as given.
            /// </summary>
            public int FrameIndex
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return (frameIndex); }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set { frameIndex = value; }
            }
            public int FrameCount
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return (frameCount); }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set { frameCount = value; }
            }
            public int LastResult
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return (lastResult); }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set { lastResult = value; }
            }
            public int RetryCount
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return (retryCount); }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set { retryCount = value; }
            }
            /// <summary>
            /// Runs once per process, before the first FrameState is created or any static member
            /// of it is used.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            static FrameState() { StartRuntime(); }
            /// <summary>
            /// The native state is reset before InitializeFrame, so every new instance starts from
            /// the reset state.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FrameState() { ResetNative(); InitializeFrame(this); }
            /// <summary>
            /// Always returns true; IsDisabled always returns false.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool IsEnabled() { return (true); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool IsDisabled() { return (false); }
            /// <summary>
            /// By the time the constructor calls this, the static constructor has already run
            /// StartRuntime, so the runtime is always started before the first reset.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ResetNative() { NativeRuntimeLoader.NativeRuntimeState.Reset(); }
            /// <summary>
            /// If this throws inside the static constructor, FrameState becomes unusable and every
            /// later use throws TypeInitializationException.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void StartRuntime() { Launcher.NativeInteropState.Start(); }
        }
        
        /// <summary>
        /// A struct, so it is copied on assignment, and an unset instance holds zero in every
        /// field.
        /// </summary>
        private struct HsvMean
        {
            public double X;
            public double Y;
            public double Z;
        }

        /// <summary>
        /// Returned by value from ToLabStatistics. Changing fields on a copy does not affect
        /// the caller's copy.
        /// </summary>
        private struct LabStatistics
        {
            public double MeanL;
            public double LowL;
            public double MedianL;
            public double HighL;
            public double MeanA;
            public double MeanB;
            public double StdDevL;
        }
    }
}
