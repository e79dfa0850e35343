using System;
using System.Runtime.InteropServices;

namespace IS.Gantt
{
    /// <summary>
    /// Calls into the Windows API. Elsewhere (Mono on Linux or macOS) these libraries do not
    /// exist; there the calls do nothing, so drawing is not suspended and sleep is not held off.
    /// </summary>
    public static class NativeMethods
    {
        public const int WM_SETREDRAW = 0x000B;

        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageWin32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return IsWindows ? SendMessageWin32(hWnd, msg, wParam, lParam) : IntPtr.Zero;
        }

        /// <summary>
        /// Keeps the system (and with keepDisplayOn also the display) awake until AllowSleep.
        /// </summary>
        public static void PreventSleep(bool keepDisplayOn)
        {
            if (IsWindows)
                SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | (keepDisplayOn ? ES_DISPLAY_REQUIRED : 0));
        }

        public static void AllowSleep()
        {
            if (IsWindows)
                SetThreadExecutionState(ES_CONTINUOUS);
        }
    }
}
