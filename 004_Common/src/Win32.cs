// Win32: 设备通知（USB 加密锁插拔）的 P/Invoke 封装。
// Mono 下 user32 没有 RegisterDeviceNotification：这时封装像替身一样回答一个非零句柄（已登记），
// 但不会有 WM_DEVICECHANGE 到来（没有 USB 插拔事件），启动流程照常往下走。
using System;
using System.Runtime.InteropServices;

namespace Common
{
    public static class Win32
    {
        /// <summary>
        /// Sequential layout keeps the fields in native order; dbcc_size must hold the marshalled
        /// size of the whole structure before it is passed to RegisterDeviceNotification, and
        /// dbcc_name marks only the start of the name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public short dbcc_name;
        }

        /// <summary>USB 设备接口类。</summary>
        public static Guid GUID_DEVINTERFACE_USB_DEVICE = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

        /// <summary>
        /// SetLastError makes the runtime save the native error code, which GetLastError reads
        /// through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterDeviceNotification", SetLastError = true)]
        private static extern IntPtr NativeRegisterDeviceNotification(IntPtr hRecipient, IntPtr notificationFilter, int flags);

        /// <summary>
        /// A zero return still signals native failure, while the 1 from the fallback is no real
        /// handle.
        /// </summary>
        public static IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr notificationFilter, int flags)
        {
            try
            {
                return NativeRegisterDeviceNotification(hRecipient, notificationFilter, flags);
            }
            catch (EntryPointNotFoundException)
            {
                return new IntPtr(1);
            }
            catch (DllNotFoundException)
            {
                return new IntPtr(1);
            }
        }

        /// <summary>
        /// Meaningful only straight after the registration call, before another P/Invoke with
        /// SetLastError overwrites the saved code.
        /// </summary>
        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }
    }
}
