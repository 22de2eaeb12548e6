// Stand-in for the obfuscator's runtime called by frmMain: the module initialiser
// O4ZChd5HK8rJAx0myB.QOhBkMNF4geX8gAmSl.GYR5b2KzKqNTn(), the type-token resolver
// G5LoZFv1JB8NQCMPlt.GjTWfm48ZrkPe5AvTs.PVJ5b27sc5cRI(token), the helpers aZqSbpchY(obj) and
// ARxGlaRYC(obj, value), and the global licence state AI9jiWu2XylEwadBbG.rwHZoyrj662YJZnGym.
// They do nothing and return neutral values (default handle, false); the state only holds what
// is assigned to it.
using System;

namespace PicNumber
{
    public partial class frmMain
    {
        internal static bool aZqSbpchY(object obj) => false;
        internal static void ARxGlaRYC(object obj, object value) { }
    }

    internal static class O4ZChd5HK8rJAx0myB
    {
        internal static class QOhBkMNF4geX8gAmSl
        {
            internal static void GYR5b2KzKqNTn() { }
        }
    }

    internal static class G5LoZFv1JB8NQCMPlt
    {
        internal static class GjTWfm48ZrkPe5AvTs
        {
            internal static RuntimeTypeHandle PVJ5b27sc5cRI(int token) => default(RuntimeTypeHandle);
        }
    }

    internal static class AI9jiWu2XylEwadBbG
    {
        internal static class rwHZoyrj662YJZnGym
        {
            internal static string ErCWdiLMKI = string.Empty;
            internal static bool qu6WnmnSGj;
        }
    }
}
