/*
 * Starts the cut batch from the Start button as one cancellable async run, blocking re-entry,
 * swapping Start and Stop while it runs, reporting any exception, and afterwards restoring
 * buttons, preview and status text.
 */
using Common;
using Models;
using OpenCvOp;
using System;
using System.Threading;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        private async void cmdStart_Click(object sender, EventArgs e)
        {
            // The flag stops a second click from starting an overlapping batch while the first is
            // still awaited.
            if (this.isRunning)
                return;
            this.isRunning = true;
            // Each run gets a fresh token source, which the finally block disposes and clears.
            this.restoreCts = new CancellationTokenSource();
            this.SetRunningState(true);
            try
            {
                await this.CutAllAsync(this.restoreCts.Token);
            }
            catch (Exception ex)
            {
                this.ShowStatus($"操作异常:{ex.Message}");
                MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.isRunning = false;
                this.SetRunningState(false);
                // The refresh leaves the status line to the batch's refusal or summary.
                string status = this.lblTimeOut.Text;
                this.RefreshPreview();
                this.lblTimeOut.Text = status;
                this.restoreCts.Dispose();
                this.restoreCts = null;

                // With auto mode off, the selection handler is replayed to reload the selected
                // item.
                if (!this.chbIsAuto.Checked) this.ListView_SelectedIndexChanged(this, EventArgs.Empty);

            }
        }

        /// <summary>
        /// 运行中禁用开始、启用停止；结束后恢复
        /// </summary>
        /// <param name="running"></param>
        private void SetRunningState(bool running)
        {
            this.cmdStart.Enabled = !running;
            this.btnStop.Enabled = running;
        }
    }
}
