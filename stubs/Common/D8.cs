// 替身：D8 USB 加密锁的接口（找锁、芯片 ID、生产日期、读 EPROM、锁内加密）。
// 没有这把锁：每个调用都回答“未找到加密锁”（非零错误码），不填任何输出；
// StrEnc 返回 null，永远不等于锁给出的结果。
namespace Common
{
    public class D8
    {
        /// <summary>未找到加密锁。</summary>
        internal const int NotFound = -1;

        public int FindD8(int index, string key, ref string devPath)
        {
            return NotFound;
        }

        public int GetChipID(ref string id, string devPath)
        {
            return NotFound;
        }

        public int GetProduceDate(ref string date, string devPath)
        {
            return NotFound;
        }

        public int ReadEprom(byte[] buffer, uint address, uint length, string key1, string key2, string devPath)
        {
            return NotFound;
        }

        public string GetErrStrByCode(int code)
        {
            return "未找到加密锁";
        }

        public int EncString_New(string plain, ref string enc, string key)
        {
            return NotFound;
        }

        public string StrEnc(string plain, string key)
        {
            return null;
        }
    }
}
