// 替身：RSACrypt.decryptData —— 用厂商私钥解密授权/条码数据。私钥无从获得，
// 这个替身什么也不解密，总是拒绝（抛出 CryptographicException）。
using System.Security.Cryptography;

namespace Common
{
    public static class RSACrypt
    {
        public static string decryptData(string data, string a, string b)
        {
            throw new CryptographicException("没有厂商私钥，无法解密");
        }
    }
}
