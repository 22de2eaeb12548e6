/*
 * Program directory for parameter files, and file-name cleanup.
 */
using System;
using System.IO;
using System.Linq;

namespace Common
{
    /// <summary>参数文件目录与文件名处理。</summary>
    public class StrHelp
    {
        /// <summary>参数/模板文件所在目录（程序目录），以目录分隔符结尾。</summary>
        public static string parPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        /// <summary>去掉文件名里不允许的字符（含 Windows 不允许的）。</summary>
        public string repFileName(string name)
        {
            // On Linux GetInvalidFileNameChars holds only '/' and the null character, so the extra
            // set also removes what Windows rejects: a:b?.jpg becomes ab.jpg.
            foreach (char c in Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|"))
                name = name.Replace(c.ToString(), string.Empty);
            return name;
        }
    }
}
