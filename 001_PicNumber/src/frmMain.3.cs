using Models;
using Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
	{
		#region 函数区
        /// <summary>
        /// 加载参数
        /// </summary>
        private void LoadArgs(string xmlAddress)
        {
            bool updating = this.isUpdating;
            this.outPar = new ParaOp().ReadOutPar(xmlAddress);

            #region 装载(预)设置参数
            this.PicUnitCbo.SelectedIndex = this.outPar.sizeUnit;
            this.GuideTxt.Text = this.outPar.strokeGuide;
            this.StandPhotoSizeTxt.Text = this.outPar.StandImgSize;
            this.OutputPathTxt.Text = this.outPar.outputPath;
            this.DpiVal.Value = this.outPar.dpi;
            this.OptionChk1.Checked = this.outPar.option1;
            this.OptionChk2.Checked = this.outPar.option2;
            this.OptionChk3.Checked = this.outPar.option3;
            this.OptionChk4.Checked = this.outPar.option4;
            this.Option5Panel.Enabled = this.outPar.option5;
            this.OptionChk5.Checked = this.outPar.option5;
            this.OptionChk6.Checked = this.outPar.option6;
            this.OutputFormatCobo.SelectedIndex = this.outPar.imgFmt;
            this.EllipLenVal.Value = Convert.ToDecimal(this.outPar.ellipLen);
            this.EllipWidthVal.Value = Convert.ToDecimal(this.outPar.ellipWidth);
            this.LayoutCobo.SelectedIndex = this.outPar.layoutIndex;
            this.LayoutCountVal.Value = Convert.ToDecimal(this.outPar.layoutCount);
            this.LayoutCountVal.Enabled = this.outPar.layoutIndex == 9;
            // A value outside a control's Minimum/Maximum throws here, and the rest of this block
            // is skipped. The same error in the assignments above the try is not caught.
            try 
			{
                this.PicQualVal.Value = Convert.ToDecimal(this.outPar.quality);
                this.OpacityVal.Value = Convert.ToDecimal(this.outPar.opacity);
                // hPer is stored as a fraction and shown as a percent, so 0.5 shows as 50.
                this.HorPerVal.Value = Convert.ToDecimal(this.outPar.hPer * 100f);
                this.HeightVal.Value = Convert.ToDecimal(this.outPar.outSizeH);
                this.WidthVal.Value = Convert.ToDecimal(this.outPar.outSizeW);
                // Pixels to millimetres: px / dpi * 25.4. For example, 413 px at 300 dpi gives
                // about 34.97 mm. With dpi 0 the float division gives Infinity, so
                // Convert.ToDecimal throws and the catch below shows the tip.
                float unitWidth = Convert.ToSingle(this.outPar.outSizeW) / this.outPar.dpi * 25.4f;
                float unitHeight = Convert.ToSingle(this.outPar.outSizeH) / this.outPar.dpi * 25.4f;
                this.UnitWidthLbl.Value = Convert.ToDecimal(unitWidth);
                this.UnitHeigthLbl.Value = Convert.ToDecimal(unitHeight);
                this.EllipDisVal.Value = Convert.ToDecimal(this.outPar.EllipEmergenceDis);
                // vPer is stored as a fraction of VerPerVal.Maximum; SaveArgs divides by the same
                // Maximum.
                this.VerPerVal.Value = Convert.ToInt32(this.outPar.vPer * this.VerPerVal.Maximum);
                this.IsEllipseBtn.Checked = this.outPar.IsEllipse;
                // A BkgCor other than 0–2 leaves the colour buttons as they were.
                switch (this.outPar.BkgCor) 
			    {
                    case 0:
                        this.WhiteBtn.Checked = true;
                        break;
                    case 1:
                        this.BlcakBtn.Checked = true;
                        break;
                    case 2:
                        this.BlueBtn.Checked = true;
                        break;
                }
                // Value assignments above can fire handlers that change isUpdating
                // (SizeVal_ValueChanged ends by setting it false), so the value from entry is put
                // back.
                this.isUpdating = updating;
                ushort sidebysideMode = this.outPar.SidebysideMode;
                // 0 is before, 1 is after, and any other value means none.
                if (sidebysideMode == 0)
                {
                    this.SidebysideBef.Checked = true;
                }
                else if (sidebysideMode == 1)
                {
                    this.SidebysideAft.Checked = true;
                }
                else
                {
                    this.SidebysideNone.Checked = true;
                }
                // Setting Checked to a value it already has raises no CheckedChanged, so the
                // handler is called directly to apply the loaded mode.
                this.SidebysideBtn_CheckedChanged(null, null);
            }
			catch (Exception)
			{
                this.isUpdating = updating;
                this.ShowTip("参数加载出错");
			}
            this.LoadReplacePar(this.outPar.ReplacePar);
            this.LoadColorAdjPar(this.outPar.ColorAdjPar);
			#endregion

            List<string> list = new ParaOp().ReadDefaultSizeList();
            // Items are appended, so each call adds the list again.
            this.PreSizeCobo.Items.AddRange(list.ToArray());
        }

		/// <summary>
		/// 保存参数
		/// </summary>
		private bool SaveArgs(string xmlAddress)
		{
			#region 设置默认参数
            this.outPar.sizeUnit = this.PicUnitCbo.SelectedIndex;
            this.outPar.strokeGuide = GuideTxt.Text;
            this.outPar.StandImgSize = this.StandPhotoSizeTxt.Text;
            this.outPar.outputPath = this.OutputPathTxt.Text;
            this.outPar.IsAutoCut = AutoCutFltBtn.Checked;
            this.outPar.option1 = this.OptionChk1.Checked;
            this.outPar.option2 = this.OptionChk2.Checked;
            this.outPar.option3 = this.OptionChk3.Checked;
            this.outPar.option4 = this.OptionChk4.Checked;
            this.outPar.dpi = Convert.ToInt32(DpiVal.Value);
            this.outPar.quality = Convert.ToInt32(PicQualVal.Value);
            this.outPar.outSizeW = Convert.ToInt32(WidthVal.Value);
            this.outPar.outSizeH = Convert.ToInt32(HeightVal.Value);
            this.outPar.hPer = Convert.ToSingle(this.HorPerVal.Value / 100);
            this.outPar.vPer = Convert.ToSingle(this.VerPerVal.Value) / Convert.ToSingle(this.VerPerVal.Maximum);
			this.outPar.EllipEmergenceDis = Convert.ToInt32(this.EllipDisVal.Value);
			this.outPar.imgFmt = (ushort)this.OutputFormatCobo.SelectedIndex;
			this.outPar.ellipLen = Convert.ToSingle(this.EllipLenVal.Value);
			this.outPar.ellipWidth = Convert.ToSingle(this.EllipWidthVal.Value);
            this.outPar.layoutIndex = this.LayoutCobo.SelectedIndex;
            this.outPar.layoutCount = Convert.ToInt32(this.LayoutCountVal.Value);
            // These checks run in order, so the last checked button wins. If none is checked,
            // BkgCor keeps its loaded value.
            if (this.WhiteBtn.Checked)
            {
                this.outPar.BkgCor = 0;
            }
            if (this.BlcakBtn.Checked)
            {
                this.outPar.BkgCor = 1;
            }
            if (this.BlueBtn.Checked)
            {
                this.outPar.BkgCor = 2;
            }
			#endregion

            if (!this.isRegistered)
            {
                new Secret().Save();
            }

            #region 写xml
            bool result = new ParaOp().WriteOutPar(this.outPar, xmlAddress);
            #endregion

            return result;

        }
        #endregion

        #region 事件
        private void OutputPathTxt_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.OutputPathTxt.Text != string.Empty)
			{
                Process.Start("explorer.exe", this.OutputPathTxt.Text);
			}
		}

		private void ClearBtn_Click(object sender, EventArgs e)
		{
			// Clearing is allowed when either flag permits it.
			if (!AppState.Current.AllowClear && !this.allowClear)
			{
				return;
			}
            this.FileListBox.Items.Clear();
            this.PreviewPic.Refresh();
            this.ShowTip("已清空");
            this.FileCountTxt.Text = this.FileListBox.Items.Count.ToString();
		}

		private void SizeVal_ValueChanged(object sender, EventArgs e)
		{
			// This guard skips recalculation while sizes are being set from code.
			if (this.isUpdating)
			{
				return;
			}
            NumericUpDown numericUpDown = (NumericUpDown)sender;
			// Tag says which box raised the event (1 width, 2 height, 3 dpi), so focus returns to
			// it on error.
			int index = Convert.ToInt32(numericUpDown.Tag);
			this.outPar.outSizeW = Convert.ToInt32(this.WidthVal.Value);
			this.outPar.outSizeH = Convert.ToInt32(this.HeightVal.Value);
			this.outPar.dpi = Convert.ToInt32(this.DpiVal.Value);
            this.outPar.hPer = Convert.ToSingle(this.HorPerVal.Value / 100);
			float unitWidth = Convert.ToSingle(this.outPar.outSizeW) / this.outPar.dpi * 25.4f;
			float unitHeight = Convert.ToSingle(this.outPar.outSizeH) / this.outPar.dpi * 25.4f;
			// Set while writing the millimetre boxes so their own change events do not
			// recalculate.
			this.isUpdating = true;
			try
			{
                this.UnitWidthLbl.Value = Convert.ToDecimal(unitWidth);
                this.UnitHeigthLbl.Value = Convert.ToDecimal(unitHeight);
			}
			catch (Exception)
			{
				switch (index)
				{
				case 1:
                    this.WidthVal.Focus();
					break;
				case 2:
                    this.HeightVal.Focus();
					break;
				case 3:
                    this.DpiVal.Focus();
					break;
				}
                this.ShowTip("尺寸超出范围");
				this.isUpdating = false;
				return;
			}
			this.isUpdating = false;
			// This runs only after the conversion succeeded. Only the exact string "OK" passes,
			// and only then is the preview redrawn.
			string checkResult = this.sizeChecker.Check(this.outPar);
			if (checkResult != "OK")
			{
				this.ShowTip(checkResult);
				return;
			}
			this.RefreshPreview();
		}

		private void RegisterBtn_Click(object sender, EventArgs e)
		{
            // Saves first so the dialog gets the current settings.
            this.SaveArgs(this.parXmlPath);
			frmRegister frmRegister = new frmRegister(this.outPar);
            frmRegister.ShowDialog();
		}
		#endregion
	}
}
