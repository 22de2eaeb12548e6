/*
 * Sets up the main form and shows detection results. On load it decides whether the program counts
 * as registered, first through VerifyD8Code and otherwise through CheckLicense, which reads a
 * license file and a stored last run time via Secret. It then loads parameters, starts face
 * detection and wires change handlers. ShowImgResult puts the latest result into two picture
 * boxes, and UpImgCodeInforByExtName stores an output encoder in ici and extNameNow through
 * GetEncoderInfo. CheckLicense and frmMain_Load share noSaveRunTime, which decides whether a new
 * run time is saved.
 */
using Common;
using Models;
using OpenCvOp;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        private void ShowImgResult(GetImgResult e)
        {
            // A null input becomes a result whose resultInfor is "NoPic", so the fields below
            // always come from a non-null object; an empty resultInfor means success.
            GetImgResult result = e;
            if (result == null)
            {
                result = new GetImgResult();
                result.resultInfor = "NoPic";
            }
            this.lastImgResult = result;
            // The face rectangle is kept only on success; any other resultInfor, "NoPic" included,
            // sets it to Rectangle.Empty.
            this.detectedFaceRect = (this.lastImgResult.resultInfor == "" ? this.lastImgResult.faceRect : System.Drawing.Rectangle.Empty);
            this.picSplitArea.Image = (this.lastImgResult.SmallPreImg ?? Properties.Resources.noPicture);
            // The cut image appears only when the result succeeded and has one; otherwise the
            // bundled placeholder is shown.
            this.pbResult.Image = ((this.lastImgResult.resultInfor == "" && this.lastImgResult.CutResultImg != null) ? this.lastImgResult.CutResultImg : Properties.Resources.noPicture);
        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type matches exactly, or null when none
        /// does.
        /// </summary>
        private ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < imageEncoders.Length; i++)
            {
                ImageCodecInfo imageCodecInfo = imageEncoders[i];
                if (imageCodecInfo.MimeType == mimeType)
                {
                    return imageCodecInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false for a blank or unsupported extension and leaves ici and extNameNow
        /// unchanged. Trim is used only for the blank check; the text compared below is not
        /// trimmed, so " png" returns false. Example: "TIFF" becomes "tiff", which maps to
        /// "image/tiff", and extNameNow is set to "tiff".
        /// </summary>
        public bool UpImgCodeInforByExtName(string extName)
        {
            bool result;
            if (extName.Trim().Length == 0)
            {
                result = false;
            }
            else
            {
                // Matching ignores case, and the lower-cased form is stored. Only these
                // extensions are accepted; "jpeg" and "tiff" share the codec of "jpg" and "tif".
                string text = extName.ToLower();
                string text2;
                if (text == "jpg" || text == "jpeg")
                {
                    text2 = "image/jpeg";
                }
                else
                {
                    if (text == "tif" || text == "tiff")
                    {
                        text2 = "image/tiff";
                    }
                    else
                    {
                        if (text == "bmp")
                        {
                            text2 = "image/bmp";
                        }
                        else
                        {
                            if (text == "gif")
                            {
                                text2 = "image/gif";
                            }
                            else
                            {
                                if (text == "png")
                                {
                                    text2 = "image/png";
                                }
                                else
                                {
                                    text2 = null;
                                }
                            }
                        }
                    }
                }
                if (text2 == null)
                {
                    result = false;
                }
                else
                {
                    // If no installed encoder has this MIME type, ici is set to null while the
                    // method still returns true.
                    this.ici = this.GetEncoderInfo(text2);
                    this.extNameNow = text;
                    result = true;
                }
            }
            return result;
        }

        private void CheckLicense()
        {
            // The file must give exactly seven fields, or the form shows the expired state. When
            // field 2 is "1", the expiry check is skipped; otherwise field 6 is read as the end
            // time.
            string[] array = new Secret().GetRegFromFile("reg.nt");
            if (array == null || array.Length != 7)
            {
                this.zXVGsQ6yNo.Enabled = false;
                this.RalGYfFSjx.Text = HqLwD0X0yJUmILv057f();
                this.Text = this.ch7SzjJxjo + "  【服务时间到期】";
                this.lblTimeOut.Text = "距离服务到期时间：0";
                return;
            }
            if (array[2] == "1")
            {
                AI9jiWu2XylEwadBbG.rwHZoyrj662YJZnGym.ErCWdiLMKI = array[1];
                this.Text = this.ch7SzjJxjo + "  " + array[5];
                this.RalGYfFSjx.Text = l2qrX4XImwLEkP3I7T1();
                this.RalGYfFSjx.Font = new System.Drawing.Font("微软雅黑", 10f);
                this.zXVGsQ6yNo.Enabled = true;
                AI9jiWu2XylEwadBbG.rwHZoyrj662YJZnGym.qu6WnmnSGj = true;
                return;
            }
            DateTime endUseTime = Convert.ToDateTime(array[6]);
            // There is one day of grace: the license counts as expired only once its end time is
            // more than a day in the past.
            if (endUseTime < DateTime.Now.AddDays(-1.0))
            {
                this.Text = this.ch7SzjJxjo + "  【服务时间到期】";
                this.RalGYfFSjx.Text = HqLwD0X0yJUmILv057f();
                MessageBox.Show("  【请联系服务商注册】", "提示");
                this.lblTimeOut.Text = "距离服务到期时间：0";
                return;
            }
            DateTime? lastRunTime = new Secret().ReadLastRunTime();
            // A stored last run time later than the current clock stops here and sets
            // noSaveRunTime, so frmMain_Load won't overwrite that stored time.
            if (lastRunTime.HasValue && lastRunTime > DateTime.Now)
            {
                this.noSaveRunTime = true;
                MessageBox.Show("系统时间异常，上次运行时间：" + lastRunTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                this.Text = this.ch7SzjJxjo + "  【请重启操作台重试】";
                return;
            }
            TimeSpan timeSpan = endUseTime.Subtract(DateTime.Now);
            // Days truncates toward zero, so an end time 9 days 23 hours away gives 9 and shows
            // the notice; an end time inside the grace day gives a negative value and shows it as
            // well.
            if (timeSpan.Days < 10)
            {
                string text = "距离服务到期时间：{0}";
                text = string.Format(text, endUseTime.ToShortDateString());
                MessageBox.Show(text, "提示");
            }
            // Same steps as the field-2 branch above, except that the font is not changed.
            AI9jiWu2XylEwadBbG.rwHZoyrj662YJZnGym.ErCWdiLMKI = array[1];
            this.Text = this.ch7SzjJxjo + "  " + array[5];
            this.RalGYfFSjx.Text = l2qrX4XImwLEkP3I7T1();
            this.zXVGsQ6yNo.Enabled = true;
            AI9jiWu2XylEwadBbG.rwHZoyrj662YJZnGym.qu6WnmnSGj = true;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // If VerifyD8Code returns the expected value, the file check in CheckLicense is
            // skipped completely.
            if (string.Equals(this.VerifyD8Code(), K2c15BlBHIBDJKNUNa(2506)))
            {
                this.QFaGTXFeRj = true;
                this.RalGYfFSjx.Text = l2qrX4XImwLEkP3I7T1();
                this.zXVGsQ6yNo.Enabled = true;
                this.Text = this.ch7SzjJxjo + "  【已注册】";
            }
            else
            {
                this.QFaGTXFeRj = false;
                this.CheckLicense();
            }
            this.RegisterUsbNotification();
            this.cboOutExt.SelectedIndex = 1;
            this.LoadArgs(this.parXmlPath);
            this.isUpdating = false;
            this.EnableCutStyleOptions();
            string text = this.faceDetect.InitCade(this.outPar);
            // InitCade returns "ok" on success; any other string is shown as the status text.
            if (text != "ok")
            {
                this.ShowStatus(text);
            }
            if (!this.noSaveRunTime)
            {
                // Only CheckLicense sets noSaveRunTime, and only when the clock check fails.
                new Secret().SaveLastRunTime();
            }
            // These handlers are attached after LoadArgs and the SelectedIndex setting, so the
            // changes made during setup don't raise cmbChange or dataValChange.
            this.cboLayout.SelectedIndexChanged += new EventHandler(this.cmbChange);
            this.numGapH.ValueChanged += new EventHandler(this.dataValChange);
            this.numGapW.ValueChanged += new EventHandler(this.dataValChange);
            this.resetDataShow();
        }
    }
}
