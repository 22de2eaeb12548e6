/*
 * Saves the preview image currently shown in pbResult to a path built by OutPathHelper, using the
 * settings in the form's controls and in outPar. The save first checks the file list, the preview
 * and the cut result. It then sizes or lays out the bitmap, sets its DPI and picks the encoder. In
 * JPEG auto-size mode, SearchQuality lowers the quality until the file fits a KB limit. The shape
 * and ellipse handlers write into outPar and redraw the preview. The file also holds a bytewise
 * XOR string transform and a two-address ReadEprom read with fallback.
 */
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
		private void SaveCurrent_Click(object e, EventArgs m)
		{
			// Arguments are saved before any check, so they persist even when the save then stops
			// early.
			this.SaveArgs(this.parXmlPath);
			if (this.lvFileList.Items.Count < 1)
			{
				this.ShowStatus("没有图片");
				return;
			}
			if (this.pbResult.Image == null)
			{
				this.ShowStatus("没有图片");
				return;
			}
			OutPathHelper outPathHelper = this.FilLoadInfo();
			if (outPathHelper == null)
			{
				return;
			}
			if (this.lastImgResult.resultInfor != "")
			{
				this.ShowStatus("切图过程出错");
				return;
			}
			bool keepSourceExt = outPathHelper.OutMode == 3 || this.cboOutExt.Text == "原格式";
			long quality = 100L;
			// numMaxMemory is in KB, so a value of 200 gives a limit of 204800 bytes.
			long sizeLimit = Convert.ToInt64(this.numMaxMemory.Value) * 1024L;
			// Index 9 selects auto-size; any other index is mapped to a fixed quality by
			// getQuality.
			bool autoSize = this.cboCompression.SelectedIndex == 9;
			if (!autoSize)
			{
				quality = this.getQuality(this.cboCompression.SelectedIndex);
			}
			this.ReleaseEncoder();
			this.ep = new EncoderParameter(frmMain.myEncoder, quality);
			this.eps = new EncoderParameters(1);
			this.eps.Param[0] = this.ep;
			Size size = new Size(Convert.ToInt32(this.WidthVal.Value), Convert.ToInt32(this.HeightVal.Value));
			// Substring(1) drops the leading dot, so ExtName is expected to start with one.
			if (!this.UpImgCodeInforByExtName(outPathHelper.ExtName.Substring(1)))
			{
				this.ShowStatus("扩展名有误");
				this.cboOutExt.Focus();
				return;
			}
			if (this.lvFileList.SelectedItems.Count < 1)
			{
				this.ShowStatus("至少需要勾选一个切图");
				this.lvFileList.Focus();
				return;
			}
			string strFileName = this.lvFileList.SelectedItems[0].Text;
			Bitmap bitmap = new Bitmap(this.pbResult.Image, size);
			// Any layout above index 0 rebuilds the image from the unscaled preview via GetBitmap,
			// replacing the resized bitmap, which is disposed first.
			if (this.cboLayout.SelectedIndex > 0)
			{
				if (!this.verifWrong(this.cboLayout.SelectedIndex))
				{
					bitmap.Dispose();
					return;
				}
				Bitmap shapedBitmap = this.GetBitmap(this.pbResult.Image, this.cboLayout.SelectedIndex, this.outPar.dpi, (float)Convert.ToDouble(this.numGapW.Value), (float)Convert.ToDouble(this.numGapH.Value));
				bitmap.Dispose();
				bitmap = shapedBitmap;
			}
			bitmap.SetResolution(this.outPar.dpi, this.outPar.dpi);
			if (keepSourceExt)
			{
				string extName = Path.GetExtension(strFileName).TrimStart('.').ToLower();
				// The per-file extension is adopted only when its codec lookup succeeds; otherwise
				// the configured extension stays.
				if (extName != this.extNameNow)
				{
					if (this.UpImgCodeInforByExtName(extName))
						outPathHelper.ExtName = "." + extName;
				}
			}
			string text = outPathHelper.GetNewOutPath(strFileName);
			// Only JPEG gets the size search; other formats keep the eps built above.
			if (autoSize && this.ici.MimeType == "image/jpeg")
			{
				quality = this.SearchQuality(bitmap, this.ici, sizeLimit);
				// SearchQuality returns 15 both when no quality fits and when only 15 fits, so
				// both cases are rejected.
				if (quality <= 15L)
				{
					this.ShowStatus("图片大小需要大于15KB");
					this.numMaxMemory.Focus();
					bitmap.Dispose();
					return;
				}
				this.ReleaseEncoder();
				this.ep = new EncoderParameter(frmMain.myEncoder, quality);
				this.eps = new EncoderParameters(1);
				this.eps.Param[0] = this.ep;
			}
			try
			{
				bitmap.Save(text, this.ici, this.eps);
			}
			catch (Exception)
			{
				// Any save exception is reported with this one directory message.
				this.ShowStatus("请检查图片的保存目录是否存在");
				bitmap.Dispose();
				return;
			}
			bitmap.Dispose();
			this.ShowStatus("全部保存完成");
			if (!this.noSaveRunTime)
			{
				new Secret().SaveLastRunTime();
			}
		}

		/// <summary>
		/// Binary search over quality 15–100 for the highest value whose encoded size stays within
		/// sizeLimit. It assumes size grows with quality. For example, the first probe is 57: if it
		/// fits, low becomes 58, else high becomes 56. About seven encodes follow.
		/// </summary>
		private long SearchQuality(Bitmap bitmap, ImageCodecInfo codecInfo, long sizeLimit)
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
					encoderParameters.Param[0] = new EncoderParameter(frmMain.myEncoder, mid);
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

		private void Shape_CheckedChanged(object e, EventArgs m)
		{
			bool isChecked = this.IsEllipseBtn.Checked;
			this.EllipDisVal.Enabled = isChecked;
			this.outPar.IsEllipse = isChecked;
			this.outPar.IsSmooth = this.chkSmooth.Checked;
			this.RefreshPreview();
		}

		private void EllipDisVal_ValueChanged(object e, EventArgs m)
		{
			// Skips writes while isUpdating is set.
			if (this.isUpdating)
			{
				return;
			}
			this.outPar.EllipEmergenceDis = Convert.ToInt32(this.EllipDisVal.Value);
			this.RefreshPreview();
		}

		private void btnDefaultPar_Click(object e, EventArgs m)
		{
			this.LoadArgs(this.parXmlPath);
			this.RefreshPreview();
		}

		/// <summary>
		/// XORs each byte of the Encoding.Default form with 138; the same call applied twice
		/// restores the bytes.
		/// </summary>
		private string G1AnvVAgH(string inputName)
		{
			byte[] array = Encoding.Default.GetBytes(inputName);
			for (int i = 0; i < array.Length; i++)
			{
				array[i] ^= 138;
			}
			return Encoding.Default.GetString(array);
		}

		/// <summary>
		/// Reads 200 bytes at address 50 and retries at 14050 on a non-zero code or empty text. It
		/// returns "" on success, or the code and its message if the retry fails.
		/// </summary>
		private string K8VBoTsTA(string inputStr, ref string strtsgx)
		{
			byte[] array = new byte[200];
			int num = this.d8Ord.ReadEprom(array, 50u, 200u, this.PlpG61FUHX, this.wgeGXpkJVO, inputStr);
			strtsgx = Encoding.Default.GetString(array);
			if (num != 0 || strtsgx == string.Empty)
			{
				array = new byte[200];
				num = this.d8Ord.ReadEprom(array, 14050u, 200u, this.PlpG61FUHX, this.wgeGXpkJVO, inputStr);
				if (num != 0)
				{
					return "错误码:" + num.ToString() + this.d8Ord.GetErrStrByCode(num);
				}
				strtsgx = Encoding.Default.GetString(array);
			}
			return "";
		}
	}
}
