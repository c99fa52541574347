using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eBag.Helper
{
    /// <summary>
    /// WinForms cursors made from bitmaps
    /// </summary>
    public static class UserCursor
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        [DllImport("user32.dll")]
        private static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo pIconInfo);

        [DllImport("user32.dll")]
        private static extern IntPtr CreateIconIndirect(ref IconInfo icon);

        /// <summary>
        /// A cursor showing the bitmap, with its hot spot at (hotX, hotY)
        /// </summary>
        public static Cursor CreateCursor(Bitmap bitmap, int hotX, int hotY)
        {
            IntPtr hIcon = bitmap.GetHicon();
            var info = new IconInfo();
            GetIconInfo(hIcon, ref info);
            info.fIcon = false;
            info.xHotspot = hotX;
            info.yHotspot = hotY;
            return new Cursor(CreateIconIndirect(ref info));
        }
    }
}
