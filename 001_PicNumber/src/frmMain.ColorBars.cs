/*
 * Event handlers for the main form's colour-adjustment panel and error list. One handler copies
 * the error list to the clipboard. The rest write slider and text-box values into the shared
 * outPar.AdjPar object and then call RefreshPreview. The isUpdating flag links them: code that
 * fills controls itself sets the flag first, so the ValueChanged handlers fired by those changes
 * return at once instead of writing values back and refreshing once per control. ShowReplacePar
 * only copies a ReplacePar into the background-replacement controls.
 */
using Common;
using Models;
using OpenCvOp;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 复制列表中的文件名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // The menu item's Tag picks the mode, and 1 means cut each line at its first '：' (the batch
            // writes "file：reason"), leaving the file name. One line per item.
            int rdoValue = (sender as ToolStripMenuItem).Tag.ToInt();
            // Returning here leaves the clipboard untouched when there is nothing to copy.
            if (lvErr.Items.Count < 1)
            {
                MessageBox.Show("无图片运行");
                return;
            }
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < lvErr.Items.Count)
            {
                string itemParam = lvErr.Items[i].Text;
                bool flag = rdoValue == 1;
                if (flag)
                {
                    // The match is on the full-width colon '：', not the ASCII ':'. For example,
                    // "a.jpg：too dark" gives "a.jpg", while a line without that colon is copied
                    // whole.
                    int nTemp = itemParam.IndexOf('：');
                    if (nTemp != -1)
                    {
                        sb.AppendLine(itemParam.Substring(0, nTemp));
                    }
                    else
                    {
                        sb.AppendLine(itemParam);
                    }
                }
                else
                {
                    sb.AppendLine(itemParam);
                }
                i++;
            }
            // AppendLine also ends the last item with a newline, so the copied text ends with a
            // line break.
            Clipboard.SetText(sb.ToString());
            MessageBox.Show(lvErr.Items.Count.ToString() + "全部图片切换完成！");
        }

        /// <summary>
        /// 色彩滑块数值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorBar_ValueChanged(object sender, EventArgs e)
        {
            // The flag is set while controls are filled from code, such as during reset or text
            // entry, so those programmatic slider moves neither write into AdjPar nor trigger a
            // preview.
            if (isUpdating)
            {
                return;
            }
            kaliBarNew bar = sender as kaliBarNew;
            // AdjPar holds nine colour-balance fields: three tone ranges (Cdl, Cdm, Cdh) times
            // three channel pairs. A slider edits only the field for the tone range currently
            // chosen.
            ColorAdjPar colorAdjPar = outPar.AdjPar;
            int value = bar.Value;
            int tag = bar.Tag.ToInt();
            // Tag 1 is red, 2 is green and any other tag is blue. The checked option button picks
            // shadows or midtones, and highlights is used when neither is checked.
            if (tag == 1)
            {
                if (rbShadows.Checked)
                {
                    colorAdjPar.CdlCyanRed = value;
                }
                else if (rbMidtones.Checked)
                {
                    colorAdjPar.CdmCyanRed = value;
                }
                else
                {
                    colorAdjPar.CdhCyanRed = value;
                }
                // Setting Text does not raise KeyPress, so mirroring the value into the box does
                // not feed back into ColorText_KeyPress.
                txtCyanRed.Text = value.ToString();
            }
            else if (tag == 2)
            {
                if (rbShadows.Checked)
                {
                    colorAdjPar.CdlMagentaGreen = value;
                }
                else if (rbMidtones.Checked)
                {
                    colorAdjPar.CdmMagentaGreen = value;
                }
                else
                {
                    colorAdjPar.CdhMagentaGreen = value;
                }
                txtMagentaGreen.Text = value.ToString();
            }
            else
            {
                if (rbShadows.Checked)
                {
                    colorAdjPar.CdlYellowBlue = value;
                }
                else if (rbMidtones.Checked)
                {
                    colorAdjPar.CdmYellowBlue = value;
                }
                else
                {
                    colorAdjPar.CdhYellowBlue = value;
                }
                txtYellowBlue.Text = value.ToString();
            }
            RefreshPreview();
        }

        /// <summary>
        /// 调整滑块数值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdjustBar_ValueChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            kaliBarNew bar = sender as kaliBarNew;
            int value = bar.Value;
            ColorAdjPar colorAdjPar = outPar.AdjPar;
            // Tags 1 to 3 are brightness, contrast and hue, and any other tag is saturation.
            switch (bar.Tag.ToInt())
            {
                case 1:
                    txtBrightness.Text = value.ToString();
                    colorAdjPar.Brightness = value;
                    break;
                case 2:
                    txtContrast.Text = value.ToString();
                    colorAdjPar.ContrastUi = value;
                    break;
                case 3:
                    txtHue.Text = value.ToString();
                    colorAdjPar.HueDelta = value;
                    break;
                default:
                    txtSaturation.Text = value.ToString();
                    colorAdjPar.SaturationScaleUi = value;
                    break;
            }
            RefreshPreview();
        }

        /// <summary>
        /// 色彩数值输入回车确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter commits the typed value, and every other key just edits the box.
            if (e.KeyChar != '\r')
            {
                return;
            }
            TextBox textBox = sender as TextBox;
            int value = 0;
            // Text that is not an integer changes nothing: a message is shown, focus returns to
            // the box, and the handler stops.
            if (!int.TryParse(textBox.Text, out value))
            {
                MessageBox.Show("");
                textBox.Focus();
                return;
            }
            // The value is clamped to -100..100 and the clamped number is written back to the box.
            // For example, 150 becomes 100 and -130 becomes -100.
            if (value > 100)
            {
                value = 100;
                textBox.Text = value.ToString();
                MessageBox.Show("");
            }
            if (value < -100)
            {
                value = -100;
                textBox.Text = value.ToString();
                MessageBox.Show("");
            }
            // The previous flag is saved and the flag is forced on, so moving the matching slider
            // below does not re-enter ColorBar_ValueChanged and write the same field again.
            bool updating = isUpdating;
            isUpdating = true;
            ColorAdjPar colorAdjPar = outPar.AdjPar;
            // The tag-to-channel and radio-button-to-tone-range mapping repeats
            // ColorBar_ValueChanged, so a text box and a slider with the same tag edit the same
            // field.
            int tag = textBox.Tag.ToInt();
            if (tag == 1)
            {
                if (rbShadows.Checked)
                {
                    colorAdjPar.CdlCyanRed = value;
                }
                else if (rbMidtones.Checked)
                {
                    colorAdjPar.CdmCyanRed = value;
                }
                else
                {
                    colorAdjPar.CdhCyanRed = value;
                }
                // The slider is moved to match the typed value while the flag is set, so any
                // ValueChanged event it raises is ignored.
                barCyanRed.Value = value;
            }
            else if (tag == 2)
            {
                if (rbShadows.Checked)
                {
                    colorAdjPar.CdlMagentaGreen = value;
                }
                else if (rbMidtones.Checked)
                {
                    colorAdjPar.CdmMagentaGreen = value;
                }
                else
                {
                    colorAdjPar.CdhMagentaGreen = value;
                }
                barMagentaGreen.Value = value;
            }
            else
            {
                if (rbShadows.Checked)
                {
                    colorAdjPar.CdlYellowBlue = value;
                }
                else if (rbMidtones.Checked)
                {
                    colorAdjPar.CdmYellowBlue = value;
                }
                else
                {
                    colorAdjPar.CdhYellowBlue = value;
                }
                barYellowBlue.Value = value;
            }
            // Restoring the saved value, rather than setting false, keeps an outer update's flag
            // intact. In that case the preview refresh is skipped here.
            isUpdating = updating;
            if (!updating)
            {
                RefreshPreview();
            }
        }

        /// <summary>
        /// 重置参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Reset covers the colour adjustments and also turns beauty off with a value of 0.
            outPar.AdjPar.Reset();
            outPar.IsUseBeauty = false;
            outPar.BeautyValue = 0;
            // LoadParams pushes the reset values into the controls. The flag stops each control
            // change from writing back and refreshing, so only the single RefreshPreview below
            // runs.
            isUpdating = true;
            LoadParams(outPar.AdjPar);
            isUpdating = false;
            RefreshPreview();
        }

        /// <summary>
        /// 显示替换参数
        /// </summary>
        /// <param name="replacePar"></param>
        private void ShowReplacePar(ReplacePar replacePar)
        {
            (replacePar.ReType == 1 ? rbImageBg : rbSolidBg).Checked = true;
            // All fields are filled whatever ReType selected above, so both the solid-colour RGB
            // boxes and the background path show their stored values.
            txtRed.Text = replacePar.R.ToString();
            txtGreen.Text = replacePar.G.ToString();
            txtBlue.Text = replacePar.B.ToString();
            txtBgPath.Text = replacePar.RepBgPath;
            chkTransparent.Checked = replacePar.IsTransparent;
            // Matting mode 0 selects the first button, and every other value selects the second.
            if (replacePar.KoutuMode == 0)
            {
                rbKoutu1.Checked = true;
            }
            else
            {
                rbKoutu2.Checked = true;
            }
        }
    }
}
