/*
 * Thin static wrappers over WinForms, GDI+, file-system and model calls, each taking its target as
 * object and casting it to one concrete type before a single property access, method call or event
 * subscription. A wrong runtime type throws InvalidCastException at the cast, and a null target
 * throws NullReferenceException, while a null passed to a string cast simply flows through as
 * null. Apart from the static myEncoder field set once in the static constructor, the wrappers
 * keep no state. The static constructor always calls InitializeModule before anything else in the
 * type runs.
 */
using Common;
using Models;
using OpenCvOp;
using PicNumber.Properties;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain
    {
        /// <summary>
        /// Runs once, before the first access to any static member of frmMain or the first
        /// instance, so InitializeModule completes before myEncoder is assigned and before any
        /// wrapper below can run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static frmMain() {
            InitializeModule();
            // Encoder.Quality is the GDI+ parameter category for JPEG quality. It is read once
            // here and kept in myEncoder for building EncoderParameters.
            myEncoder = Encoder.Quality;
        }
        /// <summary>
        /// Forwards to one external static call and returns nothing, so any setup it performs is
        /// visible only through its side effects.
        /// </summary>
        internal static void InitializeModule() {
            O4ZChd5HK8rJAx0myB.QOhBkMNF4geX8gAmSl.GYR5b2KzKqNTn();
        }
        /// <summary>
        /// Reads the Checked state of an AutoManualSwitch; any other control type fails at the
        /// cast.
        /// </summary>
        internal static bool GetSwitchChecked(object obj)
        {
            return ((AutoManualSwitch)obj).Checked;
        }

        /// <summary>
        /// Returns a fixed result wherever a bool-returning call is needed as a constant condition;
        /// AlwaysFalse is its counterpart.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Passes the integer straight to an external lookup and returns its result untyped,
        /// without interpreting it.
        /// </summary>
        internal static object GetEncodedValue(int obj)
        {
            return flPqQ9cR3o5YtU4iLX.LbHpads9y43FfF2cti.cN06ajyWjY(obj);
        }

        /// <summary>
        /// string.Concat treats a null string as empty, so ("a", null) gives "a"; a non-string
        /// argument throws at the cast.
        /// </summary>
        internal static object ConcatStrings(object obj, object value)
        {
            return string.Concat((string)obj, (string)value);
        }
        /// <summary>
        /// WinForms rejects an Interval below 1 with ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetTimerInterval(object obj, int num)
        {
            ((Timer)obj).Interval = num;
        }
        internal static void SetTimerEnabled(object obj, bool enabled)
        {
            ((Timer)obj).Enabled = enabled;
        }
        /// <summary>
        /// Each call adds another handler, so subscribing the same delegate twice makes it run
        /// twice per tick.
        /// </summary>
        internal static void AddTimerTick(object obj, object value)
        {
            ((Timer)obj).Tick += (EventHandler)value;
        }

        /// <summary>
        /// The value must be an EventHandler here, while the mouse button, move and wheel helpers
        /// below need a MouseEventHandler; passing the wrong delegate type throws
        /// InvalidCastException.
        /// </summary>
        internal static void AddMouseEnter(object obj, object value)
        {
            ((Control)obj).MouseEnter += (EventHandler)value;
        }

        internal static void AddMouseDown(object obj, object value)
        {
            ((Control)obj).MouseDown += (MouseEventHandler)value;
        }

        internal static void AddMouseMove(object obj, object value)
        {
            ((Control)obj).MouseMove += (MouseEventHandler)value;
        }

        internal static void AddMouseUp(object obj, object value)
        {
            ((Control)obj).MouseUp += (MouseEventHandler)value;
        }

        internal static void AddMouseWheel(object obj, object value)
        {
            ((Control)obj).MouseWheel += (MouseEventHandler)value;
        }

        internal static void AddResize(object obj, object value)
        {
            ((Control)obj).Resize += (EventHandler)value;
        }

        /// <summary>
        /// Both resource accessors return their object untyped; callers cast it to whatever type
        /// the resource holds.
        /// </summary>
        internal static object GetResourceFirst()
        {
            return Resources.uScWsRBvfk();
        }

        internal static object GetResourceSecond()
        {
            return Resources.I3ZW33aIqL();
        }

        internal static object GetPictureBoxImage(object obj)
        {
            return ((PictureBox)obj).Image;
        }

        /// <summary>
        /// Replacing Image does not dispose the previous image, so a caller that owns the old one
        /// has to release it through DisposeImage.
        /// </summary>
        internal static void SetPictureBoxImage(object obj, object value)
        {
            ((PictureBox)obj).Image = (Image)value;
        }

        /// <summary>
        /// Returns the bool result of aZqSbpchY for the given object unchanged.
        /// </summary>
        internal static bool CheckObject(object obj)
        {
            return aZqSbpchY(obj);
        }
        /// <summary>
        /// After disposal the image must not be drawn or assigned to a PictureBox, or GDI+ throws.
        /// </summary>
        internal static void DisposeImage(object obj)
        {
            ((Image)obj).Dispose();
        }

        /// <summary>
        /// Cursor.Position is in screen coordinates, which ControlPointToClient below converts to a
        /// control's client area.
        /// </summary>
        internal static Point GetCursorPosition()
        {
            return Cursor.Position;
        }
        /// <summary>
        /// Example: cursor at screen (500,300) over a control whose client origin sits at screen
        /// (400,250) gives (100,50).
        /// </summary>
        internal static Point ControlPointToClient(object obj, Point point)
        {
            return ((Control)obj).PointToClient(point);
        }

        /// <summary>
        /// ClientRectangle always starts at (0,0) and excludes borders, so a client point from
        /// ControlPointToClient can be tested against it directly.
        /// </summary>
        internal static Rectangle GetClientRectangle(object obj)
        {
            return ((Control)obj).ClientRectangle;
        }
        internal static void SetControlVisible(object obj, bool visible)
        {
            ((Control)obj).Visible = visible;
        }

        internal static void StopTimer(object obj)
        {
            ((Timer)obj).Stop();
        }
        internal static void SetToolStripItemText(object obj, object value)
        {
            ((ToolStripItem)obj).Text = (string)value;
        }

        internal static void SetControlEnabled(object obj, bool enabled)
        {
            ((Control)obj).Enabled = enabled;
        }
        internal static object GetListViewItems(object obj)
        {
            return ((ListView)obj).Items;
        }

        internal static int GetItemCount(object obj)
        {
            return ((ListView.ListViewItemCollection)obj).Count;
        }

        /// <summary>
        /// Disposing releases the native memory GDI+ allocates for encoder parameter data.
        /// </summary>
        internal static void DisposeEncoderParameters(object obj)
        {
            ((EncoderParameters)obj).Dispose();
        }

        internal static void DisposeEncoderParameter(object obj)
        {
            ((EncoderParameter)obj).Dispose();
        }
        internal static object GetControlTag(object obj)
        {
            return ((Control)obj).Tag;
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for a null Tag, parses a string Tag such as "3" to 3, and
        /// throws FormatException for non-numeric text.
        /// </summary>
        internal static int ObjectToInt32(object value)
        {
            return Convert.ToInt32(value);
        }
        /// <summary>
        /// The filter must be description|pattern pairs separated by '|'; a malformed string throws
        /// ArgumentException.
        /// </summary>
        internal static void SetDialogFilter(object obj, object value)
        {
            ((FileDialog)obj).Filter = (string)value;
        }

        internal static void SetMultiselect(object obj, bool value)
        {
            ((OpenFileDialog)obj).Multiselect = value;
        }

        /// <summary>
        /// Blocks until the dialog closes; the result is OK only when the user confirms.
        /// </summary>
        internal static DialogResult ShowCommonDialog(object obj)
        {
            return ((CommonDialog)obj).ShowDialog();
        }

        internal static object GetDialogFileNames(object obj)
        {
            return ((FileDialog)obj).FileNames;
        }
        /// <summary>
        /// Creates a ListViewItem whose text is the given string and returns that new item.
        /// </summary>
        internal static object AddListItem(object obj, object value)
        {
            return ((ListView.ListViewItemCollection)obj).Add((string)value);
        }
        internal static object GetSelectedPath(object obj)
        {
            return ((FolderBrowserDialog)obj).SelectedPath;
        }
        /// <summary>
        /// Both directory listings return full paths of the immediate children only, not
        /// recursively, and throw DirectoryNotFoundException for a missing folder.
        /// </summary>
        internal static object GetSubDirectories(object obj)
        {
            return Directory.GetDirectories((string)obj);
        }

        internal static object GetDirectoryFiles(object obj)
        {
            return Directory.GetFiles((string)obj);
        }
        /// <summary>
        /// The extension keeps its leading dot and is empty when there is none; with ToUpperText,
        /// "a.jpg" yields ".JPG".
        /// </summary>
        internal static object GetFileExtension(object obj)
        {
            return Path.GetExtension((string)obj);
        }
        /// <summary>
        /// ToUpper uses the current culture, so results can differ on cultures with special casing
        /// rules.
        /// </summary>
        internal static object ToUpperText(object obj)
        {
            return ((string)obj).ToUpper();
        }
        internal static object ConcatThree(object obj, object value, object value2)
        {
            return string.Concat((string)obj, (string)value, (string)value2);
        }
        internal static void SetControlText(object obj, object value)
        {
            ((Control)obj).Text = (string)value;
        }

        internal static bool GetRadioChecked(object obj)
        {
            return ((RadioButton)obj).Checked;
        }
        /// <summary>
        /// The OutPathHelper accessors below only read or write one property each and add no checks
        /// of their own.
        /// </summary>
        internal static void SetOutMode(object obj, int value)
        {
            ((OutPathHelper)obj).OutMode = value;
        }

        internal static int GetOutMode(object obj)
        {
            return ((OutPathHelper)obj).OutMode;
        }
        internal static object GetControlText(object obj)
        {
            return ((Control)obj).Text;
        }

        /// <summary>
        /// Trim removes leading and trailing whitespace, so "  out " becomes "out".
        /// </summary>
        internal static object TrimText(object obj)
        {
            return ((string)obj).Trim();
        }
        /// <summary>
        /// Returns whatever StrHelp.repFileName produces for the given text.
        /// </summary>
        internal static object ReplaceFileName(object obj, object value)
        {
            return ((StrHelp)obj).repFileName((string)value);
        }
        internal static void SetBeforeName(object obj, object value)
        {
            ((OutPathHelper)obj).BeforeName = (string)value;
        }
        internal static void SetAfterName(object obj, object value)
        {
            ((OutPathHelper)obj).AfterName = (string)value;
        }
        internal static object GetAfterName(object obj)
        {
            return ((OutPathHelper)obj).AfterName;
        }
        /// <summary>
        /// The string == operator compares ordinally and treats two nulls as equal.
        /// </summary>
        internal static bool StringEquals(object obj, object value)
        {
            return (string)obj == (string)value;
        }
        internal static object GetBeforeName(object obj)
        {
            return ((OutPathHelper)obj).BeforeName;
        }
        /// <summary>
        /// Focus returns false when the control cannot take focus, for example while hidden or
        /// disabled.
        /// </summary>
        internal static bool FocusControl(object obj)
        {
            return ((Control)obj).Focus();
        }
        internal static void SetIsNeedUpExt(object obj, bool value)
        {
            ((OutPathHelper)obj).IsNeedUpExt = value;
        }
        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        internal static object GetListItemAt(object obj, int value)
        {
            return ((ListView.ListViewItemCollection)obj)[value];
        }
        internal static object GetListItemText(object obj)
        {
            return ((ListViewItem)obj).Text;
        }
        internal static int GetTextLength(object obj)
        {
            return ((string)obj).Length;
        }
        /// <summary>
        /// Substring returns the tail from the index: ("abcdef", 2) gives "cdef", an index equal to
        /// the length gives "", and a larger one throws.
        /// </summary>
        internal static object SubstringFrom(object obj, int value)
        {
            return ((string)obj).Substring(value);
        }
        internal static void SetExtName(object obj, object value)
        {
            ((OutPathHelper)obj).ExtName = (string)value;
        }
        internal static object GetExtName(object obj)
        {
            return ((OutPathHelper)obj).ExtName;
        }
        internal static void SetOutPath(object obj, object value)
        {
            ((OutPathHelper)obj).OutPath = (string)value;
        }
        internal static object GetOutPath(object obj)
        {
            return ((OutPathHelper)obj).OutPath;
        }
        /// <summary>
        /// Directory.Exists returns false rather than throwing for null, empty or invalid paths.
        /// </summary>
        internal static bool DirectoryExists(object obj)
        {
            return Directory.Exists((string)obj);
        }
        internal static decimal GetNumericValue(object obj)
        {
            return ((NumericUpDown)obj).Value;
        }
        /// <summary>
        /// Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to even (2.5
        /// gives 2, 3.5 gives 4), and throws OverflowException outside the int range.
        /// </summary>
        internal static int DecimalToInt32(decimal value)
        {
            return Convert.ToInt32(value);
        }
        internal static void SetResizeDpi(object obj, int value)
        {
            ((ImageResize)obj).Dpi = value;
        }
        internal static void SetResizeMode(object obj, int value)
        {
            ((ImageResize)obj).ResizeMode = value;
        }
        internal static void SetResizeNewSize(object obj, Size value)
        {
            ((ImageResize)obj).NewSize = value;
        }

        /// <summary>
        /// Both builder factories return a fresh builder for async state machines.
        /// </summary>
        internal static System.Runtime.CompilerServices.AsyncVoidMethodBuilder CreateAsyncVoidBuilder()
        {
            return System.Runtime.CompilerServices.AsyncVoidMethodBuilder.Create();
        }
        internal static object GetSelectedItems(object obj)
        {
            return ((ListView)obj).SelectedItems;
        }
        internal static int GetSelectedCount(object obj)
        {
            return ((ListView.SelectedListViewItemCollection)obj).Count;
        }
        /// <summary>
        /// Indexes the selected items only, so index 0 is the first selected item, not the first
        /// item in the list.
        /// </summary>
        internal static object GetSelectedItemAt(object obj, int value)
        {
            return ((ListView.SelectedListViewItemCollection)obj)[value];
        }
        internal static object GetExceptionMessage(object obj)
        {
            return ((Exception)obj).Message;
        }
        internal static System.Runtime.CompilerServices.AsyncTaskMethodBuilder CreateAsyncTaskBuilder()
        {
            return System.Runtime.CompilerServices.AsyncTaskMethodBuilder.Create();
        }
        internal static bool GetRoateByHeadMid(object obj)
        {
            return ((outParStru)obj).RoateByHeadMid;
        }
        internal static float GetAddAngle(object obj)
        {
            return ((outParStru)obj).AddAngle;
        }
        /// <summary>
        /// The image argument must be a Bitmap; the size, the flags and the angle pass through
        /// positionally to GetFaceDnnBySysImage.
        /// </summary>
        internal static object DetectFace(object obj, object num, Size size, bool roateByHeadMid, bool num2, float num3)
        {
            return ((FaceDetect)obj).GetFaceDnnBySysImage((Bitmap)num, size, roateByHeadMid, num2, num3);
        }
        /// <summary>
        /// The GetImgResult accessors below read or write single fields of the detection result
        /// without checks.
        /// </summary>
        internal static object GetResultInfo(object obj)
        {
            return ((GetImgResult)obj).resultInfor;
        }
        internal static bool StringNotEquals(object obj, object value)
        {
            return (string)obj != (string)value;
        }
        internal static void SetSmallPreImg(object obj, object value)
        {
            ((GetImgResult)obj).SmallPreImg = (Image)value;
        }
        internal static object GetImgByOutPar(object obj, object value)
        {
            return ((FaceDetect)obj).GetImgByOutPar((outParStru)value);
        }
        internal static Rectangle GetFaceRect(object obj)
        {
            return ((GetImgResult)obj).faceRect;
        }
        internal static void SetFaceRect(object obj, Rectangle value)
        {
            ((GetImgResult)obj).faceRect = value;
        }
        internal static void SetResultInfo(object obj, object value)
        {
            ((GetImgResult)obj).resultInfor = (string)value;
        }
        internal static object GetSmallPreImg(object obj)
        {
            return ((GetImgResult)obj).SmallPreImg;
        }
        /// <summary>
        /// Forwards both arguments unchanged to ARxGlaRYC.
        /// </summary>
        internal static void InvokePair(object obj, object value)
        {
            ARxGlaRYC(obj, value);
        }
        internal static object GetCutResultImg(object obj)
        {
            return ((GetImgResult)obj).CutResultImg;
        }
        /// <summary>
        /// Lists the installed GDI+ encoders; matching GetMimeType against a value such as
        /// "image/jpeg" selects one for saving.
        /// </summary>
        internal static object GetImageEncoders()
        {
            return ImageCodecInfo.GetImageEncoders();
        }
        internal static object GetMimeType(object obj)
        {
            return ((ImageCodecInfo)obj).MimeType;
        }
        /// <summary>
        /// Returns whatever Secret.GetRegFromFile reads for the given path, untyped.
        /// </summary>
        internal static object GetRegFromFile(object obj, object value)
        {
            return ((Secret)obj).GetRegFromFile((string)value);
        }
        internal static Color GetYellowGreen()
        {
            return Color.YellowGreen;
        }
        internal static void SetControlBackColor(object obj, Color value)
        {
            ((Control)obj).BackColor = value;
        }
        internal static void SetControlFont(object obj, object value)
        {
            ((Control)obj).Font = (Font)value;
        }
        /// <summary>
        /// Convert.ToDateTime parses using the current culture, returns DateTime.MinValue for null,
        /// and throws FormatException for unparseable text.
        /// </summary>
        internal static DateTime ParseDateTime(object value)
        {
            return Convert.ToDateTime((string)value);
        }
        /// <summary>
        /// Local time; GetUtcNow gives UTC, and DateTime comparisons such as IsEarlier and IsLater
        /// compare ticks without regard to Kind, so the two should not be mixed.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }
        internal static bool IsEarlier(DateTime num, DateTime num2)
        {
            return num < num2;
        }
        internal static Color GetRed()
        {
            return Color.Red;
        }
        internal static DialogResult ShowMessageWithCaption(object obj, object value)
        {
            return MessageBox.Show((string)obj, (string)value);
        }
        internal static DateTime GetUtcNow()
        {
            return DateTime.UtcNow;
        }
        internal static bool IsLater(DateTime num, DateTime num2)
        {
            return num > num2;
        }
        internal static DialogResult ShowMessage(object obj)
        {
            return MessageBox.Show((string)obj);
        }
        /// <summary>
        /// The result is negative when the second date is later: 10:00 minus 12:30 gives -02:30:00.
        /// </summary>
        internal static TimeSpan SubtractDates(DateTime num, DateTime value)
        {
            return num - value;
        }
        /// <summary>
        /// Only placeholder {0} is valid with a single argument; "{1}" throws FormatException.
        /// </summary>
        internal static object FormatText(object obj, object value)
        {
            return string.Format((string)obj, value);
        }
        /// <summary>
        /// StartsWith here uses the current culture's comparison rules.
        /// </summary>
        internal static bool TextStartsWith(object obj, object value)
        {
            return ((string)obj).StartsWith((string)value);
        }
        /// <summary>
        /// Setting -1 clears the selection, while any other value outside the item range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetSelectedIndex(object obj, int value)
        {
            ((ListControl)obj).SelectedIndex = value;
        }
        /// <summary>
        /// Returns the untyped result of FaceDetect.InitCade for the given output parameters.
        /// </summary>
        internal static object InitCade(object obj, object value)
        {
            return ((FaceDetect)obj).InitCade((outParStru)value);
        }
        internal static void SaveLastRunTime(object obj)
        {
            ((Secret)obj).SaveLastRunTime();
        }
        /// <summary>
        /// Works only on a ComboBox; repeated calls add repeated handlers.
        /// </summary>
        internal static void AddSelectedIndexChanged(object obj, object value)
        {
            ((ComboBox)obj).SelectedIndexChanged += (EventHandler)value;
        }
    }
}
