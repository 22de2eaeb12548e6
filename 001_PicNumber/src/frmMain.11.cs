/*
 * Binds the form's colour-adjustment controls to the output parameters held in outPar. LoadParams
 * copies a ColorAdjPar into the text boxes and sliders. The tone radio buttons pick which of three
 * colour-balance sets ShowBalance shows. Enter in a parameter box, or a change to a check box or
 * the beauty slider, writes into outPar and then calls RefreshPreview. The shared isUpdating flag
 * marks writes that come from code, so that slider handlers ignore them.
 */
using System;
using System.Windows.Forms;
using Models;

namespace PicNumber
{
	public partial class frmMain : Form
	{
		private void LoadParams(ColorAdjPar par)
		{
			// Each parameter is written to its text box and then to its slider; the colour-balance
			// fields are left to ShowBalance.
			txtBrightness.Text = par.Brightness.ToString();
			txtContrast.Text = par.ContrastUi.ToString();
			txtHue.Text = par.HueDelta.ToString();
			txtSaturation.Text = par.SaturationScaleUi.ToString();
			barBrightness.Value = par.Brightness;
			barContrast.Value = par.ContrastUi;
			barHue.Value = par.HueDelta;
			barSaturation.Value = par.SaturationScaleUi;
			// Midtones is selected here to match the ShowBalance(1, ...) call below, which fills
			// the balance controls from the Cdm fields.
			rbMidtones.Checked = true;
			decimal value = Convert.ToDecimal(par.AutoAdjValue);
			// NumericUpDown throws when Value is outside Minimum..Maximum, so AutoAdjValue is clamped
			// first; the parameters then keep the level the box shows.
			numAutoAdjust.Value = Math.Max(numAutoAdjust.Minimum, Math.Min(numAutoAdjust.Maximum, value));
			par.AutoAdjValue = (int)numAutoAdjust.Value;
			ShowBalance(1, par);
			chkAutoAdjust.Checked = par.IsAutoBrightLever;
			// With auto adjustment on, the tone, balance and adjust panels are disabled; with it
			// off, this method leaves their Enabled state as it is.
			bool flag = par.IsAutoBrightLever;
			if (flag)
			{
				pnlTone.Enabled = false;
				pnlBalance.Enabled = false;
				pnlAdjust.Enabled = false;
			}
			chkBeauty.Checked = outPar.IsUseBeauty;
			// The slider value is clamped to the slider's own Min..Max, while the text box shows
			// BeautyValue as stored.
			barBeauty.Value = Math.Max(barBeauty.Min, Math.Min(barBeauty.Max, outPar.BeautyValue));
			txtBeauty.Text = outPar.BeautyValue.ToString();
		}

		private void ShowBalance(int index, ColorAdjPar par)
		{
			// Saves the previous isUpdating so a nested call does not clear a guard that its
			// caller set; barBeauty_ValueChanged ignores slider changes while the flag is set.
			bool busy = isUpdating;
			isUpdating = true;
			// Index 0 shows the Cdl set and 1 shows the Cdm set, matching the shadows and midtones
			// buttons; any other index, including 2 for highlights, shows the Cdh set.
			switch (index)
			{
			case 0:
				txtMagentaGreen.Text = par.CdlMagentaGreen.ToString();
				txtCyanRed.Text = par.CdlCyanRed.ToString();
				txtYellowBlue.Text = par.CdlYellowBlue.ToString();
				barMagentaGreen.Value = par.CdlMagentaGreen;
				barCyanRed.Value = par.CdlCyanRed;
				barYellowBlue.Value = par.CdlYellowBlue;
				break;
			case 1:
				txtMagentaGreen.Text = par.CdmMagentaGreen.ToString();
				txtCyanRed.Text = par.CdmCyanRed.ToString();
				txtYellowBlue.Text = par.CdmYellowBlue.ToString();
				barMagentaGreen.Value = par.CdmMagentaGreen;
				barCyanRed.Value = par.CdmCyanRed;
				barYellowBlue.Value = par.CdmYellowBlue;
				break;
			default:
				txtMagentaGreen.Text = par.CdhMagentaGreen.ToString();
				txtCyanRed.Text = par.CdhCyanRed.ToString();
				txtYellowBlue.Text = par.CdhYellowBlue.ToString();
				barMagentaGreen.Value = par.CdhMagentaGreen;
				barCyanRed.Value = par.CdhCyanRed;
				barYellowBlue.Value = par.CdhYellowBlue;
				break;
			}
			if (!busy)
			{
				isUpdating = false;
			}
		}

