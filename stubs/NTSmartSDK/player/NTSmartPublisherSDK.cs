// Stand-in for the live player/publisher native SDK: see NTSmartPlayerSDK.cs. The publisher
// captures and sends nothing; its preview is the test picture.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ralsaTor.LinkAssistant;
using ralsaTor.LinkAssistant.Enums;

namespace ralsaTor.player
{
    public static class NTSmartPublisherSDK
    {
        private class Publisher
        {
            public readonly List<string> Urls = new List<string>();
            public float ScaleRate = 1;
            public bool IsMute;
            public bool IsPublishing;
            public NT_PB_SDKVideoPreviewImageCallBack PreviewCallBack;
            public FrameSource Preview;
        }

        private static readonly HandleTable<Publisher> Publishers = new HandleTable<Publisher>();

        public static NT_RESULT_CODE NT_PB_Open(out IntPtr handle, IntPtr hwnd)
        {
            return Publishers.Open(out handle);
        }

        /// <summary>
        /// Size of what is sent, as a share of the screen's size (at most 1)
        /// </summary>
        public static NT_RESULT_CODE NT_PB_SetScreenScaleRate(IntPtr handle, float scale_rate)
        {
            return Publishers.With(handle, p => p.ScaleRate = scale_rate);
        }

        /// <summary>
        /// Adds an address to push to; every address set gets the same stream
        /// </summary>
        public static NT_RESULT_CODE NT_PB_SetURL(IntPtr handle, string url)
        {
            return Publishers.With(handle, p => p.Urls.Add(url));
        }

        public static NT_RESULT_CODE NT_PB_SetMute(IntPtr handle, Int32 is_mute)
        {
            return Publishers.With(handle, p => p.IsMute = is_mute != 0);
        }

        public static NT_RESULT_CODE NT_PB_SetVideoPreviewImageCallBack(IntPtr handle, IntPtr user_data, NT_PB_SDKVideoPreviewImageCallBack call_back)
        {
            return Publishers.With(handle, p => p.PreviewCallBack = call_back);
        }

        public static NT_RESULT_CODE NT_PB_StartPreview(IntPtr handle)
        {
            return Publishers.With(handle, p =>
            {
                p.Preview?.Stop();
                p.Preview = new FrameSource((frame, timestamp) =>
                {
                    NT_VideoFrame videoFrame = new NT_VideoFrame
                    {
                        plane_ = FrameSource.Picture,
                        width_ = FrameSource.Width,
                        height_ = FrameSource.Height,
                        stride_ = FrameSource.Stride
                    };
                    Marshal.StructureToPtr(videoFrame, frame, false);
                    p.PreviewCallBack?.Invoke(handle, IntPtr.Zero, frame);
                });
            });
        }

        /// <summary>
        /// Needs at least one address
        /// </summary>
        public static NT_RESULT_CODE NT_PB_StartPublisher(IntPtr handle)
        {
            Publisher publisher = Publishers.Find(handle);
            if (publisher == null || publisher.Urls.Count == 0)
            {
                return NT_RESULT_CODE.NT_ERC_FAILED;
            }
            publisher.IsPublishing = true;
            return NT_RESULT_CODE.NT_ERC_OK;
        }

        public static NT_RESULT_CODE NT_PB_StopPublisher(IntPtr handle)
        {
            return Publishers.With(handle, p => p.IsPublishing = false);
        }

        /// <summary>
        /// Stops the preview and the push
        /// </summary>
        public static NT_RESULT_CODE NT_PB_Close(IntPtr handle)
        {
            NT_RESULT_CODE result = Publishers.With(handle, p =>
            {
                p.Preview?.Stop();
                p.IsPublishing = false;
            });
            Publishers.Remove(handle);
            return result;
        }
    }
}
