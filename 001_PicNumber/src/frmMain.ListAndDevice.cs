/*
 * Manages the form's file list, image preview and USB device notifications. Files dropped on the
 * list view are filtered by extension and appended. Selecting a file loads it with EXIF
 * orientation, then either shows it directly or runs face detection, depending on swAutoManual.
 * The window registers for USB device-interface broadcasts. WndProc sends WM_DEVICECHANGE to
 * OnDeviceChange, which uses regCode and VerifyD8Code to change QFaGTXFeRj and several controls. A
 * timing button runs two detection passes over every listed file and reports both durations.
 */
using Common;
using Models;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;

        private void PictureBox_SizeChanged(object sender, EventArgs e)
        {
            // Resizes only redraw the preview in manual mode.
            if (!IsManualMode())
            {
                return;
            }
            Size size = picSplitArea.Size;
            // A client area under 2 pixels in either dimension skips the redraw.
            if (size.Width < 2 || size.Height < 2)
            {
                return;
            }
            picSplitArea.Invoke(new Action(RefreshPreview));
        }

        private void WheelTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each start of the timer produce at most one SetFaceImage call.
            wheelTimer.Stop();
            if (IsManualMode())
            {
                SetFaceImage(false);
            }
        }

        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes are ignored while isUpdating is set, and also when nothing is
            // selected.
            if (isUpdating)
            {
                return;
            }
            if (lvFileList.SelectedItems.Count < 1)
            {
                return;
            }
            string fileName = (string)lvFileList.SelectedItems[0].Text;
            // The as cast gives null if the loaded image is not a Bitmap.
            Bitmap bitmap = LoadImageWithExifOrientationIfAvailable(fileName) as Bitmap;
            // With the switch unchecked, FastResetImg shows the image without detection. With it
            // checked, the preview is cleared and detection runs sized to the picture box's client
            // area.
            if (!swAutoManual.Checked)
            {
                FastResetImg(bitmap);
                return;
            }
            ClearImg();
            DetectFaceInBitmap(bitmap, picSplitArea.ClientSize);
        }

        private void SpeedTestButton_Click(object sender, EventArgs e)
        {
            // Value runs from 1 up to the item count, so with 10 files it ends at 10, the maximum.
            tspb.Maximum = lvFileList.Items.Count;
            Size viewSize = picSplitArea.ClientSize;

            DateTime start = DateTime.Now;
            for (int i = 0; i < lvFileList.Items.Count; i++)
            {
                tspb.Value = i + 1;
                // DoEvents lets the progress bar repaint during this synchronous loop.
                Application.DoEvents();
                string fileName = (string)lvFileList.Items[i].Text;
                Bitmap bitmap = LoadImageWithExifOrientationIfAvailable(fileName) as Bitmap;
                DetectFaceInBitmap(bitmap, viewSize);
            }
            // The first pass times loading plus DetectFaceInBitmap, and the second times
            // DetectFaceInFile. Both use the same view size and both millisecond totals go to
            // lblTimeOut.
            double elapsed = (DateTime.Now - start).TotalMilliseconds;
            lblTimeOut.Text = K2c15BlBHIBDJKNUNa(3928) + elapsed.ToString();

            start = DateTime.Now;
            for (int i = 0; i < lvFileList.Items.Count; i++)
            {
                tspb.Value = i + 1;
                Application.DoEvents();
                string fileName = (string)lvFileList.Items[i].Text;
                DetectFaceInFile(fileName, viewSize);
            }
            elapsed = (DateTime.Now - start).TotalMilliseconds;
            lblTimeOut.Text = lblTimeOut.Text + K2c15BlBHIBDJKNUNa(3948) + elapsed.ToString();
        }

        private void RegisterUsbNotification()
        {
            // The filter asks for USB device-interface events, and dbcc_size must equal the
            // marshalled structure size.
            Win32.DEV_BROADCAST_DEVICEINTERFACE filter = new Win32.DEV_BROADCAST_DEVICEINTERFACE();
            int size = Marshal.SizeOf(filter);
            filter.dbcc_size = size;
            filter.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
            filter.dbcc_reserved = 0;
            filter.dbcc_classguid = Win32.GUID_DEVINTERFACE_USB_DEVICE;
            filter.dbcc_name = 0;
            // The filter is copied to unmanaged memory for the call and freed as soon as the call
            // returns.
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(filter, buffer, true);
            // Flags 0 registers Handle as a window handle, so events arrive as WM_DEVICECHANGE in
            // WndProc.
            IntPtr notificationHandle = Win32.RegisterDeviceNotification(Handle, buffer, 0);
            Marshal.FreeHGlobal(buffer);
            if (notificationHandle == IntPtr.Zero)
            {
                int error = Marshal.GetLastWin32Error();
                MessageBox.Show(error.ToString());
            }
        }

        protected override void WndProc(ref Message m)
        {
            // base.WndProc still runs afterwards, so default handling continues for every message.
            if (m.Msg == WM_DEVICECHANGE)
            {
                OnDeviceChange(ref m);
            }
            base.WndProc(ref m);
        }

        private void OnDeviceChange(ref Message m)
        {
            int eventType = m.WParam.ToInt32();
            if (eventType == DBT_DEVICEARRIVAL)
            {
                // Offset 4 skips the header's size field and reads its device-type field.
                int deviceType = Marshal.ReadInt32(m.LParam, 4);
                // On arrival, QFaGTXFeRj is set and the controls updated only when regCode is
                // empty and VerifyD8Code equals K2c15BlBHIBDJKNUNa(2506).
                if (deviceType == DBT_DEVTYP_DEVICEINTERFACE
                    && regCode == string.Empty
                    && VerifyD8Code() == (string)K2c15BlBHIBDJKNUNa(2506))
                {
                    ShowStatus((string)K2c15BlBHIBDJKNUNa(3980));
                    QFaGTXFeRj = true;
                    RalGYfFSjx.BackColor = Color.LimeGreen;
                    zXVGsQ6yNo.Enabled = true;
                    Text = Text + K2c15BlBHIBDJKNUNa(3148);
                    VWpbDinwbn.BackColor = Color.Lime;
                }
            }
            // Every event other than removal-complete ends here, so arrivals never reach the
            // removal branch.
            if (eventType != DBT_DEVICEREMOVECOMPLETE)
            {
                return;
            }
            // Removal does not check the device type. It acts only when regCode is non-empty and
            // VerifyD8Code differs, clearing QFaGTXFeRj and calling CheckLicense.
            if (regCode != string.Empty
                && VerifyD8Code() != (string)K2c15BlBHIBDJKNUNa(2506))
            {
                ShowStatus((string)K2c15BlBHIBDJKNUNa(3994));
                QFaGTXFeRj = false;
                CheckLicense();
                VWpbDinwbn.BackColor = Color.Red;
            }
        }

        private void Options_CheckedChanged(object sender, EventArgs e)
        {
            // numX changes only in double-line mode; otherwise it keeps its current enabled state.
            outPar.IsMode2UseWide = chkWriteNumber.Checked;
            if (rbtnDoubleLine.Checked)
            {
                numX.Enabled = chkWriteNumber.Checked;
            }
            RefreshPreview();
        }

        private void ListView_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void ListView_DragDrop(object sender, DragEventArgs e)
        {
            string[] extensions = new string[]
            {
                (string)K2c15BlBHIBDJKNUNa(2162),
                (string)K2c15BlBHIBDJKNUNa(2174),
                (string)K2c15BlBHIBDJKNUNa(2188),
                (string)K2c15BlBHIBDJKNUNa(2200),
                (string)K2c15BlBHIBDJKNUNa(2212),
                (string)K2c15BlBHIBDJKNUNa(2224),
                (string)K2c15BlBHIBDJKNUNa(2236)
            };
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                // Extensions are lowercased before the lookup, so PHOTO.JPG and photo.jpg are
                // treated alike.
                string extension = Path.GetExtension(file).ToLower();
                if (!extensions.Contains(extension))
                {
                    continue;
                }
                // Duplicates are not filtered, so dropping a file twice lists it twice.
                lvFileList.Items.Add(file);
            }
            // The label shows the whole list's count, including earlier items.
            FileCountTxt.Text = lvFileList.Items.Count.ToString();
        }
    }
}
