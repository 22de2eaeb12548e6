using Common;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace PicNumber
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// CVAwsKn6A6 is enabled only at index 9; any other index, including -1 for no selection,
        /// disables it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cboMode_SelectedIndexChanged(object sender, EventArgs e) => CVAwsKn6A6.Enabled = mHPwt2G3Ln.SelectedIndex == 9;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Clicks do nothing unless dyFGj2ifTt is set and r4hGaX8gkl exists.
            if (!dyFGj2ifTt || r4hGaX8gkl == null)
            {
                return;
            }
            r4hGaX8gkl.Cancel();
            KMMwYfBtkC.Enabled = false;
            AppendLog(K2c15BlBHIBDJKNUNa(5664));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && aTIG0XAKfE != null)
            {
                aTIG0XAKfE.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
