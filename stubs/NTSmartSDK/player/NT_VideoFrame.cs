// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System;
using System.Runtime.InteropServices;

namespace ralsaTor.player
{
    /// <summary>
    /// A publisher preview frame (32 bits a pixel), handed to NT_PB_SDKVideoPreviewImageCallBack
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NT_VideoFrame
    {
        public IntPtr plane_;
        public int width_;
        public int height_;
        public int stride_;
    }
}
