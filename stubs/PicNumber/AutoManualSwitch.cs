// Stand-in for the custom auto/manual switch control that frmMain's swAutoManual is (its source is
// not in the repository; frmMain.ControlHelpers.cs casts to it). A plain CheckBox: Checked = automatic face
// detection, unchecked = manual crop.
using System.Windows.Forms;

namespace PicNumber
{
    public class AutoManualSwitch : CheckBox
    {
    }
}
