/*
 * Handles the cut-style options of the main form. When a radio button or numeric box changes, it
 * copies the choice into outPar, enables only the controls that apply to that style, places the
 * cut-marker labels over PbRect and refreshes the preview. The isUpdating flag stops both change
 * handlers while controls are being filled. The file also loads an image file with its EXIF
 * orientation applied, and maps a selection index to a quality number.
 */
using Models;
using OpenCvOp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        #region 选项改变事件

        private void ParValueChanged(object sender, EventArgs e)
        {
            // While isUpdating is set, changes are ignored, so filling the controls neither
            // writes outPar nor redraws.
            if (isUpdating)
            {
                return; //控件初始化完成前，直接退出
            }

            // Single line maps to CutMode 0 and double line to 1; any other checked style falls
            // through to 2.
            if (rbtnSingleLine.Checked)
            {
                outPar.CutMode = 0;
            }
            else if (rbtnDoubleLine.Checked)
            {
                outPar.CutMode = 1;
                // IsMode2UseWide is only updated in this branch, so the other styles leave its last
                // value in place.
                outPar.IsMode2UseWide = chkWriteNumber.Checked;
            }
            else
            {
                outPar.CutMode = 2;
            }
            // CutMode must be set before ShowCutMarkers runs, because that method reads
            // outPar.CutMode to decide which markers to show.
            EnableCutStyleOptions();

            ShowCutMarkers();
            RefreshPreview();
        }

        /// <summary>
        /// 按当前切图方式设置选项控件的可用状态（点选方式时与启动时共用）
        /// </summary>
        void EnableCutStyleOptions()
        {
            // Single line uses tbSelPer and numX. Double line uses the begin and double
            // percentages plus chkWriteNumber. The third style uses the begin percentage and numX.
            if (rbtnSingleLine.Checked)
            {
                labSelPer.Enabled = true;
                labX.Enabled = true;
                tbSelPer.Enabled = true;
                numX.Enabled = true;
                numBeginCutPer.Enabled = false;
                numDBpercent.Enabled = false;
                labBeginCutPer.Enabled = false;
                labDoublePer.Enabled = false;
                chkWriteNumber.Enabled = false;
            }
            else if (rbtnDoubleLine.Checked)
            {
                labSelPer.Enabled = false;
                labX.Enabled = false;
                tbSelPer.Enabled = false;
                numBeginCutPer.Enabled = true;
                numDBpercent.Enabled = true;
                labBeginCutPer.Enabled = true;
                labDoublePer.Enabled = true;
                chkWriteNumber.Enabled = true;
                // In double-line mode, numX is usable only while chkWriteNumber is checked.
                numX.Enabled = chkWriteNumber.Checked;
            }
            else
            {
                labBeginCutPer.Enabled = true;
                numBeginCutPer.Enabled = true;
                labX.Enabled = true;
                numX.Enabled = true;
                numDBpercent.Enabled = false;
                labDoublePer.Enabled = false;
                labSelPer.Enabled = false;
                tbSelPer.Enabled = false;
                chkWriteNumber.Enabled = false;
            }
        }

        /// <summary>
        /// 截取位置的图形
        /// </summary>
        private void ShowCutMarkers()
        {
            // Markers are drawn only when chkShowCutLine is checked and the mode is 1 or 2;
            // otherwise both labels are hidden.
            if (chkShowCutLine.Checked && (outPar.CutMode == 1 || outPar.CutMode == 2))
            {
                // The start marker sits at numBeginCutPer / numSelPercent of PbRect's width. For
                // example, begin 20, total 100, Left 10 and Width 400 give percent 0.2 and Left
                // 90.
                float percent = (float)(numBeginCutPer.Value / numSelPercent.Value);
                labCutPoint.Left = Convert.ToInt32(PbRect.Left + (PbRect.Width * percent));
                labCutPoint.Top = PbRect.Top;
                labCutPoint.Height = PbRect.Height;
                labCutPoint.Visible = true;
                if (outPar.CutMode == 1)
                {
                    labCutPoint.Top = PbRect.Top;
                    labEndCutPoint.Top = PbRect.Top;
                    labCutPoint.Height = PbRect.Height;
                    labEndCutPoint.Height = PbRect.Height;
                    float dbPercent = (float)(numDBpercent.Value / numSelPercent.Value);
                    // The end marker adds the double percentage to the start fraction. With
                    // numDBpercent 30 in the example above, 0.5 × 400 + 10 puts it at Left 210.
                    labEndCutPoint.Left = Convert.ToInt32(PbRect.Left + (PbRect.Width * (percent + dbPercent)));
                }
                // The end marker is visible only in double-line mode, so the third style shows the
                // start line alone.
                labEndCutPoint.Visible = outPar.CutMode == 1;
            }
            else
            {
                labEndCutPoint.Visible = false;
                labCutPoint.Visible = false;
            }
        }

        /// <summary>
        /// Toggling the checkbox only redraws the markers; outPar and the preview are untouched.
        /// </summary>
        private void chkShowCutLine_CheckedChanged(object sender, EventArgs e)
        {
            ShowCutMarkers();
        }

        /// <summary>
        /// Marker positions come from PbRect's bounds, so they are recomputed whenever the box is
        /// resized.
        /// </summary>
        private void PbRect_SizeChanged(object sender, EventArgs e)
        {
            ShowCutMarkers();
        }

        private void numCutPer_ValueChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            // Both values are stored whatever the current mode is: the double percentage goes into
            // HeadHeight and the begin percentage into SideDis.
            outPar.HeadHeight = (float)numDBpercent.Value;
            outPar.SideDis = (float)numBeginCutPer.Value;
            ShowCutMarkers();
            RefreshPreview();
        }
        #endregion

        /// <summary>
        /// Returns null if the file cannot be opened or read as an image, because every exception
        /// is swallowed.
        /// </summary>
        private Image LoadImageWithExifOrientationIfAvailable(string InPath)
        {
            Image img = null;
            try
            {
                //打开需要校正方向的图片
                using (var FileSt = new FileStream(InPath, FileMode.Open, FileAccess.Read))
                {
                    //读取图片元数据时不用管图片方向
                    using (var source = (Image)Image.FromStream(FileSt, true))
                    {
                        //检查照片是否包含方向信息
                        var arrayExifOrientation = source.PropertyIdList;
                        // 274 is the standard EXIF Orientation tag; the flag records whether the
                        // photo carries it.
                        var orientationExists = Array.IndexOf<int>((int[])arrayExifOrientation, 274) != -1;

                        // Only the first byte of the tag value is read. A missing tag yields 0,
                        // which hits the default case and leaves the pixels unchanged.
                        switch (orientationExists ? ((byte[])source.GetPropertyItem(274).Value)[0] : 0)
                        {
                            case 8:
                                source.RotateFlip(RotateFlipType.Rotate270FlipNone); //旋转270度
                                break;
                            case 3:
                                source.RotateFlip(RotateFlipType.Rotate180FlipNone); //旋转180度
                                break;
                            case 6:
                                source.RotateFlip(RotateFlipType.Rotate90FlipNone); //旋转90度
                                break;
                            case 2:
                                source.RotateFlip(RotateFlipType.RotateNoneFlipX); //翻转X
                                break;
                            case 5:
                                source.RotateFlip(RotateFlipType.Rotate90FlipX); //转90度然后翻转X
                                break;
                            case 4:
                                source.RotateFlip(RotateFlipType.Rotate180FlipX);
                                break;
                            case 7:
                                source.RotateFlip(RotateFlipType.Rotate270FlipX);
                                break;
                            default:
                                break;
                        }

                        //将图片方向元数据重置为(正常)
                        if (orientationExists)
                        {
                            // The pixels are already turned, so the tag is dropped to keep viewers
                            // from rotating the image a second time.
                            source.RemovePropertyItem(274);
                        }
                        //创建图片副本,并保存图片方向
                        img = source.Clone() as Image;
                    }
                }
            }
            catch (Exception)
            {
            }
            // The clone was taken before the stream and source were disposed, so the returned
            // image does not depend on the file stream.
            return img;
        }

        /// <summary>
        /// Index 0 to 7 maps to 100 down to 30 in steps of 10; for example, 3 gives 70. Any other
        /// index, including negatives, gives 20.
        /// </summary>
        private long getQuality(int num)
        {
            long quality = 20L;
            switch (num)
            {
                case 0:
                    quality = 100L;
                    break;
                case 1:
                    quality = 90L;
                    break;
                case 2:
                    quality = 80L;
                    break;
                case 3:
                    quality = 70L;
                    break;
                case 4:
                    quality = 60L;
                    break;
                case 5:
                    quality = 50L;
                    break;
                case 6:
                    quality = 40L;
                    break;
                case 7:
                    quality = 30L;
                    break;
                default:
                    break;
            }
            return quality;
        }
    }
}
