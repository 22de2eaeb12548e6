using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Models;
using Xunit;

namespace PicNumber.Tests
{
    /// <summary>
    /// The main window's output jobs: saving the current result, the batch run with stop, layout sheets,
    /// the speed test and the output folder, the licence state at start. The parameter file and the
    /// last-run time that the window writes next to the program are put back afterwards.
    /// </summary>
    public class MainWindowOutputTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "outjobs_" + Guid.NewGuid().ToString("N"));
        readonly string src, outDir;
        readonly string[] kept = { StrHelp.parPath + "pa1", StrHelp.parPath + "lastrun" };
        readonly byte[][] before;

        public MainWindowOutputTests()
        {
            before = kept.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
            src = Path.Combine(dir, "src");
            outDir = Path.Combine(dir, "out") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(src);
            Directory.CreateDirectory(outDir);
        }

        public void Dispose()
        {
            for (int i = 0; i < kept.Length; i++)
                if (before[i] != null) File.WriteAllBytes(kept[i], before[i]); else File.Delete(kept[i]);
            Directory.Delete(dir, true);
        }

        /// <summary>A portrait in the source folder, JPEG or PNG by its name (call after the window is open).</summary>
        string Picture(string name)
        {
            string path = Path.Combine(src, name);
            using (var bmp = new Bitmap(TestImages.Portrait(300, 400)))
                bmp.Save(path, name.Contains(".jp") ? ImageFormat.Jpeg : ImageFormat.Png);
            return path;
        }

        static Size PixelSize(string file)
        {
            using (var img = Image.FromFile(file)) return img.Size;
        }

        static ImageFormat Format(string file)
        {
            using (var img = Image.FromFile(file)) return img.RawFormat;
        }

        /// <summary>Opens the window with a 295 x 413 px (1 inch at 300 dpi) cut size, set through the size boxes.</summary>
        static FormHost Open()
        {
            var host = new FormHost();
            host.Get<NumericUpDown>("DpiVal").Value = 300;
            host.Get<NumericUpDown>("WidthVal").Value = 295;
            host.Get<NumericUpDown>("HeightVal").Value = 413;
            host.Get<ComboBox>("cboLayout").SelectedIndex = 0;
            host.Get<ComboBox>("cboCompression").SelectedIndex = 0;
            return host;
        }

        /// <summary>Lists the files and selects the first, which cuts it (auto mode).</summary>
        static void ListAndSelect(FormHost host, params string[] files)
        {
            var list = host.Get<ListView>("lvFileList");
            foreach (string f in files) list.Items.Add(f);
            list.Items[0].Selected = true;
        }

        static string Status(FormHost host) => host.Get<ToolStripStatusLabel>("lblTimeOut").Text;

        [Fact]
        public void SaveCurrent_WritesTheCutPerOutputModeFormatAndQuality()
        {
            using (var host = Open())
            {
                string a = Picture("a.png");
                ListAndSelect(host, a, Picture("b.jpeg"));

                // Mode 1 into the output folder as JPEG: quality 100, then the quality searched to fit 12 KB.
                host.Get<TextBox>("OutputPathTxt").Text = outDir;
                host.Get<ComboBox>("cboOutExt").Text = "jpg";
                host.Call("SaveCurrent_Click");
                Assert.Equal("全部保存完成", Status(host));
                string jpg = Path.Combine(outDir, "a.jpg");
                Assert.Equal(new Size(295, 413), PixelSize(jpg));
                Assert.Equal(ImageFormat.Jpeg, Format(jpg));
                Assert.True(new FileInfo(jpg).Length > 12 * 1024);
                host.Get<ComboBox>("cboCompression").SelectedIndex = 9;
                host.Get<NumericUpDown>("numMaxMemory").Value = 12;
                host.Call("SaveCurrent_Click");
                Assert.InRange(new FileInfo(jpg).Length, 6 * 1024, 12 * 1024);

                // Mode 2 beside the source with name before/after, fixed quality, as PNG.
                host.Get<RadioButton>("rbRename").Checked = true;
                host.Get<TextBox>("txtNameBefore").Text = "pre_";
                host.Get<TextBox>("txtNameAfter").Text = "_x";
                host.Get<ComboBox>("cboOutExt").Text = "png";
                host.Get<ComboBox>("cboCompression").SelectedIndex = 2;
                host.Call("SaveCurrent_Click");
                string png = Path.Combine(src, "pre_a_x.png");
                Assert.Equal(ImageFormat.Png, Format(png));
                Assert.Equal(new Size(295, 413), PixelSize(png));

                // The original format keeps the selected picture's own format and extension.
                host.Get<RadioButton>("rbOutFolder").Checked = true;
                host.Get<ComboBox>("cboOutExt").Text = "原格式";
                host.Get<ListView>("lvFileList").Items[1].Selected = true;
                host.Call("SaveCurrent_Click");
                Assert.Equal(ImageFormat.Jpeg, Format(Path.Combine(outDir, "pre_b_x.jpeg")));
                host.Get<ListView>("lvFileList").Items[0].Selected = true;

                // Mode 3 overwrites the source in its own format.
                host.Get<RadioButton>("rbOverwrite").Checked = true;
                host.Get<ComboBox>("cboOutExt").Text = "jpg";
                host.Call("SaveCurrent_Click");
                Assert.Equal(ImageFormat.Png, Format(a));
                Assert.Equal(new Size(295, 413), PixelSize(a));
                Assert.Equal(5, Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Length);
            }
        }

        [Fact]
        public void SaveCurrent_RefusesWithoutFolderOrNameOrAReachableSizeLimit()
        {
            using (var host = Open())
            {
                string a = Picture("a.png");
                ListAndSelect(host, a);
                var path = host.Get<TextBox>("OutputPathTxt");
                path.Text = "";
                host.Call("SaveCurrent_Click");
                Assert.Equal("请选择输出路径!", Status(host));
                path.Text = Path.Combine(dir, "missing");
                host.Call("SaveCurrent_Click");
                Assert.Equal("输出路径不存在!", Status(host));
                // The folder the source was picked from needs a changed name.
                path.Text = src + Path.DirectorySeparatorChar;
                host.Get<List<string>>("sourceFolders").Add(path.Text);
                host.Call("SaveCurrent_Click");
                Assert.Equal("输出路径与源路径相同!", Status(host));

                host.Get<RadioButton>("rbRename").Checked = true;
                host.Call("SaveCurrent_Click");
                Assert.Equal("请填写文件名称!", Status(host));

                host.Get<RadioButton>("rbOutFolder").Checked = true;
                path.Text = outDir;
                host.Get<ComboBox>("cboOutExt").Text = "jpg";
                host.Get<ComboBox>("cboCompression").SelectedIndex = 9;
                host.Get<NumericUpDown>("numMaxMemory").Value = 1;
                host.Call("SaveCurrent_Click");
                Assert.Equal("图片大小需要大于15KB", Status(host));
                Assert.Empty(Directory.GetFiles(outDir));
            }
        }

        [Fact]
        public void QualitySearch_FindsTheHighestJpegQualityWithinTheLimit()
        {
            using (var host = Open())
            using (var bmp = new Bitmap(TestImages.Portrait(300, 400)))
            {
                var codec = ImageCodecInfo.GetImageEncoders().First(c => c.MimeType == "image/jpeg");
                Func<long, long> bytesAt = q =>
                {
                    using (var ms = new MemoryStream())
                    using (var eps = new EncoderParameters(1))
                    {
                        eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, q);
                        bmp.Save(ms, codec, eps);
                        return ms.Length;
                    }
                };
                long limit = bytesAt(60) + 1;
                long found = (long)host.Call("SearchQuality", bmp, codec, limit);
                Assert.True(bytesAt(found) <= limit);
                Assert.True(bytesAt(found + 1) > limit);
                // Not even quality 15 fits: 15 comes back, which the callers refuse.
                Assert.Equal(15L, (long)host.Call("SearchQuality", bmp, codec, 100L));
            }
        }

        /// <summary>Pumps until the batch started by the start button has finished.</summary>
        static void WaitForBatch(FormHost host)
        {
            for (int i = 0; i < 600 && host.Get<bool>("isRunning"); i++) host.Pump(20);
            Assert.False(host.Get<bool>("isRunning"));
        }

        [Fact]
        public void Batch_CutsTheListWithProgressAndErrorList_TrialStopsAfterFiveFiles()
        {
            using (var host = Open())
            {
                // Refusals stay readable on the status line.
                host.Get<Button>("cmdStart").PerformClick();
                Assert.Equal("指定的图片目录没有指定文件。", Status(host));
                string notPicture = Path.Combine(src, "b.png");
                File.WriteAllText(notPicture, "no picture");
                var files = new[] { Picture("a.jpeg"), notPicture, Picture("c0.jpg"), Picture("c1.png"), Picture("c2.jpeg") }.Concat(Enumerable.Range(3, 2).Select(i => Picture("c" + i + ".png"))).ToArray();
                var list = host.Get<ListView>("lvFileList");
                foreach (string f in files) list.Items.Add(f);
                host.Get<TextBox>("OutputPathTxt").Text = "";
                host.Get<Button>("cmdStart").PerformClick();
                Assert.Equal("请选择输出路径!", Status(host));
                // Each file in its own format and extension; the JPEG ones by quality searched to fit 12 KB.
                host.Get<TextBox>("OutputPathTxt").Text = outDir;
                host.Get<ComboBox>("cboOutExt").Text = "原格式";
                host.Get<ComboBox>("cboCompression").SelectedIndex = 9;
                host.Get<NumericUpDown>("numMaxMemory").Value = 12;

                host.Get<Button>("cmdStart").PerformClick();
                Assert.True(host.Get<Button>("btnStop").Enabled);
                Assert.False(host.Get<Button>("cmdStart").Enabled);
                WaitForBatch(host);

                // No licence: five files (indexes 0–4) are run, the picture-less one goes to the error list.
                Assert.Equal(new[] { "a.jpeg", "c0.jpg", "c1.png", "c2.jpeg" }, Directory.GetFiles(outDir).Select(Path.GetFileName).OrderBy(n => n).ToArray());
                Assert.All(Directory.GetFiles(outDir), f => Assert.Equal(new Size(295, 413), PixelSize(f)));
                Assert.Equal(ImageFormat.Png, Format(Path.Combine(outDir, "c1.png")));
                foreach (string jpeg in new[] { "a.jpeg", "c0.jpg", "c2.jpeg" })
                {
                    Assert.Equal(ImageFormat.Jpeg, Format(Path.Combine(outDir, jpeg)));
                    Assert.InRange(new FileInfo(Path.Combine(outDir, jpeg)).Length, 6 * 1024, 12 * 1024);
                }
                var errors = host.Get<ListView>("lvErr");
                Assert.Equal(notPicture + "：源图片为空", Assert.Single(errors.Items.Cast<ListViewItem>()).Text);
                var bar = host.Get<ToolStripProgressBar>("tspb");
                Assert.Equal(7, bar.Maximum);
                Assert.Equal(5, bar.Value);
                Assert.StartsWith("切图完成，1个文件出错。", host.Messages.Last());
                Assert.Equal("切图完成，1个文件出错。", Status(host));
                Assert.True(host.Get<Button>("cmdStart").Enabled);
                Assert.False(host.Get<Button>("btnStop").Enabled);
            }
        }

        [Fact]
        public void Batch_StopCancels_ClosingWhileRunningIsRefusedAndCancels()
        {
            using (var host = Open())
            {
                var list = host.Get<ListView>("lvFileList");
                for (int i = 0; i < 3; i++) list.Items.Add(Picture("c" + i + ".png"));
                host.Get<TextBox>("OutputPathTxt").Text = outDir;
                host.Get<ComboBox>("cboOutExt").Text = "jpg";

                // The run yields before its first file; Stop lands there.
                host.Get<Button>("cmdStart").PerformClick();
                host.Get<Button>("btnStop").PerformClick();
                WaitForBatch(host);
                Assert.StartsWith("操作终止，共处理文件：1/3\n", host.Messages.Last());
                Assert.Empty(Directory.GetFiles(outDir));

                host.Get<Button>("cmdStart").PerformClick();
                host.Form.Close();
                Assert.True(host.Form.Visible);
                Assert.False(host.Form.IsDisposed);
                WaitForBatch(host);
                Assert.StartsWith("操作终止，共处理文件：1/3\n", host.Messages.Last());
                Assert.Empty(Directory.GetFiles(outDir));
            }
        }

        [Fact]
        public void LayoutSheets_SizeShownPreviewDrawnPromptsAsked_SheetWrittenOnSave()
        {
            using (var host = Open())
            {
                ListAndSelect(host, Picture("a.png"));
                host.Get<TextBox>("OutputPathTxt").Text = outDir;
                host.Get<ComboBox>("cboOutExt").Text = "jpg";
                host.Get<NumericUpDown>("numGapW").Value = 2;
                host.Get<NumericUpDown>("numGapH").Value = 3;
                var layout = host.Get<ComboBox>("cboLayout");
                var view = host.Get<layOutView>("layoutPreview");
                // A resize repaints the whole sheet, whose slots follow the size.
                bool repainted = false;
                ((TabControl)view.Parent.Parent).SelectedTab = (TabPage)view.Parent;
                host.Pump();
                view.Invalidated += (s, e) => repainted = true;
                view.Width -= 10;
                Assert.True(repainted);
                string sheet = Path.Combine(outDir, "a.jpg");
                var drawn = new HashSet<int>();
                for (int way = 1; way <= 7; way++)
                {
                    layout.SelectedIndex = way;
                    Assert.Equal(way, view.LayoutType);
                    using (var shot = new Bitmap(view.Width, view.Height))
                    {
                        view.DrawToBitmap(shot, new Rectangle(Point.Empty, view.Size));
                        // The photo slots are drawn blue on the control's background, differently per layout.
                        int blue = Enumerable.Range(0, shot.Width * shot.Height).Count(i => shot.GetPixel(i % shot.Width, i / shot.Width).ToArgb() == Color.Blue.ToArgb());
                        Assert.True(blue > shot.Width * shot.Height / 4);
                        Assert.True(drawn.Add(blue));
                    }
                    host.Messages.Clear();
                    host.Call("SaveCurrent_Click");
                    // The sheet written is the size shown, in mm at 300 dpi (each photo and gap rounded to whole pixels).
                    Size px = PixelSize(sheet);
                    Assert.InRange(px.Width * 25.4 / 300, float.Parse(host.Get<Label>("lblSheetWValue").Text) - 0.3, float.Parse(host.Get<Label>("lblSheetWValue").Text) + 0.3);
                    Assert.InRange(px.Height * 25.4 / 300, float.Parse(host.Get<Label>("lblSheetHValue").Text) - 0.3, float.Parse(host.Get<Label>("lblSheetHValue").Text) + 0.3);
                    // A one-inch photo fits the one-inch sheets without a question; the two-inch sheets ask.
                    Assert.Equal(way >= 4, host.Messages.Count == 1);
                }
                // Horizontal gap 2 mm and vertical gap 3 mm around nine one-inch photos.
                layout.SelectedIndex = 1;
                Assert.Equal("78.68", host.Get<Label>("lblSheetWValue").Text);
                Assert.Equal("111.16", host.Get<Label>("lblSheetHValue").Text);
                host.Get<NumericUpDown>("numGapW").Value = 0;
                Assert.Equal("74.68", host.Get<Label>("lblSheetWValue").Text);

                // Answering No to the question writes nothing.
                File.Delete(sheet);
                layout.SelectedIndex = 5;
                host.Answer = DialogResult.No;
                host.Call("SaveCurrent_Click");
                Assert.False(File.Exists(sheet));
            }
        }

        [Fact]
        public void ResizeByOneSide_ScalesToThatSideKeepingTheAspect()
        {
            using (var source = new Bitmap(400, 300))
            {
                var resize = new ImageResize { Dpi = 300, ResizeMode = 3, NewSize = new Size(200, 0) };
                using (var img = resize.GetResizeImg(source)) Assert.Equal(new Size(200, 150), img.Size);
                resize.NewSize = new Size(0, 600);
                using (var img = resize.GetResizeImg(source)) Assert.Equal(new Size(800, 600), img.Size);
            }
        }

        [Fact]
        public void SpeedTest_TimesBothDetectionsOverTheList_DoubleClickOpensTheOutputFolder()
        {
            using (var host = Open())
            {
                var list = host.Get<ListView>("lvFileList");
                for (int i = 0; i < 3; i++) list.Items.Add(Picture("c" + i + (i == 2 ? ".jpg" : ".png")));
                host.Get<Button>("btnSpeedTest").PerformClick();
                Assert.Equal(3, host.Get<ToolStripProgressBar>("tspb").Value);
                // Two times in ms after their labels (hidden strings, empty here); the last picture is shown cut.
                Assert.Matches(@"^\d+(\.\d+)?\d+(\.\d+)?$", Status(host));
                Assert.NotEqual(Rectangle.Empty, host.Get<Rectangle>("detectedFaceRect"));
                Assert.Same(host.Get<GetImgResult>("lastImgResult").CutResultImg, host.Get<PictureBox>("pbResult").Image);

                // "explorer.exe" is looked up on PATH: a stand-in there records the folder it is given.
                string bin = Path.Combine(dir, "bin"), path = Environment.GetEnvironmentVariable("PATH");
                Directory.CreateDirectory(bin);
                File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\nprintf '%s' \"$1\" > \"$(dirname \"$0\")/opened\"\n");
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try
                {
                    host.Get<TextBox>("OutputPathTxt").Text = outDir;
                    host.Call("OutputPathTxt_MouseDoubleClick", host.Form, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                    for (int i = 0; i < 100 && !File.Exists(Path.Combine(bin, "opened")); i++) host.Pump(20);
                    Assert.Equal(outDir, File.ReadAllText(Path.Combine(bin, "opened")));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        [Fact]
        public void Start_WithoutLicenceIsExpired_LastRunTimeStored_DongleEventsKeepItRefused()
        {
            // A last-run time in the future (clock turned back): its check sits behind a licence record,
            // so without one the start goes the plain refusal way and stores the time anew.
            File.WriteAllText(kept[1], DateTime.Now.AddDays(2).ToString("o"));
            DateTime start = DateTime.Now;
            using (var host = new FormHost())
            {
                string title = host.Form.Text;
                Assert.EndsWith("【服务时间到期】", title);
                Assert.False(host.Get<Button>("zXVGsQ6yNo").Enabled);
                Assert.Equal("距离服务到期时间：0", Status(host));
                Assert.Empty(host.Messages);
                Assert.InRange(new Secret().ReadLastRunTime().Value, start, DateTime.Now);

                // A USB device arrives: the dongle check refuses, nothing is enabled. A dongle session
                // (its code kept) ends on removal: the check fails, the licence check runs again, the
                // dongle light turns red.
                IntPtr header = System.Runtime.InteropServices.Marshal.AllocHGlobal(64);
                try
                {
                    System.Runtime.InteropServices.Marshal.WriteInt32(header, 4, 5);
                    host.Call("WndProc", Message.Create(host.Form.Handle, 0x0219, (IntPtr)0x8000, header));
                    Assert.False(host.Get<Button>("zXVGsQ6yNo").Enabled);
                    Assert.Equal(title, host.Form.Text);
                    host.Set("regCode", "session");
                    host.Form.Text = "";
                    host.Call("WndProc", Message.Create(host.Form.Handle, 0x0219, (IntPtr)0x8004, header));
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(header);
                }
                Assert.Equal(string.Empty, host.Get<string>("regCode"));
                Assert.Equal(Color.Red, host.Get<ToolStripStatusLabel>("VWpbDinwbn").BackColor);
                Assert.Equal(title, host.Form.Text);
                Assert.False(host.Get<Button>("zXVGsQ6yNo").Enabled);
                Assert.False(host.Get<bool>("QFaGTXFeRj"));
            }
        }
    }
}
