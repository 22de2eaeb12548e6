using Common;
using CommonHandler;
using IMessage;
using Models;
using OpenCvOp;
using PicNumber.Local;
using System;
using System.Threading;
using System.Windows.Forms;

namespace PicNumber
{
    public partial class frmMain : Form
    {
        private async void btRestore_Click(object sender, EventArgs e)
        {
            // Clicks during a run return here; the flag is set before the first await, so a second
            // click on the UI thread always sees it.
            if (this.isRunning)
                return;
            this.isRunning = true;
            this.restoreCts = new CancellationTokenSource();
            this.SetRunningState(true);
            try
            {
                await this.RestoreAsync(this.restoreCts.Token);
            }
            catch (Exception ex)
            {
                this.AddLog($"操作异常:{ex.Message}");
                MessageBox.Show(this, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.isRunning = false;
                this.SetRunningState(false);
                this.RefreshView();
                this.restoreCts.Dispose();
                this.restoreCts = null;

                // Because this is in finally, the follow-up step runs after failure or
                // cancellation as well as success.
                if (!this.chbIsAuto.Checked) this.OnRestoreFinished();

            }
        }
    }
}
