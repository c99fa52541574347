// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs.
using System;
using System.Runtime.InteropServices;
using ralsaTor.LinkAssistant.Enums;

namespace ralsaTor.LinkAssistant
{
    /// <summary>
    /// The size of the video changed
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SP_SDKVideoSizeCallBack(IntPtr handle, IntPtr user_data, int width, int height);

    /// <summary>
    /// A decoded frame: frame points to an NT_SP_VideoFrame, valid during the call only
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SP_SDKVideoFrameCallBack(IntPtr handle, IntPtr user_data, UInt32 status, IntPtr frame);

    /// <summary>
    /// A player event (connection, download speed, buffering, errors)
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void SP_SDKEventCallBack(IntPtr handle, IntPtr user_data, NT_SP_E_EVENT_ID event_id, Int64 param1, Int64 param2,
        UInt64 param3, [MarshalAs(UnmanagedType.LPStr)] string param4, [MarshalAs(UnmanagedType.LPStr)] string param5, IntPtr param6);
}
