/*
 * Tests the main window's image list, preview and error list by driving a FormHost and reaching
 * private controls, fields and protected On* methods through reflection. Each test builds a fresh
 * window. The constructor makes a unique temp folder and Dispose deletes it with everything in it,
 * so pictures copied by Picture last for one test only. Dialogs opened by buttons are answered in
 * host.OnDialog by setting the managed dialog's private fields. The assertions read private state
 * such as detectedFaceRect, viewCenter and lastImgResult by name, so renaming those members breaks
 * the tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Models;
using Xunit;

namespace PicNumber.Tests
{
    /// <summary>
    /// The main window's picture jobs (issue 6, jobs 1-3 and 13): adding images, selecting in auto and
    /// manual mode, the error-list menu; generated pictures in a temp folder.
    /// </summary>
    public class MainWindowImageTests : IDisposable
    {
        /// <summary>
        /// The tested fields and On* methods are not public, so lookups need private, protected,
        /// static and instance members alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so every test instance gets its own
        /// folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "imgjobs_" + Guid.NewGuid().ToString("N"));

        public MainWindowImageTests() => Directory.CreateDirectory(dir);

        /// <summary>
        /// The recursive delete also removes the subfolders that Picture creates; it throws if a
        /// file inside is still open.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Copies a generated 300x400 portrait under dir and creates any folders the name contains,
        /// e.g. sub/deeper/c.jpg. File.Copy does not overwrite, so giving the same name twice in
        /// one test throws.
        /// </summary>
        string Picture(string name)
        {
            string path = Path.Combine(dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(TestImages.Portrait(300, 400), path);
            return path;
        }

        /// <summary>Raises a control's event the way its window does, through the handlers wired to it.</summary>
        static void Raise(Control c, string onEvent, EventArgs e) => typeof(Control).GetMethod(onEvent, Any).Invoke(c, new object[] { e });

        /// <summary>
        /// Item texts in display order; these tests store full paths as the texts.
        /// </summary>
        static string[] Items(ListView list) => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        [Fact]
        public void AddImages_FolderWithSubfoldersTakesOnlyPictures_FilePickerAppends_ClearEmpties()
        {
            using (var host = new FormHost())
            {
                // b has an upper-case extension and c sits two levels down, so the folder scan has
                // to recurse and accept the extension in any case.
                string a = Picture("a.png"), b = Picture(Path.Combine("sub", "b.PNG")), c = Picture(Path.Combine("sub", "deeper", "c.jpg"));
                // A text file in a scanned subfolder must be skipped, which keeps the count at 3.
                File.WriteAllText(Path.Combine(dir, "sub", "notes.txt"), "no picture");
                // Mono's dialogs are managed forms: choose the folder, or type two names and press Open.
                host.OnDialog = f =>
                {
                    // The managed dialog form keeps its dialog component in a private "owner"
                    // field. The ?. leaves dialog null for other forms, and those are simply
                    // closed.
                    object dialog = f.GetType().GetField("owner", Any)?.GetValue(f);
                    if (dialog is FolderBrowserDialog folder)
                    {
                        folder.SelectedPath = dir;
                        ((Button)typeof(FolderBrowserDialog).GetField("okButton", Any).GetValue(folder)).PerformClick();
                    }
                    else if (dialog is OpenFileDialog)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = "\"" + a + "\" \"" + c + "\"";
                        ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
                    }
                    else
                        f.Close();
                };
                var list = host.Get<ListView>("lvFileList");
                var count = host.Get<Label>("FileCountTxt");

                host.Get<Button>("btnAddFolder").PerformClick();
                // The paths are sorted so the check does not depend on scan order: dir/a.png,
                // dir/sub/b.PNG, dir/sub/deeper/c.jpg.
                Assert.Equal(new[] { a, b, c }, Items(list).Select(Path.GetFullPath).OrderBy(p => p).ToArray());
                Assert.Equal("3", count.Text);
                // The scanned folder counts as a source folder: writing into it needs a changed name.
                host.Get<TextBox>("OutputPathTxt").Text = dir + "\\";
                // host.Call runs the private FilLoadInfo. A null result means it refused to build
                // the load info because the output folder is a source folder.
                Assert.Null(host.Call("FilLoadInfo"));
                Assert.Equal("输出路径与源路径相同!", host.Get<ToolStripStatusLabel>("lblTimeOut").Text);

                host.Get<Button>("btnAddFiles").PerformClick();
                // The picker appends the two typed names after the three scanned items, in the
                // order typed. a is now listed twice, and the count becomes 5.
                Assert.Equal(new[] { a, c }, Items(list).Skip(3).ToArray());
                Assert.Equal("5", count.Text);

                host.Get<Button>("btnClear").PerformClick();
                Assert.Empty(list.Items);
                Assert.Equal("0", count.Text);
            }
        }

        [Fact]
        public void DragEnter_OffersCopyOnlyForDroppedFiles()
        {
            using (var host = new FormHost())
            {
                var list = host.Get<ListView>("lvFileList");
                // files starts with effect None and text starts with Copy, so each assertion shows
                // that the drag-enter handler set the effect itself.
                var files = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "/x/a.png" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                var text = new DragEventArgs(new DataObject(DataFormats.Text, "a.png"), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy);
                Raise(list, "OnDragEnter", files);
                Raise(list, "OnDragEnter", text);
                Assert.Equal(DragDropEffects.Copy, files.Effect);
                Assert.Equal(DragDropEffects.None, text.Effect);
            }
        }

        [Fact]
        public void SelectImage_AutoModeShowsFramedPreviewAndCut_NonPictureGivesMessage()
        {
            using (var host = new FormHost())
            {
                string fake = Path.Combine(dir, "fake.png");
                File.WriteAllText(fake, "no picture");
                var list = host.Get<ListView>("lvFileList");
                list.Items.Add(Picture("a.png"));
                list.Items.Add(fake);
                var preview = host.Get<PictureBox>("picSplitArea");
                var result = host.Get<PictureBox>("pbResult");
                var status = host.Get<ToolStripStatusLabel>("lblTimeOut");
                var par = host.Get<outParStru>("outPar");

                // Selecting an item runs the auto-mode cut before the next line. The result box
                // shows the very instance stored in lastImgResult, at the output size from outPar.
                list.Items[0].Selected = true;
                Assert.NotEqual(Rectangle.Empty, host.Get<Rectangle>("detectedFaceRect"));
                Assert.Same(host.Get<GetImgResult>("lastImgResult").CutResultImg, result.Image);
                Assert.Equal(new Size(par.outSizeW, par.outSizeH), result.Image.Size);
                // The preview carries the red crop frame drawn over the picture.
                var shown = (Bitmap)preview.Image;
                // Searches every row for a strongly red pixel (R over 200, G and B under 40),
                // which is the frame drawn on the preview.
                Assert.Contains(Enumerable.Range(0, shown.Height), y => Enumerable.Range(0, shown.Width).Any(x =>
                {
                    Color p = shown.GetPixel(x, y);
                    return p.R > 200 && p.G < 40 && p.B < 40;
                }));

                // The status is cleared first, so the NotEqual check proves the failed load wrote
                // a message.
                status.Text = string.Empty;
                list.Items[1].Selected = true;
                Assert.Equal(Rectangle.Empty, host.Get<Rectangle>("detectedFaceRect"));
                Assert.NotEqual(string.Empty, status.Text);
                Assert.Equal(status.Text, host.Get<GetImgResult>("lastImgResult").resultInfor);
                // The nopic picture is read through the generated Resources class. Only its size
                // is compared with the result image.
                var nopic = (Bitmap)typeof(frmMain).Assembly.GetType("PicNumber.Properties.Resources").GetProperty("nopic", Any).GetValue(null);
                Assert.Equal(nopic.Size, result.Image.Size);
            }
        }

        [Fact]
        public void ManualMode_DragMovesOrRotates_WheelZoomsOrResizes_ResultFollows()
        {
            using (var host = new FormHost())
            {
                var list = host.Get<ListView>("lvFileList");
                list.Items.Add(Picture("a.png"));
                list.Items[0].Selected = true;
                var box = host.Get<PictureBox>("picSplitArea");
                var result = host.Get<PictureBox>("pbResult");

                // Unchecking the switch puts the window in manual mode.
                host.Get<CheckBox>("swAutoManual").Checked = false;
                // The frame is drawn over the picture on a canvas of the box's size.
                Assert.Equal(box.Size, box.Image.Size);
                Assert.NotNull(result.Image);

                // Entering the box gives it the focus once (for the wheel); typing elsewhere then keeps it.
                Raise(box, "OnMouseEnter", EventArgs.Empty);
                host.Pump(300);
                Assert.True(box.Focused);
                var name = host.Get<TextBox>("txtNameBefore");
                name.Focus();
                host.Pump(300);
                Assert.True(name.Focused);

                // mid is the box centre, which these steps take to lie inside the crop frame.
                // Dragging from there moves viewCenter and leaves viewAngle at 0.
                var mid = new Point(box.Width / 2, box.Height / 2);
                PointF centre = host.Get<PointF>("viewCenter");
                Image before = result.Image;
                Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, mid.X, mid.Y, 0));
                Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, mid.X + 40, mid.Y + 20, 0));
                Assert.NotEqual(centre, host.Get<PointF>("viewCenter"));
                Assert.Equal(0f, host.Get<float>("viewAngle"));
                Image dragging = result.Image;
                // The result image is replaced while dragging and again on mouse up.
                Assert.NotSame(before, dragging);
                Raise(box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, mid.X + 40, mid.Y + 20, 0));
                Assert.NotSame(dragging, result.Image);

                // Outside the frame a drag turns the picture.
                Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, mid.Y, 0));
                Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5, mid.Y - 100, 0));
                Raise(box, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, mid.Y - 100, 0));
                Assert.NotEqual(0f, host.Get<float>("viewAngle"));

                // The wheel zooms the picture inside the frame and resizes the frame outside it; the
                // full cut comes once the wheel has stopped.
                float zoom = host.Get<float>("viewZoom"), frame = host.Get<float>("frameWidth");
                Raise(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, mid.X, mid.Y, 120));
                // One wheel notch up (+120) inside the frame multiplies viewZoom by 1.02, checked
                // to 3 decimals. One notch down at (5, 5), outside the frame, divides frameWidth
                // by 1.02.
                Assert.Equal(zoom * 1.02f, host.Get<float>("viewZoom"), 3);
                Assert.Equal(frame, host.Get<float>("frameWidth"));
                Raise(box, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 5, -120));
                Assert.Equal(frame / 1.02f, host.Get<float>("frameWidth"), 3);
                Image wheeled = result.Image;
                var wheelTimer = host.Get<Timer>("wheelTimer");
                // Each wheel step restarts wheelTimer. After 450 ms of pumping it has stopped, and
                // its tick has replaced the quick image with the full cut.
                Assert.True(wheelTimer.Enabled);
                host.Pump(450);
                Assert.False(wheelTimer.Enabled);
                Assert.NotSame(wheeled, result.Image);
            }
        }

        [Fact]
        public void ErrorListMenu_AddsFailedImagesBack_CopiesNames()
        {
            using (var host = new FormHost())
            {
                var list = host.Get<ListView>("lvFileList");
                var errors = host.Get<ListView>("lvErr");
                var count = host.Get<Label>("FileCountTxt");
                var status = host.Get<ToolStripStatusLabel>("lblTimeOut");

                // An empty error list: nothing to add, nothing to copy.
                host.Get<ToolStripMenuItem>("mnuAddAppend").PerformClick();
                Assert.Equal("没有可添加的图片", status.Text);
                host.Get<ToolStripMenuItem>("mnuCopyNames").PerformClick();
                Assert.Equal("无图片运行", host.Messages.Last());

                // Lines as the batch writes them.
                list.Items.Add("/p/kept.png");
                errors.Items.Add("/p/a.png：源图片为空");
                errors.Items.Add("/p/b.jpg：切图失败：no face");

                // Replace drops kept.png, and append adds the same two paths again.
                host.Get<ToolStripMenuItem>("mnuAddReplace").PerformClick();
                Assert.Equal(new[] { "/p/a.png", "/p/b.jpg" }, Items(list));
                Assert.Equal("2", count.Text);
                host.Get<ToolStripMenuItem>("mnuAddAppend").PerformClick();
                Assert.Equal(new[] { "/p/a.png", "/p/b.jpg", "/p/a.png", "/p/b.jpg" }, Items(list));
                Assert.Equal("4", count.Text);

                string nl = Environment.NewLine;
                host.Get<ToolStripMenuItem>("mnuCopyNames").PerformClick();
                // Every name ends with a newline, including the last one.
                Assert.Equal("/p/a.png" + nl + "/p/b.jpg" + nl, Clipboard.GetText());
                host.Get<ToolStripMenuItem>("mnuCopyAll").PerformClick();
                Assert.Equal("/p/a.png：源图片为空" + nl + "/p/b.jpg：切图失败：no face" + nl, Clipboard.GetText());
            }
        }
    }
}
