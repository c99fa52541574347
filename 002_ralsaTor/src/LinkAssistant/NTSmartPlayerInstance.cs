/*
 * Wraps one native player handle, from opening through playback to teardown. The constructor opens
 * the handle, applies fixed default settings and registers the size and event callbacks. PlayUrl
 * stores two UI callbacks and either starts playback or switches the URL of a running stream.
 * Decoded RGB32 frames and SDK events arrive on SDK threads: frames are copied into unmanaged
 * memory, and events update status fields. Both are then posted to the WPF dispatcher, which swaps
 * the cached frame and invokes the callbacks. Dispose stops and closes the handle and frees the
 * last frame copy.
 */
using ralsaTor.LinkAssistant.Enums;
using ralsaTor.LinkAssistant.Structs;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ralsaTor.LinkAssistant
{
    internal class NTSmartPlayerInstance : IDisposable
    {
        /// <summary>
        /// Native player handle from NT_SP_Open; IntPtr.Zero means not opened or already disposed,
        /// and several public methods return early on that value.
        /// </summary>
        private IntPtr _player;
        /// <summary>
        /// Stored by PlayUrl and cleared by Dispose; in this class it is otherwise only written to
        /// the console.
        /// </summary>
        private IntPtr _controlPtr;
        /// <summary>
        /// Last frame handed to _onRGBXImage. Its plane0_ buffer is owned by this instance and is
        /// freed when the next frame replaces it or on Dispose.
        /// </summary>
        private NT_SP_VideoFrame frameCache;
        /// <summary>
        /// Passed unchanged to NT_SP_SetBuffer during initialization.
        /// </summary>
        private const int BufferTime = 1500;

        public NTSmartPlayerInstance()
        {
            // Both steps run before the flag is set; InitCommonSDKParam returns false when
            // NT_SP_Open left the handle at zero.
            bool isOpenSucceed = NTSmartPlayerSDK.NT_SP_Open(out _player, IntPtr.Zero, 0, IntPtr.Zero) == NT_RESULT_CODE.NT_ERC_OK;
            bool isCommonParamSucceed = InitCommonSDKParam(_player);
            this.IsInitSucceed = isOpenSucceed & isCommonParamSucceed;
            if (IsInitSucceed)
            {

                // Each delegate is kept in a field so the garbage collector cannot reclaim it
                // while native code still holds its function pointer.
                this._videoSizeCallBack = new SP_SDKVideoSizeCallBack(PlaybackWindowResized);
                NTSmartPlayerSDK.NT_SP_SetVideoSizeCallBack(_player, IntPtr.Zero, _videoSizeCallBack);
                this._eventCallback = new SP_SDKEventCallBack(SDKEventCallBack);
                NTSmartPlayerSDK.NT_SP_SetEventCallBack(_player, IntPtr.Zero, _eventCallback);
            }
        }
        /// <summary>
        /// 是否支持H264硬解
        /// </summary>
        private bool IsSupportH264HardwareDecoder
        {
            get
            {
                // True only when the SDK reports NT_ERC_OK; the result chooses the decoder flag in
                // InitCommonSDKParam.
                return NTSmartPlayerSDK.NT_SP_IsSupportH264HardwareDecoder() == NT_RESULT_CODE.NT_ERC_OK;
            }
        }
        /// <summary>
        ///  是否支持H265硬解
        /// </summary>
        private bool IsSupportH265HardwareDecoder
        {
            get
            {
                // Same check as above for H.265, also used only by InitCommonSDKParam.
                return NTSmartPlayerSDK.NT_SP_IsSupportH265HardwareDecoder() == NT_RESULT_CODE.NT_ERC_OK;
            }
        }

        public bool IsInitSucceed { protected set; get; }

        public bool IsPlaying { protected set; get; }

        /// <summary>
        /// Set only in DoStartPlayUrl, always to false.
        /// </summary>
        public bool IsD3DRendering { protected set; get; }

        /// <summary>
        /// Last size given to RaiseResolutionChange, 10 by 10 until then; PlaybackWindowResized
        /// sends these values back to the SDK.
        /// </summary>
        private double _width = 10;
        private double _height = 10;

        /// <summary>
        /// Status shown in the text summary, updated only by SDKEventCallBack; it starts as
        /// disconnected and not buffering.
        /// </summary>
        NT_SP_E_EVENT_ID _connectionState = NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_DISCONNECTED;
        NT_SP_E_EVENT_ID _bufferState = NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_STOP_BUFFERING;

        /// <summary>
        /// Raw param1 values from download-speed and buffering events.
        /// </summary>
        private int _downloadSpeed = 0;
        private int _bufferPercent = 0;


        /// <summary>
        /// Runs on an SDK thread for each decoded frame. The native frame is valid only during the
        /// call, so the pixel data is copied here and the copy is handed to the UI thread.
        /// </summary>
        private void SetVideoFrameCallBack(IntPtr handle, IntPtr userData, UInt32 status, IntPtr frame)
        {
            //status为0代表为正常视频帧，为1代表该帧开始位置是从上一次解码失败开始的位置

            if (frame == IntPtr.Zero) return;
            // Only the header struct is marshalled; plane0_ still points at SDK-owned memory until
            // the copy below.
            NT_SP_VideoFrame pic = (NT_SP_VideoFrame)Marshal.PtrToStructure(frame, typeof(NT_SP_VideoFrame));
            NT_SP_VideoFrame clonePic = new NT_SP_VideoFrame()
            {
                format_ = pic.format_,
                width_ = pic.width_,
                height_ = pic.height_,
                timestamp_ = pic.timestamp_,
                stride0_ = pic.stride0_,
                stride1_ = pic.stride1_,
                stride2_ = pic.stride2_,
                stride3_ = pic.stride3_
            };

            // RGBA 一个像素4个字节
            var size = pic.stride0_ * pic.height_;

            // 这里仅做参考，下面仅克隆了plane0，如果视频格式需要plane1和plane2数据，请自行申请内存，然后复制对应的数据
            clonePic.plane0_ = Marshal.AllocHGlobal(size);
            // Copies stride0_ × height_ bytes; for a 1920-wide RGB32 frame, stride 7680 × 1080
            // rows = 8,294,400 bytes.
            InteropMethods.CopyMemory(clonePic.plane0_, pic.plane0_, size);

            // Posting to the dispatcher confines frameCache reads and writes to the UI thread,
            // apart from Dispose.
            System.Windows.Application.Current.Dispatcher?.InvokeAsync(() =>
            {
                // The previous copy is freed before it is replaced, so a pointer given to
                // _onRGBXImage stays valid only until the next frame arrives or Dispose runs.
                if (frameCache.plane0_ != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(frameCache.plane0_);
                    frameCache.plane0_ = IntPtr.Zero;
                }

                frameCache = clonePic;

                this._onRGBXImage?.Invoke(clonePic.width_, clonePic.height_, clonePic.stride0_, clonePic.plane0_);
            });
        }
        /// <summary>
        /// Called by the SDK when the video size changes. It sends the stored _width and _height on
        /// the UI thread, not the width and height it receives.
        /// </summary>
        private void PlaybackWindowResized(IntPtr handle, IntPtr userData, int width, int height)
        {
            if (this._player == IntPtr.Zero)
                return;


            System.Windows.Application.Current.Dispatcher?.InvokeAsync(() =>
            {
                NTSmartPlayerSDK.NT_SP_OnWindowSize(this._player, (int)Math.Round(this._width), (int)Math.Round(this._height));

            });
        }
        /// <summary>
        /// Ignored unless IsPlaying is set. Each handled event posts a text message to
        /// _onTextMessageChange on the UI thread.
        /// </summary>
        public void SDKEventCallBack(IntPtr handle, IntPtr user_data, NT_SP_E_EVENT_ID event_id, long param1, long param2,
            ulong param3, [MarshalAs(UnmanagedType.LPStr)] string param4, [MarshalAs(UnmanagedType.LPStr)] string param5,
            IntPtr param6)

        {

            if (!IsPlaying) return;
            bool stopPlayRequest = false;
            StringBuilder stateStr = new StringBuilder();
            stateStr.Append("当前状态:");
            switch (event_id)
            {
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_CONNECTING:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_CONNECTION_FAILED:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_CONNECTED:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_DISCONNECTED:
                    _connectionState = event_id;
                    break;
                // param1 is the speed in bytes per second; the summary divides it by 1024 with
                // integer division, so 204800 shows as 200 kB/s.
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_DOWNLOAD_SPEED:
                    _downloadSpeed = (int)param1;
                    break;
                // Here and in the key cases, stopPlayRequest only drops the status summary so the
                // error text is posted alone; playback itself is not stopped in this method.
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_NO_MEDIADATA_RECEIVED:
                    stateStr.AppendLine("未收到多媒体数据");
                    stopPlayRequest = true;
                    break;
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_START_BUFFERING:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_BUFFERING:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_STOP_BUFFERING:
                    _bufferState = event_id;
                    // The percentage changes only on BUFFERING events, so the summary keeps the
                    // last value it received.
                    if (NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_BUFFERING == event_id)
                    {
                        _bufferPercent = (int)param1;
                    }
                    break;
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_RTSP_STATUS_CODE:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_DURATION:
                    break;
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_NEED_KEY:
                    stateStr.AppendLine("RTMP加密流，请设置播放需要的Key");
                    stopPlayRequest = true;
                    break;
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_KEY_ERROR:
                    stateStr.AppendLine("RTMP加密流，Key错误，请重新设置..");
                    stopPlayRequest = true;
                    break;
                // Both end-of-stream events return before any text is posted.
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_PLAYBACK_REACH_EOS:
                    return;
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_RECORDER_REACH_EOS:
                    return;
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_PULLSTREAM_REACH_EOS:
                    // Ends pulling for this handle, then falls through to post the normal status
                    // summary.
                    if (IntPtr.Zero != this._player)
                    {
                        NTSmartPlayerSDK.NT_SP_StopPullStream(this._player);
                    }
                    break;
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_TCP_CONNECT_FAILED:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_BUFFERING_COMPLETE:
                case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_AUTH_FAILED:
                default:
                    break;
            }
            // Builds one line from the cached connection, speed and buffering fields, whichever
            // event triggered the callback.
            if (!stopPlayRequest)
            {
                stateStr.Append("连接状态：");

                switch (_connectionState)
                {
                    case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_CONNECTING:
                        stateStr.Append("连接中");
                        break;
                    case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_CONNECTION_FAILED:
                        stateStr.Append("连接失败");
                        break;
                    case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_CONNECTED:
                        stateStr.Append("已连接");
                        break;
                    case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_DISCONNECTED:
                        stateStr.Append("连接断开");
                        break;
                }
                stateStr.Append(" ");
                stateStr.Append($"下载速度：{(_downloadSpeed / 1024)} kB/s");
                stateStr.Append(" ");


                stateStr.Append("缓冲状态：");
                switch (_bufferState)
                {
                    case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_START_BUFFERING:
                        stateStr.Append("开始缓冲");
                        break;
                    case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_BUFFERING:
                        stateStr.Append($"缓冲中{_bufferPercent}%");
                        break;
                    case NT_SP_E_EVENT_ID.NT_SP_E_EVENT_ID_STOP_BUFFERING:
                        stateStr.Append("结束缓冲");
                        break;
                }
            }

            // The text is built on the SDK thread but delivered on the UI thread.
            System.Windows.Application.Current.Dispatcher?.InvokeAsync(() =>
            {
                this._onTextMessageChange?.Invoke(stateStr.ToString());
            });
        }


        /// <summary>
        /// Returns true whenever the handle is non-zero; the return codes of the individual
        /// settings are not checked.
        /// </summary>
        private bool InitCommonSDKParam(IntPtr playerPtr)
        {
            if (IntPtr.Zero == playerPtr)
            {
                return false;
            }
            NTSmartPlayerSDK.NT_SP_SetBuffer(playerPtr, BufferTime);
            NTSmartPlayerSDK.NT_SP_SetMute(playerPtr, 0);
            NTSmartPlayerSDK.NT_SP_SetFastStartup(playerPtr, 1);
            // Hardware decoding is requested only when the matching IsSupport… check reported
            // support.
            NTSmartPlayerSDK.NT_SP_SetH264HardwareDecoder(playerPtr, IsSupportH264HardwareDecoder ? 1 : 0, 0);
            NTSmartPlayerSDK.NT_SP_SetH265HardwareDecoder(playerPtr, IsSupportH265HardwareDecoder ? 1 : 0, 0);
            NTSmartPlayerSDK.NT_SP_SetOnlyDecodeVideoKeyFrame(playerPtr, 0);
            NTSmartPlayerSDK.NT_SP_SetLowLatencyMode(playerPtr, 0);
            NTSmartPlayerSDK.NT_SP_SetRotation(playerPtr, 0);

            return true;
        }


        /// <summary>
        /// Registers an RGB32 frame callback on each call. It starts playback if nothing is
        /// playing, switches the URL if something is, and returns false if initialization failed.
        /// </summary>
        bool DoStartPlayUrl(string newUrl)
        {
            Console.WriteLine("DoStartPlayUrl =="+ newUrl);

            this.IsD3DRendering = false;
            // Replacing the field drops the previous delegate, which the SDK no longer uses once
            // the new one is registered below.
            this._videoFrameCallBack = new SP_SDKVideoFrameCallBack(this.SetVideoFrameCallBack);

            Console.WriteLine("IsD3DRendering ==" + IsD3DRendering.ToString() + " _controlPtr" + _controlPtr.ToString());

            NTSmartPlayerSDK.NT_SP_SetVideoFrameCallBack(this._player, NT_SP_E_VIDEO_FRAME_FORMAT.NT_SP_E_VIDEO_FRAME_FORMAT_RGB32, IntPtr.Zero, this._videoFrameCallBack);

            if (this.IsInitSucceed && !this.IsPlaying)
            {
                NTSmartPlayerSDK.NT_SP_SetURL(_player, newUrl);
                Console.WriteLine("_player ==" + _player.ToString());
                // The NT_SP_SetURL result is not checked; IsPlaying reflects only the result of
                // NT_SP_StartPlay.
                this.IsPlaying = NT_RESULT_CODE.NT_ERC_OK == NTSmartPlayerSDK.NT_SP_StartPlay(_player);

                Console.WriteLine("IsPlaying ==" + this.IsPlaying.ToString() );

                return this.IsPlaying;
            }
            else if (this.IsInitSucceed && this.IsPlaying)
            {
                // Already playing: the stream is switched in place with both extra arguments set
                // to 0.
                return NT_RESULT_CODE.NT_ERC_OK == NTSmartPlayerSDK.NT_SP_SwitchURL(_player, newUrl, 0, 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Both callbacks run on the UI thread through the dispatcher and are cleared by Dispose.
        /// </summary>
        private Action<int, int, int, IntPtr> _onRGBXImage = null;
        private Action<string> _onTextMessageChange = null;
        private SP_SDKVideoSizeCallBack _videoSizeCallBack;
        private SP_SDKVideoFrameCallBack _videoFrameCallBack;
        private SP_SDKEventCallBack _eventCallback;

        /// <summary>
        /// Each call replaces both callbacks and the control pointer before starting or switching
        /// the stream.
        /// </summary>
        public bool PlayUrl(IntPtr controlPtr, Action<int, int, int, IntPtr> onRGBXImage, Action<string> onTextMessageChange, string url)
        {
            this._controlPtr = controlPtr;
            this._onRGBXImage = onRGBXImage;
            this._onTextMessageChange = onTextMessageChange;

            return DoStartPlayUrl(url);
        }
        public bool StopPlay()
        {
            // A zero handle counts as stopped. IsPlaying is cleared only when NT_SP_StopPlay
            // succeeds, so events are still handled after a failed stop.
            if (_player == IntPtr.Zero)
                return true;
            bool isStopped = NT_RESULT_CODE.NT_ERC_OK == NTSmartPlayerSDK.NT_SP_StopPlay(_player);
            if (isStopped)
                this.IsPlaying = false;
            return isStopped;
        }

        public bool RaiseResolutionChange(double width, double height)
        {
            // Sizes of zero or less are rejected without calling the SDK. Math.Round rounds halves
            // to even, so 640.5 gives 640 and 641.5 gives 642.
            if (width > 0 && height > 0)
            {
                _width = width;
                _height = height;
                return NT_RESULT_CODE.NT_ERC_OK == NTSmartPlayerSDK.NT_SP_OnWindowSize(this._player, (int)Math.Round(_width), (int)Math.Round(_height));
            }
            return false;
        }

        public bool SetMute(bool isMute)
        {
            if (_player == IntPtr.Zero)
                return false;
            // Maps true and false to the 1 and 0 flags the SDK expects.
            return NT_RESULT_CODE.NT_ERC_OK == NTSmartPlayerSDK.NT_SP_SetMute(_player, isMute ? 1 : 0);
        }
        public bool ChangeUrl(string newUrl)
        {
            // Works only during playback; a first URL must go through PlayUrl.
            if (!this.IsPlaying || _player == IntPtr.Zero)
                return false;
            return NT_RESULT_CODE.NT_ERC_OK == NTSmartPlayerSDK.NT_SP_SwitchURL(this._player, newUrl, 0, 0);
        }

        #region IDisposable Support
        /// <summary>
        /// Set at the end of Dispose(bool), so teardown runs at most once.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Stopping the pull, stopping play and closing run once, in that order, from both Dispose
        /// and the finalizer, then the last copied frame is freed. The handle is zeroed afterwards
        /// so the zero-handle guards return early.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                NTSmartPlayerSDK.NT_SP_StopPullStream(this._player);
                NTSmartPlayerSDK.NT_SP_StopPlay(this._player);
                NTSmartPlayerSDK.NT_SP_Close(this._player);
                if (frameCache.plane0_ != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(frameCache.plane0_);
                    frameCache.plane0_ = IntPtr.Zero;
                }

                this._player = IntPtr.Zero;
                this._controlPtr = IntPtr.Zero;
                // Clearing the delegate fields leaves them to the garbage collector once the
                // closed handle no longer calls them.
                this._videoSizeCallBack = null;
                this._eventCallback = null;
                this._videoFrameCallBack = null;
                this._onRGBXImage = null;
                this._onTextMessageChange = null;
                disposedValue = true;
            }
        }
        /// <summary>
        /// Runs the same native teardown when the instance was never disposed explicitly.
        /// </summary>
        ~NTSmartPlayerInstance()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped, because the handle is already
            // closed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
