// Stand-in for the AliRTC native SDK wrapper (AliRtcDllImport, the layer over the AliRTC Windows
// SDK, which captures camera and screen and talks to the cloud channel). Neither the SDK nor its
// cloud can be had here. This keeps the state of the calls and raises the registered callbacks,
// one after another on a thread of its own as the SDK does, in the order the SDK would: the join
// result after JoinChannel; when another participant publishes (RemoteUserPublish) its on-line,
// subscription and track callbacks; when it leaves (RemoteUserLeave) the end of its tracks and
// its off-line callback. No media, no network.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// The AliRTC SDK: one engine per process
/// </summary>
public static class AliRtcDllImport
{
    // The caller keeps its delegates here, so they stay alive while the SDK holds them
    public static AliRtcCodeCallBack joinResultCB;
    public static AliRtcUserCallBack RemoteUserOnLineNotifyCB;
    public static AliRtcUserCallBack RemoteUserOffLineNotifyCB;
    public static AliRtcTrackCallBack SubscribeChangedNotifyCB;
    public static AliRtcTrackCallBack RemoteTrackAvailableNotifyCB;
    public static AliRtcCodeCallBack OccurErrorCB;
    public static AliRtcCodeCallBack ByeCB;

    private static readonly object _lock = new object();
    private static AliRtcCodeCallBack _onJoinResult;
    private static AliRtcUserCallBack _onRemoteUserOnLine;
    private static AliRtcUserCallBack _onRemoteUserOffLine;
    private static AliRtcTrackCallBack _onSubscribeChanged;
    private static AliRtcTrackCallBack _onRemoteTrackAvailable;
    private static AliRtcCodeCallBack _onOccurError;
    private static AliRtcCodeCallBack _onBye;
    private static bool _initialized;
    private static bool _autoSubscribe = true;
    private static bool _joined;
    private static bool _previewing;
    private static IntPtr _localView = IntPtr.Zero;
    private static readonly Dictionary<string, IntPtr> _remoteViews = new Dictionary<string, IntPtr>();
    private static readonly HashSet<string> _remoteUsers = new HashSet<string>();
    private static Task _callbacks = Task.FromResult(0);

    public static void SetH5CompatibleMode(bool enable)
    {
        // only changes how the cloud talks to web clients
    }

    public static bool InitAliSdk()
    {
        lock (_lock)
        {
            _initialized = true;
            return true;
        }
    }

    public static void SetLogLevel(AliRtcLogLevel level)
    {
        // the stand-in writes no log
    }

    public static int SetAutoPublishSubscribe(bool autoPublish, bool autoSubscribe)
    {
        lock (_lock)
        {
            _autoSubscribe = autoSubscribe;
            return 0;
        }
    }

    public static void ConfigLocalAudioPublish(bool enable)
    {
        // no media here
    }

    public static void ConfigLocalCameraPublish(bool enable)
    {
        // no media here
    }

    public static void ConfigLocalScreenPublish(bool enable)
    {
        // no media here
    }

    /// <summary>
    /// Leaves the channel and drops the registered callbacks
    /// </summary>
    public static void ReleaseAliSdk()
    {
        lock (_lock)
        {
            ExitChannel();
            _initialized = false;
            _previewing = false;
            _localView = IntPtr.Zero;
            _onJoinResult = null;
            _onRemoteUserOnLine = null;
            _onRemoteUserOffLine = null;
            _onSubscribeChanged = null;
            _onRemoteTrackAvailable = null;
            _onOccurError = null;
            _onBye = null;
        }
    }

    public static void SetLocalViewConfig(IntPtr hwnd)
    {
        lock (_lock)
        {
            _localView = hwnd;
        }
    }

    /// <returns>0, or -1 without an engine or a view</returns>
    public static int StartPreview()
    {
        lock (_lock)
        {
            _previewing = _initialized && _localView != IntPtr.Zero;
            return _previewing ? 0 : -1;
        }
    }

    /// <returns>0, or -1 if no preview runs</returns>
    public static int StopPreview()
    {
        lock (_lock)
        {
            bool was = _previewing;
            _previewing = false;
            return was ? 0 : -1;
        }
    }

