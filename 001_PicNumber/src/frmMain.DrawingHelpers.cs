/*
 * Static forwarding helpers on the main form: each takes its target as object, casts it to the
 * concrete type (Graphics, Image, Pen, MouseEventArgs, FaceDetect, ColorAdjPar, outParStru,
 * ReplacePar, kaliBarNew, WinForms controls and others) and performs exactly one call, property
 * read or property write. They add no state of their own, so whatever state exists lives in the
 * objects passed in, such as the colour-adjustment and replacement parameter objects whose fields
 * the getter and setter pairs move to and from the slider controls. The NoInlining attribute keeps
 * each helper as a separate call rather than letting the JIT merge it into its caller. Because
 * targets arrive as object, a wrong argument type shows up only at run time as an
 * InvalidCastException, and a null target fails with a NullReferenceException on the member
 * access.
 */
using Common;
using Models;
using OpenCvOp;
using PicNumber.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PicNumber;

public partial class frmMain : Form
{
    /// <summary>
    /// Math.Min returns NaN if either float argument is NaN, so a NaN coordinate passes through a
    /// clamp built from this and MathMax rather than being bounded.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static float MathMin(float e, float m)
    {
        return Math.Min(e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static float MathMax(float e, float m)
    {
        return Math.Max(e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearFaceDetectManualCache(object e)
    {
        ((FaceDetect)e).ClearManualCache();
    }

    /// <summary>
    /// Arguments are in Math.Atan2 order, y first then x, and the result is in radians within [-π,
    /// π]; for example MathAtan2(1, 1) ≈ 0.785. RotateGraphics takes degrees, so an angle from here
    /// must be multiplied by 180/π (0.785 becomes 45) before it is passed there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double MathAtan2(double e, double m)
    {
        return Math.Atan2(e, m);
    }

    /// <summary>
    /// The returned Graphics is owned by the caller and should be disposed after drawing;
    /// Graphics.FromImage throws for images with an indexed pixel format.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GraphicsFromImage(object e)
    {
        return Graphics.FromImage((Image)e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetControlBackColor(object e)
    {
        return ((Control)e).BackColor;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearGraphics(object e, Color m)
    {
        ((Graphics)e).Clear(m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetInterpolationMode(object e, InterpolationMode m)
    {
        ((Graphics)e).InterpolationMode = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPixelOffsetMode(object e, PixelOffsetMode m)
    {
        ((Graphics)e).PixelOffsetMode = m;
    }

    /// <summary>
    /// TranslateTransform, RotateTransform and ScaleTransform prepend to the current matrix by
    /// default, so the order of calls matters. The common pattern is translate to the pivot,
    /// rotate, scale, then draw offset by minus half the image size. ResetGraphicsTransform must
    /// run before drawing anything that should not inherit the transform.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void TranslateGraphics(object e, float m, float o)
    {
        ((Graphics)e).TranslateTransform(m, o);
    }

    /// <summary>
    /// The angle is in degrees, clockwise in GDI+ screen coordinates, applied about the current
    /// origin as set by TranslateGraphics.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RotateGraphics(object e, float m)
    {
        ((Graphics)e).RotateTransform(m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ScaleGraphics(object e, float m, float o)
    {
        ((Graphics)e).ScaleTransform(m, o);
    }

    /// <summary>
    /// The image is stretched to the given width and height at (x, y) under the current transform
    /// and InterpolationMode, so SetInterpolationMode and SetPixelOffsetMode should be called
    /// before this to affect it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawImageRect(object e, object m, int o, int @as, int bj, int bk)
    {
        ((Graphics)e).DrawImage((Image)m, o, @as, bj, bk);
    }

    /// <summary>
    /// Returns the Graphics to the identity matrix, discarding every translate, rotate and scale
    /// applied so far.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResetGraphicsTransform(object e)
    {
        ((Graphics)e).ResetTransform();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawRectangleF(object e, object m, float o, float @as, float bj, float bk)
    {
        ((Graphics)e).DrawRectangle((Pen)m, o, @as, bj, bk);
    }

    /// <summary>
    /// The dash style persists on the Pen, so a shared Pen keeps it for every later DrawRectangleF
    /// or DrawLineF until it is set back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPenDashStyle(object e, DashStyle m)
    {
        ((Pen)e).DashStyle = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawLineF(object e, object m, float o, float @as, float bj, float bk)
    {
        ((Graphics)e).DrawLine((Pen)m, o, @as, bj, bk);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static float MathAbs(float e)
    {
        return Math.Abs(e);
    }

    /// <summary>
    /// MathCos and MathSin take radians, so they pair directly with MathAtan2 output without
    /// conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double MathCos(double e)
    {
        return Math.Cos(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double MathSin(double e)
    {
        return Math.Sin(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Size GetImageSize(object e)
    {
        return ((Image)e).Size;
    }

    /// <summary>
    /// Rectangle.Ceiling rounds X, Y, Width and Height up independently; for example (1.2, 3.5,
    /// 10.1, 4.0) becomes (2, 4, 11, 4), so the integer rectangle can be up to one pixel larger on
    /// each axis than the float one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Rectangle RectangleCeiling(RectangleF e)
    {
        return Rectangle.Ceiling(e);
    }

    /// <summary>
    /// Returns Rectangle.Empty when the two do not overlap; for example (0,0,10,10) with
    /// (5,5,10,10) yields (5,5,5,5). Intersecting a ceiled rectangle with the image bounds from
    /// GetImageSize keeps a region inside the bitmap.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Rectangle RectangleIntersect(Rectangle e, Rectangle m)
    {
        return Rectangle.Intersect(e, m);
    }

    /// <summary>
    /// Forwards all arguments to FaceDetect.GetImgByManualPar, casting the image to Bitmap and the
    /// parameter object to outParStru; this overload also passes a Rectangle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetImgByManualPar(object e, object m, RectangleF o, float @as, object bj, bool bk, Rectangle bl)
    {
        return ((FaceDetect)e).GetImgByManualPar((Bitmap)m, o, @as, (outParStru)bj, bk, bl);
    }

    /// <summary>
    /// Same forward as the overload above but without the Rectangle argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetImgByManualPar(object e, object m, RectangleF o, float @as, object bj, bool bk)
    {
        return ((FaceDetect)e).GetImgByManualPar((Bitmap)m, o, @as, (outParStru)bj, bk);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static MouseButtons GetMouseButton(object e)
    {
        return ((MouseEventArgs)e).Button;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Point GetMouseLocation(object e)
    {
        return ((MouseEventArgs)e).Location;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCrossCursor()
    {
        return Cursors.Cross;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSizeAllCursor()
    {
        return Cursors.SizeAll;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetMouseX(object e)
    {
        return ((MouseEventArgs)e).X;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetMouseY(object e)
    {
        return ((MouseEventArgs)e).Y;
    }

    /// <summary>
    /// Delta is the signed wheel movement, a multiple of 120 per notch on a standard wheel;
    /// positive means the wheel was rotated away from the user.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetMouseDelta(object e)
    {
        return ((MouseEventArgs)e).Delta;
    }

    /// <summary>
    /// Math.Pow with a fractional or negative exponent is defined for positive bases; for example
    /// MathPow(1.1, 2) = 1.21 and MathPow(1.1, -2) ≈ 0.826.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double MathPow(double e, double m)
    {
        return Math.Pow(e, m);
    }

    /// <summary>
    /// Timer resolves to System.Windows.Forms.Timer here, so its Tick runs on the UI thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void StartTimer(object e)
    {
        ((Timer)e).Start();
    }

    /// <summary>
    /// Queues the delegate to run later on the control's UI thread and returns the IAsyncResult at
    /// once; it throws InvalidOperationException if the control's handle has not been created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object BeginInvokeControl(object e, object m)
    {
        return ((Control)e).BeginInvoke((Delegate)m);
    }

    /// <summary>
    /// ToolStripProgressBar throws ArgumentOutOfRangeException when Value lies outside Minimum to
    /// Maximum, so set Maximum with this method before calling SetProgressValue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetProgressMaximum(object e, int m)
    {
        ((ToolStripProgressBar)e).Maximum = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetProgressValue(object e, int m)
    {
        ((ToolStripProgressBar)e).Value = m;
    }

    /// <summary>
    /// Pumps pending window messages, so event handlers, including the one that called this, can
    /// run again before it returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ApplicationDoEvents()
    {
        Application.DoEvents();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetToolStripItemText(object e)
    {
        return ((ToolStripItem)e).Text;
    }

    /// <summary>
    /// Memory from AllocHGlobal is not tracked by the garbage collector and stays allocated until
    /// Marshal.FreeHGlobal is called on the returned pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static nint AllocHGlobal(int e)
    {
        return Marshal.AllocHGlobal(e);
    }

    /// <summary>
    /// Reading Handle creates the window handle if it does not exist yet.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static nint GetControlHandle(object e)
    {
        return ((Control)e).Handle;
    }

    /// <summary>
    /// Forwards the three arguments unchanged to Common.Win32.RegisterDeviceNotification and
    /// returns its result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static nint RegisterDeviceNotify(nint e, nint m, int o)
    {
        return Common.Win32.RegisterDeviceNotification(e, m, o);
    }

    /// <summary>
    /// nint and System.IntPtr are the same type here, so this is a plain value comparison of the
    /// two pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IntPtrEquals(System.IntPtr e, nint m)
    {
        return e == m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetLastWin32Error()
    {
        return Common.Win32.GetLastError();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntPtrToInt32(nint e)
    {
        return (int)(System.IntPtr)e;
    }

    /// <summary>
    /// The offset is in bytes from the pointer, so offset 4 reads bytes 4 through 7 as one Int32.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ReadInt32(nint e, int m)
    {
        return Marshal.ReadInt32(e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle ResolveTypeHandle(int token)
    {
        return G5LoZFv1JB8NQCMPlt.GjTWfm48ZrkPe5AvTs.PVJ5b27sc5cRI(token);
    }

    /// <summary>
    /// Turns a RuntimeTypeHandle into the Type object that PtrToStructure expects as its second
    /// argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
    {
        return Type.GetTypeFromHandle(e);
    }

    /// <summary>
    /// Marshal.PtrToStructure copies the unmanaged bytes into a new managed instance of the given
    /// type and returns it boxed as object; later changes to the unmanaged memory do not affect it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object PtrToStructure(nint e, Type m)
    {
        return Marshal.PtrToStructure(e, m);
    }

    /// <summary>
    /// Returns the resource image from the Resources member it calls, typed as object so it can go
    /// straight to SetToolStripItemImage.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceImageA()
    {
        return Resources.UAW6TldMBc();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolStripItemImage(object e, object m)
    {
        ((ToolStripItem)e).Image = (Image)m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceImageB()
    {
        return Resources.KdSWYGdN7m();
    }

    /// <summary>
    /// These four helpers handle drag and drop: read Data from the event, test for a format string
    /// with IsDataPresent, set Effect to accept or refuse the drop, and fetch the payload with
    /// GetDataObjectData, which returns null when that format is absent.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDragData(object e)
    {
        return ((DragEventArgs)e).Data;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsDataPresent(object e, object m)
    {
        return ((IDataObject)e).GetDataPresent((string)m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDragEffect(object e, DragDropEffects m)
    {
        ((DragEventArgs)e).Effect = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDataObjectData(object e, object m)
    {
        return ((IDataObject)e).GetData((string)m);
    }

    /// <summary>
    /// Returns the zero-based index of the first occurrence, or -1 when the character is not in the
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IndexOfChar(object e, char m)
    {
        return ((string)e).IndexOf(m);
    }

    /// <summary>
    /// StringBuilder.AppendLine returns the same builder, so results can be chained and the return
    /// value can be ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AppendLine(object e, object m)
    {
        return ((StringBuilder)e).AppendLine((string)m);
    }

    /// <summary>
    /// Clipboard.SetText throws ArgumentNullException for a null or empty string and needs the
    /// calling thread to be in single-threaded apartment mode.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetClipboardText(object e)
    {
        Clipboard.SetText((string)e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetBarValue(object e)
    {
        return ((kaliBarNew)e).Value;
    }

    /// <summary>
    /// The nine Cd setters from here down write three colour axes (cyan-red, magenta-green,
    /// yellow-blue), each in three variants named Cdl, Cdm and Cdh; the matching getters further
    /// down read the same nine fields back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdlCyanRed(object e, int m)
    {
        ((ColorAdjPar)e).CdlCyanRed = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdmCyanRed(object e, int m)
    {
        ((ColorAdjPar)e).CdmCyanRed = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdhCyanRed(object e, int m)
    {
        ((ColorAdjPar)e).CdhCyanRed = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdlMagentaGreen(object e, int m)
    {
        ((ColorAdjPar)e).CdlMagentaGreen = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdmMagentaGreen(object e, int m)
    {
        ((ColorAdjPar)e).CdmMagentaGreen = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdhMagentaGreen(object e, int m)
    {
        ((ColorAdjPar)e).CdhMagentaGreen = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdlYellowBlue(object e, int m)
    {
        ((ColorAdjPar)e).CdlYellowBlue = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdmYellowBlue(object e, int m)
    {
        ((ColorAdjPar)e).CdmYellowBlue = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCdhYellowBlue(object e, int m)
    {
        ((ColorAdjPar)e).CdhYellowBlue = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBrightness(object e, int m)
    {
        ((ColorAdjPar)e).Brightness = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetContrastUi(object e, int m)
    {
        ((ColorAdjPar)e).ContrastUi = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHueDelta(object e, int m)
    {
        ((ColorAdjPar)e).HueDelta = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSaturationScaleUi(object e, int m)
    {
        ((ColorAdjPar)e).SaturationScaleUi = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static char GetKeyChar(object e)
    {
        return ((KeyPressEventArgs)e).KeyChar;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBarValue(object e, int value)
    {
        ((kaliBarNew)e).Value = value;
    }

    /// <summary>
    /// Delegates to ColorAdjPar.Reset; slider positions are not changed by this, so SetBarValue is
    /// needed to bring the controls back in line.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResetColorAdjPar(object e)
    {
        ((ColorAdjPar)e).Reset();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIsUseBeauty(object e, bool m)
    {
        ((outParStru)e).IsUseBeauty = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBeautyValue(object e, int m)
    {
        ((outParStru)e).BeautyValue = m;
    }

    /// <summary>
    /// These getters read each ReplacePar field as stored, and the setters below write R, G, B and
    /// ReType back, so a round trip keeps the values unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static byte GetReType(object e)
    {
        return ((ReplacePar)e).ReType;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static byte GetReplaceR(object e)
    {
        return ((ReplacePar)e).R;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static byte GetReplaceG(object e)
    {
        return ((ReplacePar)e).G;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static byte GetReplaceB(object e)
    {
        return ((ReplacePar)e).B;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRepBgPath(object e)
    {
        return ((ReplacePar)e).RepBgPath;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool GetIsTransparent(object e)
    {
        return ((ReplacePar)e).IsTransparent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static byte GetKoutuMode(object e)
    {
        return ((ReplacePar)e).KoutuMode;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetBrightness(object e)
    {
        return ((ColorAdjPar)e).Brightness;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetContrastUi(object e)
    {
        return ((ColorAdjPar)e).ContrastUi;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetHueDelta(object e)
    {
        return ((ColorAdjPar)e).HueDelta;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetSaturationScaleUi(object e)
    {
        return ((ColorAdjPar)e).SaturationScaleUi;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetAutoAdjValue(object e)
    {
        return ((ColorAdjPar)e).AutoAdjValue;
    }

    /// <summary>
    /// With the decimal MathMin and MathMax below, a value v can be clamped into a NumericUpDown
    /// range as MathMin(GetNumericMaximum(n), MathMax(GetNumericMinimum(n), v)); for example with
    /// range 0 to 100, v = 150 gives 100 and v = -5 gives 0. Setting a NumericUpDown Value outside
    /// its range throws ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal GetNumericMaximum(object e)
    {
        return ((NumericUpDown)e).Maximum;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal GetNumericMinimum(object e)
    {
        return ((NumericUpDown)e).Minimum;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal MathMax(decimal e, decimal m)
    {
        return Math.Max(e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal MathMin(decimal e, decimal m)
    {
        return Math.Min(e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool GetIsAutoBrightLever(object e)
    {
        return ((ColorAdjPar)e).IsAutoBrightLever;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool GetIsUseBeauty(object e)
    {
        return ((outParStru)e).IsUseBeauty;
    }

    /// <summary>
    /// GetBarMin and GetBarMax give the slider bounds; SetBarValue writes Value without any
    /// clamping of its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetBarMin(object e)
    {
        return ((kaliBarNew)e).Min;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetBarMax(object e)
    {
        return ((kaliBarNew)e).Max;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetBeautyValue(object e)
    {
        return ((outParStru)e).BeautyValue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int MathMin(int e, int m)
    {
        return Math.Min(e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdlMagentaGreen(object e)
    {
        return ((ColorAdjPar)e).CdlMagentaGreen;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdlCyanRed(object e)
    {
        return ((ColorAdjPar)e).CdlCyanRed;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdlYellowBlue(object e)
    {
        return ((ColorAdjPar)e).CdlYellowBlue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdmMagentaGreen(object e)
    {
        return ((ColorAdjPar)e).CdmMagentaGreen;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdmCyanRed(object e)
    {
        return ((ColorAdjPar)e).CdmCyanRed;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdmYellowBlue(object e)
    {
        return ((ColorAdjPar)e).CdmYellowBlue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdhMagentaGreen(object e)
    {
        return ((ColorAdjPar)e).CdhMagentaGreen;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdhCyanRed(object e)
    {
        return ((ColorAdjPar)e).CdhCyanRed;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCdhYellowBlue(object e)
    {
        return ((ColorAdjPar)e).CdhYellowBlue;
    }

    /// <summary>
    /// Writes IsCdKeepLight on ColorAdjPar, alongside the nine Cd channel setters above.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIsCdKeepLight(object e, bool m)
    {
        ((ColorAdjPar)e).IsCdKeepLight = m;
    }

    /// <summary>
    /// Sets the IsUseColorAdj flag on outParStru, separate from the ColorAdjPar values that the
    /// setters above write.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIsUseColorAdj(object e, bool m)
    {
        ((outParStru)e).IsUseColorAdj = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetReplaceR(object e, byte m)
    {
        ((ReplacePar)e).R = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetReplaceG(object e, byte m)
    {
        ((ReplacePar)e).G = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetReplaceB(object e, byte m)
    {
        ((ReplacePar)e).B = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetReType(object e, byte m)
    {
        ((ReplacePar)e).ReType = m;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIsUseRepBg(object e, bool m)
    {
        ((outParStru)e).IsUseRepBg = m;
    }

    /// <summary>
    /// Reads FileName, the first selected path, after the dialog has been shown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFileDialogFileName(object e)
    {
        return ((FileDialog)e).FileName;
    }
}
