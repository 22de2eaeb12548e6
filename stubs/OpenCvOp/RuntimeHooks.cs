// Stand-in for the obfuscator's runtime hooks called by FaceDetect's constructors:
// NativeRuntimeLoader.NativeRuntimeState.Reset(), Launcher.NativeInteropState.Start(),
// InitializeInstance(obj) and InitializeFrame(obj). They do nothing.
namespace OpenCvOp
{
    public partial class FaceDetect
    {
        internal static void InitializeInstance(object instance) { }
        internal static void InitializeFrame(object frame) { }
    }

    internal static class NativeRuntimeLoader
    {
        internal static class NativeRuntimeState
        {
            internal static void Reset() { }
        }
    }

    internal static class Launcher
    {
        internal static class NativeInteropState
        {
            internal static void Start() { }
        }
    }
}
