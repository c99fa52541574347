using System.Runtime.InteropServices;

namespace Eden.Share.Win32
{
    /// <summary>
    /// Sequential layout matches Win32 POINT: two 32-bit ints, x first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int x;
        public int y;
    }
}
