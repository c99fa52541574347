using eBag.DataStruct;
using ralsaTor.LinkAssistant;
using ralsaTor.LinkAssistant.Enums;
using ralsaTor.player;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace ralsaTor.MODEL
{
    /// <summary>
    /// The publisher window's (MainWindow) view model: previews the screen, pushes it to the URLs
    /// of eBag's start_info, and tells eBag by line_stream when the push starts (353) or stops
    /// (354), when the share page is asked for (367) and when its camera preview should open (801)
    /// or close (802). Clicking the mic or camera indicator switches it.
    /// </summary>
    internal class EBagPublisherViewModel : BindableBase
    {
        private static EBagPublisherViewModel instance;
        private static readonly object obj = new object();

        private MainWindow _window;
        private IntPtr _publisher;
        private bool _isMicOpen;
        private bool _isFaceShowing;
        /// <summary>
        /// Kept in a field so the collector leaves it while the SDK holds it
        /// </summary>
        private NT_PB_SDKVideoPreviewImageCallBack _previewCallBack;

        private bool _isPublishing;
        /// <summary>
        /// Whether the push to the URLs runs
        /// </summary>
        public bool IsPublishing
        {
            get { return _isPublishing; }
            private set { SetProperty(ref _isPublishing, value); }
        }

        public static EBagPublisherViewModel getInstance()
        {
            if (instance == null)
            {
                lock (obj)
                {
                    if (instance == null)
                    {
                        instance = new EBagPublisherViewModel();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Binds the window and starts the preview. The screen broadcast (OnlyBroadCast, BothLive)
        /// is pushed at once, since eBag has already sent its address to the students; the teacher
        /// live (OnlyLive) waits for 开始直播.
        /// </summary>
        /// <param name="scale">size of what is sent as a share of the screen's size</param>
        public void InitStart(MainWindow window, List<string> urlList, int type, double scale)
        {
            _window = window;
            window.LiveShare.Click += (o, e) => SendLineStream("367");
            window.StartRtmp.Click += (o, e) =>
            {
                if (StartPublish())
                {
                    SendLineStream("353");
                }
            };
            window.StopRtmp.Click += (o, e) =>
            {
                StopPublish();
                SendLineStream("354");
            };
            ((UIElement)window.micIcon.Parent).MouseLeftButtonUp += (o, e) => SetMic(!_isMicOpen);
            ((UIElement)window.CameraIcon.Parent).MouseLeftButtonUp += (o, e) =>
            {
                // eBag reports over UDP when its camera preview has opened (SetFaceShowing)
                SendLineStream(_isFaceShowing ? "802" : "801");
                if (_isFaceShowing)
                {
                    SetFaceShowing(false);
                }
            };
            window.Closed += (o, e) => Close();

            _previewCallBack = OnPreviewImage;
            NTSmartPublisherSDK.NT_PB_Open(out _publisher, IntPtr.Zero);
            NTSmartPublisherSDK.NT_PB_SetScreenScaleRate(_publisher, (float)scale);
            NTSmartPublisherSDK.NT_PB_SetVideoPreviewImageCallBack(_publisher, IntPtr.Zero, _previewCallBack);
            foreach (string url in urlList)
            {
                NTSmartPublisherSDK.NT_PB_SetURL(_publisher, url);
            }
            NTSmartPublisherSDK.NT_PB_StartPreview(_publisher);
            SetMic(true);
            SetFaceShowing(false);
            if (type == (int)LinkType.OnlyBroadCast || type == (int)LinkType.BothLive)
            {
                StartPublish();
            }
        }

        internal void SetFaceShowing(bool isFaceShowing)
        {
            _isFaceShowing = isFaceShowing;
            _window?.SetFaceShowingIconAndText(isFaceShowing);
        }

        private void SetMic(bool isMicOpen)
        {
            _isMicOpen = isMicOpen;
            NTSmartPublisherSDK.NT_PB_SetMute(_publisher, isMicOpen ? 0 : 1);
            _window.SetMicIconAndText(isMicOpen);
        }

        private bool StartPublish()
        {
            IsPublishing = NTSmartPublisherSDK.NT_PB_StartPublisher(_publisher) == NT_RESULT_CODE.NT_ERC_OK;
            ShowRtmpButton();
            return IsPublishing;
        }

        private void StopPublish()
        {
            NTSmartPublisherSDK.NT_PB_StopPublisher(_publisher);
            IsPublishing = false;
            ShowRtmpButton();
        }

        /// <summary>
        /// 开始直播 while not pushing, 结束直播 while pushing
        /// </summary>
        private void ShowRtmpButton()
        {
            _window.StartRtmp.Visibility = IsPublishing ? Visibility.Collapsed : Visibility.Visible;
            _window.StopRtmp.Visibility = IsPublishing ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Draws on the UI thread before returning, while the SDK's frame is valid
        /// </summary>
        private void OnPreviewImage(IntPtr handle, IntPtr userData, IntPtr frame)
        {
            NT_VideoFrame videoFrame = (NT_VideoFrame)Marshal.PtrToStructure(frame, typeof(NT_VideoFrame));
            Application.Current.Dispatcher.Invoke(() => _window?.OnRGBXImage(videoFrame));
        }

        private void SendLineStream(string action)
        {
            MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("line_stream", new UDPAssistant.JsonStruct { action = action }));
        }

        /// <summary>
        /// The window closed: stops the preview and the push
        /// </summary>
        private void Close()
        {
            NTSmartPublisherSDK.NT_PB_Close(_publisher);
            _publisher = IntPtr.Zero;
            _window = null;
            IsPublishing = false;
        }
    }
}
