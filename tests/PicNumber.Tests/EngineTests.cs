/*
 * Drives FaceDetect end to end on generated pictures: detection, crops in each cut and head-top
 * mode, padding, colour adjustment, beauty and manual cuts, then a calibration run. Par starts
 * every test from ReadOutUiPar's defaults. Detected must succeed before any crop call, since an
 * engine without InitCade and detection refuses every job. The calibration test changes the
 * process working directory, so it sits in a collection that never runs in parallel, and it
 * restores the directory in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Common;
using Models;
using OpenCvOp;
using OpenCvSharp;
using Xunit;
using Size = System.Drawing.Size;

namespace PicNumber.Tests
{
    /// <summary>The face engine's jobs through FaceDetect's public calls, on generated pictures.</summary>
    public class EngineTests
    {
        /// <summary>
        /// Half the portrait's 600x800 size in each direction.
        /// </summary>
        static readonly Size Preview = new Size(300, 400);

        /// <summary>The form's parameter object (no settings file yet), at the 35x45 mm preset, 30 mm head, 5 mm top margin.</summary>
        static outParStru Par()
        {
            // A fresh GUID name does not match an existing file, so ReadOutUiPar falls back to its
            // defaults.
            var par = new ParaOp().ReadOutUiPar(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            // 413x531 is the 35x45 mm preset at 300 dpi from ParaOp's list.
            par.outSizeW = 413;
            par.outSizeH = 531;
            par.HeadHeight = 30;
            par.SideDis = 5;
            return par;
        }

        /// <summary>An initialised engine with a generated portrait detected (no angle correction).</summary>
        static FaceDetect Detected(outParStru par)
        {
            var fd = new FaceDetect();
            fd.InitCade(par);
            var found = fd.GetFaceDnnByPath(TestImages.Portrait(), Preview, false, false, 0);
            // An empty resultInfor marks success, so a detection failure stops the test here with
            // its message.
            Assert.Equal("", found.resultInfor);
            return fd;
        }

        static Mat Cut(FaceDetect fd, outParStru par)
        {
            var res = fd.GetImgByOutPar(par);
            Assert.NotNull(res.CutResultImg);
            Assert.Equal(new Size(par.outSizeW, par.outSizeH), res.CutResultImg.Size);
            // ToMat builds a new Mat from the bitmap, which the callers dispose through their
            // using blocks.
            return FaceDetect.ToMat((Bitmap)res.CutResultImg);
        }

        static double MeanDiff(Mat a, Mat b)
        {
            // L1 norm over all channels divided by pixel count, so two 3-channel images differing
            // by 1 everywhere score 3.
            return Cv2.Norm(a, b, NormTypes.L1) / (a.Width * a.Height);
        }

        [Fact]
        public void DetectorNotReady_RefusesEveryJob()
        {
            var par = Par();
            string path = TestImages.Portrait();
            using (var fd = new FaceDetect())
            using (var bmp = new Bitmap(path))
            {
                // Without InitCade nothing throws: detection returns an empty rectangle and each
                // crop call reports its own message.
                Assert.Equal(Rectangle.Empty, fd.GetFaceDnnByPath(path, Preview, false, false, 0).faceRect);
                Assert.Equal("输入图形为空", fd.GetImgByOutPar(par).resultInfor);
                Assert.Equal("ManualCut：未初始化", fd.GetImgByManualPar(bmp, new RectangleF(0, 0, 100, 100), 0, par, true).resultInfor);
            }
        }

        [Fact]
        public void SingleChannelImage_IsRejected()
        {
            var par = Par();
            using (var fd = new FaceDetect())
            using (var grey = new Bitmap(60, 80, PixelFormat.Format8bppIndexed))
            {
                // The engine is initialised here, so the rejection comes from the image, whose
                // indexed 8-bit format gives a single channel.
                fd.InitCade(par);
                var res = fd.GetFaceDnnBySysImage(grey, Preview, false, false, 0);
                Assert.Equal(Rectangle.Empty, res.faceRect);
                // A rejected image leaves no source bitmap behind for later crops.
                Assert.Null(fd.GetPubSrcBitmap());
            }
        }

        /// <summary>
        /// Cut mode 0 is tried once, and head-top modes 0 to 2 under cut modes 1 and 2; all seven
        /// must give exactly 413x531.
        /// </summary>
        [Theory]
        [InlineData(0, 0)]
        [InlineData(1, 0)]
        [InlineData(1, 1)]
        [InlineData(1, 2)]
        [InlineData(2, 0)]
        [InlineData(2, 1)]
        [InlineData(2, 2)]
        public void DetectAndCrop_EachCutAndHeadTopMode_GivesTheOutputSize(int cutMode, int headTopMode)
        {
            var par = Par();
            par.CutMode = (ushort)cutMode;
            par.HeadTopMode = (byte)headTopMode;
            using (var fd = Detected(par))
            {
                var res = fd.GetImgByOutPar(par);
                Assert.Equal(new Size(413, 531), res.CutResultImg.Size);
                // The 600x800 portrait fills the 300x400 preview.
                Assert.Equal(Preview, res.SmallPreImg.Size);
                Rectangle cut = fd.GetManualCutRect(par);
                // The crop holds the face box (x 210..390, y 240..480 of the 600x800 portrait).
                Assert.True(cut.Left < 210 && cut.Right > 390 && cut.Top < 240 && cut.Bottom > 480, cut.ToString());
            }
        }

        [Fact]
        public void DetectWithAngleCorrection_RotatesTheSystemImage()
        {
            var par = Par();
            using (var fd = new FaceDetect())
            using (var src = new Bitmap(TestImages.Portrait()))
            using (var argb = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb))
            {
                // Redrawing into a 32bpp ARGB bitmap hands the engine a four-channel picture.
                using (var g = Graphics.FromImage(argb)) g.DrawImage(src, 0, 0, src.Width, src.Height);
                fd.InitCade(par);
                var res = fd.GetFaceDnnBySysImage(argb, Preview, true, false, 10);
                Assert.Equal("", res.resultInfor);
                Assert.Equal("Face rotated", res.SencondInfor);
                // The face box matches the portrait's known face at x 210..390, y 240..480.
                Assert.Equal(new Rectangle(210, 240, 180, 240), res.faceRect);
                res = fd.GetFaceDnnBySysImage(argb, Preview, true, true, 0);
                Assert.Equal("", res.resultInfor);
                // With these arguments no rotation message is set.
                Assert.Null(res.SencondInfor);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CropOutsideTheImage_IsPaddedOnlyWithComplement(bool complement)
        {
            var par = Par();
            // The tall 300x900 output pushes the crop beyond the portrait; without
            // IsComplementColor no image comes back at all.
            par.outSizeW = 300;
            par.outSizeH = 900;
            par.IsComplementColor = complement;
            using (var fd = Detected(par))
            {
                var res = fd.GetImgByOutPar(par);
                if (complement)
                    Assert.Equal(new Size(300, 900), res.CutResultImg.Size);
                else
                    Assert.Null(res.CutResultImg);

                // A crop ending exactly on the bottom edge lies inside the picture: it is cut either way.
                par.CutMode = 0;
                par.horizontalPercent = 0.75f;
                par.verticalPercent = 2f / 3;
                Assert.Equal(800, fd.GetManualCutRect(par).Bottom);
                Assert.NotNull(fd.GetImgByOutPar(par).CutResultImg);
            }
        }

        [Theory]
        [InlineData("hue")]
        [InlineData("saturation")]
        [InlineData("midtones")]
        [InlineData("auto light at 0")]
        public void ColourAdjustment_ChangesTheCrop(string what)
        {
            var par = Par();
            using (var fd = Detected(par))
            using (var plain = Cut(fd, par))
            {
                // a is par's own ColorAdjPar, not a copy, so the edits below reach the second Cut.
                par.IsUseColorAdj = true;
                var a = par.AdjPar;
                switch (what)
                {
                    case "hue": a.HueDelta = 20; break;
                    case "saturation": a.SaturationScaleUi = 50; break;
                    case "midtones": a.CdmCyanRed = 40; break;
                    case "auto light at 0": a.IsAutoBrightLever = true; a.AutoAdjValue = 0; break;
                }
                using (var adjusted = Cut(fd, par))
                {
                    // Auto light at strength 0 leaves the crop untoned.
                    if (what == "auto light at 0")
                        Assert.Equal(0, MeanDiff(plain, adjusted));
                    else
                        Assert.True(MeanDiff(plain, adjusted) > 1, what);
                }
            }
        }

        [Fact]
        public void Beauty_ChangesTheSkinInsideTheFaceOval()
        {
            // The face mesh's oval points in order round the portrait's face (centre 300,360), every other point on its left edge.
            int[] oval = { 10, 338, 297, 332, 284, 251, 389, 356, 454, 323, 361, 288, 397, 365, 379, 378, 400, 377, 152, 148, 176, 149, 150, 136, 172, 58, 132, 93, 234, 127, 162, 21, 54, 103, 67, 109 };
            // Of the 478 points, all but the 36 oval indexes stay at (220, 360), which is the
            // oval's own point k = 27.
            var points = Enumerable.Repeat(new Point2f(220, 360), 478).ToArray();
            for (int k = 0; k < oval.Length; k++)
                points[oval[k]] = new Point2f(300 + 80 * (float)Math.Sin(2 * Math.PI * k / oval.Length), 360 - 110 * (float)Math.Cos(2 * Math.PI * k / oval.Length));
            using (var src = Cv2.ImRead(TestImages.Portrait()))
            using (var result = IdPhotoBeautyProcessor.ApplyNaturalBeauty(src, points, 0.8f, 0.35f))
            using (var before = new Mat(src, new Rect(270, 350, 60, 40)))
            using (var after = new Mat(result, new Rect(270, 350, 60, 40)))
                Assert.True(MeanDiff(before, after) > 10);
        }

        [Fact]
        public void ManualCut_FromTheCacheWithARegion()
        {
            var par = Par();
            using (var fd = Detected(par))
            using (var bmp = new Bitmap(TestImages.Portrait()))
            {
                Rectangle cut = fd.GetManualCutRect(par);
                // The cache is filled before both manual cuts and cleared after, so both read the
                // same cached source.
                fd.SetManualCache(bmp);
                var whole = fd.GetImgByManualPar(bmp, cut, 0, par, true);
                var region = fd.GetImgByManualPar(bmp, cut, 0, par, true, new Rectangle(100, 100, 450, 650));
                fd.ClearManualCache();
                Assert.Equal("ManualCut：成功", region.resultInfor);
                using (var a = FaceDetect.ToMat((Bitmap)whole.CutResultImg))
                using (var b = FaceDetect.ToMat((Bitmap)region.CutResultImg))
                    Assert.True(MeanDiff(a, b) < 1);
            }
        }
    }

    /// <summary>Calibration writes and reads its files in the working directory, so it runs alone.</summary>
    [CollectionDefinition("working directory", DisableParallelization = true)]
    public class WorkingDirectoryCollection { }

    [Collection("working directory")]
    public class CalibrationTests
    {
        [Fact]
        public void Calibration_ChecksMakesAndAppliesParameters()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calib_" + Guid.NewGuid().ToString("N"));
            string boards = Path.Combine(dir, "boards");
            Directory.CreateDirectory(boards);
            // Five boards at different tilt pairs give calibration views from several
            // orientations; the test later reads board1.png and board2.png from them.
            var tilts = new[] { (0, 0), (25, 0), (0, 25), (-20, 15), (15, -25) };
            for (int i = 0; i < tilts.Length; i++)
                TestImages.Chessboard(boards, i, tilts[i].Item1, tilts[i].Item2);
            string old = Environment.CurrentDirectory;
            // Calibration reads and writes files relative to the working directory, so it is
            // pointed at the temporary folder until finally restores it.
            Environment.CurrentDirectory = dir;
            try
            {
                var cal = new Calibration();
                Assert.True(cal.CheckChessboardPIc(Path.Combine(boards, "board1.png"), out string corners));
                Assert.NotEqual("", corners);
                // A portrait has no chessboard, so the check must return false.
                Assert.False(cal.CheckChessboardPIc(TestImages.Portrait(), out corners));
                Assert.True(cal.MakeCalibrationPar(boards));
                using (var pic = Cv2.ImRead(Path.Combine(boards, "board2.png")))
                using (var undistorted = cal.ExcutCalibration(pic))
                    Assert.Equal(pic.Size(), undistorted.Size());
            }
            finally
            {
                Environment.CurrentDirectory = old;
                // The working directory is restored first, so the folder is no longer current when
                // it is deleted.
                Directory.Delete(dir, true);
            }
        }
    }
}