    /// <summary>
    /// Starts joining; the join callback tells the result (0 joined)
    /// </summary>
    /// <returns>false without an engine, while in a channel or without channel or user</returns>
    public static bool JoinChannel(string channelId, string appId, string userId, string nonce, string token, string gslb, string userName, long timestamp)
    {
        lock (_lock)
        {
            if (!_initialized || _joined || string.IsNullOrEmpty(channelId) || string.IsNullOrEmpty(userId))
            {
                return false;
            }
            _joined = true;
            AliRtcCodeCallBack onJoinResult = _onJoinResult;
            Raise(() => onJoinResult?.Invoke(0));
            return true;
        }
    }

    /// <summary>
    /// Leaves the channel; the remote users are gone without callbacks, as with the SDK
    /// </summary>
    public static void ExitChannel()
    {
        lock (_lock)
        {
            _joined = false;
            _remoteUsers.Clear();
            _remoteViews.Clear();
        }
    }

    public static void SetRemoteViewConfig(IntPtr hwnd, string uid, AliRtcVideoTrack track, AliRtcRenderMode renderMode, AliRtcScaleRatio scaleRatio, bool flip)
    {
        lock (_lock)
        {
            _remoteViews[uid] = hwnd;
        }
    }

    public static void SetJoinResultCallBack(AliRtcCodeCallBack callBack)
    {
        _onJoinResult = callBack;
    }

    public static void SetRemoteUserOnLineNotifyCallBack(AliRtcUserCallBack callBack)
    {
        _onRemoteUserOnLine = callBack;
    }

    public static void SetRemoteUserOffLineNotifyCallBack(AliRtcUserCallBack callBack)
    {
        _onRemoteUserOffLine = callBack;
    }

    public static void SetSubscribeChangedNotifyCallBack(AliRtcTrackCallBack callBack)
    {
        _onSubscribeChanged = callBack;
    }

    public static void SetRemoteTrackAvailableNotifyCallBack(AliRtcTrackCallBack callBack)
    {
        _onRemoteTrackAvailable = callBack;
    }

    public static void SetOccurErrorCallBack(AliRtcCodeCallBack callBack)
    {
        _onOccurError = callBack;
    }

    public static void SetByeCallBack(AliRtcCodeCallBack callBack)
    {
        _onBye = callBack;
    }

    /// <summary>
    /// What the cloud reports when another participant of the channel publishes microphone and
    /// camera (a student joining the call)
    /// </summary>
    public static void RemoteUserPublish(string uid)
    {
        lock (_lock)
        {
            if (!_joined)
            {
                return;
            }
            if (_remoteUsers.Add(uid))
            {
                AliRtcUserCallBack onLine = _onRemoteUserOnLine;
                Raise(() => onLine?.Invoke(uid));
            }
            AliRtcTrackCallBack onSubscribe = _onSubscribeChanged;
            AliRtcTrackCallBack onTrack = _onRemoteTrackAvailable;
            if (_autoSubscribe)
            {
                Raise(() => onSubscribe?.Invoke(uid, AliRtcAudioTrack.AliRtcAudioTrackMic, AliRtcVideoTrack.AliRtcVideoTrackCamera));
            }
            Raise(() => onTrack?.Invoke(uid, AliRtcAudioTrack.AliRtcAudioTrackMic, AliRtcVideoTrack.AliRtcVideoTrackCamera));
        }
    }

    /// <summary>
    /// What the cloud reports when that participant leaves the channel
    /// </summary>
    public static void RemoteUserLeave(string uid)
    {
        lock (_lock)
        {
            if (!_remoteUsers.Remove(uid))
            {
                return;
            }
            _remoteViews.Remove(uid);
            AliRtcTrackCallBack onTrack = _onRemoteTrackAvailable;
            AliRtcUserCallBack offLine = _onRemoteUserOffLine;
            Raise(() => onTrack?.Invoke(uid, AliRtcAudioTrack.AliRtcAudioTrackNo, AliRtcVideoTrack.AliRtcVideoTrackNo));
            Raise(() => offLine?.Invoke(uid));
        }
    }

    /// <summary>
    /// Queues a callback behind the ones raised before; call under _lock
    /// </summary>
    private static void Raise(Action callback)
    {
        _callbacks = _callbacks.ContinueWith(t => callback(), TaskScheduler.Default);
    }
}
