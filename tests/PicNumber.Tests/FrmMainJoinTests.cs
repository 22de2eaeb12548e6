using System;
using System.IO;
using System.Windows.Forms;
using Common;
using Models;
using Xunit;

namespace PicNumber.Tests
{
    /// <summary>The main window's fragments as joined: controls to the real parameter members and back.</summary>
    public class FrmMainJoinTests
    {
        [Fact]
        public void Parameters_SaveAndLoadThroughTheControls()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                using (var host = new FormHost())
                {
                    // Manual mode with no picture: the refreshes that loading triggers have nothing to cut.
                    host.Get<CheckBox>("Ta6wzjpXru").Checked = false;
                    host.Get<ComboBox>("cboOutExt").SelectedIndex = 2;
                    host.Get<TextBox>("StandPhotoSizeTxt").Text = "pre_";
                    host.Get<TextBox>("GuideTxt").Text = "_post";
                    host.Get<ComboBox>("cbxCutXNum").SelectedIndex = 3;
                    host.Get<NumericUpDown>("nudSmallImgHeight").Value = 2;
                    host.Get<NumericUpDown>("nudSmallImgWidth").Value = 3;
                    host.Get<ComboBox>("cbxFileExtName").SelectedIndex = 9;
                    host.Get<NumericUpDown>("numMaxMemory").Value = 120;
                    host.Get<NumericUpDown>("numDBpercent").Value = 30.5m;
                    host.Get<RadioButton>("BlueBtn").Checked = true;
                    Assert.True((bool)host.Call("SaveArgs", file));

                    var saved = new ParaOp().ReadOutUiPar(file);
                    Assert.Equal(2, saved.outCmbIndex);
                    Assert.Equal("pre_", saved.nameBefore);
                    Assert.Equal("_post", saved.nameAfter);
                    Assert.Equal(3, saved.LayoutId);
                    Assert.Equal(2f, saved.OutSpaceW);
                    Assert.Equal(3f, saved.OutSpaceH);
                    Assert.Equal(9, saved.CompressionId);
                    Assert.Equal(120, saved.MaxFileLenth);
                    Assert.Equal(30.5f, saved.HeadHeight);
                    Assert.Equal(2, saved.outRdoIndex);

                    host.Get<ComboBox>("cbxCutXNum").SelectedIndex = 0;
                    host.Get<NumericUpDown>("nudSmallImgWidth").Value = 0;
                    host.Get<ComboBox>("cbxFileExtName").SelectedIndex = 0;
                    host.Get<RadioButton>("WhiteBtn").Checked = true;
                    host.Call("LoadArgs", file);
                    Assert.Equal(3, host.Get<ComboBox>("cbxCutXNum").SelectedIndex);
                    Assert.Equal(3m, host.Get<NumericUpDown>("nudSmallImgWidth").Value);
                    Assert.True(host.Get<NumericUpDown>("numMaxMemory").Enabled);
                    Assert.True(host.Get<RadioButton>("BlueBtn").Checked);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ColourAdjustment_SlidersWriteTheMembersTheDisplayShows()
        {
            using (var host = new FormHost())
            {
                host.Get<CheckBox>("Ta6wzjpXru").Checked = false;
                var par = host.Get<outParStru>("outPar").AdjPar;

                host.Get<RadioButton>("OU7gl8tSGM").Checked = true;
                host.Get<kaliBarNew>("j9tg78NuXm").Value = 40;
                host.Get<kaliBarNew>("ra4gjOL1Ms").Value = -20;
                Assert.Equal(40, par.CdmCyanRed);
                Assert.Equal(-20, par.CdmMagentaGreen);
                Assert.Equal(0, par.CdhCyanRed);

                host.Get<RadioButton>("qVrg4FyIyk").Checked = true;
                Assert.Equal("0", host.Get<TextBox>("cyeg55qTda").Text);
                host.Get<RadioButton>("OU7gl8tSGM").Checked = true;
                Assert.Equal("40", host.Get<TextBox>("cyeg55qTda").Text);
                Assert.Equal("-20", host.Get<TextBox>("V6wg0HL3IG").Text);

                host.Get<kaliBarNew>("bKtgQw9wDA").Value = 25;
                host.Get<kaliBarNew>("Thbg298G6u").Value = -10;
                Assert.Equal(25, par.HueDelta);
                Assert.Equal(-10, par.SaturationScaleUi);
                Assert.Equal("25", host.Get<TextBox>("XaLgy7j6nJ").Text);
            }
        }
    }
}
