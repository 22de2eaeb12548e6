using Common;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// numMaxMemory is enabled only at index 9; any other index, including -1 for no selection,
        /// disables it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cboCompression_SelectedIndexChanged(object sender, EventArgs e) => numMaxMemory.Enabled = cboCompression.SelectedIndex == 9;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Clicks do nothing unless isRunning is set and restoreCts exists.
            if (!isRunning || restoreCts == null)
            {
                return;
            }
            restoreCts.Cancel();
            btnStop.Enabled = false;
            ShowStatus(K2c15BlBHIBDJKNUNa(5664));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
