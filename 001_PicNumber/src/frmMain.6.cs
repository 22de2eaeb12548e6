using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Common;
using Models;
using OpenCvOp;

namespace PicNumber
{
	public partial class frmMain : Form
	{
		private void OZDRfCSSg(object e, EventArgs m)
		{
			this.gOeuhXoc0(this.XtuGoLmtJ2);
			if (this.sdBG573xXa.Items.Count < 1)
			{
				this.qadg96t4f("没有图片");
				return;
			}
			if (this.PUHbel8xaQ.Image == null)
			{
				this.qadg96t4f("没有图片");
				return;
			}
			OutPathHelper outPathHelper = this.t61FPPMjW();
			if (outPathHelper == null)
			{
				return;
			}
			if (this.zOBGrpucZK.ErrMsg != "")
			{
				this.qadg96t4f("切图过程出错");
				return;
			}
			// When set, the output keeps the source file's extension instead of the chosen one.
			bool flag = outPathHelper.OutType == 3 || this.F7kbX3nrCU.Text == "不保存";
			long quality = 100L;
			// The control value is in KB, so 200 gives 204800 bytes.
			long sizeLimit = Convert.ToInt64(this.CVAwsKn6A6.Value) * 1024L;
			// Index 9 means search for a quality from the size limit. Other indexes map to a fixed
			// quality.
			bool autoSize = this.mHPwt2G3Ln.SelectedIndex == 9;
			if (!autoSize)
			{
				quality = this.zv04fsvWm(this.mHPwt2G3Ln.SelectedIndex);
			}
			this.fOBIaRifq();
			this.fghGNK4jeW = new EncoderParameter(frmMain.sAEGE1jWNk, quality);
			this.Hg0G2fklbd = new EncoderParameters(1);
			this.Hg0G2fklbd.Param[0] = this.fghGNK4jeW;
			Size size = new Size(Convert.ToInt32(this.vcmbGNyeB3.Value), Convert.ToInt32(this.mJhbSxorET.Value));
			if (!this.UpImgCodeInforByExtName(outPathHelper.strExtName.Substring(1)))
			{
				this.qadg96t4f("扩展名有误");
				this.F7kbX3nrCU.Focus();
				return;
			}
			if (this.sdBG573xXa.SelectedItems.Count < 1)
			{
				this.qadg96t4f("至少需要勾选一个切图");
				this.sdBG573xXa.Focus();
				return;
			}
			string strFileName = this.sdBG573xXa.SelectedItems[0].Text;
			Bitmap bitmap = new Bitmap(this.PUHbel8xaQ.Image, size);
			if (this.fvbwRZ6hmt.SelectedIndex > 0)
			{
				if (!this.cGkSxnxG5d(this.fvbwRZ6hmt.SelectedIndex))
				{
					return;
				}
				// The shaped bitmap is built from the original image, not the resized copy. The
				// copy is disposed before it is replaced.
				Bitmap shapedBitmap = this.HWySA1kItd(this.PUHbel8xaQ.Image, this.fvbwRZ6hmt.SelectedIndex, this.X1IGhEcOlV.dpi, (float)Convert.ToDouble(this.EnSwLFrbkC.Value), (float)Convert.ToDouble(this.LJlwxXYXK3.Value));
				bitmap.Dispose();
				bitmap = shapedBitmap;
			}
			// Set after shaping, so the resolution lands on the bitmap that is saved.
			bitmap.SetResolution(this.X1IGhEcOlV.dpi, this.X1IGhEcOlV.dpi);
			string text = outPathHelper.GetOutPath(strFileName);
			if (flag)
			{
				string extName = strFileName.Substring(strFileName.Length - 3).ToLower();
				if (extName != this.eAOGkEqf7B)
				{
					this.UpImgCodeInforByExtName(extName);
					outPathHelper.strExtName = "." + extName;
				}
			}
			if (autoSize && outPathHelper.strExtName == "Jpeg")
			{
				quality = this.mQeftiIWZ(bitmap, this.f20GQHEblq, sizeLimit);
				if (quality <= 15L)
				{
					this.qadg96t4f("图片大小需要大于15KB");
					this.CVAwsKn6A6.Focus();
					return;
				}
				// The encoder parameters are rebuilt so the save uses the searched quality.
				this.fOBIaRifq();
				this.fghGNK4jeW = new EncoderParameter(frmMain.sAEGE1jWNk, quality);
				this.Hg0G2fklbd = new EncoderParameters(1);
				this.Hg0G2fklbd.Param[0] = this.fghGNK4jeW;
			}
			try
			{
				bitmap.Save(text, this.f20GQHEblq, this.Hg0G2fklbd);
			}
			catch (Exception)
			{
				this.qadg96t4f("请检查图片的保存目录是否存在");
				return;
			}
			this.qadg96t4f("全部保存完成");
			if (!this.A5PGWv9Oui)
			{
				new Secret().ShowDialog();
			}
		}

