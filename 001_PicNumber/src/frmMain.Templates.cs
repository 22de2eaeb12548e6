/*
 * Handles template files and layout checks for the main form. Saving and loading both build a path
 * from StrHelp.parPath and a label's Tag and then call SaveArgs or LoadArgs. While LoadArgs fills
 * the controls, the shared isUpdating flag is set so that cmbChange and dataValChange skip
 * resetDataShow. After a load, the IsCorrectionAngle value from before and after decides between a
 * plain preview refresh and running face detection again on the first listed file. verifWrong asks
 * the user to confirm sizes that don't fit the chosen layout, and resetDataShow shows the sheet
 * size in millimetres.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using OpenCvOp;
using Models;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 设置参数事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void SaveTemplate_Click(Object e, EventArgs m)
        {
            String path;
            String fileName;
            // The sender is cast to Label, so this handler only works for labels whose Tag holds a
            // file name relative to StrHelp.parPath.
            path = (String)((Label)e).Tag;
            fileName = StrHelp.parPath + "\\" + path;
            Boolean isOk = SaveArgs(fileName);
            if (!isOk)
            {
                ShowStatus("Failed to save parameters: " + path);
                return;
            }
            ShowStatus("Parameters saved: " + path);
            // Hidden only after a successful save.
            lblParModified.Visible = false;
        }
        /// <summary>
        ///  菜单选择事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void LoadTemplate_Click(Object e,EventArgs m)
        {
            bool ok;
            bool isChange;
            string uiVal;
            Label lab;
            isUpdating = true;
            // Saves the angle-correction setting from before the load, to compare with the loaded
            // value further down.
            isChange = outPar.IsCorrectionAngle;
            // A Button sender loads the default template from parXmlPath; any other sender is
            // treated as a Label whose Tag names a template file.
            ok = e is Button;
            if (ok) {
                LoadArgs(parXmlPath);
                ShowStatus("Default template loaded");
                lblTemplateName.Visible = false;
            }
            else
            {
                lab = e as Label;
                uiVal = StrHelp.parPath + "\\" + lab.Tag;
                if (!File.Exists(uiVal))
                {
                    // The flag is cleared before this early return so later control changes still
                    // update the sheet-size display.
                    isUpdating = false;
                    ShowStatus("Template file " + lab.Tag + " not found");
                    return;
                }
                LoadArgs(uiVal);
                ShowStatus("Template loaded: " + lab.Tag);
                lblTemplateName.Text = lab.Text;
                lblTemplateName.Visible = true;
            }
            isUpdating = false;
            // The controls now hold the loaded template, so the "modified" marker goes.
            lblParModified.Visible = false;
            // With no files listed there is nothing to preview.
            if (lvFileList.Items.Count == 0)
            {
                return;
            }
            // If the loaded template keeps the same angle-correction setting, a preview refresh is
            // enough; otherwise the first file is loaded again and face detection runs with the
            // new setting.
            if (outPar.IsCorrectionAngle == isChange)
            {
                RefreshPreview();
                return;
            }
            string fileName = (string)lvFileList.Items[0].Text;
            try {
                Bitmap bmap = LoadImageWithExifOrientationIfAvailable(fileName) as Bitmap;
                DetectFaceInBitmap(bmap, picSplitArea.Size);
            }
            catch (Exception ms)
            {
                // A failed load or detection is only shown in the status bar and leaves the
                // template already applied.
                ShowStatus(ms.Message);
            }
        }
        /// <summary>
        /// Returns false only when the user answers No to a warning; otherwise true. Index 0
        /// matches no group and passes unchecked. Indices 6 and 7 are in both the small and big
        /// groups, so both checks can run and the user can be asked twice.
        /// </summary>
        private bool verifWrong(int way)
        {
            DialogResult result;
            float xUnit = (float)WidthVal.Value;
            float yUnit = (float)HeightVal.Value;
            float rateUnit = xUnit / yUnit;
            bool isSmall = (way == 1) || (way == 2) || (way == 3) || (way == 6) || (way == 7);
            bool isLong = way == 4;
            bool isBig = (way == 5) || (way == 6) || (way == 7);
            // Pixels to millimetres: divide by dpi to get inches, then multiply by 25.4.
            float xMm = xUnit / outPar.dpi * 25.4f;
            float yMm = yUnit / outPar.dpi * 25.4f;
            if (isSmall)
            {
                // The accepted width/height ratio is 0.70 to 0.73; for example 295/413 is about
                // 0.714 and passes. The mm figures shown match the pixel minimums below, since
                // 0.98 × 25.4 = 24.892 and 1.38 × 25.4 = 35.052.
                if (rateUnit < 0.7f || rateUnit > 0.73f)
                {
                    result = MessageBox.Show(String.Format("Photo {0:0.##} x {1:0.##} mm does not match {2} x {3} mm. Continue?", xMm, yMm, 24.892f, 35.052f), "Ratio check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No) return false;
                }
                else
                {
                    // At 300 dpi this gives a minimum of 294 × 414 px. The +1 allows for one pixel
                    // lost to rounding.
                    int rx = (int)Math.Round(0.98f * outPar.dpi);
                    int ry = (int)Math.Round(1.38f * outPar.dpi);
                    if (xUnit + 1f < rx || yUnit + 1f < ry)
                    {
                        result = MessageBox.Show(String.Format("Photo {0} x {1} px is smaller than {2} x {3} px. Continue?", (int)xUnit, (int)yUnit, rx, ry), "Size check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.No) return false;
                    }
                }
            }
            if (isBig)
            {
                if (rateUnit < 0.7f || rateUnit > 0.73f)
                {
                    result = MessageBox.Show(String.Format("Photo {0:0.##} x {1:0.##} mm does not match {2} x {3} mm. Continue?", xMm, yMm, 35.052f, 49.022f), "Ratio check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No) return false;
                }
                else
                {
                    int rx = (int)Math.Round(1.38f * outPar.dpi);
                    int ry = (int)Math.Round(1.93f * outPar.dpi);
                    if (xUnit + 1f < rx || yUnit + 1f < ry)
                    {
                        result = MessageBox.Show(String.Format("Photo {0} x {1} px is smaller than {2} x {3} px. Continue?", (int)xUnit, (int)yUnit, rx, ry), "Size check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.No) return false;
                    }
                }
            }
            if (isLong)
            {
                // 35/45 ≈ 0.778, accepted within ±0.03; 1.3779528 × 25.4 = 35 and 1.7716535 × 25.4
                // = 45.
                float rate = 0.7777778f;
                if (rateUnit < rate - 0.03f || rateUnit > rate + 0.03f)
                {
                    result = MessageBox.Show(String.Format("Photo {0:0.##} x {1:0.##} mm does not match {2} x {3} mm. Continue?", xMm, yMm, 35f, 45f), "Ratio check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // Unlike the other groups, this group returns the answer at once, so Yes skips
                    // the size check that follows.
                    return result != DialogResult.No;
                }
                int rx = (int)Math.Round(1.3779528f * outPar.dpi);
                int ry = (int)Math.Round(1.7716535f * outPar.dpi);
                if (xUnit + 1f < rx || yUnit + 1f < ry)
                {
                    result = MessageBox.Show(String.Format("Photo {0} x {1} px is smaller than {2} x {3} px. Continue?", (int)xUnit, (int)yUnit, rx, ry), "Size check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    return result != DialogResult.No;
                }
            }
            return true;
        }
        /// <summary>
        /// 复位显示
        /// </summary>
        private void resetDataShow()
        {
            // Sheet width and height in millimetres for the layout index. An index that matches no
            // case, such as -1 when nothing is selected, leaves both at 0 and shows "0.0".
            float xUnit = 0f;
            float yUnit = 0f;
            float smallW = 24.892f;
            float smallH = 35.052f;
            float bigW = 35.052f;
            float bigH = 49.022f;
            float longW = 35f;
            float longH = 45f;
            int way = cboLayout.SelectedIndex;
            float spaceW = (float)numGapW.Value;
            float spaceH = (float)numGapH.Value;
            switch (way) {
                case 0:
                    // Index 0 shows the single photo's own size, converted from pixels using dpi.
                    xUnit = (float)WidthVal.Value / outPar.dpi * 25.4f;
                    yUnit = (float)HeightVal.Value / outPar.dpi * 25.4f;
                    break;
                case 1:
                    // Photos are laid out in a grid with one gap between each pair; with a 2 mm
                    // gap, 3 × 24.892 + 2 × 2 = 78.676, shown as "78.68".
                    xUnit = smallW * 3 + spaceW * 2;
                    yUnit = smallH * 3 + spaceH * 2;
                    break;
                case 2:
                    xUnit = smallW * 4 + spaceW * 3;
                    yUnit = smallH * 2 + spaceH;
                    break;
                case 3:
                    xUnit = smallW * 5 + spaceW * 4;
                    yUnit = smallH * 2 + spaceH;
                    break;
                case 4:
                    xUnit = longW * 4 + spaceW * 3;
                    yUnit = longH * 2 + spaceH;
                    break;
                case 5:
                    xUnit = bigW * 2 + spaceW;
                    yUnit = bigH * 2 + spaceH;
                    break;
                case 6:
                    // Two big photos side by side. The height is the larger of four small widths
                    // plus three vertical gaps, or two big heights plus one gap.
                    xUnit = bigW + spaceW + bigW;
                    yUnit = Math.Max(smallW * 4 + spaceH * 3, bigH * 2 + spaceH);
                    break;
                case 7:
                    // Width is the wider of the two rows, five small or three big; height stacks
                    // two small and two big heights with three gaps.
                    xUnit = Math.Max(smallW * 5 + spaceW * 4, bigW * 3 + spaceW * 2);
                    yUnit = smallH * 2 + bigH * 2 + spaceH * 3;
                    break;
                default:
                    break;
            };
            lblSheetWValue.Text = (xUnit).ToString("0.0#");
            lblSheetHValue.Text = (yUnit).ToString("0.0#");
            layoutPreview.LayoutType = way;
        }

        /// <summary>
        /// 下拉选择的时候
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void cmbChange(Object e,EventArgs m) {
            // Skipped while a template is loading, so one recalculation isn't run for every
            // control LoadArgs sets.
            if (isUpdating) return;
            resetDataShow();
        }
        /// <summary>
        /// 尺寸变化时
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void dataValChange(Object e,EventArgs m) {
            if (isUpdating) return;
            resetDataShow();
        }

    }

}
