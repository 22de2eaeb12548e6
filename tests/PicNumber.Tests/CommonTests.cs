/*
 * Checks ParaOp's fallback to defaults on an unreadable file and OutPathHelper's naming beside the
 * source.
 */
using System.IO;
using Common;
using Xunit;

namespace PicNumber.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ReadOutUiPar_CorruptFileGivesUsableDefaults()
        {
            string path = Path.GetTempFileName();
            try
            {
                // These bytes are no BinaryFormatter stream, so Deserialize throws and the
                // fallback path runs.
                File.WriteAllBytes(path, new byte[] { 0, 1, 2, 3, 0xFF, 0x10 });

                var par = new ParaOp().ReadOutUiPar(path);

                Assert.NotNull(par);
                Assert.NotNull(par.AdjPar);
                Assert.NotNull(par.replacePar);
                // ReadOutUiPar sets only HeadHeight in its fallback, so dpi 300 comes from
                // outParStru's own default.
                Assert.Equal(300, par.dpi);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetNewOutPath_BesideTheSourceKeepsItsExtensionWithoutConversion()
        {
            var helper = new OutPathHelper
            {
                OutMode = 2,
                BeforeName = "a_",
                AfterName = "_b",
                IsNeedUpExt = false,
                ExtName = ".png",
                OutPath = "/out/",
            };

            // OutPath and ExtName are ignored in mode 2 when IsNeedUpExt is false.
            Assert.Equal("/src/a_p_b.jpeg", helper.GetNewOutPath("/src/p.jpeg"));
        }
    }
}
