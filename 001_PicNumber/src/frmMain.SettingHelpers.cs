/*
 * Static one-line helpers for the main form. Each takes its target as the first parameter and does
 * a single thing: reads or writes a property, converts a number, or forwards to a library or
 * project method. The only state they touch is their arguments and static library values such as
 * Color.Black, Cursors.Default and Encoding.Default. Many helpers return or accept values typed as
 * object and cast them back to concrete types (string, char[], TrackBar, Bitmap), so passing the
 * wrong type throws InvalidCastException, while a null passes through a reference cast unchanged.
 * The getters and setters for outParStru fields come in matching pairs, which lets settings be
 * copied onto controls and read back.
 */
using Common;
using Models;
using OpenCvOp;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Using += adds a subscription without removing any earlier one, so registering the same
        /// handler twice makes it run twice per change. ValueChanged also fires when code assigns a
        /// different Value, for example through SetNumericValue, not only when the user edits the
        /// control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddValueChangedHandler(
          NumericUpDown e,
          EventHandler m)
        {
            e.ValueChanged += m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadOutUiPar(
          ParaOp e,
          string m)
        {
            // The result is returned boxed as object, so callers must cast it back to whatever
            // ReadOutUiPar yields for key m.
            return (object)e.ReadOutUiPar(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOutCmbIndex(
          outParStru e)
        {
            return e.outCmbIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNameAfter(
          outParStru e)
        {
            // The string fields nameAfter, nameBefore and outPath are returned as object. Their
            // setters SetNameAfter, SetNameBefore and SetOutPath cast back with (string), so a
            // string round-trips unchanged and a null stays null.
            return (object)e.nameAfter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNameBefore(
          outParStru e)
        {
            return (object)e.nameBefore;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOutPath(
          outParStru e)
        {
            return (object)e.outPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal IntToDecimal(
          int e)
        {
            // Every int fits exactly in a decimal, so this gives the same result as
            // IntToDecimalConvert below.
            return (decimal)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNumericValue(
          NumericUpDown e,
          decimal m)
        {
            // NumericUpDown throws ArgumentOutOfRangeException when the new value lies outside
            // Minimum..Maximum, so a stored setting larger than the control's Maximum fails here
            // rather than being clamped.
            e.Value = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsCorrectionAngle(
          outParStru e)
        {
            return e.IsCorrectionAngle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(
          CheckBox e,
          bool m)
        {
            // CheckedChanged is raised only when the state actually changes; setting the current
            // value again raises nothing.
            e.Checked = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowHeadLine(
          outParStru e)
        {
            return e.IsShowHeadLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsComplementColor(
          outParStru e)
        {
            return e.IsComplementColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsMode2UseWide(
          outParStru e)
        {
            return e.IsMode2UseWide;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsUseColorAdj(
          outParStru e)
        {
            return e.IsUseColorAdj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsUseRepBg(
          outParStru e)
        {
            return e.IsUseRepBg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ushort GetLayoutId(
          outParStru e)
        {
            return e.LayoutId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetOutSpaceH(
          outParStru e)
        {
            return e.OutSpaceH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal FloatToDecimal(
          float e)
        {
            // Convert.ToDecimal(float) keeps at most seven significant digits, so 0.1f becomes
            // 0.1m rather than 0.100000001490116. NaN, infinity or values beyond the decimal range
            // throw OverflowException.
            return Convert.ToDecimal(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetOutSpaceW(
          outParStru e)
        {
            return e.OutSpaceW;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCompressionId(
          outParStru e)
        {
            return e.CompressionId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMaxFileLenth(
          outParStru e)
        {
            return e.MaxFileLenth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetHeadHeight(
          outParStru e)
        {
            return e.HeadHeight;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetSideDis(
          outParStru e)
        {
            return e.SideDis;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal IntToDecimalConvert(
          int e)
        {
            return Convert.ToDecimal(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float IntToSingle(
          int e)
        {
            // A float holds integers exactly only up to 2^24. For example, 16777217 converts to
            // 16777216.
            return Convert.ToSingle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTrackBarMaximum(
          object e)
        {
            // The object is cast to TrackBar, so any other control throws InvalidCastException.
            // Reading Maximum here lets a caller limit a value before passing it to
            // SetTrackBarValue.
            return ((TrackBar)e).Maximum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FloatToInt32(
          float e)
        {
            // Convert.ToInt32(float) rounds to the nearest integer and sends ties to the even one,
            // so 2.5f gives 2 and 3.5f gives 4. Values beyond the int range, or NaN, throw
            // OverflowException.
            return Convert.ToInt32(e);
        }

        /// <summary>
        /// TrackBar throws ArgumentOutOfRangeException when m is outside Minimum..Maximum; the
        /// value is not clamped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrackBarValue(
          object e,
          int m)
        {
            ((TrackBar)e).Value = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOutRdoIndex(
          outParStru e)
        {
            return e.outRdoIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRadioButtonChecked(
          RadioButton e,
          bool m)
        {
            // When AutoCheck is on, checking a radio button unchecks the other radio buttons in
            // the same container, so only the last one set to true stays checked.
            e.Checked = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ushort GetCutMode(
          outParStru e)
        {
            return e.CutMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReplacePar(
          outParStru e)
        {
            return (object)e.replacePar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAdjPar(
          outParStru e)
        {
            return (object)e.AdjPar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItems(
          ComboBox e)
        {
            // Returns the ComboBox.ObjectCollection typed as object; the caller must cast it back
            // before passing it to AddComboRange.
            return (object)e.Items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ListToArray(
          List<string> e)
        {
            // The string[] produced here can be cast to object[] in AddComboRange because arrays
            // are covariant, so a list of names reaches the combo box without copying each item.
            return (object)e.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboRange(
          ComboBox.ObjectCollection e,
          object m)
        {
            // AddRange appends after any existing items, so the combo box must be cleared first if
            // duplicates are unwanted.
            e.AddRange((object[])m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectedIndex(
          ListControl e)
        {
            // SelectedIndex is -1 when nothing is selected, so a stored index can be -1 and must
            // be checked before it is used to index the items.
            return e.SelectedIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOutCmbIndex(
          outParStru e,
          int m)
        {
            e.outCmbIndex = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNameAfter(
          outParStru e,
          object m)
        {
            // A non-string argument throws InvalidCastException.
            e.nameAfter = (string)m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNameBefore(
          outParStru e,
          object m)
        {
            e.nameBefore = (string)m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOutPath(
          outParStru e,
          object m)
        {
            e.outPath = (string)m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCheckBoxChecked(
          object e)
        {
            return ((CheckBox)e).Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsCorrectionAngle(
          outParStru e,
          bool m)
        {
            e.IsCorrectionAngle = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowHeadLine(
          outParStru e,
          bool m)
        {
            e.IsShowHeadLine = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsComplementColor(
          outParStru e,
          bool m)
        {
            e.IsComplementColor = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsMode2UseWide(
          outParStru e,
          bool m)
        {
            e.IsMode2UseWide = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeadHeight(
          outParStru e,
          float m)
        {
            e.HeadHeight = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal DivideDecimal(
          decimal e,
          decimal m)
        {
            // Decimal division is exact to 28 digits; for example 150m / 100m gives 1.5m. A zero
            // divisor throws DivideByZeroException.
            return e / m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float DecimalToSingle(
          decimal e)
        {
            // Converting to float can lose digits beyond about seven significant figures.
            return Convert.ToSingle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTrackBarValue(
          object e)
        {
            // Casts to TrackBar like GetTrackBarMaximum. The value returned is always within the
            // bar's Minimum..Maximum.
            return ((TrackBar)e).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLayoutId(
          outParStru e,
          ushort m)
        {
            e.LayoutId = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOutSpaceH(
          outParStru e,
          float m)
        {
            e.OutSpaceH = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOutSpaceW(
          outParStru e,
          float m)
        {
            e.OutSpaceW = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCompressionId(
          outParStru e,
          int m)
        {
            e.CompressionId = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxFileLenth(
          outParStru e,
          int m)
        {
            e.MaxFileLenth = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOutRdoIndex(
          outParStru e,
          int m)
        {
            e.outRdoIndex = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WriteOption(
          ParaOp e,
          outParStru m,
          string o)
        {
            // Forwards the whole outParStru and the string o to ParaOp.WriteOption and returns its
            // bool unchanged; this helper does no checking of its own.
            return e.WriteOption(m, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartProcess(
          object e,
          object m)
        {
            // Process.Start with a file name and argument string can return null when no new
            // process is started. Callers must not assume a Process object comes back.
            return (object)Process.Start((string)e, (string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearListViewItems(
          ListView.ListViewItemCollection e)
        {
            e.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStringList(
          List<string> e)
        {
            e.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UpRepPar(
          FaceDetect e,
          outParStru m)
        {
            return (object)e.UpRepPar(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(
          Form e)
        {
            // ShowDialog blocks until the form closes and returns how it was closed. A form shown
            // this way is hidden, not disposed, when it closes.
            return e.ShowDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ImageFromStream(
          Stream e)
        {
            // GDI+ needs the source stream to stay open for as long as the returned Image is used.
            // CloseStream on that stream belongs after the image is no longer needed. Data that is
            // not a valid image throws ArgumentException.
            return (object)Image.FromStream(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(
          Stream e)
        {
            e.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(
          Control e,
          Color m)
        {
            e.ForeColor = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetControlSize(
          Control e)
        {
            return e.Size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFaceDnnByPath(
          FaceDetect e,
          object m,
          Size o,
          bool s,
          bool j,
          float k)
        {
            // Casts m to string and forwards it, together with the size, both flags and the float,
            // to FaceDetect.GetFaceDnnByPath; the result comes back boxed as object.
            return (object)e.GetFaceDnnByPath((string)m, o, s, j, k);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RectanglesEqual(
          Rectangle e,
          Rectangle m)
        {
            // Rectangle equality compares X, Y, Width and Height, so new Rectangle(0,0,0,0) equals
            // Rectangle.Empty.
            return e == m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemTag(
          ToolStripItem e)
        {
            // Tag is whatever object was stored on the menu item, or null if none was stored.
            return e.Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListViewEnumerator(
          ListView.ListViewItemCollection e)
        {
            // The enumerator is returned as object. GetEnumeratorCurrent and EnumeratorMoveNext
            // cast it back to IEnumerator, and MoveNext must return true before Current is read.
            return (object)e.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(
          object e)
        {
            return ((System.Collections.IEnumerator)e).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(
          string e,
          object m)
        {
            // With a null or empty separator array, Split breaks on white space. Adjacent
            // separators produce empty entries, so "a,,b" split on ',' gives three parts.
            return (object)e.Split((char[])m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(
          object e)
        {
            // MoveNext returns false once the collection is exhausted. Changing the list view's
            // items while enumerating makes the next call throw InvalidOperationException.
            return ((System.Collections.IEnumerator)e).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(
          object e)
        {
            ((IDisposable)e).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCutMode(
          outParStru e,
          ushort m)
        {
            e.CutMode = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlTop(
          Control e)
        {
            return e.Top;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(
          Control e)
        {
            return e.Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTop(
          Control e,
          int m)
        {
            // Top, Left and Width are in pixels relative to the parent's client area. Setting them
            // repositions the control immediately.
            e.Top = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlLeft(
          Control e)
        {
            return e.Left;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLeft(
          Control e,
          int m)
        {
            e.Left = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(
          Control e)
        {
            return e.Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlWidth(
          Control e,
          int m)
        {
            e.Width = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSideDis(
          outParStru e,
          float m)
        {
            e.SideDis = m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ImageFromStreamEmbedded(
          Stream e,
          bool m)
        {
            // The second argument is useEmbeddedColorManagement: when true, colour profile data
            // embedded in the file is applied while loading.
            return (object)Image.FromStream(e, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyIdList(
          Image e)
        {
            // PropertyIdList is an empty array for an image with no metadata, so iterating it is
            // safe even then.
            return (object)e.PropertyIdList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyItem(
          Image e,
          int m)
        {
            // GetPropertyItem throws ArgumentException when the image has no item with id m, so
            // ids should come from GetPropertyIdList.
            return (object)e.GetPropertyItem(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyItemValue(
          PropertyItem e)
        {
            // Value is the raw byte array of the property; its layout depends on the property's
            // type and length fields.
            return (object)e.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RotateFlipImage(
          Image e,
          RotateFlipType m)
        {
            // RotateFlip changes the pixels in place and swaps width and height for 90- and
            // 270-degree turns.
            e.RotateFlip(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemovePropertyItem(
          Image e,
          int m)
        {
            e.RemovePropertyItem(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneImage(
          Image e)
        {
            // Clone returns object, so callers cast the copy back to Image or Bitmap.
            return e.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long DecimalToInt64(
          decimal e)
        {
            // Convert.ToInt64(decimal) rounds ties to even, so 2.5m gives 2 and 3.5m gives 4.
            // Out-of-range values throw OverflowException.
            return Convert.ToInt64(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long LongToInt64(
          long e)
        {
            return Convert.ToInt64(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncoderParams(
          EncoderParameters e)
        {
            // Param is the array of EncoderParameter slots; each slot must be filled before the
            // set is passed to Save.
            return (object)e.Param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float DecimalToFloat(
          decimal e)
        {
            return (float)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBitmapResolution(
          Bitmap e,
          float m,
          float o)
        {
            // SetResolution changes only the DPI recorded in the bitmap, not its pixel dimensions.
            e.SetResolution(m, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewOutPath(
          OutPathHelper e,
          object m)
        {
            // Casts m to string and returns OutPathHelper.GetNewOutPath's result boxed as object.
            return (object)e.GetNewOutPath((string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImageToFile(
          Image e,
          object m,
          object o,
          object s)
        {
            // Saving with an explicit codec and encoder parameters controls output format and
            // settings such as quality. An unwritable path throws ExternalException.
            e.Save((string)m, (ImageCodecInfo)o, (EncoderParameters)s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImageToStream(
          Image e,
          object m,
          object o,
          object s)
        {
            // Saving into a stream and then calling GetStreamLength gives the encoded size in
            // bytes without writing a file.
            e.Save((Stream)m, (ImageCodecInfo)o, (EncoderParameters)s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(
          Stream e)
        {
            // Length throws NotSupportedException for streams that cannot seek.
            return e.Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding()
        {
            // Encoding.Default depends on the runtime and system settings, so the same string may
            // give different bytes on different machines.
            return Encoding.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncodedBytes(
          Encoding e,
          object m)
        {
            // Characters that the encoding cannot represent are replaced, so a GetEncodedBytes
            // then GetDecodedString round trip is lossless only for representable text.
            return (object)e.GetBytes((string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDecodedString(
          Encoding e,
          object m)
        {
            return (object)e.GetString((byte[])m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadEprom(
          D8 e,
          object m,
          uint o,
          uint s,
          object j,
          object k,
          object l)
        {
            // Casts m to byte[] and j, k and l to string before forwarding. The int result can be
            // given to GetErrStrByCode, which takes an int code.
            return e.ReadEprom((byte[])m, o, s, (string)j, (string)k, (string)l);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetErrStrByCode(
          D8 e,
          int m)
        {
            return (object)e.GetErrStrByCode(m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(
          string e,
          int m,
          int o)
        {
            // Substring throws ArgumentOutOfRangeException when m is negative or m + o exceeds the
            // string length. For "abcdef", Substring(2, 3) gives "cde".
            return (object)e.Substring(m, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(
          string e,
          object m)
        {
            // With a null or empty array, TrimEnd removes trailing white space instead of specific
            // characters.
            return (object)e.TrimEnd((char[])m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecryptData(
          string e,
          object m,
          object o)
        {
            // Forwards e and the two strings cast from m and o to RSACrypt.decryptData, returning
            // its result boxed as object.
            return (object)RSACrypt.decryptData(e, (string)m, (string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(
          string[] e)
        {
            // Null elements are treated as empty strings, while a null array throws
            // ArgumentNullException.
            return (object)string.Concat(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultCursor()
        {
            return (object)Cursors.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(
          Control e,
          object m)
        {
            // The cast requires a Cursor; GetDefaultCursor supplies one in the matching boxed
            // form.
            e.Cursor = (Cursor)m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPubSrcBitmap(
          FaceDetect e)
        {
            return (object)e.GetPubSrcBitmap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetManualCache(
          FaceDetect e,
          object m)
        {
            // The argument must be a Bitmap or null; any other Image subtype fails the cast.
            e.SetManualCache((Bitmap)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageWidth(
          Image e)
        {
            return e.Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageHeight(
          Image e)
        {
            return e.Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MaxInt(
          int e,
          int m)
        {
            // For example, MaxInt(-1, 0) gives 0, which keeps an index from going negative.
            return Math.Max(e, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double MinDouble(
          double e,
          double m)
        {
            // If either argument is NaN, Math.Min returns NaN.
            return Math.Min(e, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundDouble(
          double e)
        {
            // Math.Round uses banker's rounding by default: 2.5 gives 2, 3.5 gives 4.
            return Math.Round(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetManualCutRect(
          FaceDetect e,
          object m)
        {
            // m is cast to outParStru before being forwarded, so it must hold an outParStru.
            return e.GetManualCutRect((outParStru)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetClientSize(
          Control e)
        {
            // ClientSize excludes borders and the title bar, so it is smaller than the Size
            // returned by GetControlSize.
            return e.ClientSize;
        }
    }
}