		/// <summary>
		/// Binary search for the highest JPEG quality in 15..100 whose encoding fits sizeLimit.
		/// Each step re-encodes into memory, so there are about seven encodes, with the first at
		/// (15+100)/2 = 57. If even 15 is too large, 15 is returned, which the caller treats as
		/// failure.
		/// </summary>
		private long mQeftiIWZ(Bitmap bitmap, ImageCodecInfo codecInfo, long sizeLimit)
		{
			long low = 15L;
			long high = 100L;
			long result = low;
			while (low <= high)
			{
				long mid = (low + high) / 2L;
				using (MemoryStream memoryStream = new MemoryStream())
				{
					EncoderParameters encoderParameters = new EncoderParameters(1);
					encoderParameters.Param[0] = new EncoderParameter(frmMain.sAEGE1jWNk, mid);
					bitmap.Save(memoryStream, codecInfo, encoderParameters);
					if (memoryStream.Length <= sizeLimit)
					{
						result = mid;
						low = mid + 1L;
					}
					else
					{
						high = mid - 1L;
					}
				}
			}
			return result;
		}

		private void renLJwc0L(object e, EventArgs m)
		{
			bool isChecked = this.X0YbL0nfli.Checked;
			this.eJPbfYOoqE.Enabled = isChecked;
			this.X1IGhEcOlV.IsEllipse = isChecked;
			this.X1IGhEcOlV.IsSmooth = this.isKbB38eDU.Checked;
			this.l7b7FN46d();
		}

		private void Cjax2HvTH(object e, EventArgs m)
		{
			if (this.EReGvQKTf8)
			{
				return;
			}
			this.X1IGhEcOlV.EllipEmergenceDis = Convert.ToInt32(this.eJPbfYOoqE.Value);
			this.l7b7FN46d();
		}

		private void dZjd9wsgy(object e, EventArgs m)
		{
			this.aDXevpYy7(this.XtuGoLmtJ2);
		}

		private string G1AnvVAgH(string inputName)
		{
			// XOR with the same constant undoes itself, so one call encodes and a second restores
			// the input, as long as Encoding.Default round-trips the bytes.
			byte[] array = Encoding.Default.GetBytes(inputName);
			for (int i = 0; i < array.Length; i++)
			{
				array[i] ^= 138;
			}
			return Encoding.Default.GetString(array);
		}

		private string K8VBoTsTA(string inputStr, ref string strtsgx)
		{
			byte[] array = new byte[200];
			// Tries the 50u request first and falls back to 14050u when it returns non-zero or an
			// empty string. strtsgx receives the text. Returns "" on success, otherwise the error
			// code and its message.
			int num = this.bODGSuWPwO.GetResult(array, 50u, 200u, this.PlpG61FUHX, this.wgeGXpkJVO, inputStr);
			strtsgx = Encoding.Default.GetString(array);
			if (num != 0 || strtsgx == string.Empty)
			{
				array = new byte[200];
				num = this.bODGSuWPwO.GetResult(array, 14050u, 200u, this.PlpG61FUHX, this.wgeGXpkJVO, inputStr);
				if (num != 0)
				{
					return "错误码:" + num.ToString() + this.bODGSuWPwO.GetErrorMessage(num);
				}
				strtsgx = Encoding.Default.GetString(array);
			}
			return "";
		}
	}
}
