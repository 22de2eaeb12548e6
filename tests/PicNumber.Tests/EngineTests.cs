using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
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
        static readonly Size Preview = new Size(300, 400);

        /// <summary>The form's parameter object (no settings file yet), at the 35x45 mm preset, 30 mm head, 5 mm top margin.</summary>
        static outParStru Par()
        {
            var par = new ParaOp().ReadOutUiPar(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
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
            Assert.Equal("", found.resultInfor);
            return fd;
        }

        static Mat Cut(FaceDetect fd, outParStru par)
        {
            var res = fd.GetImgByOutPar(par);
            Assert.NotNull(res.CutResultImg);
            Assert.Equal(new Size(par.outSizeW, par.outSizeH), res.CutResultImg.Size);
            return FaceDetect.ToMat((Bitmap)res.CutResultImg);
        }

        /// <summary>Where a point of the 600x800 portrait lands in the output of GetImgByOutPar.</summary>
        static OpenCvSharp.Point InOutput(FaceDetect fd, outParStru par, int x, int y)
        {
            Rectangle cut = fd.GetManualCutRect(par);
            return new OpenCvSharp.Point((x - cut.X) * par.outSizeW / cut.Width, (y - cut.Y) * par.outSizeH / cut.Height);
        }

        static double MeanDiff(Mat a, Mat b, Rect? region = null)
        {
            var r = region ?? new Rect(0, 0, a.Width, a.Height);
            using (var ra = new Mat(a, r)) using (var rb = new Mat(b, r))
                return Cv2.Norm(ra, rb, NormTypes.L1) / (r.Width * r.Height);
        }

        [Fact]
        public void ToEllipseMat_GivesFourChannelsWithTransparentCorners()
        {
            using (var src = new Mat(80, 60, MatType.CV_8UC3, new Scalar(10, 20, 30)))
            using (var res = new Emergence().ToEllipseMat(src, 0))
            {
                Assert.Equal(MatType.CV_8UC4, res.Type());
                Assert.Equal(0, res.At<Vec4b>(0, 0).Item3);
                Assert.Equal(0, res.At<Vec4b>(79, 59).Item3);
                Assert.Equal(255, res.At<Vec4b>(40, 30).Item3);
            }
        }

        [Fact]
        public void InitCade_WithTheFormsParameters_LoadsTheNetworks()
        {
            using (var fd = new FaceDetect())
                Assert.Equal("ok", fd.InitCade(Par()));
        }

        [Fact]
        public void DetectorNotReady_RefusesEveryJob()
        {
            var par = Par();
            string path = TestImages.Portrait();
            using (var fd = new FaceDetect())
            using (var bmp = new Bitmap(path))
            {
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
                fd.InitCade(par);
                var res = fd.GetFaceDnnBySysImage(grey, Preview, false, false, 0);
                Assert.Equal(Rectangle.Empty, res.faceRect);
                Assert.Null(fd.GetPubSrcBitmap());
            }
        }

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
                Assert.NotNull(res.SmallPreImg);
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
                using (var g = Graphics.FromImage(argb)) g.DrawImage(src, 0, 0, src.Width, src.Height);
                fd.InitCade(par);
                var res = fd.GetFaceDnnBySysImage(argb, Preview, true, false, 10);
                Assert.Equal("", res.resultInfor);
                Assert.Equal("Face rotated", res.SencondInfor);
                Assert.Equal(new Rectangle(210, 240, 180, 240), res.faceRect);
                res = fd.GetFaceDnnBySysImage(argb, Preview, true, true, 0);
                Assert.Equal("", res.resultInfor);
                Assert.Null(res.SencondInfor);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CropOutsideTheImage_IsPaddedOnlyWithComplement(bool complement)
        {
            var par = Par();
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
            }
        }

        [Fact]
        public void ReplaceBackground_SolidColour_CutsToOutputSizeWithTheColour()
        {
            var par = Par();
            par.IsUseRepBg = true;
            par.replacePar.R = 200; par.replacePar.G = 30; par.replacePar.B = 40;
            using (var fd = Detected(par))
            using (var m = Cut(fd, par))
            {
                var cheek = InOutput(fd, par, 270, 380);
                Assert.Equal(new Vec3b(40, 30, 200), m.At<Vec3b>(5, 5));
                Assert.Equal(new Vec3b(40, 30, 200), m.At<Vec3b>(5, 407));
                Assert.Equal(new Vec3b(150, 180, 225), m.At<Vec3b>(cheek.Y, cheek.X));
            }
        }

        [Fact]
        public void ReplaceBackground_PictureAndTransparent()
        {
            var par = Par();
            par.IsUseRepBg = true;
            par.replacePar.ReType = 1;
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            par.replacePar.RepBgPath = TestImages.Chessboard(dir, 0, 0, 0);
            using (var fd = Detected(par))
            {
                Assert.EndsWith(par.replacePar.RepBgPath, fd.UpRepPar(par));
                using (var m = Cut(fd, par))
                using (var bg = Cv2.ImRead(par.replacePar.RepBgPath).Resize(new OpenCvSharp.Size(413, 531)))
                    Assert.Equal(bg.At<Vec3b>(5, 5), m.At<Vec3b>(5, 5));

                par.replacePar.IsTransparent = true;
                fd.UpRepPar(par);
                using (var m = Cut(fd, par))
                {
                    Assert.Equal(MatType.CV_8UC4, m.Type());
                    Assert.Equal(0, m.At<Vec4b>(5, 5).Item3);
                    var cheek = InOutput(fd, par, 270, 380);
                    Assert.Equal(255, m.At<Vec4b>(cheek.Y, cheek.X).Item3);
                }
            }
        }

        [Fact]
        public void Ellipse_WithBlendDistance_FeathersTheEdge()
        {
            var par = Par();
            par.IsEllipse = true;
            par.EllipEmergenceDis = 20;
            using (var fd = Detected(par))
            using (var m = Cut(fd, par))
            {
                Assert.Equal(MatType.CV_8UC4, m.Type());
                Assert.Equal(0, m.At<Vec4b>(0, 0).Item3);
                Assert.Equal(255, m.At<Vec4b>(265, 206).Item3);
                int partial = 0;
                for (int y = 0; y < 265; y++)
                {
                    byte a = m.At<Vec4b>(y, 206).Item3;
                    if (a > 0 && a < 255) partial++;
                }
                Assert.True(partial > 5, partial.ToString());
            }
        }

        [Theory]
        [InlineData("brightness")]
        [InlineData("contrast")]
        [InlineData("hue")]
        [InlineData("saturation")]
        [InlineData("shadows")]
        [InlineData("midtones")]
        [InlineData("highlights")]
        [InlineData("keepLuminosity")]
        [InlineData("autoLight")]
        public void ColourAdjustment_ChangesTheCrop(string what)
        {
            var par = Par();
            using (var fd = Detected(par))
            using (var plain = Cut(fd, par))
            {
                par.IsUseColorAdj = true;
                var a = par.AdjPar;
                switch (what)
                {
                    case "brightness": a.Brightness = 30; break;
                    case "contrast": a.ContrastUi = 40; break;
                    case "hue": a.HueDelta = 20; break;
                    case "saturation": a.SaturationScaleUi = 50; break;
                    case "shadows": a.CdlCyanRed = 40; break;
                    case "midtones": a.CdmCyanRed = 40; break;
                    case "highlights": a.CdhCyanRed = 40; break;
                    case "keepLuminosity": a.CdhCyanRed = 40; a.IsCdKeepLight = true; break;
                    case "autoLight": a.IsAutoBrightLever = true; a.AutoAdjValue = 50; break;
                }
                using (var adjusted = Cut(fd, par))
                {
                    Assert.True(MeanDiff(plain, adjusted) > 1, what);
                    if (what == "brightness")
                        Assert.True(adjusted.Mean().Val0 > plain.Mean().Val0);
                }
            }
        }

        [Fact]
        public void Beauty_ChangesTheFaceOnly()
        {
            var par = Par();
            using (var fd = Detected(par))
            using (var plain = Cut(fd, par))
            {
                par.IsUseBeauty = true;
                par.BeautyValue = 60;
                using (var beauty = Cut(fd, par))
                {
                    Assert.True(MeanDiff(plain, beauty) > 0.1);
                    Assert.Equal(0, MeanDiff(plain, beauty, new Rect(0, 0, 40, 40)));
                }
            }
        }

        [Fact]
        public void ManualCut_FastAndFull_StraightAndRotated()
        {
            var par = Par();
            par.IsUseRepBg = true;
            using (var fd = Detected(par))
            using (var bmp = new Bitmap(TestImages.Portrait()))
            {
                Rectangle cut = fd.GetManualCutRect(par);
                Assert.NotEqual(Rectangle.Empty, cut);
                foreach (bool fast in new[] { true, false })
                    foreach (float angle in new[] { 0f, 12f })
                    {
                        var res = fd.GetImgByManualPar(bmp, cut, angle, par, fast);
                        Assert.Equal("ManualCut：成功", res.resultInfor);
                        Assert.Equal(new Size(413, 531), res.CutResultImg.Size);
                    }
            }
        }

        [Fact]
        public void ManualCut_FromTheCacheWithARegion()
        {
            var par = Par();
            using (var fd = Detected(par))
            using (var bmp = new Bitmap(TestImages.Portrait()))
            {
                Rectangle cut = fd.GetManualCutRect(par);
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
            var tilts = new[] { (0, 0), (25, 0), (0, 25), (-20, 15), (15, -25) };
            for (int i = 0; i < tilts.Length; i++)
                TestImages.Chessboard(boards, i, tilts[i].Item1, tilts[i].Item2);
            string old = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                var cal = new Calibration();
                Assert.True(cal.CheckChessboardPIc(Path.Combine(boards, "board1.png"), out string corners));
                Assert.NotEqual("", corners);
                Assert.False(cal.CheckChessboardPIc(TestImages.Portrait(), out corners));
                Assert.True(cal.MakeCalibrationPar(boards));
                using (var pic = Cv2.ImRead(Path.Combine(boards, "board2.png")))
                using (var undistorted = cal.ExcutCalibration(pic))
                    Assert.Equal(pic.Size(), undistorted.Size());
            }
            finally
            {
                Environment.CurrentDirectory = old;
                Directory.Delete(dir, true);
            }
        }
    }
}
