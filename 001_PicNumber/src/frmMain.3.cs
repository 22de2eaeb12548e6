/*
 * Moves output settings between an XML file and this window's controls, and handles a few user
 * actions. LoadArgs reads settings through ParaOp into outPar and copies them into the controls
 * while isUpdating is raised. It then hands outPar to faceDetect and refills the preset-size list.
 * SaveArgs copies the controls back into that same outPar and writes it out, so outPar is state
 * shared by loading, saving, the size handler and the registration dialog. SizeVal_ValueChanged
 * keeps the millimetre boxes in step with the pixel size and dpi.
 */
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
            // The caller's flag is kept so that a call made while it is already raised does not
            // lower it on exit.
            bool updating = this.isUpdating;
            // Raised so the change handlers fired below do not write half-loaded values back.
            this.isUpdating = true;
            // outPar is replaced by the object ReadOutUiPar returns, and everything below reads
            // only from it.
            this.outPar = new ParaOp().ReadOutUiPar(xmlAddress);

            #region 装载(预)设置参数
            // These assignments sit outside the try below, so a value that a control rejects
            // throws out of the method from here.
            this.cboOutExt.SelectedIndex = this.outPar.outCmbIndex;
            this.txtNameAfter.Text = this.outPar.nameAfter;
            this.txtNameBefore.Text = this.outPar.nameBefore;
            this.OutputPathTxt.Text = this.outPar.outPath;
            this.DpiVal.Value = this.outPar.dpi;
            this.chkCorrectAngle.Checked = this.outPar.IsCorrectionAngle;
            this.chkShowHeadLine.Checked = this.outPar.IsShowHeadLine;
            this.chkComplementColor.Checked = this.outPar.IsComplementColor;
            this.chkWriteNumber.Checked = this.outPar.IsMode2UseWide;
            this.pnlColorAdj.Enabled = this.outPar.IsUseColorAdj;
            this.chkColorAdj.Checked = this.outPar.IsUseColorAdj;
            this.chkReplaceBg.Checked = this.outPar.IsUseRepBg;
            this.cboLayout.SelectedIndex = this.outPar.LayoutId;
            this.numGapH.Value = Convert.ToDecimal(this.outPar.OutSpaceH);
            this.numGapW.Value = Convert.ToDecimal(this.outPar.OutSpaceW);
            this.cboCompression.SelectedIndex = this.outPar.CompressionId;
            this.numMaxMemory.Value = Convert.ToDecimal(this.outPar.MaxFileLenth);
            // The maximum-size box is editable only when compression choice 9 is selected.
            this.numMaxMemory.Enabled = this.outPar.CompressionId == 9;
            try 
			{
                // The head height is clamped into its box (the cut divides by it) and kept as shown.
                this.numDBpercent.Value = Math.Max(this.numDBpercent.Minimum, Math.Min(this.numDBpercent.Maximum, Convert.ToDecimal(this.outPar.HeadHeight)));
                this.outPar.HeadHeight = Convert.ToSingle(this.numDBpercent.Value);
                this.numBeginCutPer.Value = Convert.ToDecimal(this.outPar.SideDis);
                // horizontalPercent is stored as a fraction and shown as a percent, so 0.5 shows as 50.
                this.HorPerVal.Value = Convert.ToDecimal(this.outPar.horizontalPercent * 100f);
                this.HeightVal.Value = Convert.ToDecimal(this.outPar.outSizeH);
                this.WidthVal.Value = Convert.ToDecimal(this.outPar.outSizeW);
                // Pixels divided by dpi give inches, and times 25.4 give millimetres: 413 px at
                // 300 dpi gives about 34.97 mm. A dpi of 0 gives infinity, which Convert.ToDecimal
                // rejects, so control passes to the catch.
                float unitWidth = Convert.ToSingle(this.outPar.outSizeW) / this.outPar.dpi * 25.4f;
                float unitHeight = Convert.ToSingle(this.outPar.outSizeH) / this.outPar.dpi * 25.4f;
                this.numWidthMm.Value = Convert.ToDecimal(unitWidth);
                this.numHeightMm.Value = Convert.ToDecimal(unitHeight);
                this.EllipDisVal.Value = Convert.ToDecimal(this.outPar.EllipEmergenceDis);
                // verticalPercent is stored as a fraction of VerPerVal.Maximum; SaveArgs divides by the same
                // Maximum.
                this.VerPerVal.Value = Convert.ToInt32(this.outPar.verticalPercent * this.VerPerVal.Maximum);
                this.IsEllipseBtn.Checked = this.outPar.IsEllipse;
                // An outRdoIndex other than 0–2 leaves the output-mode buttons as they were.
                switch (this.outPar.outRdoIndex) 
			    {
                    case 0:
                        this.rbOutFolder.Checked = true;
                        break;
                    case 1:
                        this.rbRename.Checked = true;
                        break;
                    case 2:
                        this.rbOverwrite.Checked = true;
                        break;
                }
                // The flag raised for the assignments above goes back to its value from entry.
                this.isUpdating = updating;
                // The cut-mode buttons are set after the flag is restored, so their change
                // handlers run as they would for a user click.
                ushort sidebysideMode = this.outPar.CutMode;
                // 0 is single line, 1 is double line, and any other value means none.
                if (sidebysideMode == 0)
                {
                    this.rbtnSingleLine.Checked = true;
                }
                else if (sidebysideMode == 1)
                {
                    this.rbtnDoubleLine.Checked = true;
                }
                else
                {
                    this.SidebysideNone.Checked = true;
                }
                // Called directly with null arguments so that output-mode state is applied even
                // when setting Checked above raised no change event, either because the button was
                // already checked or because the flag was up.
                this.rbOutMode_CheckedChanged(null, null);
            }
			catch (Exception)
			{
                // Controls after the failing assignment keep their previous values, and the method
                // then goes on to the steps below.
                this.isUpdating = updating;
                this.ShowStatus("参数加载出错");
			}
            // These run whether or not the try above failed.
            this.ShowReplacePar(this.outPar.replacePar);
            this.LoadParams(this.outPar.AdjPar);
            // The engine takes the loaded output size and background before the next cut.
            this.faceDetect.UpRepPar(this.outPar);
			#endregion

            List<string> list = new ParaOp().ReadDefaultSizeList();
            // The list is filled anew on each call, so loading a template does not repeat it.
            this.PreSizeCobo.Items.Clear();
            this.PreSizeCobo.Items.AddRange(list.ToArray());
        }

		/// <summary>
		/// 保存参数
		/// </summary>
		private bool SaveArgs(string xmlAddress)
		{
			#region 设置默认参数
            // Writes into the existing outPar, so LoadArgs must have run first. The millimetre
            // boxes are not saved; the size is kept only in pixels and dpi.
            this.outPar.outCmbIndex = this.cboOutExt.SelectedIndex;
            this.outPar.nameAfter = txtNameAfter.Text;
            this.outPar.nameBefore = this.txtNameBefore.Text;
            this.outPar.outPath = this.OutputPathTxt.Text;
            // LoadArgs does not set AutoCutFltBtn from this value.
            this.outPar.IsAutoCut = AutoCutFltBtn.Checked;
            this.outPar.IsCorrectionAngle = this.chkCorrectAngle.Checked;
            this.outPar.IsShowHeadLine = this.chkShowHeadLine.Checked;
            this.outPar.IsComplementColor = this.chkComplementColor.Checked;
            this.outPar.IsMode2UseWide = this.chkWriteNumber.Checked;
            this.outPar.dpi = Convert.ToInt32(DpiVal.Value);
            this.outPar.HeadHeight = Convert.ToSingle(numDBpercent.Value);
            this.outPar.outSizeW = Convert.ToInt32(WidthVal.Value);
            this.outPar.outSizeH = Convert.ToInt32(HeightVal.Value);
            // Divided in decimal before conversion, so 50 is stored as 0.5, the inverse of the
            // load.
            this.outPar.horizontalPercent = Convert.ToSingle(this.HorPerVal.Value / 100);
            // The inverse of the load: 40 over a Maximum of 100 stores 0.4.
            this.outPar.verticalPercent = Convert.ToSingle(this.VerPerVal.Value) / Convert.ToSingle(this.VerPerVal.Maximum);
			this.outPar.EllipEmergenceDis = Convert.ToInt32(this.EllipDisVal.Value);
			// With nothing selected, SelectedIndex is -1, and the cast turns it into 65535.
			this.outPar.LayoutId = (ushort)this.cboLayout.SelectedIndex;
			this.outPar.OutSpaceH = Convert.ToSingle(this.numGapH.Value);
			this.outPar.OutSpaceW = Convert.ToSingle(this.numGapW.Value);
            this.outPar.CompressionId = this.cboCompression.SelectedIndex;
            this.outPar.MaxFileLenth = Convert.ToInt32(this.numMaxMemory.Value);
            // These checks run in order, so the last checked button wins. If none is checked,
            // outRdoIndex keeps its loaded value.
            if (this.rbOutFolder.Checked)
            {
                this.outPar.outRdoIndex = 0;
            }
            if (this.rbRename.Checked)
            {
                this.outPar.outRdoIndex = 1;
            }
            if (this.rbOverwrite.Checked)
            {
                this.outPar.outRdoIndex = 2;
            }
			#endregion

            // Unregistered runs record the run time before the XML is written, whatever the write
            // returns.
            if (!this.isRegistered)
            {
                new Secret().SaveLastRunTime();
            }

            #region 写xml
            // WriteOption's result is returned to the caller unchanged.
            bool result = new ParaOp().WriteOption(this.outPar, xmlAddress);
            #endregion

            return result;

        }
        #endregion

        #region 事件
        private void OutputPathTxt_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// An empty path does nothing; otherwise Explorer is started with the path as its
			// argument.
			if (this.OutputPathTxt.Text != string.Empty)
			{
                Process.Start("explorer.exe", this.OutputPathTxt.Text);
			}
		}

		private void ClearBtn_Click(object sender, EventArgs e)
		{
            // The preview is only repainted here, and the count box then shows 0.
            this.lvFileList.Items.Clear();
            this.PreviewPic.Refresh();
            this.ShowStatus("已清空");
            this.FileCountTxt.Text = this.lvFileList.Items.Count.ToString();
		}

		/// <summary>
		/// Shared by the width, height and dpi boxes. Each box's Tag (1, 2 or 3) picks which one
		/// takes focus when the millimetre update fails. The horizontal percent is also written to
		/// outPar here.
		/// </summary>
		private void SizeVal_ValueChanged(object sender, EventArgs e)
		{
			if (this.isUpdating)
			{
				return;
			}
            NumericUpDown numericUpDown = (NumericUpDown)sender;
			// A null Tag converts to 0, so no box is focused on failure.
			int index = Convert.ToInt32(numericUpDown.Tag);
			this.outPar.outSizeW = Convert.ToInt32(this.WidthVal.Value);
			this.outPar.outSizeH = Convert.ToInt32(this.HeightVal.Value);
			this.outPar.dpi = Convert.ToInt32(this.DpiVal.Value);
            this.outPar.horizontalPercent = Convert.ToSingle(this.HorPerVal.Value / 100);
			float unitWidth = Convert.ToSingle(this.outPar.outSizeW) / this.outPar.dpi * 25.4f;
			float unitHeight = Convert.ToSingle(this.outPar.outSizeH) / this.outPar.dpi * 25.4f;
			// Raised so that setting the millimetre boxes does not run size handlers in turn.
			this.isUpdating = true;
			try
			{
                this.numWidthMm.Value = Convert.ToDecimal(unitWidth);
                this.numHeightMm.Value = Convert.ToDecimal(unitHeight);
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
                this.ShowStatus("尺寸超出范围");
				this.isUpdating = false;
				return;
			}
			this.isUpdating = false;
			// This runs only after the conversion succeeded.
			this.RefreshResult();
		}

		private void RegisterBtn_Click(object sender, EventArgs e)
		{
            // Saves the current controls first so that the dialog receives outPar with them, and
            // ignores whether the write succeeded.
            this.SaveArgs(this.parXmlPath);
			frmRegister frmRegister = new frmRegister(this.outPar);
            frmRegister.ShowDialog();
		}
		#endregion
	}
}
