using System;
using System.Windows.Forms;
using Models;

namespace PicNumber
{
	public partial class frmMain : Form
	{
		private void LoadParams(ColorAdjPar par)
		{
			fncgeppRSa.Text = par.Brightness.ToString();
			JUwgUfyiJx.Text = par.ContrastUi.ToString();
			XaLgy7j6nJ.Text = par.HueDelta.ToString();
			w5DgcdACgx.Text = par.SaturationScaleUi.ToString();
			eScgNWWD6u.Value = par.Brightness;
			CrpgEaNSZ2.Value = par.ContrastUi;
			bKtgQw9wDA.Value = par.HueDelta;
			Thbg298G6u.Value = par.SaturationScaleUi;
			// Checks the midtone button so it matches the index 1 balance shown below.
			OU7gl8tSGM.Checked = true;
			decimal value = Convert.ToDecimal(par.AutoAdjValue);
			// NumericUpDown throws when Value is outside Minimum..Maximum, so AutoAdjValue is clamped
			// first; the parameters then keep the level the box shows.
			C9bw96RNo6.Value = Math.Max(C9bw96RNo6.Minimum, Math.Min(C9bw96RNo6.Maximum, value));
			par.AutoAdjValue = (int)C9bw96RNo6.Value;
			ShowBalance(1, par);
			TlkwCEbL95.Checked = par.IsAutoBrightLever;
			bool flag = par.IsAutoBrightLever;
			if (flag)
			{
				VfUgrU5WQU.Enabled = false;
				cKZguQ9yqi.Enabled = false;
				h1Tgqiphvh.Enabled = false;
			}
			xTAISejoeg.Checked = outPar.IsUseBeauty;
			UsLIGBggVw.Value = Math.Max(UsLIGBggVw.Min, Math.Min(UsLIGBggVw.Max, outPar.BeautyValue));
			sArIblqxk7.Text = outPar.BeautyValue.ToString();
		}

		private void ShowBalance(int index, ColorAdjPar par)
		{
			// Saves the previous isUpdating so a nested call does not clear a guard that its
			// caller set; trNofit_ValueChanged ignores slider changes while the flag is set.
			bool busy = isUpdating;
			isUpdating = true;
			// Index 0 shows shadows and 1 shows midtones. Any other value shows highlights.
			switch (index)
			{
			case 0:
				V6wg0HL3IG.Text = par.CdlMagentaGreen.ToString();
				cyeg55qTda.Text = par.CdlCyanRed.ToString();
				qsHgkt7eWe.Text = par.CdlYellowBlue.ToString();
				ra4gjOL1Ms.Value = par.CdlMagentaGreen;
				j9tg78NuXm.Value = par.CdlCyanRed;
				oIdgajXjUG.Value = par.CdlYellowBlue;
				break;
			case 1:
				V6wg0HL3IG.Text = par.CdmMagentaGreen.ToString();
				cyeg55qTda.Text = par.CdmCyanRed.ToString();
				qsHgkt7eWe.Text = par.CdmYellowBlue.ToString();
				ra4gjOL1Ms.Value = par.CdmMagentaGreen;
				j9tg78NuXm.Value = par.CdmCyanRed;
				oIdgajXjUG.Value = par.CdmYellowBlue;
				break;
			default:
				V6wg0HL3IG.Text = par.CdhMagentaGreen.ToString();
				cyeg55qTda.Text = par.CdhCyanRed.ToString();
				qsHgkt7eWe.Text = par.CdhYellowBlue.ToString();
				ra4gjOL1Ms.Value = par.CdhMagentaGreen;
				j9tg78NuXm.Value = par.CdhCyanRed;
				oIdgajXjUG.Value = par.CdhYellowBlue;
				break;
			}
			// Only the call that raised the flag clears it.
			if (!busy)
			{
				isUpdating = false;
			}
		}

