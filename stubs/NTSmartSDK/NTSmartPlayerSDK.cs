// Stand-in for the live player/publisher native SDK wrapper (NTSmartPlayerSDK, NTSmartPublisherSDK,
// the NT_* structs, enums and callbacks), which no package serves. Only the members ralsaTor calls.
// It decodes and captures nothing: it accepts the calls, reports success for an open handle, and
// hands a plain test picture (a flat colour, FrameSource) to the registered frame and preview
// callbacks, so that ralsaTor's players and publisher preview run.
using System;
using System.Runtime.InteropServices;
using ralsaTor.LinkAssistant.Enums;
using ralsaTor.LinkAssistant.Structs;

namespace ralsaTor.LinkAssistant
{
    public static class NTSmartPlayerSDK
    {
        private class Player
        {
            public string Url;
            public SP_SDKVideoSizeCallBack SizeCallBack;
            public SP_SDKEventCallBack EventCallBack;
            public SP_SDKVideoFrameCallBack FrameCallBack;
            public FrameSource Source;
        }

        private static readonly HandleTable<Player> Players = new HandleTable<Player>();

        public static NT_RESULT_CODE NT_SP_Open(out IntPtr handle, IntPtr hwnd, UInt32 reserved, IntPtr reserved_ptr)
        {
            return Players.Open(out handle);
        }

        /// <summary>
        /// The stand-in has no hardware decoder
        /// </summary>
        public static NT_RESULT_CODE NT_SP_IsSupportH264HardwareDecoder()
        {
            return NT_RESULT_CODE.NT_ERC_FAILED;
        }

        public static NT_RESULT_CODE NT_SP_IsSupportH265HardwareDecoder()
        {
            return NT_RESULT_CODE.NT_ERC_FAILED;
        }

        public static NT_RESULT_CODE NT_SP_SetVideoSizeCallBack(IntPtr handle, IntPtr user_data, SP_SDKVideoSizeCallBack call_back)
        {
            return Players.With(handle, p => p.SizeCallBack = call_back);
        }

        public static NT_RESULT_CODE NT_SP_SetEventCallBack(IntPtr handle, IntPtr user_data, SP_SDKEventCallBack call_back)
        {
            return Players.With(handle, p => p.EventCallBack = call_back);
        }

        public static NT_RESULT_CODE NT_SP_SetVideoFrameCallBack(IntPtr handle, NT_SP_E_VIDEO_FRAME_FORMAT format, IntPtr user_data, SP_SDKVideoFrameCallBack call_back)
        {
            return Players.With(handle, p => p.FrameCallBack = call_back);
        }

        // Settings the stand-in has no use for: accepted for an open handle
        public static NT_RESULT_CODE NT_SP_SetBuffer(IntPtr handle, Int32 buffer) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_SetMute(IntPtr handle, Int32 is_mute) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_SetFastStartup(IntPtr handle, Int32 is_fast_startup) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_SetOnlyDecodeVideoKeyFrame(IntPtr handle, Int32 is_only_decode_key_frame) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_SetLowLatencyMode(IntPtr handle, Int32 mode) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_SetRotation(IntPtr handle, Int32 degress) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_SetH264HardwareDecoder(IntPtr handle, Int32 is_hardware_decoder, Int32 reserved) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_SetH265HardwareDecoder(IntPtr handle, Int32 is_hardware_decoder, Int32 reserved) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_OnWindowSize(IntPtr handle, Int32 width, Int32 height) { return Players.With(handle, null); }
        public static NT_RESULT_CODE NT_SP_StopPullStream(IntPtr handle) { return Players.With(handle, null); }

        public static NT_RESULT_CODE NT_SP_SetURL(IntPtr handle, string url)
        {
            return Players.With(handle, p => p.Url = url);
        }

        public static NT_RESULT_CODE NT_SP_SwitchURL(IntPtr handle, string url, Int32 is_fast_switch, Int32 reserved)
        {
            return Players.With(handle, p => p.Url = url);
        }

        /// <summary>
        /// Needs a URL; reports the connection and the picture's size, then hands on frames
        /// </summary>
        public static NT_RESULT_CODE NT_SP_StartPlay(IntPtr handle)
        {
            Player player = Players.Find(handle);
            if (player == null || player.Url == null || player.Source != null)
            {
                return NT_RESULT_CODE.NT_ERC_FAILED;
            }
            player.Source = new FrameSource((frame, timestamp) =>
            {
                if (timestamp == 0)
                {
                    player.EventCallBack?.Invoke(handle, IntPtr.Zero, NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_CONNECTED, 0, 0, 0, null, null, IntPtr.Zero);
                    player.SizeCallBack?.Invoke(handle, IntPtr.Zero, FrameSource.Width, FrameSource.Height);
                }
                NT_SP_VideoFrame videoFrame = new NT_SP_VideoFrame
                {
                    format_ = NT_SP_E_VIDEO_FRAME_FORMAT.NT_SP_E_VIDEO_FRAME_FORMAT_RGB32,
                    width_ = FrameSource.Width,
                    height_ = FrameSource.Height,
                    timestamp_ = timestamp,
                    plane0_ = FrameSource.Picture,
                    stride0_ = FrameSource.Stride
                };
                Marshal.StructureToPtr(videoFrame, frame, false);
                player.FrameCallBack?.Invoke(handle, IntPtr.Zero, 0, frame);
            });
            return NT_RESULT_CODE.NT_ERC_OK;
        }

        public static NT_RESULT_CODE NT_SP_StopPlay(IntPtr handle)
        {
            return Players.With(handle, p =>
            {
                p.Source?.Stop();
                p.Source = null;
            });
        }

        public static NT_RESULT_CODE NT_SP_Close(IntPtr handle)
        {
            NT_RESULT_CODE result = NT_SP_StopPlay(handle);
            Players.Remove(handle);
            return result;
        }
    }
}
