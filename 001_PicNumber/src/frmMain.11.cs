using System;
using System.Windows.Forms;
using Models;

namespace PicNumber
{
	public partial class frmMain : Form
	{
		private void LoadParams(ColorAdjPar par)
		{
			fncgeppRSa.Text = par.nBright.ToString();
			JUwgUfyiJx.Text = par.nContrast.ToString();
			XaLgy7j6nJ.Text = par.nHue.ToString();
			w5DgcdACgx.Text = par.nSaturation.ToString();
			eScgNWWD6u.Val = par.nBright;
			CrpgEaNSZ2.Val = par.nContrast;
			bKtgQw9wDA.Val = par.nHue;
			Thbg298G6u.Val = par.nSaturation;
			// Checks the midtone button so it matches the index 1 balance shown below.
			OU7gl8tSGM.Checked = true;
			decimal value = Convert.ToDecimal(par.nPixel);
			// NumericUpDown throws when Value is outside Minimum..Maximum, so nPixel is clamped
			// first.
			C9bw96RNo6.Value = Math.Max(C9bw96RNo6.Minimum, Math.Min(C9bw96RNo6.Maximum, value));
			ShowBalance(1, par);
			TlkwCEbL95.Checked = par.bIsAuto;
			bool flag = par.bIsAuto;
			if (flag)
			{
				VfUgrU5WQU.Enabled = false;
				cKZguQ9yqi.Enabled = false;
				h1Tgqiphvh.Enabled = false;
			}
			xTAISejoeg.Checked = X1IGhEcOlV.bIsOptimize;
			UsLIGBggVw.Val = Math.Max(UsLIGBggVw.Min, Math.Min(UsLIGBggVw.Max, X1IGhEcOlV.nNofit));
			sArIblqxk7.Text = X1IGhEcOlV.nNofit.ToString();
		}

		private void ShowBalance(int index, ColorAdjPar par)
		{
			// Saves the previous EReGvQKTf8 so a nested call does not clear a guard that its
			// caller set; trNofit_ValueChanged ignores slider changes while the flag is set.
			bool busy = EReGvQKTf8;
			EReGvQKTf8 = true;
			// Index 0 shows shadows and 1 shows midtones. Any other value shows highlights.
			switch (index)
			{
			case 0:
				V6wg0HL3IG.Text = par.nShadowR.ToString();
				cyeg55qTda.Text = par.nShadowG.ToString();
				qsHgkt7eWe.Text = par.nShadowB.ToString();
				ra4gjOL1Ms.Val = par.nShadowR;
				j9tg78NuXm.Val = par.nShadowG;
				oIdgajXjUG.Val = par.nShadowB;
				break;
			case 1:
				V6wg0HL3IG.Text = par.nMidtoneR.ToString();
				cyeg55qTda.Text = par.nMidtoneG.ToString();
				qsHgkt7eWe.Text = par.nMidtoneB.ToString();
				ra4gjOL1Ms.Val = par.nMidtoneR;
				j9tg78NuXm.Val = par.nMidtoneG;
				oIdgajXjUG.Val = par.nMidtoneB;
				break;
			default:
				V6wg0HL3IG.Text = par.nHighlightR.ToString();
				cyeg55qTda.Text = par.nHighlightG.ToString();
				qsHgkt7eWe.Text = par.nHighlightB.ToString();
				ra4gjOL1Ms.Val = par.nHighlightR;
				j9tg78NuXm.Val = par.nHighlightG;
				oIdgajXjUG.Val = par.nHighlightB;
				break;
			}
			// Only the call that raised the flag clears it.
			if (!busy)
			{
				EReGvQKTf8 = false;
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
			ColorAdjPar par = X1IGhEcOlV.ColorPar;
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
				par.nBright = val;
				// The flag marks the slider update as coming from code, not from the user.
				EReGvQKTf8 = true;
				eScgNWWD6u.Val = val;
				EReGvQKTf8 = false;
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
				par.nContrast = val;
				EReGvQKTf8 = true;
				CrpgEaNSZ2.Val = val;
				EReGvQKTf8 = false;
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
				par.nHue = val;
				EReGvQKTf8 = true;
				bKtgQw9wDA.Val = val;
				EReGvQKTf8 = false;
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
				par.nSaturation = val;
				EReGvQKTf8 = true;
				Thbg298G6u.Val = val;
				EReGvQKTf8 = false;
				break;
			}
			UpdatePreview();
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
				ShowBalance(idx, X1IGhEcOlV.ColorPar);
			}
		}

		private void cbEffective_CheckedChanged(object sender, EventArgs e)
		{
			X1IGhEcOlV.ColorPar.bIsEffective = fQvgiQnQnM.Checked;
			UpdatePreview();
		}

		private void cbIsAdj_CheckedChanged(object sender, EventArgs e)
		{
			bool enabled = ajOgTR5x9T.Checked;
			TlkwCEbL95.Enabled = enabled;
			VfUgrU5WQU.Enabled = enabled;
			cKZguQ9yqi.Enabled = enabled;
			h1Tgqiphvh.Enabled = enabled;
			X1IGhEcOlV.bIsAdjust = ajOgTR5x9T.Checked;
			// Runs after the enable step, so auto mode keeps h1Tgqiphvh disabled even when
			// adjustment is on.
			if (TlkwCEbL95.Checked)
			{
				h1Tgqiphvh.Enabled = false;
			}
			UpdatePreview();
		}

		private void cbIsOp_CheckedChanged(object sender, EventArgs e)
		{
			X1IGhEcOlV.bIsOptimize = xTAISejoeg.Checked;
			bool enabled = xTAISejoeg.Checked;
			sArIblqxk7.Enabled = enabled;
			UsLIGBggVw.Enabled = enabled;
			UpdatePreview();
		}

		private void trNofit_ValueChanged(object sender, EventArgs e)
		{
			if (EReGvQKTf8)
			{
				return;
			}
			int val = UsLIGBggVw.Val;
			// The stored nNofit is kept within 0..100.
			if (val < 0)
			{
				val = 0;
			}
			if (val > 100)
			{
				val = 100;
			}
			X1IGhEcOlV.nNofit = val;
			sArIblqxk7.Text = val.ToString();
			UpdatePreview();
		}
	}
}
