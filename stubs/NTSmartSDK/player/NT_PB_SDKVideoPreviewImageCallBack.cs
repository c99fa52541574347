// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System;
using System.Runtime.InteropServices;

namespace ralsaTor.player
{
    /// <summary>
    /// A preview frame of what the publisher captures: frame points to an NT_VideoFrame, valid
    /// during the call only
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void NT_PB_SDKVideoPreviewImageCallBack(IntPtr handle, IntPtr user_data, IntPtr frame);
}
