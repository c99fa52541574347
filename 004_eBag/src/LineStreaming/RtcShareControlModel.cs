/*
 * A process-wide singleton drives the native RTC SDK through AliRtcDllImport and manages the
 * teacher and student video windows. InitParams must run first: it initialises the SDK, registers
 * the callback methods and sets the publish options. StartRtc then joins a channel.
 * OpenTeacherWindow shows the local preview. The SDK's remote-track callbacks open the student
 * window and point its renderer at the most recently seen camera publisher. The bye and offline
 * callbacks close that window. The window fields, the preview and connection flags, and
 * _studentList are shared between these public calls and the SDK callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eBag.DataStruct;
using eBag.Dialog;
using eBag.Helper;
using eBag.Sockets;
using eBagShare;

using System.Windows;

namespace eBag.LineStreaming
{
	public class RtcShareControlModel
	{
		#region 单例模式，保证唯一实例

		private static RtcShareControlModel _rtc;
		private static object _obj = new object();

		/// <summary>
		/// The null check outside the lock skips locking once the instance exists. The check inside
		/// the lock ensures two racing first callers create only one instance.
		/// </summary>
		public static RtcShareControlModel GetInstance()
		{
			if (_rtc == null)
			{
				lock (_obj)
				{
					if (_rtc == null)
					{
						_rtc = new RtcShareControlModel();
					}
				}
			}
			return _rtc;
		}

		#endregion


		#region 参数定义

		private bool _isAutoPush = true;                         // 是否自动发布自己的流
		private bool _isAutoSub = true;                            // 是否自动订阅别人的流
		private bool _isH5Mode = true;                             // 是否兼容H5
		private bool _isPushAudio = true;                       // 是否向外发送音频
		private bool _isPushCamera = false;                       // 是否向外发送摄像头视频
		private bool _isPushScreen = true;                       // 是否向外发送屏幕分享视频
		private const string UserName = "Teacher";          // 自己的昵称
		/// <summary>
		/// This holds the uids of remote users whose camera track became available, in arrival
		/// order. Callbacks compare only the last entry.
		/// </summary>
		private List<string> _studentList = new List<string>();
		#endregion


		#region 成员变量

		TeacherWindow _teacherWindow;
		StudentWindow _studentWindow;
		private bool _isPreviewing = false;
		/// <summary>
		/// StartRtc sets this flag, and the student window's Closed handler clears it.
		/// </summary>
		private bool _isRtcConnecting = false;

		#endregion



		#region 对外接口

		// 初始化AliSDK
		public void InitParams()
		{
			// 设置H5兼容模式
			AliRtcDllImport.SetH5CompatibleMode(_isH5Mode);

			// 初始化
			if (AliRtcDllImport.InitAliSdk() == false)
			{
				// A failed initialisation only shows a message; the callbacks and publish settings
				// below are still applied.
				ShowMyMessageBox("连麦初始化失败");
			}

			SetRtcCallbacks();

			// 设置日志输出等级
			AliRtcDllImport.SetLogLevel(AliRtcLogLevel.AliRtcLogLevelInfo);

			// 设置自动发布和订阅
			AliRtcDllImport.SetAutoPublishSubscribe(_isAutoPush, _isAutoSub);

			// 设置是否发布自己的音频/摄像头视频
			AliRtcDllImport.ConfigLocalAudioPublish(_isPushAudio);
			AliRtcDllImport.ConfigLocalCameraPublish(_isPushCamera);
			AliRtcDllImport.ConfigLocalScreenPublish(_isPushScreen);
		}

		// 反初始化AliSDK
		~RtcShareControlModel()
		{
			// This runs on the finalizer thread, unlike ReleaseAliSdk below, which marshals the
			// same call onto the UI dispatcher.
			AliRtcDllImport.ReleaseAliSdk();
		}

		#endregion

		public void ReleaseAliSdk()
		{
			// Dispatcher.Invoke is synchronous, so the SDK has been released by the time this
			// method returns.
			Application.Current.Dispatcher.Invoke(() =>
			{
				AliRtcDllImport.ReleaseAliSdk();
			});
		}
		/// <summary>
		/// 打开教师端窗口
		/// </summary>
		public void OpenTeacherWindow()
		{
			if (_teacherWindow == null)
			{
				// The Closed handler stops any running preview and nulls the field, so a later
				// call builds a fresh window.
				Application.Current.Dispatcher.Invoke(() =>
				{
					_teacherWindow = new TeacherWindow();
					_teacherWindow.Show();
					_teacherWindow.Closed += (o, e) =>
					{
						if (_isPreviewing)
						{
							StopLocalView();
							_isPreviewing = false;
						}
						_teacherWindow = null;
					};
					// This must come after Show, because LocalView only has an HwndSource once the
					// window is on screen.
					StartLocalView(); //教师端显示本地视频
				});
			}
		}
		public void CloseTeacherWindow()
		{
			if (_teacherWindow != null)
			{
				Application.Current.Dispatcher.Invoke(() => _teacherWindow.Close());
			}
		}
		/// <summary>
		/// 打开（显示）学生端窗口
		/// </summary>
		public void OpenStudentWindow()
		{
			// This creates and shows a WPF window without marshalling. The shown caller runs it
			// inside Dispatcher.Invoke.
			if (_studentWindow == null)
			{
				_studentWindow = new StudentWindow();
				_studentWindow.Show();
				_studentWindow.Closed += (o, e) =>
				{
					if (_isRtcConnecting)
					{
						_isRtcConnecting = false;
					}
					_studentWindow = null;
				};
			}
			else//如果实例已经存在，便不再赋值，实例化，直接显示
			{
				// An existing window, possibly hidden by HideStudentWindow, is shown again rather
				// than recreated.
				_studentWindow.Show();
			}
		}
		public void HideStudentWindow()
		{
			if (_studentWindow != null)
			{
				Application.Current.Dispatcher.Invoke(() => _studentWindow.Hide());
			}
		}
		/// <summary>
		/// 关闭学生端窗口
		/// </summary>
		public void CloseStudentWindow()
		{
			if (_studentWindow != null)
			{
				Application.Current.Dispatcher.Invoke(() => _studentWindow.Close());
			}
		}

		#region 教师端实际是学生端的自己，配置本地视频窗口

		bool StartLocalView()
		{
			if (_teacherWindow == null)
			{
				return false;
			}
			// This is the handle of the top-level window hosting LocalView. The SDK renders the
			// local video into it.
			var hWnd_Local = _teacherWindow.getLocalViewPtr();
			if (hWnd_Local == IntPtr.Zero)
			{
				// Closing here fires the Closed handler. Since _isPreviewing is not yet true, that
				// handler skips StopLocalView and only clears the field.
				_teacherWindow.Close();
				return false;
			}
			// The message built by JsonHelper.GetLiveJson is sent over the UDP link assistant
			// before the preview is configured.
			EbagLinkAssistaneUdp.GetInstance().SendMessage(JsonHelper.GetLiveJson("801"));
			AliRtcDllImport.SetLocalViewConfig(hWnd_Local);
			// A non-negative StartPreview result counts as success.
			_isPreviewing = AliRtcDllImport.StartPreview() >= 0;
			return _isPreviewing;
		}

		bool StopLocalView()
		{
			if (!_isPreviewing)
			{
				return true;
			}
			// The flag stays true only if StopPreview returns a negative value, and the method
			// returns true when stopping succeeded.
			_isPreviewing = AliRtcDllImport.StopPreview() < 0;
			return !_isPreviewing;
		}
		#endregion

		// 开启连麦
		public bool StartRtc(RtcAuthInfo info)
		{
			// The gslb list is flattened to a pipe-separated string, and every join uses the
			// constant nickname.
			var success = AliRtcDllImport.JoinChannel(info.ChannelId, info.AppId, info.UserId, info.Nonce, info.Token, GetGslb(info.Gslb), UserName, info.TimeStamp);
			_isRtcConnecting = success;
			if (!success)
			{
				// On failure the teacher window is closed, which also stops its preview through
				// the Closed handler.
				CloseTeacherWindow();
				ShowMyMessageBox("连接失败");
			}
			return success;
		}

		/// <summary>
		/// This joins entries with '|'. For example, ["a","b"] builds "a|b|", and removing the last
		/// character gives "a|b". An empty list leaves an empty string, so Substring with length -1
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		private string GetGslb(List<string> glsbList)
		{
			var gslbString = string.Empty;
			foreach (var gslb in glsbList)
			{
				gslbString = $"{gslbString}{gslb}|";
			}
			return gslbString.Substring(0, gslbString.Length - 1);
		}

		// 关闭连麦
		public bool StopRtc()
		{
			// The result of ExitChannel is not checked, so this method returns true in every case.
			AliRtcDllImport.ExitChannel();
			return true;
		}


		#region SDK回调函数
		// 加入频道结果回调
		void OnJoined(Int32 iCode/* 0 成功 非0失败 */)
		{
		}

		// 远端用户发布音视频回调
		void OnRemoteUserOnLineNotify(string strUid)
		{
		}

		// 远端用户取消发布音视频回调
		void OnRemoteUserOffLineNotify(string strUid)
		{
			// Any remote user going offline closes the student window, whichever uid it was.
			if (_studentWindow != null)
			{
				CloseStudentWindow();
			}
		}

		// 订阅状态变化回调
		void OnSubscribeChangedNotify(string strUid, AliRtcAudioTrack audioTrack, AliRtcVideoTrack videoTrack)
		{
		}
		/// <summary>
		/// 远端流可用回调(或流可用性发生变化)
		/// </summary>
		/// <param name="strUid"></param>
		/// <param name="audioTrack"></param>
		/// <param name="videoTrack"></param>
		void OnRemoteTrackAvailableNotify(string strUid, AliRtcAudioTrack audioTrack, AliRtcVideoTrack videoTrack)
		{
			// When the video track is gone, action is taken only if the uid is the latest entry in
			// the list. In that case the code plays the notification sound, closes the window and
			// empties the whole list.
			if (videoTrack == AliRtcVideoTrack.AliRtcVideoTrackNo || videoTrack == AliRtcVideoTrack.AliRtcVideoTrackEnd)
			{
				if (_studentList.Count > 0 && strUid.Equals(_studentList.Last()))
				{
					Win32Api.sndPlaySound(Configuration.StrokeSoundPath + "Notification.wav", 0);
					CloseStudentWindow();
					_studentList.Clear();

				}
			}
			else if (videoTrack == AliRtcVideoTrack.AliRtcVideoTrackCamera)
			{
				// A repeated camera notification for the latest uid is ignored. For example, with
				// list [A], another A returns here, while B makes the list [A,B] and the window
				// renders B.
				if (_studentList.Count > 0 && strUid.Equals(_studentList.Last()))
				{
					return;
				}
				_studentList.Add(strUid);
				Application.Current.Dispatcher.Invoke(() =>
				{
					OpenStudentWindow();
					// If there is no window or no HwndSource, IntPtr.Zero is passed as the render
					// target.
					var hWnd = _studentWindow?.getStudentViewPtr() ?? IntPtr.Zero;
					AliRtcDllImport.SetRemoteViewConfig(hWnd, strUid, videoTrack, AliRtcRenderMode.AliRtcRenderModeAuto, AliRtcScaleRatio.AliRtcScaleRatio_4_3, false);
				});
			}
		}

		// 退出频道成结果知
		void OnBye(Int32 code/* 退出频道或错误原因码 具体查看教程或AliEngineDef.h  */)
		{
			// The raw code is cast to the SDK's bye-reason enum to pick the message. Every case,
			// including unknown codes, then closes the student window.
			switch ((AliRtcOnByeType)code)
			{
				case AliRtcOnByeType.AliRtcOnByeBeKickOut:              // 当前用户被移除出频道
					ShowMyMessageBox("当前用户被移出频道");
					break;
				case AliRtcOnByeType.AliRtcOnByeChannelTerminated:      // 频道被关闭，所有用户被踢出频道
					ShowMyMessageBox("频道结束");
					break;
				case AliRtcOnByeType.AliRtcOnByeUserReplaced:           // 当前用户下线，相同用户ID在其他终端登录该频道。
					ShowMyMessageBox("相同用户在其他设备加入频道，当前设备被下线");
					break;
				default:
					ShowMyMessageBox("其他原因离开频道");
					break;
			}
			CloseStudentWindow();
		}

		// 引擎错误回调
		void OnOccurError(Int32 code/* 引擎错误码 具体查看AliEngineErrorCode */)
		{
		}

		#endregion
		/// <summary>
		/// The box is shown on the UI dispatcher. A button choice is used only together with a
		/// caption; a button given without a caption is ignored.
		/// </summary>
		internal MessageBoxResult ShowMyMessageBox(string message, string caption = null, MessageBoxButton? messageBoxButton = null)
		{
			return Application.Current.Dispatcher.Invoke(() =>
			{
				if (caption != null && messageBoxButton.HasValue)
					return MyMessageBox.Show(message, caption, messageBoxButton.Value);

				if (caption != null)
					return MyMessageBox.Show(message, caption);

				return MyMessageBox.Show(message);
			});
		}

		/// <summary>
		/// Each delegate is stored in a static field of AliRtcDllImport before being handed to
		/// native code. This keeps a managed reference for as long as the SDK may call it.
		/// </summary>
		private void SetRtcCallbacks()
		{
			AliRtcDllImport.joinResultCB = OnJoined;
			AliRtcDllImport.SetJoinResultCallBack(AliRtcDllImport.joinResultCB);
			AliRtcDllImport.RemoteUserOnLineNotifyCB = OnRemoteUserOnLineNotify;
			AliRtcDllImport.SetRemoteUserOnLineNotifyCallBack(AliRtcDllImport.RemoteUserOnLineNotifyCB);
			AliRtcDllImport.RemoteUserOffLineNotifyCB = OnRemoteUserOffLineNotify;
			AliRtcDllImport.SetRemoteUserOffLineNotifyCallBack(AliRtcDllImport.RemoteUserOffLineNotifyCB);
			AliRtcDllImport.SubscribeChangedNotifyCB = OnSubscribeChangedNotify;
			AliRtcDllImport.SetSubscribeChangedNotifyCallBack(AliRtcDllImport.SubscribeChangedNotifyCB);
			AliRtcDllImport.RemoteTrackAvailableNotifyCB = OnRemoteTrackAvailableNotify;
			AliRtcDllImport.SetRemoteTrackAvailableNotifyCallBack(AliRtcDllImport.RemoteTrackAvailableNotifyCB);
			AliRtcDllImport.ByeCB = OnBye;
			AliRtcDllImport.SetByeCallBack(AliRtcDllImport.ByeCB);
			AliRtcDllImport.OccurErrorCB = OnOccurError;
			AliRtcDllImport.SetOccurErrorCallBack(AliRtcDllImport.OccurErrorCB);
		}
	}
}
