// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System;
using System.Runtime.InteropServices;
using ralsaTor.LinkAssistant.Enums;

namespace ralsaTor.LinkAssistant.Structs
{
    /// <summary>
    /// A decoded frame handed to SP_SDKVideoFrameCallBack
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NT_SP_VideoFrame
    {
        public NT_SP_E_VIDEO_FRAME_FORMAT format_;
        public int width_;
        public int height_;
        public long timestamp_;
        public IntPtr plane0_;
        public IntPtr plane1_;
        public IntPtr plane2_;
        public IntPtr plane3_;
        public int stride0_;
        public int stride1_;
        public int stride2_;
        public int stride3_;
    }
}
