/*
 * Builds the output path for each source picture from the mode, name affixes and extension
 * settings.
 */
using System.IO;

namespace Common
{
    /// <summary>输出文件的命名与位置。</summary>
    public class OutPathHelper
    {
        /// <summary>1 输出到 OutPath；2 输出到原图目录（加前/后缀）；3 覆盖原文件。</summary>
        public int OutMode { get; set; }

        /// <summary>文件名前缀。</summary>
        public string BeforeName { get; set; }

        /// <summary>文件名后缀。</summary>
        public string AfterName { get; set; }

        /// <summary>模式 2 下是否把扩展名换成 ExtName。</summary>
        public bool IsNeedUpExt { get; set; }

        /// <summary>输出格式的扩展名，带点，如 ".jpg"。</summary>
        public string ExtName { get; set; }

        /// <summary>输出目录。</summary>
        public string OutPath { get; set; }

        /// <summary>按输出模式算出一张原图的输出文件全路径。</summary>
        public string GetNewOutPath(string sourceFile)
        {
            if (OutMode == 3)
                return sourceFile;
            // Any mode other than 1 or 3 behaves like mode 2 and writes beside the source.
            string folder = OutMode == 1 ? OutPath : Path.GetDirectoryName(sourceFile);
            string ext = OutMode == 1 || IsNeedUpExt ? ExtName : Path.GetExtension(sourceFile);
            // For example, mode 2 with a_ and _b maps /src/p.jpeg to /src/a_p_b.jpeg, or to
            // /src/a_p_b.png with IsNeedUpExt set and ExtName .png.
            return Path.Combine(folder, BeforeName + Path.GetFileNameWithoutExtension(sourceFile) + AfterName + ext);
        }
    }
}
