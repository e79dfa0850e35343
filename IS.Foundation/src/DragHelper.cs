/*
 * Each wrapper forwards to comctl32 only when a platform check made once at class load passes, and
 * otherwise does nothing, so callers need no platform test of their own. The wrappers keep the
 * native parameter lists, so callers pass the same image list handle, window handle and
 * coordinates either way.
 */
using System;
using System.Runtime.InteropServices;

namespace IS.Foundation
{
    /// <summary>
    /// The image list drag functions of comctl32, which show a half-transparent image under the
    /// mouse while something is dragged. Where comctl32 does not exist (Mono outside Windows) the
    /// drag goes on without that image: BeginDrag answers true and the other calls do nothing.
    /// </summary>
    public static class DragHelper
    {
        #region Fields

        /// <summary>
        /// Only the NT family passes; Mono on Linux or macOS reports Unix or MacOSX, so no P/Invoke
        /// is attempted there and no DllNotFoundException can arise.
        /// </summary>
        private static readonly bool m_HasComCtl = Environment.OSVersion.Platform == PlatformID.Win32NT;

        #endregion

        #region Methods

        public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
        {
            // The short-circuit skips the native call off Windows and reports success; on Windows
            // comctl32's own result is passed through.
            return !m_HasComCtl || NativeMethods.ImageList_BeginDrag(himlTrack, iTrack, dxHotspot, dyHotspot);
        }

        public static void ImageList_EndDrag()
        {
            if (m_HasComCtl)
            {
                NativeMethods.ImageList_EndDrag();
            }
        }

        public static void ImageList_DragEnter(IntPtr hwndLock, int x, int y)
        {
            if (m_HasComCtl)
            {
                // The native success flag is discarded, so this wrapper returns nothing on either
                // platform.
                NativeMethods.ImageList_DragEnter(hwndLock, x, y);
            }
        }

        public static void ImageList_DragLeave(IntPtr hwndLock)
        {
            if (m_HasComCtl)
            {
                NativeMethods.ImageList_DragLeave(hwndLock);
            }
        }

        public static void ImageList_DragMove(int x, int y)
        {
            if (m_HasComCtl)
            {
                NativeMethods.ImageList_DragMove(x, y);
            }
        }

        public static void ImageList_DragShowNolock(bool show)
        {
            if (m_HasComCtl)
            {
                NativeMethods.ImageList_DragShowNolock(show);
            }
        }

        #endregion

        #region NativeMethods

        /// <summary>
        /// Nested and private so the externs are reached only through the guarded wrappers.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Without an EntryPoint, binding is by method name, so each extern must keep the exact
            /// comctl32 export name.
            /// </summary>
            [DllImport("comctl32.dll")]
            public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

            [DllImport("comctl32.dll")]
            public static extern void ImageList_EndDrag();

            [DllImport("comctl32.dll")]
            public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

            [DllImport("comctl32.dll")]
            public static extern bool ImageList_DragLeave(IntPtr hwndLock);

            [DllImport("comctl32.dll")]
            public static extern bool ImageList_DragMove(int x, int y);

            [DllImport("comctl32.dll")]
            public static extern bool ImageList_DragShowNolock(bool fShow);
        }

        #endregion
    }
}
