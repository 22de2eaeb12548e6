/*
 * Reads the machine identity from the Linux machine-id file; a missing file throws rather than
 * giving null.
 */
using System.IO;

namespace Common
{
    /// <summary>本机机器码。</summary>
    public static class HardSingelCode
    {
        /// <summary>本机的机器码：系统的 machine-id。</summary>
        public static string Value2()
        {
            return File.ReadAllText("/etc/machine-id").Trim();
        }
    }
}
