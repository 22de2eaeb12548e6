/*
 * Writes a known width, height and dpi into the saved parameter file pa1 and then opens the main
 * window through FormHost. By reflection it checks that those values reached the outPar field and
 * the WidthVal, HeightVal and DpiVal boxes, and that the FaceDetect engine's private detectorReady
 * flag is set. The finally block puts pa1's earlier bytes back so other tests see the file
 * unchanged.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Models;
using OpenCvOp;
using Xunit;

namespace PicNumber.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void Start_LoadsTheSavedParametersAndInitialisesTheEngine()
        {
            string pa1 = StrHelp.parPath + "pa1";
            // A null here records that pa1 did not exist, so the finally block deletes the file
            // rather than writing stale bytes back.
            byte[] before = File.Exists(pa1) ? File.ReadAllBytes(pa1) : null;
            try
            {
                var par = new ParaOp().ReadOutUiPar(pa1 + ".none");
                par.outSizeW = 413;
                par.outSizeH = 531;
                par.dpi = 350;
                Assert.True(new ParaOp().WriteOption(par, pa1));

                using (var host = new FormHost())
                {
                    Assert.Equal(413, host.Get<outParStru>("outPar").outSizeW);
                    Assert.Equal(413m, host.Get<NumericUpDown>("WidthVal").Value);
                    Assert.Equal(531m, host.Get<NumericUpDown>("HeightVal").Value);
                    Assert.Equal(350m, host.Get<NumericUpDown>("DpiVal").Value);
                    var engine = host.Get<FaceDetect>("faceDetect");
                    Assert.True((bool)typeof(FaceDetect).GetField("detectorReady", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(engine));
                    // No licence here: the single-save button stays disabled.
                    Assert.False(host.Get<Button>("zXVGsQ6yNo").Enabled);
                }
            }
            finally
            {
                if (before != null) File.WriteAllBytes(pa1, before); else File.Delete(pa1);
            }
        }
    }
}
