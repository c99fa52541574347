using System;
using System.Runtime.InteropServices;

namespace eBag.Helper
{
    /// <summary>
    /// DPI and scaling of the primary screen
    /// </summary>
    public static class PrimaryScreen
    {
        /// <summary>
        /// Logical pixels per inch at 100 %
        /// </summary>
        public const float defaultDpiX = 96f;

        private const int HORZRES = 8;
        private const int LOGPIXELSX = 88;
        private const int DESKTOPHORZRES = 118;

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr ptr);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("user32.dll")]
        private static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        private static int DeviceCaps(int index)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // no gdi32 (Mono elsewhere): the screen unscaled
                return index == LOGPIXELSX ? (int)defaultDpiX : System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            }
            IntPtr hDc = GetDC(IntPtr.Zero);
            int value = GetDeviceCaps(hDc, index);
            ReleaseDC(IntPtr.Zero, hDc);
            return value;
        }

        /// <summary>
        /// Horizontal logical DPI
        /// </summary>
        public static int DpiX
        {
            get { return DeviceCaps(LOGPIXELSX); }
        }

        /// <summary>
        /// Physical desktop width over the width this process sees, e.g. 1.25 at 125 %
        /// </summary>
        public static float Scale
        {
            get { return (float)DeviceCaps(DESKTOPHORZRES) / DeviceCaps(HORZRES); }
        }
    }
}
