// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System.Runtime.InteropServices;

namespace ralsaTor.player
{
    /// <summary>
    /// One capture mode of a camera
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NT_PB_VideoCaptureCapability
    {
        public int width_;
        public int height_;
        public int max_frame_rate_;
    }
}
