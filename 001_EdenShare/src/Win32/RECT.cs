using System.Runtime.InteropServices;

namespace Eden.Share.Win32
{
    /// <summary>
    /// Same field order as Win32 RECT; right and bottom are edges, not width and height.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
