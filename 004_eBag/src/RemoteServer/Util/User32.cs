using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace eBag.RemoteServerWpf.Util
{
    /// <summary>
    /// Declarations from user32.dll. Every DC from GetWindowDC must be returned through ReleaseDC
    /// with the same window handle.
    /// </summary>
    class User32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowRect(IntPtr hWnd, ref Eden.Share.Win32.RECT rect);

        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);
    }
}
