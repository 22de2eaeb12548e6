/*
 * Finds a disk model by scanning sysfs block devices in name order and reading the first
 * device/model file present.
 */
using System.IO;
using System.Linq;

namespace Common
{
    /// <summary>本机硬件信息。</summary>
    public static class MachineInfo
    {
        /// <summary>第一块能读出型号的磁盘的型号；读不到时为 null。</summary>
        public static string HardDiskModel
        {
            get
            {
                // Devices without that file are skipped; with none at all, or no /sys/block, the
                // result is null.
                string file = Directory.Exists("/sys/block")
                    ? Directory.GetDirectories("/sys/block").OrderBy(d => d).Select(d => Path.Combine(d, "device", "model")).FirstOrDefault(File.Exists)
                    : null;
                return file == null ? null : File.ReadAllText(file).Trim();
            }
        }
    }
}
