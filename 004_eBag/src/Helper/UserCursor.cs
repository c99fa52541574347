using System;
using System.Drawing;
using System.IO;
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
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // no user32 (Mono elsewhere): a colour .cur file read by the Cursor class
                return new Cursor(CursorFile(bitmap, hotX, hotY));
            }
            IntPtr hIcon = bitmap.GetHicon();
            var info = new IconInfo();
            GetIconInfo(hIcon, ref info);
            info.fIcon = false;
            info.xHotspot = hotX;
            info.yHotspot = hotY;
            return new Cursor(CreateIconIndirect(ref info));
        }

        /// <summary>
        /// The bitmap as a 32-bit .cur file: CURSORDIR, one entry with the hot spot,
        /// BITMAPINFOHEADER, the pixels bottom-up and an empty AND mask
        /// </summary>
        private static MemoryStream CursorFile(Bitmap bitmap, int hotX, int hotY)
        {
            // X11 cursors are built in whole bytes of pixels: the picture is padded to 8s
            int width = (bitmap.Width + 7) / 8 * 8;
            int height = (bitmap.Height + 7) / 8 * 8;
            int maskStride = (width + 31) / 32 * 4;
            int imageSize = width * height * 4 + maskStride * height;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            writer.Write((byte)width);
            writer.Write((byte)height);
            writer.Write((short)0);
            writer.Write((short)hotX);
            writer.Write((short)hotY);
            writer.Write(40 + imageSize);
            writer.Write(22);
            writer.Write(40);
            writer.Write(width);
            writer.Write(height * 2);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(0);
            writer.Write(imageSize);
            writer.Write(new byte[16]);
            for (int y = height - 1; y >= 0; y--)
            {
                for (int x = 0; x < width; x++)
                {
                    writer.Write(x < bitmap.Width && y < bitmap.Height ? bitmap.GetPixel(x, y).ToArgb() : 0);
                }
            }
            writer.Write(new byte[maskStride * height]);
            stream.Position = 0;
            return stream;
        }
    }
}
