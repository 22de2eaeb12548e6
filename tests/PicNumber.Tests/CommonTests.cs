using System;
using System.IO;
using Common;
using Models;
using Xunit;

namespace PicNumber.Tests
{
    public class CommonTests
    {
        [Fact]
        public void WriteOption_ThenReadOutUiPar_KeepsTheFormsValues()
        {
            string path = Path.GetTempFileName();
            try
            {
                var par = new ParaOp().ReadOutUiPar(path + ".none");
                par.outCmbIndex = 2;
                par.nameBefore = "pre_";
                par.nameAfter = "_post";
                par.outPath = "/tmp/out/";
                par.dpi = 350;
                par.outSizeW = 413;
                par.horizontalPercent = 0.55f;
                par.IsCorrectionAngle = true;
                par.LayoutId = 3;
                par.OutSpaceH = 1.5f;
                par.MaxFileLenth = 200;
                par.HeadHeight = 27.5f;
                par.outRdoIndex = 1;
                par.CutMode = 2;
                par.AdjPar.CdmMagentaGreen = -12;
                par.AdjPar.IsAutoBrightLever = true;
                par.replacePar.ReType = 1;
                par.replacePar.R = 200;
                par.replacePar.RepBgPath = "/tmp/bg.png";
                par.AddAngle = -2.5f;
                par.HeadTopMode = 2;

                Assert.True(new ParaOp().WriteOption(par, path));
                var back = new ParaOp().ReadOutUiPar(path);

                Assert.Equal(2, back.outCmbIndex);
                Assert.Equal("pre_", back.nameBefore);
                Assert.Equal("_post", back.nameAfter);
                Assert.Equal("/tmp/out/", back.outPath);
                Assert.Equal(350, back.dpi);
                Assert.Equal(413, back.outSizeW);
                Assert.Equal(0.55f, back.horizontalPercent);
                Assert.True(back.IsCorrectionAngle);
                Assert.Equal((ushort)3, back.LayoutId);
                Assert.Equal(1.5f, back.OutSpaceH);
                Assert.Equal(200, back.MaxFileLenth);
                Assert.Equal(27.5f, back.HeadHeight);
                Assert.Equal(1, back.outRdoIndex);
                Assert.Equal((ushort)2, back.CutMode);
                Assert.Equal(-12, back.AdjPar.CdmMagentaGreen);
                Assert.True(back.AdjPar.IsAutoBrightLever);
                Assert.Equal((byte)1, back.replacePar.ReType);
                Assert.Equal((byte)200, back.replacePar.R);
                Assert.Equal("/tmp/bg.png", back.replacePar.RepBgPath);
                Assert.Equal(-2.5f, back.AddAngle);
                Assert.Equal((byte)2, back.HeadTopMode);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("missing")]
        [InlineData("corrupt")]
        [InlineData("saved without nested parameters")]
        public void ReadOutUiPar_GivesUsableDefaults(string kind)
        {
            string path = Path.GetTempFileName();
            try
            {
                if (kind == "missing")
                    File.Delete(path);
                else if (kind == "corrupt")
                    File.WriteAllBytes(path, new byte[] { 0, 1, 2, 3, 0xFF, 0x10 });
                else
                    Assert.True(new ParaOp().WriteOption(new outParStru(), path));

                var par = new ParaOp().ReadOutUiPar(path);

                Assert.NotNull(par);
                Assert.NotNull(par.AdjPar);
                Assert.NotNull(par.replacePar);
                Assert.Equal(300, par.dpi);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        // 1: into the output folder, always in the chosen format.
        [InlineData(1, false, "/src/p.jpg", "/out/a_p_b.png")]
        // 2: beside the source; the chosen format only when IsNeedUpExt.
        [InlineData(2, true, "/src/p.jpg", "/src/a_p_b.png")]
        [InlineData(2, false, "/src/p.jpeg", "/src/a_p_b.jpeg")]
        // 3: overwrites the source.
        [InlineData(3, false, "/src/p.jpg", "/src/p.jpg")]
        public void GetNewOutPath_FollowsTheOutputMode(int mode, bool upExt, string source, string expected)
        {
            var helper = new OutPathHelper
            {
                OutMode = mode,
                BeforeName = "a_",
                AfterName = "_b",
                IsNeedUpExt = upExt,
                ExtName = ".png",
                OutPath = "/out/",
            };

            Assert.Equal(expected, helper.GetNewOutPath(source));
        }

        [Fact]
        public void GetRegInfor_RefusesEveryCode()
        {
            var secret = new Secret();
            Assert.Null(secret.GetRegInfor(""));
            Assert.Null(secret.GetRegInfor("ABCDEF"));
            var bytes = new byte[128];
            new Random(4).NextBytes(bytes);
            Assert.Null(secret.GetRegInfor(Convert.ToBase64String(bytes)));
        }

        [Fact]
        public void LastRunTime_RoundTripsInUtc_AndAFutureTimeReadsAsLater()
        {
            string file = StrHelp.parPath + "lastrun";
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                DateTime start = DateTime.UtcNow;
                new Secret().SaveLastRunTime();
                DateTime? read = new Secret().ReadLastRunTime();
                Assert.True(read.HasValue);
                Assert.Equal(DateTimeKind.Utc, read.Value.Kind);
                Assert.InRange(read.Value, start, DateTime.UtcNow);

                File.WriteAllText(file, DateTime.UtcNow.AddDays(1).ToString("o"));
                Assert.True(new Secret().ReadLastRunTime() > DateTime.UtcNow);
            }
            finally
            {
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllBytes(file, before);
            }
        }

        [Fact]
        public void ToInt_GivesZeroForNullOrNonNumeric()
        {
            Assert.Equal(0, ((object)null).ToInt());
            Assert.Equal(0, "abc".ToInt());
            Assert.Equal(3, "3".ToInt());
        }

        [Fact]
        public void ReadDefaultSizeList_ItemsParseAsThePresetComboDoes()
        {
            var list = new ParaOp().ReadDefaultSizeList();
            Assert.NotEmpty(list);
            foreach (string item in list)
            {
                // The rule of frmMain.12.cs cbPresetPara_SelectedValueChanged.
                string[] vs = item.Split(',');
                Assert.Equal(3, vs.Length);
                string[] pp = vs[0].Split('x');
                Assert.True(float.TryParse(pp[0], out float w) && w > 0, item);
                int lf = pp[1].IndexOf('(');
                Assert.True(lf >= 1, item);
                Assert.True(float.TryParse(pp[1].Substring(0, lf), out float h) && h > 0, item);
            }
        }
    }
}
