/*
 * Byte-packed copy of Win32 WINDOWPOS, which comes with window position-changing messages; the
 * field order must match the native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Eden.Share.Win32
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct WINDOWPOS
    {
        public IntPtr hwnd;
        public IntPtr hwndAfter;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public uint flags;
    }
}
