using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Common
{
    /// <summary>授权记录与上次运行时间。</summary>
    public class Secret
    {
        /// <summary>上次运行时间存放的文件，与参数文件同目录，内容为 UTC 时间（往返格式）。</summary>
        private static readonly string lastRunFile = StrHelp.parPath + "lastrun";

        /// <summary>读取注册窗口写下的授权文件（一行 UTF-16 授权码）并解码；没有文件或解不出时返回 null。</summary>
        public string[] GetRegFromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            return GetRegInfor(File.ReadAllText(path, Encoding.Unicode).Trim());
        }

        /// <summary>
        /// 把授权码解成 7 个字段。授权码只能用厂商的私钥解开（RSACrypt.decryptData），
        /// 这里没有那把钥匙，所以任何授权码都解不出记录：总是返回 null（未授权）。
        /// </summary>
        public string[] GetRegInfor(string code)
        {
            return null;
        }

        /// <summary>记下现在（UTC）为上次运行时间。</summary>
        public void SaveLastRunTime()
        {
            File.WriteAllText(lastRunFile, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
        }

        /// <summary>上次运行时间（UTC）；从未记录或读不懂时为 null。</summary>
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
