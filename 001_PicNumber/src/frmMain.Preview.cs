/*
 * Drives the preview pane of the main form: it loads the selected picture, either runs face
 * detection on it (automatic mode) or resets it for manual framing, and shows the crop in pbResult
 * with a small preview in picSplitArea. Detection results are kept in detectedFaceRect and
 * lastImgResult, which RefreshPreview reads to choose between placeholders and a fresh crop built
 * from outPar. The isUpdating flag is shared state: while it is set, the handlers and
 * RefreshPreview return at once, so controls can be changed in code without re-entering the
 * pipeline. The size boxes and the vertical slider write into outPar and then refresh.
 */
namespace PicNumber
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Common;
    using OpenCvOp;
    using Models;
    using System.IO;

    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Any failure, such as a missing or locked file or data that is not an image, makes this
        /// return null instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Image ReadImageFile(String path)
        {
            try
            {
                Image image;
                // A copy is returned: an image read from a stream needs that stream for its life.
                using (FileStream stream = new FileStream(path, System.IO.FileMode.Open))
                using (Image source = Image.FromStream(stream))
                {
                    image = new Bitmap(source);
                }
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// In folder mode names, folder button and extension are enabled; in rename mode only the
        /// folder button is disabled; otherwise (overwrite) names and extension are disabled and
        /// the overwrite option turns red. The folder button keeps its previous state in that last
        /// branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbOutMode_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOutFolder.Checked)
            {
                pnlNames.Enabled = true;
                btnSelectFolder.Enabled = true;
                cboOutExt.Enabled = true;
                rbOverwrite.ForeColor = Color.Black;
            }
            else if (rbRename.Checked)
            {
                pnlNames.Enabled = true;
                btnSelectFolder.Enabled = false;
                cboOutExt.Enabled = true;
                rbOverwrite.ForeColor = Color.Black;
            }
            else
            {
                pnlNames.Enabled = false;
                cboOutExt.Enabled = false;
                rbOverwrite.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Only the first selected item is used, and nothing happens while isUpdating is set or
        /// when the selection is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lstImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            String path;
            Bitmap bitmap;
            if (isUpdating)
            {
                return;
            }
            if (lvFileList.SelectedItems.Count < 1)
            {
                return;
            }
            path = (String)(lvFileList.SelectedItems[0].Text);
            // "as Bitmap" yields null when the loaded image is not a Bitmap, and that null is
            // passed on as it is.
            bitmap = LoadImageWithExifOrientationIfAvailable(path) as Bitmap;
            if (swAutoManual.Checked)
            {
                DetectFaceInBitmap(bitmap, picSplitArea.Size);
            }
            else
            {
                FastResetImg(bitmap);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetectFaceInFile(String path, Size size)
        {
            lastImgResult = faceDetect.GetFaceDnnByPath(path, size, chkCorrectAngle.Checked, outPar.RoateByHeadMid, outPar.AddAngle);
            // A non-empty resultInfor means detection failed; clearing the rectangle makes
            // RefreshPreview show the placeholders and this message.
            if (lastImgResult.resultInfor != "")
            {
                detectedFaceRect = Rectangle.Empty;
            }
            else
            {
                detectedFaceRect = lastImgResult.faceRect;
            }
            RefreshPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetectFaceInBitmap(Bitmap image, Size size)
        {
            GetImgResult result = faceDetect.GetFaceDnnBySysImage(image, size, chkCorrectAngle.Checked, outPar.RoateByHeadMid, outPar.AddAngle);
            if (result.resultInfor != "")
            {
                detectedFaceRect = Rectangle.Empty;
                lastImgResult.resultInfor = result.resultInfor;
                // On failure the message and a copy of the source picture go into lastImgResult,
                // so the small preview still shows the photo that had no face.
                lastImgResult.SmallPreImg = image == null ? null : new Bitmap(image);
            }
            else
            {
                // On success only the rectangle is kept; RefreshPreview replaces the whole result
                // through GetImgByOutPar.
                detectedFaceRect = result.faceRect;
            }
            RefreshPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshPreview()
        {
            if (isUpdating)
            {
                return;
            }
            if (IsManualMode())
            {
                // The frame width is clamped before drawing, so the manual frame is drawn within
                // the limits ClampFrameWidth applies.
                ClampFrameWidth();
                DrawFaceImage();
                SetFaceImage(false);
                return;
            }
            // An empty rectangle means the last detection failed; the crop area shows a
            // placeholder and the status line shows the stored reason.
            if (detectedFaceRect == Rectangle.Empty)
            {
                pbResult.Image = Properties.Resources.nopic;
                picSplitArea.Image = lastImgResult.SmallPreImg == null ? Properties.Resources.nopic : lastImgResult.SmallPreImg;
                ShowStatus(lastImgResult.resultInfor);
                return;
            }
            // The crop is rebuilt from the current outPar each time, so slider and size changes
            // apply without detecting again.
            lastImgResult = faceDetect.GetImgByOutPar(outPar);
            picSplitArea.Image = lastImgResult.SmallPreImg != null ? lastImgResult.SmallPreImg : Properties.Resources.nopic;
            // Detection found a face but no crop came back, so the "no face" placeholder and the
            // returned reason are shown.
            if (lastImgResult.CutResultImg == null)
            {
                pbResult.Image = Properties.Resources.noface;
                ShowStatus(lastImgResult.resultInfor);
                return;
            }
            if (lastImgResult.CutResultImg != null)
            {
                pbResult.Image = lastImgResult.CutResultImg;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void trbPos_Scroll(object sender, EventArgs e)
        {
            // The slider position becomes a fraction of its range; e.g. value 30 with maximum 100
            // gives 0.3.
            outPar.verticalPercent = Convert.ToSingle(VerPerVal.Value) / Convert.ToSingle(VerPerVal.Maximum);
            RefreshPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuAddImages_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem;
            Int32 mode;
            String[] parts;
            if (lvErr.Items.Count < 1)
            {
                ShowStatus("没有可添加的图片");
                return;
            }
            menuItem = (ToolStripMenuItem)sender;
            // Tag 2 replaces the file list with the error entries; any other tag appends them.
            mode = Convert.ToInt32(menuItem.Tag);
            if (mode == 2)
            {
                lvFileList.Items.Clear();
            }
            foreach (ListViewItem item in lvErr.Items)
            {
                // The limit of 2 keeps any further '：' inside the reason part, so only the first
                // one splits.
                parts = item.Text.Split(new char[] { '：' }, 2);
                // The batch writes "file：reason"; the part before the first '：' becomes the item
                // text, and a line without one is skipped.
                if (parts.Length != 2)
                {
                    continue;
                }
                lvFileList.Items.Add(new ListViewItem(parts[0]));
            }
            FileCountTxt.Text = lvFileList.Items.Count.ToString();
            ShowStatus("添加完成");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numSizeMm_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown num;
            Int32 tag;
            Single widthPx, heightPx;
            if (isUpdating)
            {
                return;
            }
            num = (NumericUpDown)sender;
            tag = Convert.ToInt32(num.Tag);
            // Millimetres become pixels at outPar.dpi; e.g. 35 mm at 300 dpi is 35 / 25.4 × 300 ≈
            // 413.39, stored as 413.
            widthPx = Convert.ToSingle(numWidthMm.Value) / 25.4f * outPar.dpi;
            heightPx = Convert.ToSingle(numHeightMm.Value) / 25.4f * outPar.dpi;
            // Set so that changing WidthVal and HeightVal below does not re-enter the handlers.
            isUpdating = true;
            try
            {
                // A rounded value outside the box's Minimum/Maximum makes NumericUpDown throw;
                // outPar then keeps its old sizes because its fields are assigned only after both
                // boxes accept.
                WidthVal.Value = Convert.ToDecimal(Math.Round(widthPx));
                HeightVal.Value = Convert.ToDecimal(Math.Round(heightPx));
                outPar.outSizeW = Convert.ToInt32(WidthVal.Value);
                outPar.outSizeH = Convert.ToInt32(HeightVal.Value);
            }
            catch (Exception)
            {
                // Focus goes back to the millimetre box whose Tag marks it as the one edited, 1
                // for width and otherwise height.
                if (tag == 1)
                {
                    numWidthMm.Focus();
                }
                else
                {
                    numHeightMm.Focus();
                }
                ShowStatus("尺寸设置错误");
                isUpdating = false;
                return;
            }
            isUpdating = false;
            // Pushed only after the flag is cleared and both output sizes are stored.
            RefreshResult();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void swAutoManual_Changed(object sender, EventArgs e)
        {
            String path;
            Bitmap bitmap;
            if (isUpdating)
            {
                return;
            }
            if (lvFileList.SelectedItems.Count < 1)
            {
                return;
            }
            // Switching mode reloads the selected file, so each mode starts from the freshly
            // loaded picture.
            path = (String)(lvFileList.SelectedItems[0].Text);
            bitmap = LoadImageWithExifOrientationIfAvailable(path) as Bitmap;
            if (swAutoManual.Checked)
            {
                DetectFaceInBitmap(bitmap, picSplitArea.Size);
            }
            else
            {
                FastResetImg(bitmap);
            }
        }
    }
}
