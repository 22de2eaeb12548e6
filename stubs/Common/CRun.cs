// 替身：CRun.RunFunc —— 运行 D8 加密锁里的锁内程序取条码。没有这把锁：总是返回非零错误码，不填输出。
namespace Common
{
    public class CRun
    {
        public int RunFunc(string devPath, ref string output)
        {
            return D8.NotFound;
        }
    }
}
