// Stand-in for the obfuscator's hidden-string readers of OpenCvOp: FaceDetect.BoxInt(id)
// and ResourceKeys.ResourceKeyMapper.phBZ1wclNN(id). The real ones decode texts hidden in the
// assembly; this stand-in decodes nothing and reads every hidden string as string.Empty.
namespace OpenCvOp
{
    public partial class FaceDetect
    {
        internal static object BoxInt(int id) => string.Empty;
    }

    internal static class ResourceKeys
    {
        internal static class ResourceKeyMapper
        {
            internal static object phBZ1wclNN(int id) => string.Empty;
        }
    }
}
