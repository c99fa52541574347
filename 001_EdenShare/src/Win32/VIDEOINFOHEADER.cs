/*
 * Byte-packed sequential layout of the DirectShow video format header; the field order must match
 * native memory.
 */
using System;
using System.Runtime.InteropServices;

namespace Eden.Share.Win32
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct VIDEOINFOHEADER
    {
        public RECT rcSource;
        public RECT rcTarget;
        public UInt32 dwBitRate;
        public UInt32 dwBitErrorRate;
        /// <summary>
        /// Frame duration in 100-nanosecond units.
        /// </summary>
        public Int64 AvgTimePerFrame;
        public BITMAPINFOHEADER bmiHeader;
    };
}
