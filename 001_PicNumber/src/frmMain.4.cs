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
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Image ReadImageFile(String path)
        {
            // Any failure, including a missing file, yields null, so callers must accept a null
            // image.
            try
            {
                Image image;
                using (FileStream stream = new FileStream(path, System.IO.FileMode.Open))
                {
                    image = Image.FromStream(stream);
                }
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoSizeType_CheckedChanged(object sender, EventArgs e)
        {
            if (tkubC5eh3R.Checked)
            {
                h7hbFtyt2V.Enabled = true;
                M6aGlaVqgZ.Enabled = true;
                F7kbX3nrCU.Enabled = true;
                ibkbc9E0eG.ForeColor = Color.Black;
            }
            else if (vQub9qrr0M.Checked)
            {
                h7hbFtyt2V.Enabled = true;
                M6aGlaVqgZ.Enabled = false;
                F7kbX3nrCU.Enabled = true;
                ibkbc9E0eG.ForeColor = Color.Black;
            }
            else
            {
                h7hbFtyt2V.Enabled = false;
                F7kbX3nrCU.Enabled = false;
                ibkbc9E0eG.ForeColor = Color.Red;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lstImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            String path;
            Bitmap bitmap;
            if (EReGvQKTf8)
            {
                return;
            }
            if (sdBG573xXa.SelectedItems.Count < 1)
            {
                return;
            }
            path = (String)(sdBG573xXa.SelectedItems[0].Tag);
            // "as" gives null for a non-Bitmap image; DetectFaceInBitmap copes with a null image.
            bitmap = DMClQpe3H(path) as Bitmap;
            if (Ta6wzjpXru.Checked)
            {
                DetectFaceInBitmap(bitmap, g3FbuyyTwq.Size);
            }
            else
            {
                RkAKOYgUY(bitmap);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetectFaceInFile(String path, Size size)
        {
            zOBGrpucZK = Sd2GF6moe3.GetFaceImg(path, size, fpfb7feeIY.Checked, X1IGhEcOlV.facesl, X1IGhEcOlV.slScale);
            if (zOBGrpucZK.msg == "fail")
            {
                aY1GpQ1633 = Rectangle.Empty;
            }
            else
            {
                aY1GpQ1633 = zOBGrpucZK.faceRect;
            }
            RefreshPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetectFaceInBitmap(Bitmap image, Size size)
        {
            GetImgResult result = Sd2GF6moe3.GetFaceImg(image, size, fpfb7feeIY.Checked, X1IGhEcOlV.facesl, X1IGhEcOlV.slScale);
            if (result.msg == "fail")
            {
                aY1GpQ1633 = Rectangle.Empty;
                zOBGrpucZK.msg = result.msg;
                // On failure only the message and a copy of the source go into the kept result, so
                // it never shares the caller's bitmap; a null image stays null.
                zOBGrpucZK.srcImg = image == null ? null : new Bitmap(image);
            }
            else
            {
                // On success only the rectangle is kept; RefreshPreview replaces the whole result
                // through GetOutImg.
                aY1GpQ1633 = result.faceRect;
            }
            RefreshPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshPreview()
        {
            if (EReGvQKTf8)
            {
                return;
            }
            // When this check holds, the preview is handled by these three calls and nothing below
            // runs.
            if (mPBSt27VC4())
            {
                FYbtREfhK();
                q9nSTdepT9();
                Ar6SSZSLNv(false);
                return;
            }
            // An empty rectangle marks a failed detection: show placeholders and the stored
            // message instead of cropping.
            if (aY1GpQ1633 == Rectangle.Empty)
            {
                PUHbel8xaQ.Image = Properties.Resources.nopic;
                g3FbuyyTwq.Image = zOBGrpucZK.outImg == null ? Properties.Resources.nopic : zOBGrpucZK.outImg;
                qadg96t4f(zOBGrpucZK.msg);
                return;
            }
            zOBGrpucZK = Sd2GF6moe3.GetOutImg(X1IGhEcOlV);
            // Shown before the fail check so any output image appears even when the face preview
            // falls back.
            g3FbuyyTwq.Image = zOBGrpucZK.outImg != null ? zOBGrpucZK.outImg : Properties.Resources.nopic;
            if (zOBGrpucZK.msg == "fail")
            {
                PUHbel8xaQ.Image = Properties.Resources.noface;
                qadg96t4f(zOBGrpucZK.msg);
                return;
            }
            if (zOBGrpucZK.showImg != null)
            {
                PUHbel8xaQ.Image = zOBGrpucZK.showImg;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void trbPos_Scroll(object sender, EventArgs e)
        {
            // Slider position as a fraction of its maximum, e.g. 30 of 100 gives 0.3.
            X1IGhEcOlV.vPer = Convert.ToSingle(uZxbpt7845.Value) / Convert.ToSingle(uZxbpt7845.Maximum);
            RefreshPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mnuAddImages_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem;
            Int32 mode;
            String[] parts;
            if (KDbbyJF0kt.Items.Count < 1)
            {
                qadg96t4f("没有可添加的图片");
                return;
            }
            menuItem = (ToolStripMenuItem)sender;
            mode = Convert.ToInt32(menuItem.Tag);
            // Tag 2 replaces the list; any other tag appends.
            if (mode == 2)
            {
                sdBG573xXa.Items.Clear();
            }
            foreach (ListViewItem item in KDbbyJF0kt.Items)
            {
                parts = ((String)item.Tag).Split(new char[] { ',' });
                // Only tags with exactly one comma are taken; the part before it becomes the item
                // text.
                if (parts.Length != 2)
                {
                    continue;
                }
                sdBG573xXa.Items.Add(new ListViewItem(parts[0]));
            }
            lxXGVhPrQ1.Text = sdBG573xXa.Items.Count.ToString();
            qadg96t4f("添加完成");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numSizeMm_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown num;
            Int32 tag;
            Single widthPx, heightPx;
            String msg;
            if (EReGvQKTf8)
            {
                return;
            }
            num = (NumericUpDown)sender;
            tag = Convert.ToInt32(num.Tag);
            // Millimetres to pixels at the set dpi, e.g. 35 mm at 300 dpi is 35 / 25.4 * 300 =
            // 413.4, rounded to 413.
            widthPx = Convert.ToSingle(KJ6bj78KRM.Value) / 25.4f * X1IGhEcOlV.dpi;
            heightPx = Convert.ToSingle(Frgba6q6jn.Value) / 25.4f * X1IGhEcOlV.dpi;
            // Raised while the pixel boxes are written so that handlers fired by those changes
            // return early instead of recomputing or refreshing mid-update.
            EReGvQKTf8 = true;
            try
            {
                // Setting a Value outside the control's range throws, which the catch below
                // reports as a size error.
                vcmbGNyeB3.Value = Convert.ToDecimal(Math.Round(widthPx));
                mJhbSxorET.Value = Convert.ToDecimal(Math.Round(heightPx));
                X1IGhEcOlV.outSizeW = Convert.ToInt32(vcmbGNyeB3.Value);
                X1IGhEcOlV.outSizeH = Convert.ToInt32(mJhbSxorET.Value);
            }
            catch (Exception)
            {
                if (tag == 1)
                {
                    KJ6bj78KRM.Focus();
                }
                else
                {
                    Frgba6q6jn.Focus();
                }
                qadg96t4f("尺寸设置错误");
                // The flag must be cleared on this path too, or every guarded handler would keep
                // returning early.
                EReGvQKTf8 = false;
                return;
            }
            EReGvQKTf8 = false;
            // Pushed only after the flag is cleared and both output sizes are stored; a "fail"
            // reply leaves the preview as it was.
            msg = Sd2GF6moe3.SetOutPar(X1IGhEcOlV);
            if (msg == "fail")
            {
                qadg96t4f(msg);
                return;
            }
            RefreshPreview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void swAutoManual_Changed(object sender, EventArgs e)
        {
            String path;
            Bitmap bitmap;
            if (EReGvQKTf8)
            {
                return;
            }
            if (sdBG573xXa.SelectedItems.Count < 1)
            {
                return;
            }
            path = (String)(sdBG573xXa.SelectedItems[0].Tag);
            bitmap = DMClQpe3H(path) as Bitmap;
            if (Ta6wzjpXru.Checked)
            {
                DetectFaceInBitmap(bitmap, g3FbuyyTwq.Size);
            }
            else
            {
                RkAKOYgUY(bitmap);
            }
        }
    }
}