		private void txtParam_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only Enter commits a typed value.
			if (e.KeyChar != '\r')
			{
				return;
			}
			TextBox textBox = sender as TextBox;
			int val = 0;
			// Non-integer text leaves par unchanged and returns focus to the box so it can be
			// corrected.
			if (!int.TryParse(textBox.Text, out val))
			{
				ShowMessage((string)K2c15BlBHIBDJKNUNa(4066));
				textBox.Focus();
				return;
			}
			ColorAdjPar par = outPar.AdjPar;
			// Tag picks the field: 1 brightness, 2 contrast, 3 hue, anything else saturation. A
			// null Tag converts to 0, so it edits saturation.
			switch (Convert.ToInt32(textBox.Tag))
			{
			case 1:
				// Brightness is clamped to -150..150, so typing 200 stores 150 and the box is
				// rewritten to match.
				if (val > 150)
				{
					val = 150;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4170);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4180));
				}
				if (val < -150)
				{
					val = -150;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4236);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4180));
				}
				par.Brightness = val;
				// The flag marks the slider update as coming from code, not from the user.
				isUpdating = true;
				eScgNWWD6u.Value = val;
				isUpdating = false;
				break;
			case 2:
				if (val > 100)
				{
					val = 100;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4088);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4248));
				}
				if (val < -100)
				{
					val = -100;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4158);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4248));
				}
				par.ContrastUi = val;
				isUpdating = true;
				CrpgEaNSZ2.Value = val;
				isUpdating = false;
				break;
			case 3:
				if (val > 180)
				{
					val = 180;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4306);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4316));
				}
				if (val < -180)
				{
					val = -180;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4372);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4316));
				}
				par.HueDelta = val;
				isUpdating = true;
				bKtgQw9wDA.Value = val;
				isUpdating = false;
				break;
			default:
				if (val > 100)
				{
					val = 100;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4088);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4384));
				}
				if (val < -100)
				{
					val = -100;
					textBox.Text = (string)K2c15BlBHIBDJKNUNa(4158);
					ShowMessage((string)K2c15BlBHIBDJKNUNa(4384));
				}
				par.SaturationScaleUi = val;
				isUpdating = true;
				Thbg298G6u.Value = val;
				isUpdating = false;
				break;
			}
			RefreshPreview();
		}

		private void rbTone_CheckedChanged(object sender, EventArgs e)
		{
			// Stays -1 when no tone button is checked, and then the balance is not redrawn.
			int idx = -1;
			if (qVrg4FyIyk.Checked)
			{
				idx = 0;
			}
			else if (OU7gl8tSGM.Checked)
			{
				idx = 1;
			}
			else if (KfZgZ2Bb12.Checked)
			{
				idx = 2;
			}
			if (idx != -1)
			{
				ShowBalance(idx, outPar.AdjPar);
			}
		}

		private void cbEffective_CheckedChanged(object sender, EventArgs e)
		{
			outPar.AdjPar.IsCdKeepLight = fQvgiQnQnM.Checked;
			RefreshPreview();
		}

		private void cbIsAdj_CheckedChanged(object sender, EventArgs e)
		{
			bool enabled = OptionChk5.Checked;
			TlkwCEbL95.Enabled = enabled;
			VfUgrU5WQU.Enabled = enabled;
			cKZguQ9yqi.Enabled = enabled;
			h1Tgqiphvh.Enabled = enabled;
			outPar.IsUseColorAdj = OptionChk5.Checked;
			// Runs after the enable step, so auto mode keeps h1Tgqiphvh disabled even when
			// adjustment is on.
			if (TlkwCEbL95.Checked)
			{
				h1Tgqiphvh.Enabled = false;
			}
			RefreshPreview();
		}

		private void cbIsOp_CheckedChanged(object sender, EventArgs e)
		{
			outPar.IsUseBeauty = xTAISejoeg.Checked;
			bool enabled = xTAISejoeg.Checked;
			sArIblqxk7.Enabled = enabled;
			UsLIGBggVw.Enabled = enabled;
			RefreshPreview();
		}

		private void trNofit_ValueChanged(object sender, EventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			int val = UsLIGBggVw.Value;
			// The stored BeautyValue is kept within 0..100.
			if (val < 0)
			{
				val = 0;
			}
			if (val > 100)
			{
				val = 100;
			}
			outPar.BeautyValue = val;
			sArIblqxk7.Text = val.ToString();
			RefreshPreview();
		}
	}
}
