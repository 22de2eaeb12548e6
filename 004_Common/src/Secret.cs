/*
 * Decodes the licence record from a file or string and keeps the last-run time in a small text
 * file in the program directory.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>授权记录与上次运行时间。</summary>
    public class Secret
    {
        /// <summary>上次运行时间存放的文件，与参数文件同目录，内容为本地时间（往返格式）。</summary>
        private static readonly string lastRunFile = StrHelp.parPath + "lastrun";

        /// <summary>读取注册窗口写下的授权文件（一行 UTF-16 授权码）并解码；没有文件或解不出时返回 null。</summary>
        public string[] GetRegFromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            // Trim removes the line break so it does not reach the decoder.
            return GetRegInfor(File.ReadAllText(path, Encoding.Unicode).Trim());
        }

        /// <summary>
        /// 用厂商的私钥（RSACrypt.decryptData）解开授权码，把记录按 '|' 分成字段；
        /// 解不开时返回 null（未授权）。私钥不在本代码中。
        /// </summary>
        public string[] GetRegInfor(string code)
        {
            try
            {
                // Every '|' splits, so two adjacent bars give an empty field between them.
                return RSACrypt.decryptData(code, string.Empty, string.Empty).Split('|');
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>记下现在为上次运行时间。</summary>
        public void SaveLastRunTime()
        {
            // The round-trip format keeps the local UTC offset, which RoundtripKind reads back as
            // a local time.
            File.WriteAllText(lastRunFile, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
        }

        /// <summary>上次运行时间（本地时间）；从未记录或读不懂时为 null。</summary>
        public DateTime? ReadLastRunTime()
        {
            DateTime time;
            if (File.Exists(lastRunFile)
                && DateTime.TryParse(File.ReadAllText(lastRunFile), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out time))
                return time;
            return null;
        }
    }
}
