/*
 * Drives the main window's settings controls and checks that each change reaches outPar and the
 * cut in pbResult. Started sets aside the stored default template pa1 while the window is built,
 * so the window loads default parameters, and then puts the file back. Opened also lists and
 * selects a generated portrait in auto mode, so a cut exists before any setting changes. Effects
 * on the image are measured either with Diff, the mean absolute difference per channel computed
 * with OpenCV, or by reading exact pixels. Click switches to the button's tab page before
 * clicking, while Raise and Type call protected On* handlers as user input would.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Models;
using OpenCvOp;
using OpenCvSharp;
using Xunit;
using Size = System.Drawing.Size;

namespace PicNumber.Tests
{
    /// <summary>
    /// The main window's settings (output size, colour, beauty, background, ellipse, templates) driven through
    /// its controls with a generated portrait selected in auto mode, so each change must reach the cut result.
    /// </summary>
    public class MainWindowSettingsTests
    {
        /// <summary>The window started on the default parameters (a stored default template is set aside while it loads).</summary>
        static FormHost Started()
        {
            // The bytes are read before the file is deleted. File.Delete does nothing when the
            // file is missing, and the file is written back only if it existed.
            string pa1 = StrHelp.parPath + "pa1";
            byte[] stored = File.Exists(pa1) ? File.ReadAllBytes(pa1) : null;
            File.Delete(pa1);
            var host = new FormHost();
            if (stored != null) File.WriteAllBytes(pa1, stored);
            return host;
        }

        /// <summary>The started window with a generated portrait listed and selected in auto mode: the result box holds a cut.</summary>
        static FormHost Opened()
        {
            var host = Started();
            var list = host.Get<ListView>("lvFileList");
            list.Items.Add(TestImages.Portrait());
            list.Items[0].Selected = true;
            host.Pump(20);
            // The as cast in Result yields null for a non-Bitmap image, so this check also
            // confirms the image type.
            Assert.NotNull(Result(host));
            return host;
        }

        static Bitmap Result(FormHost host) => host.Get<PictureBox>("pbResult").Image as Bitmap;

        /// <summary>
        /// A separate bitmap, so a baseline stays unchanged after the result box gets a new image.
        /// </summary>
        static Bitmap Copy(FormHost host) => new Bitmap(Result(host));

        static string Status(FormHost host) => host.Get<ToolStripStatusLabel>("lblTimeOut").Text;

        /// <summary>Mean absolute difference per pixel and channel of two pictures of one size.</summary>
        static double Diff(Bitmap a, Bitmap b)
        {
            // The L1 norm sums |a − b| over every element. Dividing by pixels times channels gives
            // a mean between 0 and 255. For example, a 10x10 three-channel pair that differs by 2
            // everywhere gives 600 / 300 = 2. Both pictures need the same size and channel count.
            using (var ma = FaceDetect.ToMat(new Bitmap(a))) using (var mb = FaceDetect.ToMat(new Bitmap(b)))
                return Cv2.Norm(ma, mb, NormTypes.L1) / (ma.Total() * ma.Channels());
        }

        /// <summary>Brings the button's settings page to the front and clicks it.</summary>
        static void Click(FormHost host, string button)
        {
            var b = host.Get<Button>(button);
            Control page = b;
            while (!(page is TabPage)) page = page.Parent;
            host.Get<TabControl>("tabSettings").SelectedTab = (TabPage)page;
            b.PerformClick();
        }

        /// <summary>Raises a control's own event (the designer's wiring runs), as a user's scroll, key or click would.</summary>
        static void Raise(Control c, string onEvent, EventArgs e)
        {
            // The method is found by the exact type of e, so OnKeyPress(KeyPressEventArgs) and
            // OnScroll(EventArgs) pick the right overload. Protected methods inherited by the
            // control's type are included.
            c.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        static void Type(FormHost host, string box, string text)
        {
            var t = host.Get<TextBox>(box);
            t.Text = text;
            // '\r' is the Enter key, which makes the box commit its text.
            Raise(t, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void OutputSize_PixelsAndMillimetresFollowEachOtherAndTheCut()
        {
            using (var host = Opened())
            {
                var par = host.Get<outParStru>("outPar");
                var w = host.Get<NumericUpDown>("WidthVal");
                var h = host.Get<NumericUpDown>("HeightVal");
                var mmW = host.Get<NumericUpDown>("numWidthMm");
                var mmH = host.Get<NumericUpDown>("numHeightMm");

                // The default is 300 dpi. 45 mm becomes 45 / 25.4 × 300 ≈ 531.5, giving 531 px.
                // Then 413 px becomes 413 / 300 × 25.4 ≈ 34.97 mm.
                mmH.Value = 45;
                Assert.Equal(531m, h.Value);
                Assert.Equal(531, Result(host).Height);

                w.Value = 413;
                Assert.Equal(34.97m, Math.Round(mmW.Value, 2));
                Assert.Equal(new Size(413, 531), Result(host).Size);

                // 25 mm becomes 295.3 px, giving 295, and 35 mm becomes 413.4 px, giving 413.
                host.Get<ComboBox>("PreSizeCobo").SelectedIndex = 1; // 25x35 mm
                Assert.Equal(new[] { 295m, 413m, 25m, 35m }, new[] { w.Value, h.Value, mmW.Value, mmH.Value });
                Assert.Equal(new Size(295, 413), Result(host).Size);

                // A new dpi keeps the pixels and recomputes the millimetres: 295 / 600 × 25.4 ≈
                // 12.49.
                host.Get<NumericUpDown>("DpiVal").Value = 600;
                Assert.Equal(12.49m, Math.Round(mmW.Value, 2));
                Assert.Equal(295m, w.Value);

                var before = Copy(host);
                var ver = host.Get<TrackBar>("VerPerVal");
                // Setting TrackBar.Value does not raise Scroll, so the handler is called directly.
                // The value 30 becomes 0.3 in outPar.
                ver.Value = 30;
                Raise(ver, "OnScroll", EventArgs.Empty);
                Assert.Equal(0.3f, par.verticalPercent);
                Assert.True(Diff(before, Result(host)) > 5);

                before = Copy(host);
                host.Get<NumericUpDown>("HorPerVal").Value = 50;
                Assert.Equal(0.5f, par.horizontalPercent);
                Assert.True(Diff(before, Result(host)) > 5);
            }
        }

        [Fact]
        public void OutputSize_OutOfRange_GivesTheSizeMessageAndKeepsTheCut()
        {
            using (var host = Opened())
            {
                var size = Result(host).Size;
                // 800 px at 1 dpi is 20,320 mm: more than the millimetre box holds.
                host.Get<NumericUpDown>("DpiVal").Value = 1;
                Assert.Equal("尺寸超出范围", Status(host));
                // Putting 300 dpi back makes the next millimetre value convert at the default
                // rate.
                host.Get<NumericUpDown>("DpiVal").Value = 300;

                // 1,000 mm at 300 dpi is 11,811 px: more than the pixel box holds.
                host.Get<NumericUpDown>("numWidthMm").Value = 1000;
                Assert.Equal("尺寸设置错误", Status(host));
                Assert.Equal(size, Result(host).Size);
            }
        }

        [Fact]
        public void ColourAdjustment_SlidersTypedValuesBalanceAutoLightAndReset()
        {
            using (var host = Opened())
            {
                var adj = host.Get<outParStru>("outPar").AdjPar;
                // The switch is turned on before the baseline is taken, so plain differs from
                // later images only by the values set afterwards.
                host.Get<CheckBox>("chkColorAdj").Checked = true;
                var plain = Copy(host);

                host.Get<kaliBarNew>("barBrightness").Value = 60;
                Assert.Equal(60, adj.Brightness);
                Assert.Equal("60", host.Get<TextBox>("txtBrightness").Text);
                // Brightness 60 must raise the mean of channel 0 by more than 5.
                Assert.True(FaceDetect.ToMat(Result(host)).Mean().Val0 > FaceDetect.ToMat(plain).Mean().Val0 + 5);

                var step = Copy(host);
                Type(host, "txtContrast", "40");
                Assert.Equal(40, adj.ContrastUi);
                Assert.Equal(40, host.Get<kaliBarNew>("barContrast").Value);
                Assert.True(Diff(step, Result(host)) > 1);

                // Balance of the highlights, typed, then keep-luminosity.
                host.Get<RadioButton>("rbHighlights").Checked = true;
                step = Copy(host);
                Type(host, "txtYellowBlue", "-60");
                Assert.Equal(-60, adj.CdhYellowBlue);
                Assert.Equal(0, adj.CdmYellowBlue);
                Assert.Equal(-60, host.Get<kaliBarNew>("barYellowBlue").Value);
                Assert.True(Diff(step, Result(host)) > 1);
                // The tone switch shows each tone's own values.
                host.Get<RadioButton>("rbMidtones").Checked = true;
                Assert.Equal("0", host.Get<TextBox>("txtYellowBlue").Text);
                host.Get<RadioButton>("rbHighlights").Checked = true;
                Assert.Equal("-60", host.Get<TextBox>("txtYellowBlue").Text);
                step = Copy(host);
                host.Get<CheckBox>("chkKeepLight").Checked = true;
                Assert.True(adj.IsCdKeepLight);
                Assert.True(Diff(step, Result(host)) > 0.1);

                step = Copy(host);
                host.Get<CheckBox>("chkAutoAdjust").Checked = true;
                Assert.True(adj.IsAutoBrightLever);
                // Auto adjust disables the manual panel.
                Assert.False(host.Get<Panel>("pnlAdjust").Enabled);
                // A fresh start holds the level box's lowest value, which lights the photo.
                Assert.Equal(host.Get<NumericUpDown>("numAutoAdjust").Minimum, adj.AutoAdjValue);
                var lit = FaceDetect.ToMat(Result(host)).Mean();
                // The sum of the first three channel means must exceed 60.
                Assert.True(lit.Val0 + lit.Val1 + lit.Val2 > 60);
                host.Get<NumericUpDown>("numAutoAdjust").Value = 80;
                Assert.Equal(80, adj.AutoAdjValue);
                Assert.True(Diff(step, Result(host)) > 1);

                Click(host, "btnResetColor");
                Assert.Equal(0, adj.Brightness + adj.ContrastUi + adj.CdhYellowBlue);
                Assert.False(adj.IsAutoBrightLever || adj.IsCdKeepLight);
                Assert.Equal(0, host.Get<kaliBarNew>("barBrightness").Value);
                Assert.Equal("0", host.Get<TextBox>("txtContrast").Text);
                // After reset, the result matches the baseline exactly, so every reset value gives
                // the same cut as the plain start.
                Assert.Equal(0, Diff(plain, Result(host)));
            }
        }

        [Fact]
        public void CutStyle_DoubleLineOnAFreshStart_CutsWithTheHeadHeightShown()
        {
            using (var host = Opened())
            {
                var par = host.Get<outParStru>("outPar");
                var head = host.Get<NumericUpDown>("numDBpercent");
                var single = Copy(host);
                // The begin-cut box maps straight to SideDis, and HeadHeight already equals the
                // head-height box.
                host.Get<NumericUpDown>("numBeginCutPer").Value = 10;
                Assert.Equal(10f, par.SideDis);
                Assert.Equal((float)head.Value, par.HeadHeight);

                // The start head height fits the picture in the 800 x 1400 px output: the cut follows it.
                host.Get<RadioButton>("rbtnDoubleLine").Checked = true;
                // CutMode 1 is double line and 2 is SidebysideNone. The head-height box is enabled
                // only in mode 1.
                Assert.Equal(1, par.CutMode);
                Assert.True(head.Enabled);
                Assert.Equal(single.Size, Result(host).Size);
                Assert.True(Diff(single, Result(host)) > 1);

                host.Get<RadioButton>("SidebysideNone").Checked = true;
                Assert.Equal(2, par.CutMode);
                Assert.False(head.Enabled);
            }
        }

        [Theory]
        [InlineData("txtBrightness", "barBrightness", "200", 150)]   // brightness
        [InlineData("txtContrast", "barContrast", "-130", -100)] // contrast
        [InlineData("txtHue", "barHue", "999", 180)]   // hue
        [InlineData("txtSaturation", "barSaturation", "101", 100)]   // saturation
        [InlineData("txtCyanRed", "barCyanRed", "-150", -100)] // balance cyan-red
        [InlineData("txtBeauty", "barBeauty", "150", 100)]   // beauty
        [InlineData("txtBrightness", "barBrightness", "x", 0)]       // not a number: nothing changes
        public void TypedValue_IsClampedToItsRangeOnEnter(string box, string slider, string typed, int expected)
        {
            // The window is started without a picture and switched to manual mode before typing.
            using (var host = Started())
            {
                host.Get<CheckBox>("swAutoManual").Checked = false;
                Type(host, box, typed);
                // For example, 999 typed for hue lands at 180, and "x" is no number, so the slider
                // keeps 0.
                Assert.Equal(expected, host.Get<kaliBarNew>(slider).Value);
                var par = host.Get<outParStru>("outPar");
                var a = par.AdjPar;
                // The stored field is picked by the box's index in the parallel name array, and
                // beauty comes from par.BeautyValue. A box missing from the array gives index −1
                // and throws.
                int stored = box == "txtBeauty" ? par.BeautyValue
                    : new[] { a.Brightness, a.ContrastUi, a.HueDelta, a.SaturationScaleUi, a.CdmCyanRed }[Array.IndexOf(new[] { "txtBrightness", "txtContrast", "txtHue", "txtSaturation", "txtCyanRed" }, box)];
                Assert.Equal(expected, stored);
            }
        }

        [Fact]
        public void Beauty_OnOffAndLevelBySliderAndBox()
        {
            using (var host = Opened())
            {
                var par = host.Get<outParStru>("outPar");
                var plain = Copy(host);
                host.Get<CheckBox>("chkBeauty").Checked = true;
                Assert.True(par.IsUseBeauty);
                Assert.True(host.Get<kaliBarNew>("barBeauty").Enabled);

                host.Get<kaliBarNew>("barBeauty").Value = 70;
                Assert.Equal(70, par.BeautyValue);
                Assert.Equal("70", host.Get<TextBox>("txtBeauty").Text);
                var strong = Copy(host);
                Assert.True(Diff(plain, strong) > 0.1);
                // Only the face changes: the corner stays.
                var corner = new Rectangle(0, 0, 40, 40);
                Assert.Equal(0, Diff(plain.Clone(corner, plain.PixelFormat), strong.Clone(corner, strong.PixelFormat)));

                Type(host, "txtBeauty", "20");
                Assert.Equal(20, par.BeautyValue);
                Assert.Equal(20, host.Get<kaliBarNew>("barBeauty").Value);
                // Level 20 must change the picture, but less than level 70 does.
                Assert.InRange(Diff(plain, Result(host)), 0.01, Diff(plain, strong) - 0.001);

                host.Get<CheckBox>("chkBeauty").Checked = false;
                Assert.Equal(0, Diff(plain, Result(host)));
            }
        }

        [Fact]
        public void Background_SolidColourSwatchPictureTransparentAndMatting()
        {
            // Three temp files share one random name: a .png written by OpenCV, a .jpeg written by
            // GDI+, and a .jpg holding plain text.
            string picture = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            string notPicture = Path.ChangeExtension(picture, ".jpg");
            string jpeg = Path.ChangeExtension(picture, ".jpeg");
            // OpenCV uses BGR order, so Scalar(0, 160, 0) is green 160, read back later as
            // Color(0, 160, 0).
            using (var green = new Mat(50, 50, MatType.CV_8UC3, new Scalar(0, 160, 0))) Cv2.ImWrite(picture, green);
            using (var red = new Bitmap(50, 50))
            {
                using (var g = Graphics.FromImage(red)) g.Clear(Color.FromArgb(200, 0, 0));
                red.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            File.WriteAllText(notPicture, "no picture");
            try
            {
                using (var host = Opened())
                {
                    var rep = host.Get<outParStru>("outPar").replacePar;
                    host.Get<CheckBox>("chkReplaceBg").Checked = true;
                    Assert.True(host.Get<outParStru>("outPar").IsUseRepBg);

                    // Red and green are only set. Typing blue with Enter applies all three, and
                    // (5, 5) is in the background corner.
                    host.Get<TextBox>("txtRed").Text = "200";
                    host.Get<TextBox>("txtGreen").Text = "30";
                    Type(host, "txtBlue", "40");
                    Assert.Equal(Color.FromArgb(200, 30, 40), Result(host).GetPixel(5, 5));

                    // Clicking the swatch label loads its colour into the boxes and the cut.
                    Raise(host.Get<Label>("labColor2"), "OnClick", EventArgs.Empty);
                    Assert.Equal("67", host.Get<TextBox>("txtRed").Text);
                    Assert.Equal(Color.FromArgb(67, 142, 219), Result(host).GetPixel(5, 5));

                    host.Get<CheckBox>("chkTransparent").Checked = true;
                    // Transparent mode leaves the background alpha at 0.
                    Assert.Equal(0, Result(host).GetPixel(5, 5).A);
                    host.Get<CheckBox>("chkTransparent").Checked = false;

                    // The matting mode that pads with black takes the white backdrop for the person.
                    host.Get<RadioButton>("rbKoutu2").Checked = true;
                    Assert.Equal(1, rep.KoutuMode);
                    Assert.Equal(Color.FromArgb(255, 255, 255), Result(host).GetPixel(5, 5));
                    host.Get<RadioButton>("rbKoutu1").Checked = true;

                    // ReType 1 is a picture background. The dialog is answered with ChooseFile,
                    // and OnDialog is cleared so later dialogs are not answered.
                    host.Get<RadioButton>("rbImageBg").Checked = true;
                    Assert.Equal(1, rep.ReType);
                    host.OnDialog = f => ChooseFile(f, picture);
                    Click(host, "btnBgImage");
                    host.OnDialog = null;
                    Assert.Equal(picture, host.Get<TextBox>("txtBgPath").Text);
                    Assert.Equal(Color.FromArgb(0, 160, 0), Result(host).GetPixel(5, 5));
                    // After a width change, the corner still shows the background picture.
                    host.Get<NumericUpDown>("WidthVal").Value = 700;
                    Assert.Equal(700, Result(host).Width);
                    Assert.Equal(Color.FromArgb(0, 160, 0), Result(host).GetPixel(5, 5));
                    host.OnDialog = f => ChooseFile(f, jpeg);
                    Click(host, "btnBgImage");
                    Color corner = Result(host).GetPixel(5, 5);
                    // JPEG encoding shifts colours slightly, so ranges are checked instead of
                    // exact values.
                    Assert.True(corner.R > 190 && corner.G < 10 && corner.B < 10, corner.ToString());

                    // A file that is no picture: the engine's error is shown and the cut stays.
                    host.OnDialog = f => ChooseFile(f, notPicture);
                    Click(host, "btnBgImage");
                    Assert.NotEqual("", Status(host));
                    Assert.Equal(corner, Result(host).GetPixel(5, 5));
                }
            }
            finally
            {
                File.Delete(picture);
                File.Delete(notPicture);
                File.Delete(jpeg);
            }
        }

        /// <summary>Answers Mono's managed open-file dialog with a file name, as a user typing it and pressing Open.</summary>
        static void ChooseFile(Form dialog, string path)
        {
            // Fills every drop-down combo box, which includes the file-name box, then clicks the
            // first button labelled "Open". If no such button is found, the dialog is closed so it
            // returns.
            foreach (var c in All(dialog))
                if (c is ComboBox box && box.DropDownStyle == ComboBoxStyle.DropDown) box.Text = path;
            foreach (var c in All(dialog))
                if (c is Button b && b.Text == "Open") { b.PerformClick(); return; }
            dialog.Close();
        }

        /// <summary>
        /// Depth-first, parents before their children, at any nesting depth.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        [Fact]
        public void Ellipse_OnWithItsBlendDistance()
        {
            using (var host = Opened())
            {
                var par = host.Get<outParStru>("outPar");
                host.Get<CheckBox>("IsEllipseBtn").Checked = true;
                Assert.True(par.IsEllipse);
                Assert.True(host.Get<NumericUpDown>("EllipDisVal").Enabled);
                var r = Result(host);
                // With the ellipse on, the corner is fully transparent and the centre fully
                // opaque.
                Assert.Equal(0, r.GetPixel(0, 0).A);
                Assert.Equal(255, r.GetPixel(r.Width / 2, r.Height / 2).A);
                int soft = Soft(r);

                // A larger blend distance gives more partly transparent pixels along the middle
                // column.
                host.Get<NumericUpDown>("EllipDisVal").Value = 60;
                Assert.Equal(60, par.EllipEmergenceDis);
                Assert.True(Soft(Result(host)) > soft);

                host.Get<CheckBox>("IsEllipseBtn").Checked = false;
                Assert.Equal(255, Result(host).GetPixel(0, 0).A);
            }
        }

        /// <summary>Partly transparent pixels down the middle column.</summary>
        static int Soft(Bitmap b)
        {
            int n = 0;
            for (int y = 0; y < b.Height; y++)
            {
                int a = b.GetPixel(b.Width / 2, y).A;
                if (a > 0 && a < 255) n++;
            }
            return n;
        }

        [Fact]
        public void Templates_SaveAndLoadNamedAndDefault_ModifiedMarker()
        {
            // Both template files are backed up here and restored or deleted in finally, so stored
            // templates end as they were found.
            string pa1 = StrHelp.parPath + "pa1", pa2 = StrHelp.parPath + "pa2";
            byte[] saved1 = File.Exists(pa1) ? File.ReadAllBytes(pa1) : null;
            byte[] saved2 = File.Exists(pa2) ? File.ReadAllBytes(pa2) : null;
            try
            {
                using (var host = Opened())
                {
                    var w = host.Get<NumericUpDown>("WidthVal");
                    var preset = host.Get<ComboBox>("PreSizeCobo");
                    var marker = host.Get<Label>("lblParModified");
                    var ver = host.Get<TrackBar>("VerPerVal");
                    ver.Value = 40;
                    Raise(ver, "OnScroll", EventArgs.Empty);
                    // A scroll change shows the modified marker.
                    Assert.True(marker.Visible);

                    preset.SelectedIndex = 3; // 35x45 mm: 413 x 531 px
                    // This label saves to pa2, as the status shows. Saving hides the marker, and
                    // reading pa2 back gives width 413.
                    Raise(host.Get<Label>("labParFile1"), "OnClick", EventArgs.Empty);
                    Assert.Equal("Parameters saved: pa2", Status(host));
                    Assert.False(marker.Visible);
                    Assert.Equal(413, new ParaOp().ReadOutUiPar(pa2).outSizeW);

                    preset.SelectedIndex = 1; // 25x35 mm: 295 x 413 px
                    host.Get<RadioButton>("rbtnDoubleLine").Checked = true;
                    host.Get<NumericUpDown>("numDBpercent").Value = 30;
                    host.Get<CheckBox>("chkWriteNumber").Checked = true;
                    // This button saves pa1, the template a newly started window loads. The second
                    // window therefore comes up in double-line mode with 30 and write-number on,
                    // and the style's boxes are already enabled.
                    Click(host, "btnSavePar");
                    Assert.Equal(295, new ParaOp().ReadOutUiPar(pa1).outSizeW);
                    using (var next = new FormHost())
                    {
                        Assert.Equal(30m, next.Get<NumericUpDown>("numDBpercent").Value);
                        Assert.True(next.Get<CheckBox>("chkWriteNumber").Checked);
                        // The saved 双线 style's boxes are usable at once, as after a click on it.
                        Assert.True(next.Get<RadioButton>("rbtnDoubleLine").Checked);
                        Assert.True(next.Get<NumericUpDown>("numDBpercent").Enabled && next.Get<NumericUpDown>("numBeginCutPer").Enabled);
                        Assert.True(next.Get<CheckBox>("chkWriteNumber").Enabled && next.Get<NumericUpDown>("numX").Enabled);
                        Assert.False(next.Get<TextBox>("tbSelPer").Enabled);
                    }

                    // Preset 4, a picture background and slider 60 mark the settings as modified
                    // before pa2 is loaded.
                    preset.SelectedIndex = 4;
                    host.Get<RadioButton>("rbImageBg").Checked = true; // picture background
                    ver.Value = 60;
                    Raise(ver, "OnScroll", EventArgs.Empty);
                    Assert.True(marker.Visible);
                    Raise(host.Get<Label>("labTemplate1"), "OnClick", EventArgs.Empty);
                    // Loading pa2 restores width 413, slider 40 and a solid background (ReType 0).
                    // It clears the marker, shows the template name and leaves the six presets in
                    // place.
                    Assert.Equal(413m, w.Value);
                    Assert.Equal(40, ver.Value);
                    Assert.True(host.Get<RadioButton>("rbSolidBg").Checked);
                    Assert.Equal(0, host.Get<outParStru>("outPar").replacePar.ReType);
                    Assert.Equal(new Size(413, 531), Result(host).Size);
                    Assert.False(marker.Visible);
                    Assert.True(host.Get<Label>("lblTemplateName").Visible);
                    Assert.Equal(6, preset.Items.Count);

                    Click(host, "btnDefaultTemplate");
                    // The default-template button loads pa1's 295 x 413 size and hides the
                    // template name.
                    Assert.Equal(295m, w.Value);
                    Assert.Equal(new Size(295, 413), Result(host).Size);
                    Assert.False(host.Get<Label>("lblTemplateName").Visible);

                    preset.SelectedIndex = 4;
                    Click(host, "btnDefaultPar");
                    // After preset 4, the default-parameters button also brings back the 295 x 413
                    // size saved in pa1.
                    Assert.Equal(new Size(295, 413), Result(host).Size);
                    Assert.Equal(295m, w.Value);
                    File.Delete(pa2);
                    Raise(host.Get<Label>("labTemplate1"), "OnClick", EventArgs.Empty);
                    // With pa2 deleted, loading it only reports the missing file, and the width
                    // stays 295.
                    Assert.Equal("Template file pa2 not found", Status(host));
                    Assert.Equal(295m, w.Value);
                }
            }
            finally
            {
                if (saved1 != null) File.WriteAllBytes(pa1, saved1); else File.Delete(pa1);
                if (saved2 != null) File.WriteAllBytes(pa2, saved2); else File.Delete(pa2);
            }
        }
    }
}
