// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System.Runtime.InteropServices;

namespace ralsaTor.player
{
    /// <summary>
    /// A region of the screen
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NT_PB_RectRegion
    {
        public int x_;
        public int y_;
        public int width_;
        public int height_;
    }
}
