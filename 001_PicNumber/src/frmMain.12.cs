/*
 * Connects a photo editor form's parameter controls to the shared outPar settings object and
 * redraws after each change. Background-replacement settings go through RefreshResult, which
 * passes outPar to faceDetect.UpRepPar and stops on an error string before calling RefreshPreview.
 * The beauty and automatic-adjustment settings call RefreshPreview directly. The isUpdating flag
 * suppresses handlers while code sets control values, and isRunning blocks closing until
 * background work is cancelled. Closing releases the images, the wheel timer, the encoder and
 * faceDetect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        #region 参数修改

        private void txtBeauty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter commits the typed value; other keys are left to the text box.
            if (e.KeyChar != '\r') return;

            int percent;
            if (!int.TryParse(txtBeauty.Text, out percent))
            {
                ShowStatus("");
                txtBeauty.Focus();
                return;
            }
            // Out-of-range input is clamped rather than rejected: 150 becomes 100 and -5 becomes
            // 0, and the box's text is replaced.
            if (percent > 100)
            {
                percent = 100;
                txtBeauty.Text = "";
                ShowStatus("");
            }
            if (percent < 0)
            {
                percent = 0;
                txtBeauty.Text = "";
                ShowStatus("");
            }

            outPar.BeautyValue = percent;
            // The previous state of isUpdating is restored rather than cleared, so a call made
            // while it is already set leaves it set. RefreshPreview runs only if it was clear on entry.
            bool locked = isUpdating;
            isUpdating = true;
            barBeauty.Value = percent;
            isUpdating = locked;
            if (!locked) RefreshPreview();
        }

        private void tbRgb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;

            Models.ReplacePar par = outPar.replacePar;
            byte v = 0;
            // Channels are checked in the order red, green, blue, and byte.TryParse rejects
            // anything outside 0–255, so "256" in green focuses that box. A failure stops at that
            // channel, leaving earlier channels already written and skipping RefreshResult.
            if (!byte.TryParse(txtRed.Text, out v))
            {
                ShowStatus("");
                txtRed.Focus();
                return;
            }
            par.R = v;

            if (!byte.TryParse(txtGreen.Text, out v))
            {
                ShowStatus("");
                txtGreen.Focus();
                return;
            }
            par.G = v;

            if (!byte.TryParse(txtBlue.Text, out v))
            {
                ShowStatus("");
                txtBlue.Focus();
                return;
            }
            par.B = v;

            RefreshResult();
        }

        private void cbPresetPara_SelectedValueChanged(object sender, EventArgs e)
        {
            if (isUpdating) return;

            // The preset text needs exactly three comma-separated parts, the first shaped like
            // width x height(...). For example, "35x45(mm),a,b" gives "35x45(mm)", which splits
            // into "35" and "45(mm)". The height is then read up to the '(' as 45.
            string[] vs = PreSizeCobo.Text.Split(new char[] { ',' });
            if (vs.Length != 3) return;

            string pars = vs[0];
            string[] pp = pars.Split(new char[] { 'x' });
            float v1;
            if (!float.TryParse(pp[0], out v1)) return;

            int lf = pp[1].IndexOf('(');
            // A result below 1 rejects both a missing parenthesis and one with no digits before
            // it.
            if (lf < 1) return;

            string v2str = pp[1].Substring(0, lf);
            float v2;
            if (!float.TryParse(v2str, out v2)) return;

            // Both values are set while the flag is on, which makes this handler return early.
            // numSizeMm_ValueChanged is then called once, explicitly.
            isUpdating = true;
            numWidthMm.Value = (decimal)v1;
            numHeightMm.Value = (decimal)v2;
            isUpdating = false;
            // The width control is passed as the sender with null event arguments.
            numSizeMm_ValueChanged(numWidthMm, null);
        }

        private void para_ValueChanged(object sender, EventArgs e)
        {
            // Any parameter edit shows the modified marker, and nothing here hides it again.
            lblParModified.Visible = true;
        }

        private void StartFocusTimer(object sender, EventArgs e)
        {
            focusTimer.Start();
        }

        #endregion

        #region 事件处理

        private void btnSavePar_Click(object sender, EventArgs e)
        {
            // The result of SaveArgs selects which of two status messages is shown.
            ShowStatus(SaveArgs(parXmlPath) ? "" : "");
        }

        private void RefreshResult()
        {
            string outStr = faceDetect.UpRepPar(outPar);
            // An error is shown and ends the update; "ok", or the note ending with the loaded
            // background picture's path, lets RefreshPreview run.
            if (outStr != "ok" && !outStr.EndsWith(outPar.replacePar.RepBgPath ?? "ok"))
            {
                ShowStatus(outStr);
                return;
            }
            RefreshPreview();
        }

        private void setSelectColor(object sender, EventArgs e)//选择颜色
        {
            // The sender is a colour swatch label, and its background colour is copied into the
            // three text boxes and into outPar.replacePar before the redraw.
            Color c = (sender as Label).BackColor;
            txtRed.Text = c.R.ToString();
            txtGreen.Text = c.G.ToString();
            txtBlue.Text = c.B.ToString();
            outPar.replacePar.R = c.R;
            outPar.replacePar.G = c.G;
            outPar.replacePar.B = c.B;
            RefreshResult();
        }

        private void rbReplace_CheckedChanged(object sender, EventArgs e)
        {
            // ReType 0 is a solid colour, which enables the RGB, swatch and transparency controls.
            // ReType 1 is a background picture, which enables only the picture panel.
            bool replace = rbSolidBg.Checked;
            if (replace)
            {
                outPar.replacePar.ReType = 0;
                pnlRgb.Enabled = true;
                pnlSwatch.Enabled = true;
                pnlBgImage.Enabled = false;
                chkTransparent.Enabled = true;
            }
            else
            {
                outPar.replacePar.ReType = 1;
                pnlRgb.Enabled = false;
                pnlSwatch.Enabled = false;
                pnlBgImage.Enabled = true;
                chkTransparent.Enabled = false;
            }
            RefreshResult();
        }

        private void cbReplace_CheckedChanged(object sender, EventArgs e)
        {
            // One check box switches both the replacement and cut-out panels together with
            // IsUseRepBg.
            bool enabled = chkReplaceBg.Checked;
            pnlReplace.Enabled = enabled;
            pnlKoutu.Enabled = enabled;
            outPar.IsUseRepBg = chkReplaceBg.Checked;
            RefreshResult();
        }

        private void rbKoutu_CheckedChanged(object sender, EventArgs e)
        {
            // KoutuMode is 0 when the first option is checked and 1 otherwise.
            outPar.replacePar.KoutuMode = rbKoutu1.Checked ? (byte)0 : (byte)1;
            RefreshResult();
        }

        private void cbAi_CheckedChanged(object sender, EventArgs e)
        {
            // Automatic adjustment disables the manual panel and enables its strength box, and
            // unchecking does the reverse.
            pnlAdjust.Enabled = !chkAutoAdjust.Checked;
            numAutoAdjust.Enabled = chkAutoAdjust.Checked;
            outPar.AdjPar.IsAutoBrightLever = chkAutoAdjust.Checked;
            RefreshPreview();
        }

        private void numAi_ValueChanged(object sender, EventArgs e)
        {
            outPar.AdjPar.AutoAdjValue = (int)numAutoAdjust.Value;
            RefreshPreview();
        }

        private void chkTransparent_CheckedChanged(object sender, EventArgs e)
        {
            outPar.replacePar.IsTransparent = chkTransparent.Checked;
            RefreshResult();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While isRunning is set, closing is refused and only cancellation is requested, so
            // the user must close again.
            if (isRunning)
            {
                e.Cancel = true;
                if (restoreCts != null) restoreCts.Cancel();
                btnStop.Enabled = false;
                ShowStatus("");
                return;
            }

            // The last run time is saved unless noSaveRunTime is set.
            if (!noSaveRunTime) new Common.Secret().SaveLastRunTime();
            // The picture boxes are emptied before ClearImg, ReleaseEncoder and faceDetect.Dispose
            // run.
            picSplitArea.Image = null;
            pbResult.Image = null;
            ClearImg();
            // wheelTimer may already be null; otherwise it is stopped, disposed and set to null.
            if (wheelTimer != null)
            {
                wheelTimer.Stop();
                wheelTimer.Dispose();
                wheelTimer = null;
            }
            ReleaseEncoder();
            faceDetect.Dispose();
        }

        #endregion

        #region 导入

        private void btAddImg_Click(object sender, EventArgs e)
        {
            // Only one jpg, png or bmp file can be chosen, and cancelling leaves the current
            // background path unchanged.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "图像|*.jpg;*.png;*.bmp";
            ofd.Multiselect = false;
            var result = ofd.ShowDialog();
            if (result == DialogResult.OK)
            {
                Models.ReplacePar par = outPar.replacePar;
                string fileName = ofd.FileName;
                txtBgPath.Text = fileName;
                // The path is stored both in the text box and in RepBgPath, which RefreshResult's
                // success check compares against.
                par.RepBgPath = fileName;
                RefreshResult();
            }
            // The dialog is disposed after both OK and cancel.
            ofd.Dispose();
        }

        #endregion
    }
}
