// Stand-in for the obfuscator's hidden-string readers called by frmMain:
// K2c15BlBHIBDJKNUNa(id), HqLwD0X0yJUmILv057f(), l2qrX4XImwLEkP3I7T1() and the decryptor
// flPqQ9cR3o5YtU4iLX.LbHpads9y43FfF2cti.cN06ajyWjY(id) behind GetEncodedValue(id). The real ones
// decode texts hidden in the assembly; this stand-in decodes nothing and reads every hidden
// string as string.Empty.
namespace PicNumber
{
    public partial class frmMain
    {
        internal static string K2c15BlBHIBDJKNUNa(int id) => string.Empty;
        internal static string HqLwD0X0yJUmILv057f() => string.Empty;
        internal static string l2qrX4XImwLEkP3I7T1() => string.Empty;
    }

    internal static class flPqQ9cR3o5YtU4iLX
    {
        internal static class LbHpads9y43FfF2cti
        {
            internal static object cN06ajyWjY(int id) => string.Empty;
        }
    }
}
