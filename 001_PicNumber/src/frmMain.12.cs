using System;
using System.Drawing;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        #region 参数修改

        private void tbCutPercent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter commits the value; other keys leave the text as typed and change nothing.
            if (e.KeyChar != '\r') return;

            int percent;
            if (!int.TryParse(sArIblqxk7.Text, out percent))
            {
                qadg96t4f("");
                sArIblqxk7.Focus();
                return;
            }
            // Out-of-range input is clamped rather than rejected, so 150 applies as 100 and -5 as
            // 0, and the text box is cleared.
            if (percent > 100)
            {
                percent = 100;
                sArIblqxk7.Text = "";
                qadg96t4f("");
            }
            if (percent < 0)
            {
                percent = 0;
                sArIblqxk7.Text = "";
                qadg96t4f("");
            }

            X1IGhEcOlV.topCutWidthPer = percent;
            // The previous state of EReGvQKTf8 is restored rather than cleared, so a call made
            // while it is already set leaves it set. l7b7FN46d runs only if it was clear on entry.
            bool locked = EReGvQKTf8;
            EReGvQKTf8 = true;
            UsLIGBggVw.Value = percent;
            EReGvQKTf8 = locked;
            if (!locked) l7b7FN46d();
        }

        private void tbRgb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;

            // The channels are written one at a time. If G or B fails to parse, the earlier
            // channels keep their new values and no refresh runs.
            Models.ReplacePar par = X1IGhEcOlV.ReplacePar;
            byte v = 0;
            // byte.TryParse accepts only 0 to 255, so "256" or "-1" is rejected here.
            if (!byte.TryParse(tDwgK71jc2.Text, out v))
            {
                qadg96t4f("");
                tDwgK71jc2.Focus();
                return;
            }
            par.R = v;

            if (!byte.TryParse(Qr0gAOTMel.Text, out v))
            {
                qadg96t4f("");
                Qr0gAOTMel.Focus();
                return;
            }
            par.G = v;

            if (!byte.TryParse(ofygBULEWd.Text, out v))
            {
                qadg96t4f("");
                ofygBULEWd.Focus();
                return;
            }
            par.B = v;

            RefreshResult();
        }

        private void cbPresetPara_SelectedValueChanged(object sender, EventArgs e)
        {
            if (EReGvQKTf8) return;

            // Expects three comma-separated parts, with the first shaped as "v1xv2(...)". For
            // "3x4(a),b,c", v1 is 3 and v2 is 4.
            string[] vs = H5JwyLAPjg.Text.Split(new char[] { ',' });
            if (vs.Length != 3) return;

            string pars = vs[0];
            string[] pp = pars.Split(new char[] { 'x' });
            float v1;
            if (!float.TryParse(pp[0], out v1)) return;

            int lf = pp[1].IndexOf('(');
            // A result of -1 (no '(') or 0 (nothing before '(') is rejected.
            if (lf < 1) return;

            string v2str = pp[1].Substring(0, lf);
            float v2;
            if (!float.TryParse(v2str, out v2)) return;

            // Both values are set while the flag is on, which makes this handler return early.
            // IoK2DwCnQ is then called once, explicitly.
            EReGvQKTf8 = true;
            KJ6bj78KRM.Value = (decimal)v1;
            Frgba6q6jn.Value = (decimal)v2;
            EReGvQKTf8 = false;
            IoK2DwCnQ(KJ6bj78KRM, null);
        }

        private void para_ValueChanged(object sender, EventArgs e)
        {
            U57wHwASIE.Visible = true;
        }

        private void StartDetailTimer(object sender, EventArgs e)
        {
            d7nGmoQcJi.Start();
        }

        #endregion

        #region 事件处理

        private void ShowParamFileState(object sender, EventArgs e)
        {
            qadg96t4f(gOeuhXoc0(XtuGoLmtJ2) ? "" : "");
        }

        private void RefreshResult()
        {
            string outStr = (string)Sd2GF6moe3.Go(X1IGhEcOlV);
            // An empty result is shown and ends the update; otherwise l7b7FN46d runs.
            if (outStr == "")
            {
                qadg96t4f(outStr);
                return;
            }
            l7b7FN46d();
        }

        private void setSelectColor(object sender, EventArgs e)//选择颜色
        {
            Color c = getPixelColor(sender as Label);
            tDwgK71jc2.Text = c.R.ToString();
            Qr0gAOTMel.Text = c.G.ToString();
            ofygBULEWd.Text = c.B.ToString();
            X1IGhEcOlV.ReplacePar.R = c.R;
            X1IGhEcOlV.ReplacePar.G = c.G;
            X1IGhEcOlV.ReplacePar.B = c.B;
            RefreshResult();
        }

        private void rbReplace_CheckedChanged(object sender, EventArgs e)
        {
            bool replace = NqPgsavhro.Checked;
            if (replace)
            {
                X1IGhEcOlV.ReplacePar.ReplaceMode = 0;
                rYow6IcydH.Enabled = true;
                YhCgYxx2U6.Enabled = true;
                nCIwWhrw88.Enabled = false;
                Pn7wcQXNaf.Enabled = true;
            }
            else
            {
                X1IGhEcOlV.ReplacePar.ReplaceMode = 1;
                rYow6IcydH.Enabled = false;
                YhCgYxx2U6.Enabled = false;
                nCIwWhrw88.Enabled = true;
                Pn7wcQXNaf.Enabled = false;
            }
            RefreshResult();
        }

        private void cbReplace_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = Ni3gLM97YT.Checked;
            JrJwXPvIj7.Enabled = enabled;
            xwNgxcvROl.Enabled = enabled;
            X1IGhEcOlV.useReplace = Ni3gLM97YT.Checked;
            RefreshResult();
        }

        private void rbBinary_CheckedChanged(object sender, EventArgs e)
        {
            X1IGhEcOlV.ReplacePar.ThresholdMode = WMYwMH3ExJ.Checked ? (byte)0 : (byte)1;
            string outStr = (string)Sd2GF6moe3.Go(X1IGhEcOlV);
            RefreshResult();
        }

        private void cbAi_CheckedChanged(object sender, EventArgs e)
        {
            h1Tgqiphvh.Enabled = !TlkwCEbL95.Checked;
            C9bw96RNo6.Enabled = TlkwCEbL95.Checked;
            X1IGhEcOlV.AiPar.Enabled = TlkwCEbL95.Checked;
            l7b7FN46d();
        }

        private void numAi_ValueChanged(object sender, EventArgs e)
        {
            X1IGhEcOlV.AiPar.Level = (int)C9bw96RNo6.Value;
            l7b7FN46d();
        }

        private void cbWhiteBalance_CheckedChanged(object sender, EventArgs e)
        {
            X1IGhEcOlV.ReplacePar.WhiteBalance = Pn7wcQXNaf.Checked;
            RefreshResult();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While dyFGj2ifTt is set, closing is refused and only cancellation is requested, so
            // the user must close again.
            if (dyFGj2ifTt)
            {
                e.Cancel = true;
                if (r4hGaX8gkl != null) r4hGaX8gkl.Cancel();
                KMMwYfBtkC.Enabled = false;
                qadg96t4f("");
                return;
            }

            if (!A5PGWv9Oui) new Common.Secret().Save();
            // The previews drop their images before the release calls that follow.
            g3FbuyyTwq.Image = null;
            PUHbel8xaQ.Image = null;
            cCasSjs2X();
            if (SOnGuuDmfU != null)
            {
                SOnGuuDmfU.Stop();
                SOnGuuDmfU.Dispose();
                SOnGuuDmfU = null;
            }
            fOBIaRifq();
            Sd2GF6moe3.Dispose();
        }

        #endregion

        #region 导入

        private void btAddImg_Click(object sender, EventArgs e)
        {
            // Only one file can be chosen. Cancelling leaves the current path unchanged.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "图像|*.jpg;*.png;*.bmp";
            ofd.Multiselect = false;
            var result = ofd.ShowDialog();
            if (result == DialogResult.OK)
            {
                Models.ReplacePar par = X1IGhEcOlV.ReplacePar;
                string fileName = ofd.FileName;
                YHDgt0kryv.Text = fileName;
                par.ImagePath = fileName;
                RefreshResult();
            }
        }

        #endregion
    }
}
