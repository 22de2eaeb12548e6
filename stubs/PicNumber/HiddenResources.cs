// Stand-in for the obfuscator's hidden resource readers of PicNumber.Properties.Resources:
// uScWsRBvfk(), I3ZW33aIqL(), UAW6TldMBc() and KdSWYGdN7m(). The real ones read images hidden
// in the assembly; this stand-in reads nothing and returns null.
namespace PicNumber.Properties
{
    internal partial class Resources
    {
        internal static object uScWsRBvfk() => null;
        internal static object I3ZW33aIqL() => null;
        internal static object UAW6TldMBc() => null;
        internal static object KdSWYGdN7m() => null;
    }
}
