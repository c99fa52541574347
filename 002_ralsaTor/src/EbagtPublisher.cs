/*
 * Declares nested types for the publisher form. A camera record pairs a name and id with its list
 * of capture capabilities, an enum holds two default numeric values, delegate types give the
 * signatures for region, image, preview, event and window-enumeration callbacks, and a window
 * record keeps a handle with its title and class name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Media;
using ralsaTor.LinkAssistant;
using ralsaTor.player;
using System.Windows.Controls;
namespace ralsaTor
{
    public partial class EbagtPublisher : Form
    {
        private struct CameraInfo
        {
            public string name_;
            public string id_;
            public List<NT_PB_VideoCaptureCapability> capabilities_;
        }

        public enum NT_DEF_VALUE : uint
        {
            DEF_FRAME_RATE = 8,
            DEF_KEY_FRAME = 16,
        }

        private delegate void ScreenRegionChooseCallback(UInt32 msg_id, NT_PB_RectRegion rectRegion);

        private delegate void SetCaptureImageCallBack(UInt32 result, String file_name);

        private delegate void SetVideoPreviewImageCallBack(NT_VideoFrame frame);

        /// <summary>
        /// Param5 and param6 are marshalled as ANSI null-terminated strings (LPStr) when this
        /// delegate crosses between managed and unmanaged code.
        /// </summary>
        private delegate void PbSetEventCallBack(UInt32 event_id, Int64 param1, Int64 param2, UInt64 param3, UInt64 param4, [MarshalAs(UnmanagedType.LPStr)] String param5, [MarshalAs(UnmanagedType.LPStr)] String param6, IntPtr param7);

        #region user32.dll

        private delegate bool WNDENUMPROC(IntPtr hWnd, int lParam);

        #endregion 

        public struct WindowInfo
        {
            public IntPtr hWnd;
            public string szWindowName;
            public string szClassName;
        }
    }
}