		private void txtParam_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only Enter commits a value, so typing does not change the parameters until the user
			// confirms.
			if (e.KeyChar != '\r')
			{
				return;
			}
			TextBox textBox = sender as TextBox;
			int val = 0;
			// On a parse failure the message is shown, focus goes back to the box and no parameter
			// changes.
			if (!int.TryParse(textBox.Text, out val))
			{
				ShowMessage((string)K2c15BlBHIBDJKNUNa(4066));
				textBox.Focus();
				return;
			}
			ColorAdjPar par = outPar.AdjPar;
			// The box's Tag picks the parameter: 1 is brightness (±150), 2 contrast (±100), 3 hue
			// (±180), and anything else saturation (±100). Convert.ToInt32 turns a null Tag into
			// 0, which lands in saturation.
			switch (Convert.ToInt32(textBox.Tag))
			{
			case 1:
				// Example: typing 200 into the brightness box sets val to 150, replaces the text,
				// shows a message, and stores 150 in both Brightness and the slider.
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
				// isUpdating is raised around the slider write so that a slider handler checking
				// the flag does not treat this as a user change.
				isUpdating = true;
				barBrightness.Value = val;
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
				barContrast.Value = val;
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
				barHue.Value = val;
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
				barSaturation.Value = val;
				isUpdating = false;
				break;
			}
			RefreshPreview();
		}

		private void rbTone_CheckedChanged(object sender, EventArgs e)
		{
			// This handler runs for the button being unchecked as well as the one being checked;
			// idx stays -1 only when no tone is checked, and then the balance controls are left as
			// they are.
			int idx = -1;
			if (rbShadows.Checked)
			{
				idx = 0;
			}
			else if (rbMidtones.Checked)
			{
				idx = 1;
			}
			else if (rbHighlights.Checked)
			{
				idx = 2;
			}
			if (idx != -1)
			{
				ShowBalance(idx, outPar.AdjPar);
			}
		}

		private void chkKeepLight_CheckedChanged(object sender, EventArgs e)
		{
			outPar.AdjPar.IsCdKeepLight = chkKeepLight.Checked;
			RefreshPreview();
		}

		private void cbIsAdj_CheckedChanged(object sender, EventArgs e)
		{
			// One check box turns auto adjust and all three panels on or off together.
			bool enabled = chkColorAdj.Checked;
			chkAutoAdjust.Enabled = enabled;
			pnlTone.Enabled = enabled;
			pnlBalance.Enabled = enabled;
			pnlAdjust.Enabled = enabled;
			outPar.IsUseColorAdj = chkColorAdj.Checked;
			// Runs after the enable step, so auto mode keeps pnlAdjust disabled even when
			// adjustment is on.
			if (chkAutoAdjust.Checked)
			{
				pnlAdjust.Enabled = false;
			}
			RefreshPreview();
		}

		private void chkBeauty_CheckedChanged(object sender, EventArgs e)
		{
			outPar.IsUseBeauty = chkBeauty.Checked;
			bool enabled = chkBeauty.Checked;
			txtBeauty.Enabled = enabled;
			barBeauty.Enabled = enabled;
			RefreshPreview();
		}

		private void barBeauty_ValueChanged(object sender, EventArgs e)
		{
			// Values set from code through ShowBalance or LoadParams are ignored here, so they do
			// not write back into outPar.
			if (isUpdating)
			{
				return;
			}
			int val = barBeauty.Value;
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
			txtBeauty.Text = val.ToString();
			RefreshPreview();
		}
	}
}
