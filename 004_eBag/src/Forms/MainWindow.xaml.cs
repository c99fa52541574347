/*
 * Drives the teacher's floating classroom toolbar: a tray icon with a settings menu, a slide-in
 * button bar, and the links between those buttons, a local WebSocket service, a link-assistant
 * message channel and many tool windows. Buttons and AutoControl mostly send JSON requests through
 * WebSocketInstance. MainWindow_OnMessage receives the replies on the socket thread, switches on
 * their action code and marshals UI work through Dispatcher.Invoke. Child WPF windows are kept in
 * _windows and WinForms forms in _forms, so each tool is reused while it is open. Lesson and
 * broadcast state (_isLessonStart, _isSyncScreenStart, AppEn.IsInternetStatus, cached live
 * addresses) is written by message handlers and read by the buttons, so what a button does depends
 * on which replies have already arrived.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using eBagShare;
using eBag.Answer;
using eBag.BlackBoard;
using eBag.CaptureScreen.Enum;
using eBag.CaptureScreen.Forms;
using eBag.Curtaindraw;
using eBag.DataStruct;
using eBag.Dialog;
using eBag.DrawScreen.Forms;
using eBag.Extensions;
using eBag.GeometricDrawing;
using eBag.Helper;
using eBag.Honor;
using eBag.HanziGraphy;
using eBag.Http;
using eBag.Interaction;
using eBag.LineStreaming;
using eBag.LineStreaming.UserHelper;
using eBag.LineStreaming.ViewModel;
using eBag.OpenDocument;
using eBag.pusher;
using eBag.RemoteServerWpf;
using eBag.RemoteServerWpf.Util;
using eBag.Sockets;
using eBag.SnatchRedEnvelopes;
using eBag.Spotlight;
using eBag.SyncScreen;
using eBag.SyncScreen.Forms;
using eBag.SyncStudentScreen;
using eBag.TimerTool;
using eBag.VoteTool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Application = System.Windows.Application;
using Color = System.Drawing.Color;
using Cursors = System.Windows.Input.Cursors;
using Form = System.Windows.Forms.Form;
using Path = System.IO.Path;
using StudentInfo = eBag.DataStruct.StudentInfo;

namespace eBag.Forms
{
    using Forms = System.Windows.Forms;

    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Tray icon whose context menu is built in ShowNotifyIcon. It starts with the failure
        /// image, and UpdateNotifyIcon swaps in the normal image once the socket opens.
        /// </summary>
        private Forms.NotifyIcon _notifyIcon;
        /// <summary>
        /// True while the toolbar window is shown rather than hidden with Hide. The tray click
        /// reads it together with _isControlHide to pick one of its three actions.
        /// </summary>
        private bool _isShowing;
        /// <summary>
        /// Set after actions that hand the screen back to the browser: a sent question, a
        /// successful praise, a sent board, or a full-screen request during a lesson.
        /// </summary>
        private bool _isForceToBrowser;
        /// <summary>
        /// Written from the socket thread by replies 308, 309 and 602 and read on the UI thread,
        /// hence volatile. It is true while a screen broadcast is running.
        /// </summary>
        private volatile bool _isSyncScreenStart;
        /// <summary>
        /// Raised when the broadcast button is pressed before the connection status is known. The
        /// 360 reply consumes it and starts the broadcast.
        /// </summary>
        private volatile bool isNeedSyncScreen;
        /// <summary>
        /// Marks a full-screen press made during a lesson, so that the 305 reply sends a single F11
        /// and then clears the flag.
        /// </summary>
        private bool isClickedFullScreen;
        /// <summary>
        /// Routes the next 304 reply. True sends it to the red-envelope window and false to the
        /// random-pick window. The red-envelope branch clears the flag again.
        /// </summary>
        private bool _isSnatchRedEnvelopes;
        /// <summary>
        /// Turned on by a 341 reply with enable 1 and turned off by a successful 302. It decides
        /// whether the praise button praises at once or opens the red-envelope panel.
        /// </summary>
        private bool _isSnatchRedEnvelopesFunctionEnable;
        /// <summary>
        /// Port read from the 622 message. SwitchToBravadexEbag passes it to
        /// SeverUrlHelper.ShowLesson.
        /// </summary>
        private int teacherPort;
        /// <summary>
        /// True between a successful 365 reply and the next 366 reply. While it is set,
        /// BtnSyncStudentScreen_Click refuses student projection.
        /// </summary>
        private bool _isLessonUnLock;
        /// <summary>
        /// WinForms forms opened by this window, such as the geometric board and the curtain.
        /// Entries are never removed here, so every lookup filters out disposed forms.
        /// </summary>
        private readonly List<Form> _forms = new List<Form>();
        /// <summary>
        /// Most recently created curtain form. It is kept so its TopMost can be lowered while the
        /// desktop drawing layer is up.
        /// </summary>
        private CurtainScreen _curtain;
        /// <summary>
        /// Gates the screenshot, full-screen and pick-student actions. MainWindow_OnOpen sets it
        /// and CloseService clears it.
        /// </summary>
        private bool _isServiceStart = true;
        /// <summary>
        /// True when the button bar is slid out of view or the window has been hidden. It starts
        /// out true.
        /// </summary>
        private bool _isControlHide = true;
        /// <summary>
        /// Process name that the full-screen button brings forward before a lesson starts.
        /// </summary>
        private string browserName = "chrome";
        private bool _isBrowserActive = false;
        /// <summary>
        /// Resolution preset menu items. The checked item matches padModel, and ModeCheck keeps
        /// only one of them checked.
        /// </summary>
        private Forms.ToolStripMenuItem T70;
        private Forms.ToolStripMenuItem T80;
        private Forms.ToolStripMenuItem T90;
        private Forms.ToolStripMenuItem T100;
        /// <summary>
        /// Filled by the 2-second poll in GetLocalIP or by a 618 message. Screen sharing, the
        /// broadcast URL and the UDP senders need it.
        /// </summary>
        private string _localIp;
        /// <summary>
        /// Open WPF child windows. AddWindow removes each window when it closes, so a type lookup
        /// only finds windows that are still open.
        /// </summary>
        private readonly List<Window> _windows = new List<Window>();
        /// <summary>
        /// Poll timer for the local IP, firing every 2000 ms. Its Elapsed handler runs on a pool
        /// thread.
        /// </summary>
        private readonly System.Timers.Timer _timer = new System.Timers.Timer(2000);
        /// <summary>
        /// Slide-out and slide-in animations for the button bar. InitAnimation builds them once
        /// layout sizes are known.
        /// </summary>
        private DoubleAnimation _gridHideAnimation;
        private DoubleAnimation _gridShowAnimation;
        /// <summary>
        /// One transform shared by ControlToolsBar and HorSButton, so the two slide together.
        /// </summary>
        private TranslateTransform _transform;
        /// <summary>
        /// Static and internal so that other classes can read the lesson state. Message 604 sets it
        /// and 605 clears it.
        /// </summary>
        internal static bool _isLessonStart;
        /// <summary>
        /// Raised while the 302 "no lesson" dialog call is running.
        /// </summary>
        internal bool isShowLessonStart;
        /// <summary>
        /// UI-thread synchronization context captured in the constructor.
        /// </summary>
        internal SynchronizationContext _syncContext;
        /// <summary>
        /// One-shot timer of 3000 ms that ends the click lockout of the broadcast button.
        /// </summary>
        private System.Timers.Timer ClickIntervalTimer = new System.Timers.Timer(3000);
        /// <summary>
        /// Share address from the 360 reply, opened by the shared-live button.
        /// </summary>
        private string _shareAddr = string.Empty;
        /// <summary>
        /// Selected broadcast resolution preset, T70 to T100. ShowNotifyIcon replaces the default
        /// with the saved value at startup.
        /// </summary>
        private string padModel = "T100";
        /// <summary>
        /// Splash window shown until the socket connects. UpdateNotifyIcon hides it.
        /// </summary>
        private Window _startWindow;
        /// <summary>
        /// Set in the constructor and returned by GetInstance, so the most recently constructed
        /// window is the one returned.
        /// </summary>
        private static MainWindow _instance;
        /// <summary>
        /// Sending WM_SYSCOMMAND with SC_MINIMIZE through SendMessage minimizes a window.
        /// SwicthToBroswer uses this pair to minimise the browser.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXMIZE = 3;
        /// <summary>
        /// Index, from 0 to 4, of the port that the next InitWebSocket call will try.
        /// </summary>
        private int _connectTimes;
        /// <summary>
        /// True during the 3-second lockout that follows a broadcast click.
        /// </summary>
        private bool isInterval = false;
        /// <summary>
        /// Win32 calls used to bring the browser and client windows forward and to minimise them.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void SwitchToThisWindow(IntPtr hWnd, bool isRestore);
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SendMessage(IntPtr HWnd, uint Msg, int WParam, int LParam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr FindWindow(string className, string windowName);
        /// <summary>
        /// Saved auto-connect setting. The string "true" makes MainWindow_OnOpen send action 321;
        /// any other value sends 322.
        /// </summary>
        private string _AutoConnect = "true";
        /// <summary>
        /// Saved end-of-class choice. OnlyFinshClass sets "0", FinishClassLockScreen sets "1" and
        /// FinishClassShutDown sets "2". Only "1" shows UnLockButton.
        /// </summary>
        private string _defFinishClassValue = "0";
        /// <summary>
        /// Names picked in earlier random picks. The list is loaded from LessonChoosedFile in the
        /// constructor, handed to ExtractionWindow, and written back in OnClosed.
        /// </summary>
        private List<String> _currentLessonChoosed = new List<string>();
        internal bool IsSyncScreenStart => _isSyncScreenStart;
        /// <summary>
        /// Live and RTC addresses cached by LiveTttpReq and cleared by ClearLiveData. Both must be
        /// present before a live or a dual broadcast starts. _rtcAddr is later turned into
        /// RtcAuthInfo by deserializing its ToString text.
        /// </summary>
        private string _liveAddr;
        private object _rtcAddr;
        /// <summary>
        /// Lesson history id, taken from message 628 or fetched by LiveTttpReq.
        /// </summary>
        private string _lessonhistoryid;
        private TeacherInfo _teacherinfo;
        /// <summary>
        /// True from a link-assistant 353 event until a 354 event or the closing of the live
        /// window. When the live window closes while it is set, messages 354 and 368 are sent.
        /// </summary>
        private bool _isStartLiveStream;

        private List<ProjectScreenStudentInfo> _studentInfos = new List<ProjectScreenStudentInfo>
        {
            new ProjectScreenStudentInfo
            {
                UserId = "1",
                Name = "阿生A",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "2",
                Name = "吧生B",
                Support = 0,
                ImgUri = "https://avatar-test.example/user/avatar/43615e1c-0b8a-3cef-977e-c5414b80008f.png"
            },
            new ProjectScreenStudentInfo
            {
                UserId = "3",
                Name = "从生C",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "4",
                Name = "的生xue",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "5",
                Name = "鹅生sheng",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "6",
                Name = "发生A",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "7",
                Name = "给生B",
                Support = 0
            },
            new ProjectScreenStudentInfo
            {
                UserId = "8",
                Name = "和生C",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "9",
                Name = "就生xue",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "0",
                Name = "看生sheng123456",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "a",
                Name = "了生A",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "s",
                Name = "吗生B",
                Support = 0,
                ImgUri = "https://avatar-test.example/user/avatar/43615e1c-0b8a-3cef-977e-c5414b80008f.png"
            },
            new ProjectScreenStudentInfo
            {
                UserId = "d",
                Name = "你生C",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "f",
                Name = "哦生xue",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "g",
                Name = "怕生sheng",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "h",
                Name = "去生A",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "j",
                Name = "人生B",
                Support = 0
            },
            new ProjectScreenStudentInfo
            {
                UserId = "k",
                Name = "是生C",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "l",
                Name = "他生xue",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "q",
                Name = "下生sheng123456",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "w",
                Name = "有生A",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "e",
                Name = "赞生B",
                Support = 0,
                ImgUri = "https://avatar-test.example/user/avatar/43615e1c-0b8a-3cef-977e-c5414b80008f.png"
            },
            new ProjectScreenStudentInfo
            {
                UserId = "r",
                Name = "学生C",
                Support = 1
            },
            new ProjectScreenStudentInfo
            {
                UserId = "r",
                Name = "学生D",
                Support = 1
            }
            ,
            new ProjectScreenStudentInfo
            {
                UserId = "r",
                Name = "学生E",
                Support =1
            }
        };
        /// <summary>
        /// Stream URLs handed to the link assistant in start_info. StartLiveServer and
        /// StartSyncStudentScreen rebuild it, ShowRtcListWindow appends to it, and StartRtmpServer
        /// resends it unchanged.
        /// </summary>
        List<String> linkUrlList = new List<string>();
        List<String> studentNameList = new List<string>();
        /// <summary>
        /// Stream scale factor, equal to the preset width divided by the screen width and capped at
        /// 1. It starts at 1 and is recomputed in InitPadMode and StartRtmpServer.
        /// </summary>
        private double scale = 1d;

        /// <summary>
        /// 获取MainWindow实例,主要用于操作比较底层时
        /// </summary>
        public static MainWindow GetInstance()
        {
            // Returns null until a MainWindow has been constructed.
            return _instance;
        }

        /// <summary>
        /// 获取由指定到容器的子控件的类型的实例，
        /// 如果不存在则创建该类型的窗口
        /// </summary>
        public T GetWindowInstance<T>() where T : Window, new()
        {
            // Matches the first registered window that is of type T, subclasses included. A window
            // created here is also registered, so later calls return the same instance until it
            // closes. This method does not show the window.
            var window = _windows.Find(p => p != null && p is T);
            if (window == null)
            {
                window = new T();
                AddWindow(window);
            }

            return window as T;
        }

        /// <summary>
        /// 由指定到容器的子控件的类型获取该类型的实例，如果不存在则返回空
        /// </summary>
        public T GetWindowInstanceWithoutCreate<T>() where T : Window
        {
            // Returns null when no window of type T is registered. Callers use ?. so that an
            // absent window is skipped.
            return _windows.Find(p => p != null && p is T) as T;
        }

        /// <summary>
        /// 添加窗口到容器中，以便当该窗口关闭时从容器中移除
        /// </summary>
        public void AddWindow(Window window)
        {
            // Adding the same window a second time is ignored, so its Closed handler is attached
            // only once.
            if (_windows.Contains(window))
            {
                return;
            }

            // Removing the window on Closed keeps _windows limited to open windows. WPF cannot
            // show a closed window again, so lookups must not return one.
            window.Closed += (o, ex) => { _windows.Remove(window); };
            _windows.Add(window);
        }

        /// <summary>
        /// Startup order matters. InitializeComponent comes before ShowNotifyIcon and
        /// RegisteredEvent, which both use XAML controls. The WebSocket connects on a pool thread
        /// so the constructor does not wait for it. Messages from both the UDP link listener and
        /// MessageHelper are passed to EbagCallback.
        /// </summary>
        public MainWindow(Window startWindow)
        {
            InitializeComponent();
            // Captured here because the constructor runs on the UI thread.
            _syncContext = SynchronizationContext.Current;
            _instance = this;
            _startWindow = startWindow;
            ShowNotifyIcon();
            // WebSocket监听消息
            Task.Run(() => { InitWebSocket(); });
            // 清空日志文件
            ClearLogFile();
            // Nginx is started here and the RTSP server a few lines below, both at launch.
            // StartSyncStudentScreen starts nginx again before each broadcast.
            StartSyncScreenTool.GetInstance().StartNginxProcess();
            // Reads back the picked-name list that the previous run saved in OnClosed.
            _currentLessonChoosed = ListToTextFile.ReadTextFileToList(Configuration.LessonChoosedFile);
            // 界面按钮初始化
            RegisteredEvent();
            // 启动转听的task监听ebag客户端消息
            EbagLinkAssistaneUdp.GetInstance().StartReceiveMessage(EbagCallback);
            // The animations depend on laid-out sizes, so they are built on Loaded rather than in
            // the constructor.
            Loaded += MainWindow_Loaded;
            ClickIntervalTimer.Elapsed += ClickIntervalTimerStatus;
            // With AutoReset false, the lockout timer fires once for each InClickInterval call.
            ClickIntervalTimer.AutoReset = false;
            MessageHelper.GetInstance().StartServer();
            MessageHelper.GetInstance().RegistereMsgCallback(EbagCallback);
            StartSyncScreenTool.GetInstance().StartRtspServer("");
            StudentListViewModel.GetInstance().RegisterWebSocketMsg();
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            InitAnimation();
        }

        /// <summary>
        /// 动画的初始化
        /// </summary>
        private void InitAnimation()
        {
            // 隐藏工具
            _gridHideAnimation = new DoubleAnimation
            {
                From = 0,
                To = ListBtn.Width + contentGrid.Margin.Left,
                Duration = TimeSpan.FromSeconds(0.3),
                AutoReverse = false,
            };
            // 显示工具
            _gridShowAnimation = new DoubleAnimation
            {
                From = ListBtn.Width + contentGrid.Margin.Left,
                To = 0,
                Duration = TimeSpan.FromSeconds(0.3),
                AutoReverse = false,
            };
            // The hide animation slides the bar right by ListBtn.Width plus the content grid's
            // left margin over 0.3 s, and the show animation slides it back to 0. For example, a
            // 60-wide button with a margin of 10 moves 70 units. Because the transform is shared,
            // ControlToolsBar and HorSButton move as one.
            _transform = new TranslateTransform();
            ControlToolsBar.RenderTransform = _transform;
            HorSButton.RenderTransform = _transform;
        }

        /// <summary>
        /// 点击按钮的对应事件
        /// </summary>
        private void RegisteredEvent()
        {
            // Connects every XAML button to its handler. Both bar panels drag the window when the
            // left button is held.
            BarPanel.MouseMove += BarPanel_MouseMove;
            BarPanel2.MouseMove += BarPanel_MouseMove;
            PraisedPanelButton.Click += PraisedPanelButton_Click;
            AnswerButton.Click += AnswerButton_Click;
            ChooseButton.Click += ChooseButton_Click;
            DrawDesktopButton.Click += DrawDesktop_Click;
            btnQuestionPanel.Click += BtnQuestionPanel_Click;
            btnScreenBroadcast.Click += BtnScreenBroadcast_Click;
            SwitchButton.Click += SwitchButton_Click;
            EndLessonButton.Click += EndLessonButton_Click;
            UnLockButton.Click += UnLockButton_Click;
            MoreToolButton.Click += MoreToolButton_Click;

            btnSnatchRedEnvelopesPanelExit.Click += BtnSnatchRedEnvelopesPanelExit_Click;
            PraisedButton.Click += PraisedButton_Click;
            btnSnatchRedEnvelopes.Click += BtnSnatchRedEnvelopes_Click;

            btnQuestionPanelExit.Click += BtnQuestionPanelExit_Click;
            btnScreenshotQuestion.Click += BtnScreenshotQuestion_Click;
            btnSingleSelectionQuestion.Click += BtnSingleSelectionQuestion_Click;
            btnMultiSelectionQuestion.Click += BtnMultiSelectionQuestion_Click;
            btnJudgeQuestion.Click += BtnJudgeQuestion_Click;
            btnPhotographQuestion.Click += BtnPhotographQuestion_Click;
            btnVoteQuestion.Click += BtnVoteQuestion_Click;
            // 结束课程
            btnEndLessonClose.Click += btnEndLessonClose_Click;
            btnEndLesson.Click += BtnEndLesson_Click;
            btnEndLessonLock.Click += BtnEndLessonLock_Click;
            btnEndLessonShutDown.Click += BtnEndLessonShutDown_Click;

            btnClose.Click += BtnClose_Click;
            btnDraw.Click += BtnGeometric_Click;
            btnBlackBoard.Click += BtnBlackBoard_Click;
            btnSearchOnline.Click += BtnSearchOnline_Click;
            btnSpotlight.Click += BtnSpotlight_Click;
            btnFullScreen.Click += BtnFullScreen_Click;
            btnCurtain.Click += Curtain_Click;
            btnhonor.Click += Honor_Click;
            btnShareScreen.Click += ShareScreen_Click;
            btnPointer.Click += BtnPointer_Click;
            btnClosePointer.Click += BtnClosePointer_Click;
            btnTimer.Click += BtnTimer_Click;
            btnSendBlackScreen.Click += BtnSendBlackScreen_Click;
            btnLive.Click += BtnLive_Click;
            btnLiveShared.Click += BtnLiveShared_Click;
            HorSButton.Click += HorSButton_Click;
            btnSyncStudentScreen.Click += BtnSyncStudentScreen_Click;
            btnUnlockInClass.Click += BtnUnlock_Click;
            btnRelockInClass.Click += BtnRelock_Click;
        }

        /// <summary>
        /// Builds the tray icon and its menu, then loads the saved settings and applies them. The
        /// settings are read before InitPadMode and InitFinishClassSettings run, because both of
        /// those use them.
        /// </summary>
        private void ShowNotifyIcon()
        {
            _notifyIcon = new Forms.NotifyIcon();
            try
            {
                // The failure icon shows that the socket has not connected yet. If loading it
                // throws, the error is logged and the icon stays unset.
                _notifyIcon.Icon = new System.Drawing.Icon(eBag.Properties.Resources.ebag_fail, 0, 0);
            }
            catch (Exception e)
            {
                AppEn.Log(e);
            }
            _notifyIcon.Text = "启明智慧课堂控件";
            var contextMenu = new Forms.ContextMenuStrip();
            var runWhenComputerTurnOn = new Forms.ToolStripMenuItem();
            // The label names the opposite of the current start-up state, so clicking it toggles
            // that state.
            if (ShortcutHelper.IsStartUpExist())
            {
                runWhenComputerTurnOn.Text = "取消开机启动";
            }
            else
            {
                runWhenComputerTurnOn.Text = "开机启动";
            }
            runWhenComputerTurnOn.Image = eBag.Properties.Resources.取消___Assistor;
            runWhenComputerTurnOn.Click += RunWhenComputerTurnOn_Click1;
            var openOrCloseToolbar = new Forms.ToolStripMenuItem();
            openOrCloseToolbar.Text = "打开工具栏";
            openOrCloseToolbar.Image = eBag.Properties.Resources.打开___Assistor;
            openOrCloseToolbar.Click += OpenOrCloseToolbar;
            
            var liveSettingItem = new Forms.ToolStripMenuItem();
            liveSettingItem.Text = "课堂连接设置";
            liveSettingItem.Image = eBag.Properties.Resources.课堂连接图标;

            var screenSettingItem = new Forms.ToolStripMenuItem();
            screenSettingItem.Text = "屏幕广播分辨率";
            screenSettingItem.Image = eBag.Properties.Resources.sync_screen_menu_icon;
            
            var about = new Forms.ToolStripMenuItem();
            about.Text = "关于";
            about.Image = eBag.Properties.Resources.关于___Assistor;
            about.Click += About_Click;
            var exit = new Forms.ToolStripMenuItem();
            exit.Text = "退出";
            exit.Image = eBag.Properties.Resources.退出___Assistor;
            exit.Click += ExitService;
            var problem = new Forms.ToolStripMenuItem();
            problem.Text = "问题反馈";
            problem.Image = eBag.Properties.Resources.问题___Assistor;
            problem.Click += UploadLog_Click;
            var cache = new Forms.ToolStripMenuItem();
            cache.Text = "清除缓存";
            cache.Image = eBag.Properties.Resources.clearCache;
            cache.Click += ClearCache_Click;
            var test = new Forms.ToolStripMenuItem { Text = "测试" };
            test.Click += Test_Click;
            // 每次启动判断是否有读取文件中的记忆
            _AutoConnect = FileHelper.ReadAutoConnectDefConfig();
            padModel = FileHelper.ReadDefPadMode();
            _defFinishClassValue = FileHelper.ReadFinishClassSettingsDefConfig();
            // Other methods address these items by index: 0 is the toolbar toggle, 1 the start-up
            // toggle, 2 the link settings and 3 the resolution menu. Reordering this array changes
            // which items those methods relabel.
            contextMenu.Items.AddRange(new Forms.ToolStripItem[]
            {
                openOrCloseToolbar, runWhenComputerTurnOn, liveSettingItem, screenSettingItem,about, problem, cache, exit
            });
            // 外链设置
            var allowExternalNetwork = new Forms.ToolStripMenuItem("允许外网上课");
            // 最好检查文件存在否来判断，如果配置文件有问题会导致无法连接
            allowExternalNetwork.Checked = !File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\bravadexEbag\\.noproxy");
            // Checked means that no .noproxy marker file exists in the user's Documents subfolder.
            // When the dialog is confirmed, the icon goes back to the failure image, the check
            // mark is re-read, and the socket and local server are torn down and restarted with a
            // one-second pause in between.
            allowExternalNetwork.Click += (async (o, e) =>
            {
                var dialog = new LinkSettingChange();
                bool? dialogResult = dialog.ShowDialog();
                if (dialogResult == true)
                {
                    _notifyIcon.Icon = new System.Drawing.Icon(eBag.Properties.Resources.ebag_fail, 0, 0);
                    allowExternalNetwork.Checked = !File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\bravadexEbag\\.noproxy");
                    StopWebSocket();
                    // Yield lets the dispatcher process pending work before the UI thread sleeps
                    // for one second.
                    await System.Windows.Threading.Dispatcher.Yield();
                    Thread.Sleep(1000);
                    RestartWebSocket();
                }
            });

            ((Forms.ToolStripDropDownItem)contextMenu.Items[2]).DropDownItems.Add(allowExternalNetwork);
            // 屏幕广播的分辨率
            T70 = new Forms.ToolStripMenuItem("768*480");
            // Each preset label shows its target resolution. InitPadMode and StartRtmpServer use
            // the matching width (768, 1024, 1280 or 1920) to compute scale.
            T70.Click += T70_click;

            T80 = new Forms.ToolStripMenuItem("1024*640");
            T80.Click += T80_click;

            T90 = new Forms.ToolStripMenuItem("1280*800");
            T90.Click += T90_click;

            T100 = new Forms.ToolStripMenuItem("1920*1200");
            T100.Click += T100_click;

            ((Forms.ToolStripDropDownItem)contextMenu.Items[3]).DropDownItems.Add(T70);
            ((Forms.ToolStripDropDownItem)contextMenu.Items[3]).DropDownItems.Add(T80);
            ((Forms.ToolStripDropDownItem)contextMenu.Items[3]).DropDownItems.Add(T90);
            ((Forms.ToolStripDropDownItem)contextMenu.Items[3]).DropDownItems.Add(T100);
            // Runs only after the four resolution items exist, because it checks one of them.
            InitPadMode();
            InitFinishClassSettings();
            _notifyIcon.ContextMenuStrip = contextMenu;
            _notifyIcon.Visible = true;
            // A left click cycles through three cases. If the window is shown with the bar
            // visible, it is hidden. If it is shown with the bar slid away, the bar slides back
            // in. If it is hidden, it is restored at the right edge.
            _notifyIcon.Click += ((o, e) =>
            {
                if (e is Forms.MouseEventArgs mouseEvent && mouseEvent.Button == Forms.MouseButtons.Left)
                {
                    if (_isShowing && !_isControlHide)
                    {
                        this.Hide();
                        _isShowing = false;
                        _isControlHide = true;
                        openOrCloseToolbar.Text = "打开工具栏";
                    }
                    else if (_isShowing && _isControlHide)
                    {
                        HorShowWindow();
                    }
                    else
                    {
                        _isShowing = true;
                        _isControlHide = false;
                        openOrCloseToolbar.Text = "关闭工具栏";
                        ResumeWindow();
                    }
                }
            });
        }

        /// <summary>
        /// Sets scale to the preset width divided by the screen width and checks the matching item.
        /// For example, T100 on a 2560-wide screen gives 1920/2560 = 0.75, and T90 there gives 0.5.
        /// An unknown preset leaves scale and every check mark unchanged.
        /// </summary>
        private void InitPadMode()
        {
            Size size = eBagShare.Configuration.getScreenResolutionRect();
            switch (padModel)
            {
                case "T90":
                    T90.Checked = true;
                    scale = 1280 / size.Width;
                    break;
                case "T100":
                    T100.Checked = true;
                    scale = 1920 / size.Width;
                    break;
                case "T80":
                    T80.Checked = true;
                    scale = 1024 / size.Width;
                    break;
                case "T70":
                    T70.Checked = true;
                    scale = 768 / size.Width;
                    break;
                default:
                    break;

            }
            // The cap keeps the stream from being scaled above the screen's own size. For example,
            // T100 on a 1366-wide screen gives about 1.41, which becomes 1.
            if (scale > 1)
            {
                scale = 1;
            }
        }
        /// <summary>
        /// Unchecks all four presets and checks the one that was clicked. StartRtmpServer then
        /// recomputes scale and restarts a running broadcast with it.
        /// </summary>
        private void ModeCheck(object sender)
        {
            T100.Checked = false;
            T90.Checked = false;
            T80.Checked = false;
            T70.Checked = false;
            ((Forms.ToolStripMenuItem)sender).Checked = true;
            StartRtmpServer();
        }
        /// <summary>
        /// Each preset handler saves its name under the padmode key before applying it, so the
        /// choice survives a restart.
        /// </summary>
        private void T100_click(object sender, EventArgs e)
        {
            padModel = "T100";
            FileHelper.UpdateConfig("padmode", "T100");
            ModeCheck(sender);
        }
        private void T90_click(object sender, EventArgs e)
        {
            padModel = "T90";
            FileHelper.UpdateConfig("padmode", "T90");
            ModeCheck(sender);
        }
        private void T80_click(object sender, EventArgs e)
        {
            padModel = "T80";
            FileHelper.UpdateConfig("padmode", "T80");
            ModeCheck(sender);
        }
        private void T70_click(object sender, EventArgs e)
        {
            padModel = "T70";
            FileHelper.UpdateConfig("padmode", "T70");
            ModeCheck(sender);
        }
        /// <summary>
        /// Creates or deletes the start-up shortcut, then relabels menu item 1 with the action that
        /// the next click would perform.
        /// </summary>
        private void RunWhenComputerTurnOn_Click1(object sender, EventArgs e)
        {
            if (ShortcutHelper.IsStartUpExist())
            {
                ShortcutHelper.DeletStartUpShortCut();
                _notifyIcon.ContextMenuStrip.Items[1].Text = "开机启动";
            }
            else
            {
                ShortcutHelper.CreateSystemStartUpShortCut();
                _notifyIcon.ContextMenuStrip.Items[1].Text = "取消开机启动";
            }
        }
        // 直接清除文件夹数据库缓存,目前文件数据库，文件夹的清除
        private void ClearCache_Click(object sender, EventArgs e)
        {
            // Shows the result of FileHelper.ClearDownLoadCache in a dialog, either success or a
            // request to upload feedback.
            if (FileHelper.ClearDownLoadCache())
            {
                DoShowDialog("清理缓存成功");
            }
            else
            {
                DoShowDialog("清理缓存失败，请上传反馈");
            }
        }
        /// <summary>
        /// 读取finishClassConfig的值，对应显示的按钮状态
        /// </summary>
        private void InitFinishClassSettings()
        {
            // Any value other than "0", "1" or "2" leaves UnLockButton as the XAML sets it.
            switch (_defFinishClassValue)
            {
                case "0":
                    UpdateControlToolsBar(false);
                    break;
                case "1":
                    UpdateControlToolsBar(true);
                    break;
                case "2":
                    UpdateControlToolsBar(false);
                    break;
            }
        }
        /// <summary>
        /// 更新课中控制栏按钮显示状态
        /// </summary>
        /// <param name="visible"></param>
        private void UpdateControlToolsBar(bool visible)
        {
            // Only UnLockButton is affected; collapsed means it takes no space in the bar.
            if (visible)
            {
                UnLockButton.Visibility = Visibility.Visible;
            }
            else
            {
                UnLockButton.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Shared final step of the three end-of-class choices. It shows UnLockButton only for "1"
        /// and brings the toolbar back to the right edge.
        /// </summary>
        private void ClassSettingSingleCheck()
        {
            UpdateControlToolsBar(_defFinishClassValue.Equals("1"));
            ResumeWindow();
        }
        /// <summary>
        /// The three end-of-class methods differ only in the stored value and the action code sent
        /// (325, 324 or 323). Each one persists its value before sending. A 10000 reply to any of
        /// the three opens the end-lesson confirmation.
        /// </summary>
        private void FinishClassShutDown()
        {
            _defFinishClassValue = "2";
            ClassSettingSingleCheck();
            FileHelper.UpdateFinishClassConfig("2");
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendAutoConnectJson("325"));
        }
        private void FinishClassLockScreen()
        {
            _defFinishClassValue = "1";
            ClassSettingSingleCheck();
            FileHelper.UpdateFinishClassConfig("1");
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendAutoConnectJson("324"));
        }
        private void OnlyFinshClass()
        {
            _defFinishClassValue = "0";
            ClassSettingSingleCheck();
            FileHelper.UpdateFinishClassConfig("0");
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSendAutoConnectJson("323"));
        }

        private void Test_Click(object sender, EventArgs e)
        {

        }

        private void SetCenter_Click(object sender, EventArgs e)
        {
        }

        private void UploadLog_Click(object sender, EventArgs e)
        {
            UploadTodayLog();
        }

        /// <summary>
        /// Opens the upload window, or reuses it if it is already open.
        /// </summary>
        private void UploadTodayLog()
        {
            var window = GetWindowInstance<UploadingWindow>();
            window.Show();
        }

        /// <summary>
        /// Shows a balloon with 30 as its timeout argument. It does nothing if the tray icon does
        /// not exist.
        /// </summary>
        private void ShowBallonTextMessage(string text)
        {
            if (_notifyIcon != null)
            {
                _notifyIcon.BalloonTipText = text;
                _notifyIcon.ShowBalloonTip(30);
            }
        }

        /// <summary>
        /// Closing any old window first runs its Closed handler, which removes it from _windows, so
        /// GetWindowInstance then builds a fresh window that is shown modally.
        /// </summary>
        private void About_Click(object sender, EventArgs e)
        {
            GetWindowInstanceWithoutCreate<AboutWindow>()?.Close();
            var setAnswerWindow = GetWindowInstance<AboutWindow>();
            setAnswerWindow.ShowDialog();
        }

        /// <summary>
        /// Closing the window runs OnClosed, which ends the helper processes and saves the
        /// picked-name list.
        /// </summary>
        private void ExitService(object sender, EventArgs e)
        {
            this.Close();
        }

        // 关闭/打开工具栏
        private void OpenOrCloseToolbar(object sender, EventArgs e)
        {
            // Unlike the tray click, this toggles only between hidden and shown. Showing goes
            // through ResumeWindow, which re-anchors the window at the right edge.
            var menu = sender as Forms.ToolStripMenuItem;
            if (_isShowing)
            {
                this.Hide();
                _isShowing = false;
                _isControlHide = true;
                menu.Text = "打开工具栏";
            }
            else
            {
                _isShowing = true;
                menu.Text = "关闭工具栏";
                ResumeWindow();
            }
        }

        /// <summary>
        /// Restarts the helper server and the socket, marks the service as running and shows the
        /// window. The menu items it relabels are addressed by index.
        /// </summary>
        private void StartService(object sender, EventArgs e)
        {
            RestartWebSocket();
            var menu = sender as Forms.ToolStripMenuItem;
            _notifyIcon.ContextMenuStrip.Items[1].Enabled = true;
            _notifyIcon.ContextMenuStrip.Items[2].Text = "关闭工具栏";
            _isShowing = true;
            menu.Enabled = false;
            _isServiceStart = true;
            ResumeWindow();
        }

        /// <summary>
        /// The helper server process is started if it is absent, and then InitWebSocket connects on
        /// the next port in its cycle.
        /// </summary>
        private void RestartWebSocket()
        {
            AppEn.Log("Restart service");
            StartHelperProcess();
            InitWebSocket();
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        private void CloseService(object sender, EventArgs e)
        {
            // The screen recorder and the socket are released on a pool thread, so the menu click
            // returns at once. The window is hidden here, not closed.
            _isServiceStart = false;
            Task.Run(() =>
            {
                ScreenUtil.Instance.StopRecord();
                StopWebSocket();
            });
            _notifyIcon.ContextMenuStrip.Items[0].Enabled = true;
            _notifyIcon.ContextMenuStrip.Items[2].Text = "打开工具栏";
            _isShowing = false;
            var item = sender as Forms.ToolStripMenuItem;
            item.Enabled = false;
            this.Hide();
        }

        /// <summary>
        /// 关闭WebSocket服务以及web服务
        /// </summary>
        private void StopWebSocket()
        {
            // Stops the socket client and then kills the local lesson server process.
            WebSocketInstance.GetInstance().Release();
            StopWebServer();
        }

        private void StopWebServer()
        {
            // The first check matches the name case-insensitively. GetProcessesByName then returns
            // the processes to end, and each one is killed and its handle closed.
            if (Process.GetProcesses().Any(t => t.ProcessName.Equals("dreamEbagLessonServer", StringComparison.CurrentCultureIgnoreCase)))
            {
                var process = Process.GetProcessesByName("dreamEbagLessonServer");
                if (process.Any())
                {
                    foreach (var p in process)
                    {
                        p.Kill();
                        p.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Starts dreamEbagLessonServer.exe from the start-up folder only when no process of that
        /// name is running. It runs without a window, and each non-empty line of its standard
        /// output is copied into the log. Any failure to start is fatal: a dialog is shown and the
        /// application exits with code 0.
        /// </summary>
        private void StartHelperProcess()
        {
            try
            {

                // 检测是否已启动服务

                if (!Process.GetProcesses().Any(t => t.ProcessName.Equals("dreamEbagLessonServer", StringComparison.CurrentCultureIgnoreCase)))
                {
                    var myProcess = Process.Start(new ProcessStartInfo
                    {
                        FileName = System.IO.Path.Combine(Configuration.StartupPath, "dreamEbagLessonServer.exe"),
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                    });
                    myProcess.BeginOutputReadLine();
                    myProcess.OutputDataReceived += ((o, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.Data))
                        {
                            AppEn.Log(e.Data);
                        }
                    });
                }
            }
            catch (Exception e)
            {

                AppEn.Log(e);
                DoShowDialog("启动服务失败");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Follows the same pattern for BravadexEbag.exe in BravadexDesPath, adding an exit hook:
        /// when that process exits, Process_Exited closes this window too. MainWindow_OnOpen calls
        /// it, so after every successful socket open the process is relaunched if it is not
        /// running.
        /// </summary>
        private void StartBravadexEbag()
        {
            try
            {

                // 检测是否已启动服务

                if (!Process.GetProcesses().Any(t => t.ProcessName.Equals("BravadexEbag", StringComparison.CurrentCultureIgnoreCase)))
                {
                    var myProcess = Process.Start(new ProcessStartInfo
                    {
                        FileName = Path.Combine(Configuration.BravadexDesPath, "BravadexEbag.exe"),
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                    });
                    myProcess.BeginOutputReadLine();
                    // Without EnableRaisingEvents the Exited event is not raised, and the hook
                    // below would never run.
                    myProcess.EnableRaisingEvents = true;  //关键处
                    myProcess.Exited += new EventHandler(Process_Exited);
                    myProcess.OutputDataReceived += ((o, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.Data))
                        {
                            AppEn.Log(e.Data);
                        }
                    });
                    myProcess.ErrorDataReceived += ((o, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.Data))
                        {
                            AppEn.Log(e.Data);
                        }
                    });
                }
            }
            catch (Exception e)
            {

                AppEn.Log(e);
                DoShowDialog("启动服务失败");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Exited fires on a pool thread, so Close is invoked through the Dispatcher.
        /// </summary>
        private void Process_Exited(object sender, EventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                this.Close();
            });
        }

        #region WebSocket关联
        /// <summary>
        /// Attaches the socket callbacks, then connects to the port chosen by _connectTimes and
        /// advances the counter. For example, the first call uses 11001 and sets the counter to 1,
        /// and the fifth uses 15001 and resets it to 0. AppEn.Port records the port currently in
        /// use.
        /// </summary>
        private void InitWebSocket()
        {
            //  注册所有回调， 如果注册过则不会再次注册
            WebSocketInstance.GetInstance().OnOpen += MainWindow_OnOpen;
            WebSocketInstance.GetInstance().OnClose += MainWindow_OnClose;
            WebSocketInstance.GetInstance().ReconnectFailed += MainWindow_ReconnectFailed;
            // The ports go 11001, 12001, 13001, 14001, 15001 and then wrap. Each close goes
            // through CancelAcceptMessage back to this method, so repeated closes walk the list.
            switch (_connectTimes)
            {
                case 0:
                    _connectTimes++;
                    AppEn.Port = 11001;
                    AppEn.Log($"{_connectTimes.ToString()} times connecting web socket,port:{AppEn.Port.ToString()}");
                    WebSocketInstance.GetInstance()
                        .Init(SeverUrlHelper.GetWinSocketSever(11001));
                    break;

                case 1:
                    _connectTimes++;
                    AppEn.Port = 12001;
                    AppEn.Log($"{_connectTimes.ToString()} times connecting web socket,port:{AppEn.Port.ToString()}");
                    WebSocketInstance.GetInstance()
                        .Init(SeverUrlHelper.GetWinSocketSever(12001));
                    break;
                case 2:
                    _connectTimes++;
                    AppEn.Port = 13001;
                    AppEn.Log($"{_connectTimes.ToString()} times connecting web socket,port:{AppEn.Port.ToString()}");
                    WebSocketInstance.GetInstance()
                        .Init(SeverUrlHelper.GetWinSocketSever(13001));
                    break;
                case 3:
                    _connectTimes++;
                    AppEn.Port = 14001;
                    AppEn.Log($"{_connectTimes.ToString()} times connecting web socket,port:{AppEn.Port.ToString()}");
                    WebSocketInstance.GetInstance()
                        .Init(SeverUrlHelper.GetWinSocketSever(14001));
                    break;
                case 4:
                    _connectTimes = 0;
                    AppEn.Port = 15001;
                    AppEn.Log($"{_connectTimes.ToString()} times connecting web socket,port:{AppEn.Port.ToString()}");
                    WebSocketInstance.GetInstance()
                        .Init(SeverUrlHelper.GetWinSocketSever(15001));
                    break;
            }
        }

        /// <summary>
        /// Each close unhooks every handler and reconnects on the next port through
        /// CancelAcceptMessage.
        /// </summary>
        private void MainWindow_OnClose(object sender, WebSocketSharp.CloseEventArgs e)
        {
            CancelAcceptMessage();
        }

        private void MainWindow_ReconnectFailed(object sender, string e)
        {
            DoShowDialog("连接服务器失败！请关闭防火墙后重试.");
            // After the reconnect attempts have failed, the whole toolbar closes; this handler
            // runs on the socket thread, so the close goes through the Dispatcher.
            Dispatcher.Invoke(() => Close());
        }

        /// <summary>
        /// Hooks the message handler. CancelAcceptMessage removes it again with -=.
        /// </summary>
        private void WaitingStudentAnswer()
        {
            WebSocketInstance.GetInstance().OnMessage += MainWindow_OnMessage;
        }

        /// <summary>
        /// Runs on the socket thread once a connection opens. It swaps the tray icon and hides the
        /// splash, starts the IP poll, launches the client if it is absent, starts handling
        /// messages, and finally sends the saved auto-connect choice.
        /// </summary>
        private void MainWindow_OnOpen(object sender, EventArgs e)
        {
            UpdateNotifyIcon();
            StartGetLocalIP();
            StartBravadexEbag();
            _isServiceStart = true;
            WaitingStudentAnswer();
            // 发送自动配置执行 
            WebSocketInstance.GetInstance().Send(_AutoConnect.Equals("true") ? JsonHelper.MakeSendAutoConnectJson("321") : JsonHelper.MakeSendAutoConnectJson("322"));
        }

        /// <summary>
        /// The handlers are removed before InitWebSocket adds them again, so after a reconnect each
        /// handler is attached once.
        /// </summary>
        private void CancelAcceptMessage()
        {
            WebSocketInstance.GetInstance().OnOpen -= MainWindow_OnOpen;
            WebSocketInstance.GetInstance().OnMessage -= MainWindow_OnMessage;
            WebSocketInstance.GetInstance().OnClose -= MainWindow_OnClose;
            WebSocketInstance.GetInstance().ReconnectFailed -= MainWindow_ReconnectFailed;
            InitWebSocket();
        }
        #endregion WebSocket关联

        /// <summary>
        /// 用线程获取本机IP，如果连接失败就每2s获取一次
        /// </summary>
        private void StartGetLocalIP()
        {
            // Polls every 2 s, the timer's interval, until GetLocalIP finds an address.
            _timer.Elapsed += GetLocalIP;
            _timer.AutoReset = true;
            _timer.Enabled = true;
        }

        /// <summary>
        /// Runs on a pool thread and overwrites _localIp on each tick. The first non-empty address
        /// stops the timer.
        /// </summary>
        private void GetLocalIP(object sender, ElapsedEventArgs e)
        {
            _localIp = LocalIP.GetLocalIpInfo();
            if (!string.IsNullOrEmpty(_localIp))
            {
                _timer.Enabled = false;
            }
        }

        /// <summary>
        /// 更新通知图标
        /// </summary>
        private void UpdateNotifyIcon()
        {
            // The splash window is hidden through the Dispatcher because this method runs on the
            // socket thread.
            _notifyIcon.Icon = new System.Drawing.Icon(eBag.Properties.Resources.eBag, 0, 0);
            ShowBallonTextMessage("服务已经启动");
            Dispatcher.Invoke((() => { _startWindow.Hide(); }));
        }

        /// <summary>
        /// 清空日志文件
        /// </summary>
        private void ClearLogFile()
        {
            FileHelper.ClearLogFiles();
        }

        // 拖动窗体
        private void BarPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down. The button check and the catch
            // together stop a stray move event from breaking the handler.
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception exception)
            {
                AppEn.Log(exception);
            }
        }

        /// <summary>
        /// 表扬按钮
        /// </summary>
        private void PraisedPanelButton_Click(object sender, RoutedEventArgs e)
        {
            // When the red-envelope feature is off, the button praises at once. When it is on, the
            // button toggles the panel. The visibility is read before HideExtendToolGrid collapses
            // every panel; otherwise the toggle would always open it.
            if (!_isLessonStart)
            {

                DoShowDialog("当前未上课");
                return;
            }
            // 抢红包按钮是否开启，没有开启走原来的表扬逻辑
            if (!_isSnatchRedEnvelopesFunctionEnable)
            {
                ShowPraisedPanel();
                return;
            }
            // 判断红包是否可见
            Visibility visibilityBefore = gridsnatchRedEnvelopes.Visibility;
            // 先隐藏再显示
            HideExtendToolGrid();
            if (visibilityBefore == Visibility.Visible)
            {
                gridsnatchRedEnvelopes.Visibility = Visibility.Hidden;
            }
            else
            {
                gridsnatchRedEnvelopes.Visibility = Visibility.Visible;
            }

        }
        /// <summary>
        /// 设置答案
        /// </summary>
        private void AnswerButton_Click(object sender, RoutedEventArgs e)
        {
            // Any open answer-setting or answer window is closed first, so a fresh SetAnswerWindow
            // opens. An open random-pick window is closed as well.
            if (!_isLessonStart)
            {
                DoShowDialog("课堂尚未开始");
                return;
            }

            GetWindowInstanceWithoutCreate<SetAnswerWindow>()?.Close();
            GetWindowInstanceWithoutCreate<Answer.AnswerWindow>()?.Close();
            var setAnswerWindow = GetWindowInstance<SetAnswerWindow>();
            setAnswerWindow.Show();
            setAnswerWindow.Activate();
            GetWindowInstanceWithoutCreate<ExtractionWindow>()?.Close();
        }
        /// <summary>
        /// 抽问点击
        /// </summary>
        private void ChooseButton_Click(object sender, RoutedEventArgs e)
        {
            // The pick window opens only when the 304 reply arrives while the red-envelope flag is
            // clear.
            ShowChooseWindow();
        }

        /// <summary>
        /// Each tool button sends GetLessonRecordingJson with its own code after opening its tool:
        /// 220001 here, 220003 blackboard, 220004 search, 220005 spotlight, 220006 geometric board,
        /// 220007 curtain, 220008 screen share, 220009 pointer, 220010 timer, 220011 black screen
        /// and 220012 vote. Code 220002 is sent when a broadcast starts.
        /// </summary>
        private void DrawDesktop_Click(object sender, RoutedEventArgs e)
        {
            ShowDrawDesktop();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220001"));
        }

        /// <summary>
        /// 截图按钮
        /// </summary>
        private void ScreenShotButton_Click(object sender, RoutedEventArgs e)
        {
            // Reached through AutoControl code 204 with null arguments. It follows the same steps
            // as DoScreenShot with DrawStyle.Question, and the question type comes from the form.
            if (!_isServiceStart)
            {
                return;
            }

            // The boards are hidden and the panels collapsed before the modal capture form opens.
            HideGeometricBlackBoard();
            HideExtendToolGrid();
            // The first argument tells the form whether live streaming is currently unlinked.
            CaturePictureForm form = new CaturePictureForm(StudentDataViewModel.StreamingState == StramingState.Unlink, DrawStyle.Question);
            if (form.ShowDialog() == Forms.DialogResult.OK)
            {
                try
                {
                    System.Drawing.Image image = form.Image;
                    if (image == null)
                    {
                        AppEn.Log("截图失败");
                        return;
                    }

                    // On a 1920-wide screen, a capture smaller than 1280 wide and 720 high is
                    // enlarged 1.5 times. For example, 800×500 becomes 1200×750, while 1000×800 is
                    // left alone because its height is not under 720.
                    if (eBagShare.Configuration.getScreenResolutionWidth() == 1920 && image.Width < 1280 && image.Height < 720)
                    {
                        image = ShapeTools.shrinkTo(image, new System.Drawing.Size
                        {
                            Width = (int)(image.Width * 1.5),
                            Height = (int)(image.Height * 1.5)
                        }, true);
                    }

                    if (!Directory.Exists(Configuration.SaveTmpPath))
                    {
                        Directory.CreateDirectory(Configuration.SaveTmpPath);
                    }

                    // The image is saved as JPEG at quality 40 under a fixed name, so each
                    // question replaces the previous file. The message carries the path, not the
                    // image data.
                    BitmapCompression.SaveAsJpeg(image, Configuration.SaveTmpPath + "\\题目.jpg", 40);

                    // The type is kept because DoShowSyncStudentList allows projection only for
                    // types 1, 2 and 6.
                    AppEn.CurrentQuestionType = form.QuestionType;
                    WebSocketInstance.GetInstance()
                        .Send(JsonHelper.MakeSendQuestionJson(
                            Configuration.SaveTmpPath + "\\题目.jpg",
                            "", form.QuestionType.ToString(),
                            JsonHelper.MakeQuestionOptionJson(form.QuestionCheckOption), form.QuestionNum));
                }
                catch (Exception exception)
                {
                    AppEn.Log("图片发送失败：" + exception);
                }
                finally
                {
                    // The finally block also runs after the null-image return, so tools are closed
                    // and the browser request is sent even when nothing was captured.
                    GetWindowInstanceWithoutCreate<DrawWindow>()?.Hide();
                    GetWindowInstanceWithoutCreate<StudentListWindow>()?.Close();
                    form.Dispose();
                    CloseChildrenForms();
                    WebSocketInstance.GetInstance().Send(JsonHelper.GetBrowserType());
                    _isForceToBrowser = true;
                }

            }
        }

        /// <summary>
        /// 开始投屏
        /// </summary>
        private void BtnSyncStudentScreen_Click(object sender, RoutedEventArgs e)
        {
            // Refused while students are unlocked in class. Otherwise it sends 361, and the reply
            // opens StudentSelectPlayerWindow with the returned students.
            if (_isLessonUnLock)
            {
                DoShowDialog("课中解锁状态下，不支持学生投屏");
                return;
            }
            WebSocketInstance.GetInstance().Send(JsonHelper.getGeneralActionString("361"));
        }

        /// <summary>
        /// 开始投屏
        /// </summary>
        private void BtnScreenBroadcast_Click(object sender, RoutedEventArgs e)
        {
            // Clicks that arrive within 3 s of the last accepted click are ignored.
            if (isInterval)
            {
                return;
            }

            // The lockout starts before the lesson check, so even a click that does nothing blocks
            // the next 3 s. With no lesson running, neither branch below acts and no message is
            // shown.
            InClickInterval();

            // 条件成立时第一次开始投屏，末尾条件成立时可能是断网重连，需要重新发送流地址给服务端。
            // 两个条件：1  需开课状态  2 如果是第一次以文档开始投屏则也会满足末尾条件。
            if (_isLessonStart && AppEn.IsInternetStatus != -1)
            {
                ShowSyncStudentScreen();
            }
            else if (_isLessonStart && AppEn.IsInternetStatus == -1)
            {
                // -1 is the value ClearLiveData resets the status to. The broadcast is deferred
                // until the 360 reply stores the real status and finds this flag set.
                isNeedSyncScreen = true;
                WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveBothStructJson(_lessonhistoryid));
            }
        }

        /// <summary>
        /// Fires on a pool thread 3 s after InClickInterval and ends the lockout.
        /// </summary>
        private void ClickIntervalTimerStatus(object sender, ElapsedEventArgs e)
        {
            isInterval = false;
        }

        private void SwitchButton_Click(object sender, RoutedEventArgs e)
        {
            DoSwitchWindow();
        }

        /// <summary>
        /// Before a lesson it shows a message. Otherwise the visibility is captured before the
        /// panels collapse, so the click opens the end-lesson panel when it was closed and closes
        /// it when it was open.
        /// </summary>
        private void EndLessonButton_Click(object sender, RoutedEventArgs e)
        {
            if (!_isLessonStart)
            {
                DoShowDialog("当前未上课");
                return;
            }
            // 判断课堂结束展示框是否可见
            Visibility visibilityBefore = endLessonGrid.Visibility;
            // 结束课堂框向上弹出
            HideExtendToolGrid();
            if (visibilityBefore == Visibility.Visible)
            {
                endLessonGrid.Visibility = Visibility.Hidden;
            }
            else
            {
                endLessonGrid.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Sends the unlock request; the 326 reply reports whether the student tablets were
        /// unlocked.
        /// </summary>
        private void UnLockButton_Click(object sender, RoutedEventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.SendRequestUnlockJson());
        }

        /// <summary>
        /// Toggles the more-tools panel with the same capture-then-collapse pattern, which keeps at
        /// most one panel open.
        /// </summary>
        private void MoreToolButton_Click(object sender, RoutedEventArgs e)
        {
            Visibility visibilityBefore = moreTool.Visibility;
            HideExtendToolGrid();
            if (visibilityBefore == Visibility.Visible)
            {
                moreTool.Visibility = Visibility.Hidden;
            }
            else
            {
                moreTool.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 显示隐藏工具
        /// </summary>
        private void HorSButton_Click(object sender, RoutedEventArgs e)
        {
            // Sliding the bar is refused while a sync control window is open.
            if (GetWindowInstanceWithoutCreate<SyncControlWindow>() != null)
            {
                DoShowDialog("请先退出同屏");
                return;
            }

            if (_isControlHide)
            {
                HorShowWindow();
            }
            else
            {
                HorHideWindow();
            }
        }

        /// <summary>
        /// 退出“按题目表扬学生”
        /// </summary>
        private void BtnSnatchRedEnvelopesPanelExit_Click(object sender, RoutedEventArgs e)
        {
            gridsnatchRedEnvelopes.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 表扬
        /// </summary>
        private void PraisedButton_Click(object sender, RoutedEventArgs e)
        {
            // Sends the praise request directly after a lesson check, regardless of the
            // red-envelope setting. On success the 307 reply requests the browser type.
            if (!_isLessonStart)
            {
                DoShowDialog("课堂尚未开始");
                return;
            }


            GetWindowInstanceWithoutCreate<DrawWindow>()?.Hide();
            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent());
            gridsnatchRedEnvelopes.Visibility = Visibility.Hidden;
            HideExtendToolGrid();

        }

        /// <summary>
        /// 抢红包
        /// </summary>
        private void BtnSnatchRedEnvelopes_Click(object sender, RoutedEventArgs e)
        {
            StartSnatchRedEnvelopes();
        }

        #region 展示出题按钮打开题目截图状态

        /// <summary>
        /// 出题按钮
        /// </summary>
        private void BtnQuestionPanel_Click(object sender, RoutedEventArgs e)
        {
            // The panel toggles only between Visible and Collapsed. HideExtendToolGrid also uses
            // Collapsed, so the two states stay consistent.
            if (!_isLessonStart)
            {
                DialogHelper.Show("当前未上课");
                return;
            }

            if (questionPanel.Visibility == Visibility.Visible)
            {
                questionPanel.Visibility = Visibility.Collapsed;
            }
            else if (questionPanel.Visibility == Visibility.Collapsed)
            {
                questionPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 退出出题面板
        /// </summary>
        private void BtnQuestionPanelExit_Click(object sender, RoutedEventArgs e)
        {
            questionPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 截图出题
        /// </summary>
        private void BtnScreenshotQuestion_Click(object sender, RoutedEventArgs e)
        {
            // The screenshot, single, multiple and judge buttons differ only in the DrawStyle they
            // pass to DoScreenShot.
            questionPanel.Visibility = Visibility.Collapsed;
            DoScreenShot(DrawStyle.Question);
        }

        /// <summary>
        /// 单选出题
        /// </summary>
        private void BtnSingleSelectionQuestion_Click(object sender, RoutedEventArgs e)
        {
            questionPanel.Visibility = Visibility.Collapsed;
            DoScreenShot(DrawStyle.SingleTopic);
        }

        /// <summary>
        /// 多选出题
        /// </summary>
        private void BtnMultiSelectionQuestion_Click(object sender, RoutedEventArgs e)
        {
            questionPanel.Visibility = Visibility.Collapsed;
            DoScreenShot(DrawStyle.MutipleTopic);
        }

        /// <summary>
        /// 判断出题
        /// </summary>
        private void BtnJudgeQuestion_Click(object sender, RoutedEventArgs e)
        {
            questionPanel.Visibility = Visibility.Collapsed;
            DoScreenShot(DrawStyle.DecideTopic);
        }

        /// <summary>
        /// 拍照出题
        /// </summary>
        private void BtnPhotographQuestion_Click(object sender, RoutedEventArgs e)
        {
            // The image rendered and saved as 题目.jpg is btnQuestionPanel itself. The 303 message
            // carries that path with option 7. Nothing is sent if SaveTo reports failure.
            questionPanel.Visibility = Visibility.Collapsed;
            if (!Directory.Exists(Configuration.SaveTmpPath))
            {
                Directory.CreateDirectory(Configuration.SaveTmpPath);
            }

            if (btnQuestionPanel.ToBitmapSource().SaveTo(Configuration.SaveTmpPath + "\\题目.jpg"))
            {
                JObject jObject = JObject.FromObject(new
                {
                    action = "303",
                    data = Configuration.SaveTmpPath + "\\题目.jpg",
                    option = "7"//拍照
                });
                WebSocketInstance.GetInstance().Send(jObject.ToString());
            }
        }

        /// <summary>
        /// 投票
        /// </summary>
        private void BtnVoteQuestion_Click(object sender, RoutedEventArgs e)
        {
            // The question panel is collapsed before the vote window is shown or reused.
            questionPanel.Visibility = Visibility.Collapsed;
            ShowVoteWindow();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220012"));
        }
        #endregion

        #region 显示课堂结束展示框各按钮功能实现

        /// <summary>
        /// 退出课堂框
        /// </summary>

        private void btnEndLessonClose_Click(object sender, RoutedEventArgs e)
        {
            endLessonGrid.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 仅下课
        /// </summary>
        private void BtnEndLesson_Click(object sender, RoutedEventArgs e)
        {
            // The three end-lesson buttons each check the lesson, collapse the panels and send
            // their end choice. The lesson actually ends only after the server's reply and the
            // confirmation dialog.
            OnlyEndLesson();
        }

        /// <summary>
        /// 下课并锁屏
        /// </summary>
        private void BtnEndLessonLock_Click(object sender, RoutedEventArgs e)
        {
            EndLessonAndLock();
        }

        /// <summary>
        /// 下课并关机
        /// </summary>

        private void BtnEndLessonShutDown_Click(object sender, RoutedEventArgs e)
        {
            EndLessonAndShutDown();
        }
        #endregion

        /// <summary>
        /// 退工具出更多工具
        /// </summary>

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            moreTool.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Sends 365. The reply either swaps in the relock button and sets _isLessonUnLock, or
        /// reports that a question is in progress.
        /// </summary>
        private void BtnUnlock_Click(object sender, RoutedEventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JObject.FromObject(new
            {
                action = "365"
            }).ToString());
        }

        /// <summary>
        /// Sends 366. The reply restores the unlock button whatever responseNo it carries.
        /// </summary>
        private void BtnRelock_Click(object sender, RoutedEventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JObject.FromObject(new
            {
                action = "366"
            }).ToString());
        }

        /// <summary>
        /// 几何画板
        /// </summary>
        private void BtnGeometric_Click(object sender, RoutedEventArgs e)
        {
            ShowGeometricBoard();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220006"));
        }
        /// <summary>
        /// 黑板
        /// </summary>
        private void BtnBlackBoard_Click(object sender, RoutedEventArgs e)
        {
            ShowBlackBoardWindow();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220003"));
        }


        /// <summary>
        /// 开启搜索
        /// </summary>

        private void BtnSearchOnline_Click(object sender, RoutedEventArgs e)
        {
            // Sends two messages, the open-search request and then the recording code. A
            // successful 350 reply opens the close-search view.
            WebSocketInstance.GetInstance().Send(JsonHelper.GetOpenSearchJson());
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220004"));
        }

        /// <summary>
        /// 聚光灯
        /// </summary>
        private void BtnSpotlight_Click(object sender, RoutedEventArgs e)
        {
            ShowSpotlightWindow();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220005"));
        }
        /// <summary>
        /// 全屏
        /// </summary>
        private void BtnFullScreen_Click(object sender, RoutedEventArgs e)
        {
            // Before a lesson, every process named browserName is brought forward, then F11 is
            // pressed and released (flag 2 is key-up). During a lesson the request goes to the
            // server instead, and the 305 reply brings the client forward and presses F11 then.
            if (!_isServiceStart)
            {
                return;
            }
            if (!_isLessonStart)
            {
                Process[] pro = Process.GetProcessesByName(browserName);
                if (pro.Any())
                {
                    foreach (Process p in pro)
                    {
                        SwitchToThisWindow(p.MainWindowHandle, true);
                    }
                }
                Win32Api.KeybdEvent(Forms.Keys.F11, 0, 0, 0);
                Win32Api.KeybdEvent(Forms.Keys.F11, 0, 2, 0);
            }
            else
            {
                isClickedFullScreen = true;
                WebSocketInstance.GetInstance().Send(JsonHelper.GetBrowserType());
                _isForceToBrowser = true;
            }

        }
        private void Curtain_Click(object sender, RoutedEventArgs e)
        {
            ShowCurtainScreen();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220007"));
        }

        private void Honor_Click(object sender, RoutedEventArgs e)
        {
            ShowHonoWindow();
        }

        /// <summary>
        /// Needs _localIp from the IP poll or a 618 message. The RemoteServer window is built once,
        /// with the address and preset in force at that moment, and reused while it stays open.
        /// </summary>
        private void ShareScreen_Click(object sender, RoutedEventArgs e)
        {

            HideExtendToolGrid();
            if (String.IsNullOrEmpty(_localIp))
            {
                DialogHelper.Show("IP获取失败，请稍后重试");
                return;
            }
            var window = GetWindowInstanceWithoutCreate<RemoteServer>();
            if (window == null)
            {
                window = new RemoteServer(_localIp, padModel);
                AddWindow(window);
            }
            window.Show();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220008"));
        }
        /// <summary>
        /// 开启关闭教鞭
        /// </summary>

        private void BtnPointer_Click(object sender, RoutedEventArgs e)
        {
            // Starts the pointer process and swaps in the close button. SwitchPointer does the
            // same based on button visibility but sends no recording code.
            HideExtendToolGrid();
            FileHelper.StartPointPro();
            btnPointer.Visibility = Visibility.Collapsed;
            btnClosePointer.Visibility = Visibility.Visible;
            ShowBallonTextMessage("再次点击教鞭图标，关闭教鞭。");
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220009"));
        }

        private void BtnClosePointer_Click(object sender, RoutedEventArgs e)
        {
            HideExtendToolGrid();
            FileHelper.KillPointerPro();
            btnPointer.Visibility = Visibility.Visible;
            btnClosePointer.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 计时器
        /// </summary>
        private void BtnTimer_Click(object sender, RoutedEventArgs e)
        {
            ShowTimerWindow();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220010"));
        }

        /// <summary>
        /// 发送黑屏
        /// </summary>

        private void BtnSendBlackScreen_Click(object sender, RoutedEventArgs e)
        {
            // Sends the black-screen request; the 346 reply shows either the notice or an error.
            WebSocketInstance.GetInstance().Send(JsonHelper.SendBlackScreenJson());
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220011"));
        }


        /// <summary>
        /// 展示表扬窗体
        /// </summary>
        private void ShowPraisedPanel()
        {
            // 清空当前激活的窗口，防止状态错误
            GetWindowInstanceWithoutCreate<DrawWindow>()?.Hide();
            // Sends the praise request, closes the red-envelope panel and collapses the others.
            // PraisedPanelButton_Click and AutoControl 202 call it.
            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent());
            gridsnatchRedEnvelopes.Visibility = Visibility.Hidden;
            HideExtendToolGrid();
        }

        /// <summary>
        /// 开始抢红包
        /// </summary>

        private void StartSnatchRedEnvelopes()
        {
            // The flag is set before the request so that the 304 reply is routed to the
            // red-envelope window.
            _isSnatchRedEnvelopes = true;
            HideExtendToolGrid();
            WebSocketInstance.GetInstance().Send(JsonHelper.GetStudentList());
        }

        /// <summary>
        /// 仅下课
        /// </summary>
        private void OnlyEndLesson()
        {
            // Each end-lesson method checks the lesson again, because AutoControl codes 240 to 242
            // reach these methods without going through the button.
            if (!_isLessonStart)
            {

                DoShowDialog("当前未上课");
                return;
            }

            HideExtendToolGrid();
            OnlyFinshClass();
        }

        /// <summary>
        /// 下课并锁屏
        /// </summary>
        private void EndLessonAndLock()
        {
            if (!_isLessonStart)
            {

                DoShowDialog("当前未上课");
                return;
            }

            HideExtendToolGrid();
            FinishClassLockScreen();
        }

        /// <summary>
        /// 下课关机
        /// </summary>

        private void EndLessonAndShutDown()
        {
            if (!_isLessonStart)
            {

                DoShowDialog("当前未上课");
                return;
            }

            HideExtendToolGrid();
            FinishClassShutDown();
        }

        /// <summary>
        /// 发送学生列表请求以展示抽问窗口
        /// </summary>
        private void ShowChooseWindow()
        {
            // Ignored until the socket has opened.
            if (!_isServiceStart)
            {
                return;
            }
            WebSocketInstance.GetInstance().Send(JsonHelper.GetStudentList());
        }

        private void ShowDrawDesktop()
        {
            // Other topmost windows are lowered while the drawing layer is up, so they cannot
            // cover it. Hiding the draw window raises them again.
            SetOthersTopMostWhileShowingDraw(false);
            HideExtendToolGrid();
            var drawWindow = GetWindowInstance<DrawWindow>();
            drawWindow.Show();
            // Attached once per window, however often it is shown.
            drawWindow.IsVisibleChanged -= DrawWindow_IsVisibleChanged;
            drawWindow.IsVisibleChanged += DrawWindow_IsVisibleChanged;
        }

        /// <summary>
        /// Fires on every show and every hide. Only a hide (NewValue false) restores the other
        /// windows' topmost state.
        /// </summary>
        private void DrawWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool)e.NewValue)
            {
                SetOthersTopMostWhileShowingDraw(true);
            }
        }

        /// <summary>
        /// 当点击桌面绘制工具时，需要将置顶状态设置为false,否则会将桌面绘制工具挡住
        /// </summary>
        private void SetOthersTopMostWhileShowingDraw(bool isTopmost)
        {
            // The curtain is a WinForms form, hence TopMost; the other two are WPF windows. The
            // student list also passes the value on to its sync student window.
            if (_curtain != null)
            {
                _curtain.TopMost = isTopmost;
            }

            if (GetWindowInstanceWithoutCreate<HanziGraphyWpf>() != null)
            {
                GetWindowInstanceWithoutCreate<HanziGraphyWpf>().Topmost = isTopmost;
            }
            if (GetWindowInstanceWithoutCreate<StudentListWindow>() != null)
            {
                GetWindowInstanceWithoutCreate<StudentListWindow>().Topmost = isTopmost;
                GetWindowInstanceWithoutCreate<StudentListWindow>().SetSyncStudentWindowTopmost(isTopmost);
            }
        }

        /// <summary>
        /// 开始截图
        /// </summary>
        private void DoScreenShot(DrawStyle type)
        {
            // Does nothing before the socket opens. After a confirmed capture, the image goes
            // through the enlarge, save and send steps shown in ScreenShotButton_Click, and the
            // question type is read from the form.
            if (!_isServiceStart)
            {
                return;
            }
            HideGeometricBlackBoard();
            HideExtendToolGrid();
            CaturePictureForm form = new CaturePictureForm(StudentDataViewModel.StreamingState == StramingState.Unlink, type);

            if (form.ShowDialog() == Forms.DialogResult.OK)
            {
                try
                {
                    System.Drawing.Image image = form.Image;
                    if (image == null)
                    {
                        AppEn.Log("截图失败");
                        return;
                    }

                    if (eBagShare.Configuration.getScreenResolutionWidth() == 1920 && image.Width < 1280 && image.Height < 720)
                    {
                        image = ShapeTools.shrinkTo(image, new System.Drawing.Size
                        {
                            Width = (int)(image.Width * 1.5),
                            Height = (int)(image.Height * 1.5)
                        }, true);
                    }

                    if (!Directory.Exists(Configuration.SaveTmpPath))
                    {
                        Directory.CreateDirectory(Configuration.SaveTmpPath);
                    }


                    BitmapCompression.SaveAsJpeg(image, Configuration.SaveTmpPath + "\\题目.jpg", 40);

                    AppEn.CurrentQuestionType = form.QuestionType;
                    WebSocketInstance.GetInstance()
                        .Send(JsonHelper.MakeSendQuestionJson(
                            Configuration.SaveTmpPath + "\\题目.jpg",
                            "", form.QuestionType.ToString(),
                            JsonHelper.MakeQuestionOptionJson(form.QuestionCheckOption), form.QuestionNum));
                }
                catch (Exception exception)
                {
                    AppEn.Log("图片发送失败：" + exception);
                }
                finally
                {
                    GetWindowInstanceWithoutCreate<DrawWindow>()?.Hide();
                    GetWindowInstanceWithoutCreate<StudentListWindow>()?.Close();
                    form.Dispose();
                    CloseChildrenForms();
                    WebSocketInstance.GetInstance().Send(JsonHelper.GetBrowserType());
                    _isForceToBrowser = true;
                }
            }
        }

        /// <summary>
        /// Disables this window and any drawing window while the switch window is open. Its Closed
        /// handler enables both again.
        /// </summary>
        private void DoSwitchWindow()
        {
            SwitchWindow switchWindow = GetWindowInstance<SwitchWindow>();
            switchWindow.Show();
            switchWindow.Closed += ((o, e) =>
            {
                var closedDrawWindow = GetWindowInstanceWithoutCreate<DrawWindow>();
                if (closedDrawWindow != null)
                {
                    closedDrawWindow.IsEnabled = true;
                }
                this.IsEnabled = true;
            });
            // 临时新增动作  显示展示窗口时，禁用画板按钮
            var drawWindow = GetWindowInstanceWithoutCreate<DrawWindow>();
            if (drawWindow != null)
            {
                drawWindow.IsEnabled = false;
            }
            this.IsEnabled = false;
        }

        /// <summary>
        /// Toggles the pointer based on which of the two buttons is visible. It is reached from
        /// AutoControl "pointer" and "214".
        /// </summary>
        private void SwitchPointer()
        {
            if (btnPointer.Visibility == Visibility.Visible)
            {
                HideExtendToolGrid();
                FileHelper.StartPointPro();
                btnPointer.Visibility = Visibility.Collapsed;
                btnClosePointer.Visibility = Visibility.Visible;
                ShowBallonTextMessage("再次点击教鞭图标，关闭教鞭。");
            }
            else
            {
                HideExtendToolGrid();
                FileHelper.KillPointerPro();
                btnPointer.Visibility = Visibility.Visible;
                btnClosePointer.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 几何画板
        /// </summary>
        private void ShowGeometricBoard()
        {
            // Reuses a live GeometricBoard and puts it back into path-drawing mode. Otherwise it
            // creates a new one, subscribes to its send event and records it in _forms.
            HideExtendToolGrid();
            var t = _forms.FirstOrDefault(p => (p != null && !p.IsDisposed && !p.Disposing) && p is GeometricBoard);
            if (t != null)
            {
                t.Activate();
                (t as GeometricBoard).enterDrawPathMode();
                t.Show();
                return;
            }

            GeometricBoard geometricBoard = new GeometricBoard();
            geometricBoard.OnSendBalcboard += GeometricBoard_OnSendBalcboard;
            geometricBoard.Show();
            _forms.Add(geometricBoard);
        }

        /// <summary>
        /// After the board content is sent, the browser is marked as wanted and child forms are
        /// closed. The board itself is only hidden there.
        /// </summary>
        private void GeometricBoard_OnSendBalcboard(object sender, EventArgs e)
        {
            _isForceToBrowser = true;
            CloseChildrenForms();
        }

        /// <summary>
        /// Hides the boards rather than closing them, so their contents survive a capture or a
        /// send.
        /// </summary>
        private void HideGeometricBlackBoard()
        {
            var blackboardwindow = GetWindowInstanceWithoutCreate<BlackboardWindow>();
            blackboardwindow?.Hide();
            var t = _forms.FirstOrDefault(p => (p != null && !p.IsDisposed && !p.Disposing) && p is GeometricBoard);
            t?.Hide();
        }

        /// <summary>
        /// A new blackboard receives the lesson state at the time it is created; a reused
        /// blackboard keeps the state it was built with.
        /// </summary>
        private void ShowBlackBoardWindow()
        {
            HideExtendToolGrid();
            var blackboardwindow = GetWindowInstanceWithoutCreate<BlackboardWindow>();
            if (blackboardwindow == null)
            {
                blackboardwindow = new BlackboardWindow(_isLessonStart);
                blackboardwindow.OnSendBalckboard += Blackboard_OnSendBalcboard;
                AddWindow(blackboardwindow);
            }

            blackboardwindow.Show();
            blackboardwindow.Activate();
        }

        /// <summary>
        /// Works like the geometric-board handler, and also closes the student list window.
        /// </summary>
        private void Blackboard_OnSendBalcboard(object sender, EventArgs e)
        {
            _isForceToBrowser = true;
            GetWindowInstanceWithoutCreate<StudentListWindow>()?.Close();
            CloseChildrenForms();
        }
        /// <summary>
        /// Reached from the 350 reply. It shows the black-screen notice with type 2, then the
        /// close-search window.
        /// </summary>
        private void DoShowCloseSearchView()
        {
            DoShowBlackScreen("搜索已发送", 2);
            HideExtendToolGrid();
            var window = GetWindowInstance<CloseSearch>();
            window.Show();
        }

        /// <summary>
        /// Collapses the panels, waits 200 ms on a pool thread, and then creates or reuses the
        /// spotlight on the UI thread.
        /// </summary>
        private void ShowSpotlightWindow()
        {
            HideExtendToolGrid();
            Task.Run(() =>
            {
                Thread.Sleep(200);
                this.Dispatcher.Invoke(() =>
                {
                    var window = GetWindowInstance<SpotlightWindow>();
                    window.Show();
                });
            });
        }

        /// <summary>
        /// Shows a notice only when none is open. A call made while one is open drops its text and
        /// type.
        /// </summary>
        private void DoShowBlackScreen(string labText, int type)
        {
            BlackScreenExplanation blackScreenExplanation = GetWindowInstanceWithoutCreate<BlackScreenExplanation>();
            if (blackScreenExplanation == null)
            {
                blackScreenExplanation = new BlackScreenExplanation(labText, type);
                blackScreenExplanation.Show();
                AddWindow(blackScreenExplanation);
            }
        }

        //显示布幕批画 
        private void ShowCurtainScreen()
        {
            // An existing live curtain is only activated. A new curtain also becomes _curtain,
            // which SetOthersTopMostWhileShowingDraw adjusts.
            var t = _forms.FirstOrDefault(p => (p != null && !p.IsDisposed && !p.Disposing) && p is CurtainScreen);
            if (t != null)
            {
                t.Activate();
                return;
            }

            _curtain = new CurtainScreen();
            HideExtendToolGrid();
            _curtain.Show();
            _forms.Add(_curtain);
        }

        /// <summary>
        /// Requests the honour data; the 328 reply passes the lists to DoShoHonorList.
        /// </summary>
        private void ShowHonoWindow()
        {
            if (!_isLessonStart)
            {
                DoShowDialog("课堂尚未开始");
                return;
            }

            WebSocketInstance.GetInstance().Send(JsonHelper.MakeHonorJson());
        }

        /// <summary>
        /// An open list is refreshed only while it is enabled; a disabled list is left unchanged.
        /// </summary>
        private void DoShoHonorList(string memberPraiseList, string groupPraiseList, string groupEnable)
        {
            HideExtendToolGrid();
            var window = GetWindowInstanceWithoutCreate<HonorListWindow>();
            if (window == null)
            {
                window = new HonorListWindow(memberPraiseList, groupPraiseList, groupEnable);
                window.Show();
                AddWindow(window);
            }
            else
            {
                if (window.IsEnabled)
                {
                    window.Activate();
                    window.UpdateView(memberPraiseList, groupPraiseList, groupEnable);
                }
            }
        }
        /// <summary>
        /// Hides the more-tools panel, then shows a single timer window that is reused while it
        /// stays open.
        /// </summary>
        private void ShowTimerWindow()
        {
            moreTool.Visibility = Visibility.Hidden;
            var window = GetWindowInstance<NewTimerWindow>();
            window.Show();
            window.Activate();
        }

        private void ShowVoteWindow()
        {
            var window = GetWindowInstance<VoteWindow>();
            window.Show();
            window.Activate();
        }

        #region 处理需要关联WebSocket及其他线程的接口
        /// <summary>
        /// Runs on the socket thread for every incoming message. Each message is first parsed for
        /// action and responseNo; the cases below treat 10000 as success and 10001 as failure. UI
        /// work goes through Dispatcher.Invoke, which blocks this thread until it finishes. An
        /// exception in any case is logged, and the rest of that message is dropped.
        /// </summary>
        private void MainWindow_OnMessage(object sender, WebSocketSharp.MessageEventArgs e)
        {
            try
            {
                var response = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, responseNo = 0 });
                // Action 624 is kept out of the log; every other message is logged in full.
                if (response.action != "624")
                {
                    AppEn.Log(e.Data);
                }
                switch (response.action)

                {
                    case "302":
                        {
                            // The dialog appears only while isShowLessonStart is clear. The flag
                            // is raised for the length of the DoShowDialog call.
                            if (response.responseNo != 10000 && !isShowLessonStart)
                            {
                                isShowLessonStart = true;
                                DoShowDialog("当前未上课");
                                isShowLessonStart = false;
                            }

                            // On success the red-envelope feature is turned off and every child
                            // window is closed, which also sends the 368 live message.
                            if (response.responseNo == 10000)
                            {
                                _isSnatchRedEnvelopesFunctionEnable = false;
                                Dispatcher.Invoke(
                                    () =>
                                    {
                                        CloseAllChildrenWindow();
                                    });
                            }
                        }
                        break;
                    case "323":
                    case "324":
                    case "325":
                        // A successful end-of-class reply asks for confirmation. The dialog only
                        // closes the boards and hides the unlock buttons; nothing is sent after
                        // the answer.
                        if (response.responseNo == 10000)
                        {
                            DoShowEndLessonConfirmDialog("是否结束上课？");
                        }
                        break;
                    case "303":
                        AppEn.Log("_webSocket:" + e.Data);
                        break;
                    case "330":
                        AppEn.Log("_webSocket:" + e.Data);
                        break;
                    case "304":

                        {
                            // 判断类型是否位抢红包功能点击类型
                            if (!_isSnatchRedEnvelopes)
                            {
                                // With the flag clear, this reply belongs to the pick-student
                                // request.
                                if (!_isLessonStart)
                                {

                                    DoShowDialog("当前未上课");
                                    break;
                                }

                                if (response.responseNo == 10001)
                                {
                                    DoShowDialog("获取学生列表失败");
                                    break;
                                }

                                // studentList is a JSON object keyed by id, and only its values
                                // are used. Online students are matched by userId: with students
                                // a, b and c and online ids [b, c], the online list is [b, c]. An
                                // id listed twice is added twice.
                                var s = JsonConvert.DeserializeAnonymousType(e.Data, new { responseNo = 0, studentList = new object(), onlineStudentIdList = new List<string>() });
                                var studentFromService = JsonConvert.DeserializeObject<IDictionary<string, StudentInfo>>(s.studentList.ToString());
                                var allstudents = new List<StudentInfo>();
                                var onlinestudents = new List<StudentInfo>();
                                foreach (var stu in studentFromService)
                                {
                                    allstudents.Add(stu.Value);
                                }

                                if (s.onlineStudentIdList.Any())
                                {
                                    foreach (var onlineId in s.onlineStudentIdList)
                                    {
                                        foreach (StudentInfo studentInfo in allstudents)
                                        {
                                            if (studentInfo.userId.Equals(onlineId))
                                            {
                                                onlinestudents.Add(studentInfo);
                                            }
                                        }
                                    }
                                }
                                ShowExtraction(allstudents, onlinestudents);
                            }
                            else
                            {
                                // The flag is cleared before the checks, so a failed reply does
                                // not leave the next student-list reply routed to this branch.
                                _isSnatchRedEnvelopes = false;
                                if (!_isLessonStart)
                                {

                                    DoShowDialog("当前未上课");
                                    break;
                                }

                                if (response.responseNo == 10001)
                                {
                                    DoShowDialog("获取抢红包学生人数失败");
                                    break;
                                }

                                // Only studentTotal is read. An open, enabled red-envelope window
                                // is restored and focused rather than rebuilt.
                                var student = JsonConvert.DeserializeAnonymousType(e.Data, new { studentTotal = 0 });
                                Dispatcher.Invoke(() =>
                                {
                                    var snatchWindow = GetWindowInstanceWithoutCreate<SendSnatchRedEnvelopesWindow>();
                                    if (snatchWindow == null)
                                    {
                                        snatchWindow = new SendSnatchRedEnvelopesWindow(student.studentTotal);
                                        snatchWindow.Show();
                                        AddWindow(snatchWindow);
                                    }
                                    else
                                    {
                                        if (snatchWindow.IsEnabled)
                                        {
                                            snatchWindow.Activate();
                                            snatchWindow.WindowState = WindowState.Normal;
                                        }
                                    }
                                });
                            }
                        }
                        break;
                    case "305":
                        {
                            // On success the client is brought forward, and a pending full-screen
                            // press is completed.
                            if (response.responseNo == 10001)
                            {
                                break;
                            }
                            var e305 = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, responseNo = 0, urlFull = string.Empty });
                            SwitchToBravadexEbag();

                            if (isClickedFullScreen)
                            {
                                Win32Api.KeybdEvent(Forms.Keys.F11, 0, 0, 0);
                                Win32Api.KeybdEvent(Forms.Keys.F11, 0, 2, 0);
                                isClickedFullScreen = false;
                            }
                            break;
                        }
                    case "307":
                        // On success the browser type is requested, as after a sent question.
                        if (response.responseNo != 10000)
                        {
                            DoShowDialog("发起表扬失败，请稍后重试。");
                        }
                        else
                        {
                            WebSocketInstance.GetInstance().Send(JsonHelper.GetBrowserType());
                            _isForceToBrowser = true;
                        }
                        break;
                    case "308":
                        // Reply to the sync request. Codes 11502 and 10001 show messages, 11503
                        // asks whether to end the running exercise, and 10000 marks the sync as
                        // started and restyles the broadcast button. Other codes are ignored.
                        switch (response.responseNo)
                        {
                            case 11502:
                                DoShowDialog("课堂尚未开始");
                                break;
                            case 10001:
                                DoShowDialog("发生错误，请稍后再试");
                                break;
                            case 11503:
                                FinishExercise();
                                break;
                            case 10000:
                                _isSyncScreenStart = true;
                                // 开始同屏
                                StartSyncScreen();
                                break;
                        }
                        break;
                    // Both a successful 309 reply and a 602 notice end the sync state and restore
                    // the live button.
                    case "309":
                        if (response.responseNo == 10000)
                        {
                            AppEn.Log("结束同屏成功");
                            _isSyncScreenStart = false;
                            StopSyncScreen();
                        }
                        break;
                    case "602":
                        AppEn.Log("收到了停止同屏通知");
                        _isSyncScreenStart = false;
                        StopSyncScreen();
                        break;
                    case "603":
                        // 收到表扬通知
                        var d603 = JsonConvert.DeserializeAnonymousType(e.Data, new { praiseType = string.Empty, studentTotal = 0, studentName = string.Empty, studentIdList = new List<string>(), praiseCount = 0 });
                        // Each praise notice builds a new PraiseWindow from the praise type,
                        // count, name and student ids.
                        ShowPrasieWindow(d603.praiseType, d603.studentTotal, d603.studentName, d603.studentIdList, d603.praiseCount);
                        break;
                    case "604":
                        // Lesson start: the toolbar is restyled and brought into view, menu item 0
                        // is relabelled, and three capability queries are sent.
                        _isLessonStart = true;
                        //按钮载入边框闪烁
                        DoStartLesson();
                        _isShowing = true;
                        _notifyIcon.ContextMenuStrip.Items[0].Text = "关闭工具栏";
                        WebSocketInstance.GetInstance().Send(JsonHelper.MakeSnatchRedEnvelopesFuctionEnableJson());
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetCanStreamingJson());
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetCanSearchJson());
                        break;
                    case "358":
                        var d358 = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, responseNo = 0, enable = 0 });
                        // btnLive appears only when the reply succeeds with enable 1; message 605
                        // hides it again.
                        if (d358.responseNo == 10000 && d358.enable == 1)
                        {
                            this.Dispatcher.Invoke(() => btnLive.Visibility = Visibility.Visible);
                        }
                        break;
                    case "605":
                        // Lesson end: the buttons are restyled, the cached live data is cleared
                        // and the status reset to -1, the student list model is cleared, the
                        // loading window is closed, the RTC window is ended, and any screen
                        // broadcast is stopped.
                        _isLessonStart = false;
                        //按钮关闭边框闪烁
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            EndLessonButton.Style = this.FindResource("BtnNonStartedLesson") as Style;
                            btnLive.Visibility = Visibility.Collapsed;
                        });
                        ClearLiveData();
                        StudentListViewModel.GetInstance().ClearData();
                        LiveLoadingClose();
                        Dispatcher.Invoke(new Action(() => { GetWindowInstanceWithoutCreate<RtcStudentListWindow>()?.Exit(); }));
                        Dispatcher.Invoke(new Action(() => { CloseSyscScreen(); }));
                        break;
                    case "313":
                        if (response.responseNo == 10000)
                        {
                            this.Dispatcher.Invoke(HideExtendToolGrid);
                        }

                        break;
                    case "315":
                        {
                            // Each entry is copied field by field from its JSON. An empty list
                            // shows the no-students dialog instead of the list window.
                            if (response.responseNo != 10000)
                            {
                                break;
                            }

                            var studentSyncScreenInfos = JsonConvert.DeserializeAnonymousType(e.Data, new { list = new object() }).list.ToString();
                            var studentSyncScreenInfoList = new List<StudentSyncScreenInfo>();
                            foreach (var info in JsonConvert.DeserializeObject<object[]>(studentSyncScreenInfos))
                            {
                                var studentInfo =
                                    JsonConvert.DeserializeAnonymousType(info.ToString(), new { userId = string.Empty, name = string.Empty, nickName = string.Empty, receive = string.Empty, online = string.Empty, replay = string.Empty });
                                var student = new StudentSyncScreenInfo
                                {
                                    userId = studentInfo.userId,
                                    name = studentInfo.name,
                                    nickName = studentInfo.nickName,
                                    receive = studentInfo.receive,
                                    online = studentInfo.online,
                                    replay = studentInfo.replay
                                };
                                studentSyncScreenInfoList.Add(student);
                            }

                            if (studentSyncScreenInfoList.Count > 0)
                            {
                                DoShowSyncStudentList(studentSyncScreenInfoList);
                            }
                            else
                            {
                                DoShowDialog("当前没有学生");
                            }

                            break;
                        }
                    case "609":

                        {
                            var word = JsonConvert.DeserializeAnonymousType(e.Data, new { F_ciyu = string.Empty, F_hanzi = string.Empty, F_info = new object(), F_ciyu_info = new object() });
                            // A hanzi string longer than one character uses the word data with
                            // isCharacter false. A single character uses the character data.
                            if (word.F_hanzi.Length > 1)
                            {
                                ShowHanziData(word.F_ciyu_info, word.F_hanzi, false);
                            }
                            else
                            {
                                ShowHanziData(word.F_info, word.F_hanzi, true);
                            }
                        }
                        break;
                    case "611":
                        // Requests the sync student list from the server.
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetSyncStudentListJson());
                        break;
                    case "610":
                        // The panels are collapsed only when the bar is in view.
                        if (!_isControlHide)
                        {
                            this.Dispatcher.Invoke(HideExtendToolGrid);
                        }
                        break;
                    case "326":
                        {
                            AppEn.Log("_ws responseNo:" + response.responseNo);
                            // Both a 10001 reply and a result other than 1 show the cannot-unlock
                            // message.
                            if (response.responseNo == 10001)
                            {
                                DoShowDialog("当前不可解锁");
                                break;
                            }
                            var d326 = JsonConvert.DeserializeAnonymousType(e.Data, new { result = 0 });
                            if (d326.result == 1)
                            {
                                DoShowDialog("学生平板已解锁");
                            }
                            else
                            {
                                DoShowDialog("当前不可解锁");
                            }
                        }
                        break;
                    case "327":
                        break;
                    case "328":
                        {
                            if (response.responseNo == 10001)
                            {
                                DoShowDialog("获取荣誉榜数据失败");
                                break;
                            }
                            var honorData = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, groupEnable = string.Empty, memberPraiseList = new object(), groupPraiseList = new object() });
                            // When group mode is off, the group list is passed as an empty string.
                            if (honorData.groupEnable.Contains("true"))
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    DoShoHonorList(honorData.memberPraiseList.ToString(), honorData.groupPraiseList.ToString(), honorData.groupEnable);
                                });
                            }
                            else
                            {
                                this.Dispatcher.Invoke(() =>
                                {
                                    DoShoHonorList(honorData.memberPraiseList.ToString(), "", honorData.groupEnable);
                                });
                            }
                        }
                        break;
                    case "616":
                        var d616 = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, coursewareUri = string.Empty, coursewareType = -1, coursewareId = "" });
                        ShowLoading(d616.coursewareUri, d616.coursewareType, d616.coursewareId);
                        break;
                    case "336":
                        if (response.responseNo != 10001)
                        {
                            break;
                        }
                        DoShowDialog("正在答题中，请结束答题后再发送投票");
                        break;
                    case "618":
                        {
                            var d618 = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, ip = string.Empty, type = 0 });
                            // A non-empty IP is stored and starts both the multicast and the
                            // broadcast UDP senders with the given type.
                            if (d618.ip != string.Empty)
                            {
                                _localIp = d618.ip;
                                MulticastSender.GetInstance(d618.ip).StartUdpServer(d618.ip, d618.type);
                                UdpBroadCast.GetInstance(d618.ip).StartUdpServer(d618.ip, d618.type);
                            }
                        }
                        break;
                    case "619":
                        // The senders are stopped only if they were created.
                        if (MulticastSender.GetInstance() != null)
                        {
                            MulticastSender.GetInstance().StopSend();
                        }

                        if (UdpBroadCast.GetInstance() != null)
                        {
                            UdpBroadCast.GetInstance().StopSend();
                        }
                        break;
                    case "620":
                        {
                            var broadCast620 = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, sendData = string.Empty });
                            // Looks up the IP if neither the poll nor a 618 message has set it.
                            // Without an address, nothing is sent.
                            if (string.IsNullOrEmpty(_localIp))
                            {
                                _localIp = LocalIP.GetLocalIpInfo();
                            }
                            if (!string.IsNullOrEmpty(_localIp))
                            {
                                MulticastSender.GetInstance(_localIp).SendOneceMsg(broadCast620.sendData);
                                UdpBroadCast.GetInstance(_localIp).SendOneceMsg(broadCast620.sendData);
                            }
                        }
                        break;
                    case "341":
                        // The feature is enabled only on success with enable 1; this message never
                        // turns it off.
                        if (response.responseNo != 10000)
                        {
                            break;
                        }
                        var d341 = JsonConvert.DeserializeAnonymousType(e.Data, new { enable = 0 });
                        if (d341.enable != 1)
                        {
                            break;
                        }
                        _isSnatchRedEnvelopesFunctionEnable = true;
                        break;
                    case "343":
                        // Any responseNo other than 10001 opens the sync control window.
                        if (response.responseNo == 10001)
                        {
                            DoShowDialog("屏幕发送失败");
                        }
                        else
                        {
                            ShowSyncScreen();
                        }
                        break;
                    case "345":
                        if (response.responseNo != 10001)
                        {
                            break;
                        }
                        DoShowDialog("结束同屏失败，请重试");
                        break;
                    case "346":
                        if (response.responseNo == 10000)
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                // 判断连接未关闭就进行切换黑屏会闪断。
                                DoShowBlackScreen("已发送(练习状态下将无法接收到黑屏)", 1);
                            });
                        }
                        else
                        {
                            DoShowDialog("发送黑屏失败！");
                        }

                        break;
                    case "350":
                        if (response.responseNo != 10000)
                        {
                            break;
                        }
                        this.Dispatcher.Invoke(() =>
                        {
                            DoShowCloseSearchView();
                        });
                        break;
                    case "352":
                        if (response.responseNo == 10000)
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                ShowSyncStudentScreen();
                            });
                        }
                        break;
                    case "628":
                        {
                            var LessonStart628 = JsonConvert.DeserializeAnonymousType(e.Data, new { lessonHistoryId = string.Empty, teacherId = string.Empty });
                            // The id is stored and the live addresses are fetched in the
                            // background without a callback, so a failure shows no dialog and only
                            // closes the loading window. The live-both request is then sent.
                            _lessonhistoryid = LessonStart628.lessonHistoryId;
                            Task.Run(() => { LiveTttpReq(null); });
                            WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveBothStructJson(_lessonhistoryid));
                            break;
                        }
                    case "360":
                        var d360 = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, liveBoth = 0, shareAddr = string.Empty });
                        // Stores the connection status. If a broadcast click was waiting for it,
                        // the broadcast starts now and the flag is cleared.
                        AppEn.IsInternetStatus = d360.liveBoth;
                        _shareAddr = d360.shareAddr;

                        if (isNeedSyncScreen)
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                ShowSyncStudentScreen();
                            });
                            isNeedSyncScreen = false;
                        }

                        break;
                    case "361":
                    case "629":
                        // The selection window opens only if none is open, and its model is filled
                        // from the reply's students.
                        if (response.responseNo == 10001)
                        {
                            break;
                        }
                        var syn361 = JsonConvert.DeserializeAnonymousType(e.Data, new { studentList = new object(), studentIdList = new List<string>() });
                        IDictionary<string, ProjectScreenStudentInfo> stratProjectDic = JsonConvert.DeserializeObject<IDictionary<string, ProjectScreenStudentInfo>>(syn361.studentList.ToString());
                        var strList = stratProjectDic.Values.ToList();
                        Dispatcher.Invoke(new Action(() =>
                        {
                            if (GetWindowInstanceWithoutCreate<StudentSelectPlayerWindow>() == null)
                            {
                                StudentPlayerViewModel.GetInstance().initData(strList);
                                GetWindowInstance<StudentSelectPlayerWindow>().Show();
                            }
                        }));
                        break;
                    case "631":
                        // Ignored while a sync is running or the RTC list window is open.
                        // Otherwise the students' ids and names are sent to the link assistant.
                        if (IsSyncScreenStart || GetWindowInstanceWithoutCreate<RtcStudentListWindow>() != null)
                        {
                            break;
                        }
                        var shareSAction631 = JsonConvert.DeserializeAnonymousType(e.Data, new { studentList = new object(), studentIdList = new List<string>() });
                        IDictionary<string, ProjectScreenStudentInfo> shareScreenStudentDic = JsonConvert.DeserializeObject<IDictionary<string, ProjectScreenStudentInfo>>(shareSAction631.studentList.ToString());
                        var oneStrList = shareScreenStudentDic.Values.ToList();
                        Dispatcher.Invoke(new Action(() =>
                        {
                            StartSync(oneStrList);
                        }));
                        break;
                    case "364":
                        var getOpenInfo = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, allowSearch = 0 });
                        // The search button is shown only when allowSearch is 1.
                        Dispatcher.Invoke((() => { btnSearchOnline.Visibility = getOpenInfo.allowSearch == 1 ? Visibility.Visible : Visibility.Collapsed; }));

                        break;
                    case "623":
                        DoShowEndLessonConfirmDialog("是否结束上课？");
                        break;
                    case "622":
                        {
                            // 教师端tttp拉流打开
                            var reqStart = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, data = string.Empty });
                            // data is itself a JSON string, so it is parsed a second time to get
                            // port, url and teacherName. The port is kept for the ShowLesson
                            // request in SwitchToBravadexEbag.
                            var info = JsonConvert.DeserializeAnonymousType(reqStart.data, new { port = 0, url = string.Empty, teacherName = string.Empty });
                            teacherPort = info.port;
                            if (info.url != null)
                            {
                                List<string> videoList = new List<string>();
                                videoList.Add(info.url);
                                List<string> names = new List<string>();
                                names.Add(info.teacherName);
                                MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(videoList, LinkType.TeacherLive, names, 1)));
                            }
                        }
                        break;
                    case "365":
                        // Code 11503 is reported as a message. Otherwise the reply is parsed
                        // again, and only a responseNo equal to 10000 (read as text) switches to
                        // the relock button.
                        if (response.responseNo == 11503)
                        {
                            DoShowDialog("正在做题，不可解锁");
                        }
                        else
                        {
                            var d365 = JObject.Parse(e.Data);
                            if (d365.Value<string>("responseNo") == "10000")
                            {
                                Dispatcher.Invoke((() =>
                                {
                                    btnRelockInClass.Visibility = Visibility.Visible;
                                    btnUnlockInClass.Visibility = Visibility.Collapsed;
                                    _isLessonUnLock = true;
                                }));
                            }
                        }
                        break;
                    case "366":
                        // The relock reply is applied without checking responseNo.
                        this.Dispatcher.Invoke((() =>
                        {
                            btnRelockInClass.Visibility = Visibility.Collapsed;
                            btnUnlockInClass.Visibility = Visibility.Visible;
                            _isLessonUnLock = false;
                        }));
                        break;
                }
            }
            catch (Exception exception)
            {
                AppEn.Log("_ws error:" + exception);
            }
        }

        #endregion
        /// <summary>
        /// GroupBy keeps first-seen order. For example, three entries sharing UserId r become the
        /// first of them, at the position where r first appeared.
        /// </summary>
        private void StartSync(List<ProjectScreenStudentInfo> oneStrList)
        {
            // One entry a student, so that ids and names stay in line
            var students = oneStrList.GroupBy(o => o.UserId).Select(g => g.First()).ToList();
            List<string> listCode = students.Select(o => o.UserId).ToList().ConvertAll(o => o.ToString());
            List<string> listName = students.Select(o => o.Name).ToList().ConvertAll(o => o.ToString());
            // The ids and names are sent in one start_info with LinkType.RevCastscreen and a scale
            // of 1.
            MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(listCode, LinkType.RevCastscreen, listName, 1)));
        }

        /// <summary>
        /// The confirmation runs on the UI thread, and the finish request is sent only on yes.
        /// </summary>
        private void FinishExercise()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (DialogHelper.ShowConfirmDialog("是否结束当前练习？"))
                {
                    WebSocketInstance.GetInstance().Send(JsonHelper.FinishExerciseAction());
                }
            }));
        }
        private void DoShowSyncStudentList(List<StudentSyncScreenInfo> list)
        {
            this.Dispatcher.Invoke((() =>
            {
                // 结果2，6，1
                if (AppEn.CurrentQuestionType != 1 && AppEn.CurrentQuestionType != 2 &&
                    AppEn.CurrentQuestionType != 6)
                {
                    DoShowDialog("当前类型不支持投屏");
                    return;
                }

                // An open, enabled list is focused, not rebuilt with the new data.
                var window = GetWindowInstanceWithoutCreate<StudentListWindow>();
                if (window == null)
                {
                    window = new StudentListWindow(list);
                    window.Show();
                    AddWindow(window);
                }
                else
                {
                    if (window.IsEnabled)
                    {
                        window.Activate();
                    }
                }
            }));
        }

        /// <summary>
        /// Only a confirmation closes the blackboard, the geometric board and the answer-setting
        /// window and hides both in-class lock buttons. Cancel leaves everything as it was.
        /// </summary>
        private void DoShowEndLessonConfirmDialog(string message)
        {
            this.Dispatcher.Invoke((() =>
            {
                if (DialogHelper.ShowEndLessonConfirmCancel(message))
                {
                    GetWindowInstanceWithoutCreate<BlackboardWindow>()?.Close();
                    var t = _forms.FirstOrDefault(p => (p != null && !p.IsDisposed && !p.Disposing) && p is GeometricBoard);
                    t?.Close();
                    GetWindowInstanceWithoutCreate<SettingAnswerWindow>()?.Close();

                    btnUnlockInClass.Visibility = Visibility.Collapsed;
                    btnRelockInClass.Visibility = Visibility.Collapsed;
                }
            }));
        }

        /// <summary>
        /// An open window is updated in place and shown again.
        /// </summary>
        private void ShowHanziData(object hanziData, string hanzi, bool isCharacter)
        {
            this.Dispatcher.Invoke((() =>
            {
                var window = GetWindowInstanceWithoutCreate<HanziGraphyWpf>();
                if (window != null)
                {
                    window.UpdateCharacter(hanziData, hanzi, isCharacter);
                    window.Show();
                }
                else
                {
                    window = new HanziGraphyWpf(hanziData, hanzi, isCharacter);
                    window.Show();
                    AddWindow(window);
                }
            }));
        }

        /// <summary>
        /// The picked-name list is passed by reference, so any changes the window makes to it are
        /// saved by OnClosed.
        /// </summary>
        private void ShowExtraction(List<StudentInfo> allStudents, List<StudentInfo> olStudents)
        {
            this.Dispatcher.Invoke((() =>
            {
                var window = GetWindowInstanceWithoutCreate<ExtractionWindow>();
                if (window != null)
                {
                    window.Activate();
                }
                else
                {
                    window = new ExtractionWindow(allStudents, olStudents, _currentLessonChoosed);
                    window.Show();
                    AddWindow(window);
                }

                // Opening the pick window closes the answer windows, the reverse of what
                // AnswerButton_Click does.
                GetWindowInstanceWithoutCreate<SetAnswerWindow>()?.Close();
                GetWindowInstanceWithoutCreate<Answer.AnswerWindow>()?.Close();
            }));
        }

        /// <summary>
        /// An open praise window is stopped, and a new one is always created and registered.
        /// </summary>
        private void ShowPrasieWindow(string type, int number, string studentName, List<string> studentIdList, int praiseCount)
        {
            this.Dispatcher.Invoke((() =>
             {
                 var window = GetWindowInstanceWithoutCreate<PraiseWindow>();
                 if (window != null)
                 {
                     window.StopPraise();
                 }
                 window = new PraiseWindow(number, type, studentName, studentIdList, praiseCount);
                 window.Show();
                 AddWindow(window);
             }));
        }

        /// <summary>
        /// Each lesson start resets the end choice to "0" and hides UnLockButton without saving the
        /// value. A bar that is shown but slid out slides back in; otherwise the window is restored
        /// at the right edge.
        /// </summary>
        private void DoStartLesson()
        {
            this.Dispatcher.Invoke((() =>
             {
                 _defFinishClassValue = "0";
                 UpdateControlToolsBar(false);
                 EndLessonButton.Style = this.FindResource("BtnShowEndLessonGrid") as Style;
                 if (_isShowing && _isControlHide)
                 {
                     HorShowWindow();
                 }
                 else
                 {
                     ResumeWindow();
                 }
                 btnUnlockInClass.Visibility = Visibility.Visible;
             }));
        }

        /// <summary>
        /// Shows the sync control window, reusing an open one.
        /// </summary>
        private void ShowSyncScreen()
        {
            this.Dispatcher.Invoke((() =>
            {
                var window = GetWindowInstance<SyncControlWindow>();
                window.Show();
            }));
        }

        /// <summary>
        /// Shows the courseware loading window. An open, enabled one is focused and keeps its
        /// original URL.
        /// </summary>
        private void ShowLoading(string url, int type, string coursewareId)
        {
            this.Dispatcher.Invoke(() =>
            {
                var window = GetWindowInstanceWithoutCreate<Loading>();
                if (window == null)
                {
                    window = new Loading(url, type, coursewareId);
                    window.Show();
                    AddWindow(window);
                }
                else if (window.IsEnabled)
                {
                    window.Activate();
                }
            });
        }

        /// <summary>
        /// Entry point for commands from outside this window. The state is converted with ToString,
        /// so a null state throws. "tools" toggles the bar, "pointer" and "214" toggle the pointer,
        /// and each numeric code calls the same method as its button. Unknown values do nothing. It
        /// touches controls directly, so it must run on the UI thread.
        /// </summary>
        internal void AutoControl(object state)
        {
            var iaction = state.ToString();
            switch (iaction)
            {
                case "tools":
                    {
                        if (_isControlHide)
                        {
                            ResumeWindow();
                            _isShowing = true;
                            _notifyIcon.ContextMenuStrip.Items[0].Text = "关闭工具栏";
                        }
                        else
                        {
                            HideExtendToolGrid();
                        }
                    }
                    break;
                case "pointer":
                    {
                        SwitchPointer();
                    }
                    break;
                case "201":
                    {
                        ShowDrawDesktop();
                    }
                    break;
                case "202":
                    {
                        ShowPraisedPanel();
                    }
                    break;
                case "203":
                    {
                        // The click handlers called here with null arguments do not read them.
                        AnswerButton_Click(null, null);
                    }
                    break;
                case "204":
                    {
                        ScreenShotButton_Click(null, null);
                    }
                    break;
                case "205":
                    {
                        ShowChooseWindow();
                    }
                    break;
                case "206":
                    {
                        ShowGeometricBoard();
                    }
                    break;
                case "207":
                    {
                        DoSwitchWindow();
                    }
                    break;
                case "208":
                    {
                        ShowHonoWindow();
                    }
                    break;
                case "209":
                    {
                        ShowSyncStudentScreen();
                    }
                    break;
                case "210":
                    {
                        ShowBlackBoardWindow();
                    }
                    break;
                case "211":
                    {
                        ShowSpotlightWindow();
                    }
                    break;
                case "212":
                    {
                        ShowCurtainScreen();
                    }
                    break;
                case "213":
                    {
                        ShowTimerWindow();
                    }
                    break;
                case "214":
                    {
                        SwitchPointer();
                    }
                    break;
                case "215":
                    {
                        ShowVoteWindow();
                    }
                    break;
                case "216":
                    {
                        StartSnatchRedEnvelopes();
                    }
                    break;
                case "240":
                    {
                        OnlyEndLesson();
                    }
                    break;
                case "241":
                    {
                        EndLessonAndLock();
                    }
                    break;
                case "242":
                    {
                        EndLessonAndShutDown();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Blocks the caller until DialogHelper.Show returns on the UI thread. Its result is
        /// discarded.
        /// </summary>
        private void DoShowDialog(string message)
        {
            this.Dispatcher.Invoke(() => { return DialogHelper.Show(message); });
        }

        #region 控制课程结束展示框和更多工具展示框收回
        /// <summary>
        /// Touches controls directly, so callers on other threads go through Dispatcher.Invoke, as
        /// the 313 and 610 cases do.
        /// </summary>
        private void HideExtendToolGrid()
        {
            endLessonGrid.Visibility = Visibility.Collapsed;
            moreTool.Visibility = Visibility.Collapsed;
            gridsnatchRedEnvelopes.Visibility = Visibility.Collapsed;
            questionPanel.Visibility = Visibility.Collapsed;
        }
        #endregion

        /// <summary>
        /// Anchors the window to the right edge and centres it vertically in the work area, setting
        /// the same placement both before and after Show. For example, a work area 1040 high with a
        /// 600-high window gives Top 220, and one 1920 wide with an 80-wide window gives Left 1840.
        /// </summary>
        private void ResumeWindow()
        {
            Top = (SystemParameters.WorkArea.Height - this.Height) / 2;
            Left = SystemParameters.WorkArea.Width - this.Width;
            Show();
            Top = (SystemParameters.WorkArea.Height - this.Height) / 2;
            Left = SystemParameters.WorkArea.Width - this.Width;
            HorSButton.Style = (Style)this.FindResource("BtnHide");
            _isShowing = true;
            _isControlHide = false;

            HideExtendToolGrid();
        }

        /// <summary>
        /// Guarded by _isControlHide, so the slide does not restart when the bar is already in
        /// place.
        /// </summary>
        private void HorShowWindow()
        {
            if (_isControlHide)
            {
                _transform.BeginAnimation(TranslateTransform.XProperty, _gridShowAnimation);
                _isControlHide = false;
                HorSButton.Style = (Style)this.FindResource("BtnHide");
            }
        }

        /// <summary>
        /// Besides sliding out, it collapses the panels and re-anchors the window at the right
        /// edge, centred vertically.
        /// </summary>
        private void HorHideWindow()
        {
            if (!_isControlHide)
            {
                _transform.BeginAnimation(TranslateTransform.XProperty, _gridHideAnimation);
                _isControlHide = true;
                HorSButton.Style = (Style)this.FindResource("BtnShow");
                HideExtendToolGrid();
                Top = (SystemParameters.WorkArea.Height - this.Height) / 2;
                Left = SystemParameters.WorkArea.Width - this.Width;
            }
        }


        /// <summary>
        /// The notify icon and screen recorder are released on a pool thread. The pointer, ralsaTor
        /// and nginx end with eBag. The chosen-students list is saved to its file before the base
        /// close runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Task.Run(() =>
            {
                if (_notifyIcon != null)
                {
                    _notifyIcon.Visible = false;
                }
                ScreenUtil.Instance.Release();
            });
            FileHelper.KillPointerPro();
            StartSyncScreenTool.GetInstance().ExitRtspServerPro();
            CloseAllChildrenWindow();
            // The UDP senders are closed only if they were created.
            if (MulticastSender.GetInstance() != null)
            {
                MulticastSender.GetInstance().Close();
            }
            if (UdpBroadCast.GetInstance() != null)
            {
                UdpBroadCast.GetInstance().Close();
            }
            StudentListViewModel.GetInstance().DisposeMessage();
            // Saves the picked-name list so that the next start can read it back.
            ListToTextFile.WriteListToTextFile(_currentLessonChoosed, Configuration.LessonChoosedFile);
            base.OnClosed(e);
        }

        /// <summary>
        /// 关闭所有由容器持有的对象
        /// </summary>
        private void CloseChildrenForms()
        {
            // GeometricBoard is skipped because HideGeometricBlackBoard has just hidden it. Every
            // other live form is closed but remains listed in _forms.
            HideGeometricBlackBoard();

            foreach (var f in _forms)
            {
                if (f != null && !f.IsDisposed)
                {
                    if (f is GeometricBoard)
                    {
                        continue;
                    }

                    f.Close();
                }
            }
        }

        /// <summary>
        /// 关闭所有的子窗口
        /// </summary>
        private void CloseAllChildrenWindow()
        {
            // Iterates over a copy because each Close runs the Closed handler that removes the
            // window from _windows. RTC list windows are ended through Exit instead of Close.
            foreach (var w in _windows.ToArray())
            {
                if (w is RtcStudentListWindow)
                {
                    (w as RtcStudentListWindow).Exit();
                }
                else
                {
                    w.Close();
                }
            }
            // Sent after the windows close, so every full close also sends 368.
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveJson("368"));
        }

        /// <summary>
        /// Maps the short names LB and electron to other process names. When forced, every matching
        /// process is brought forward and marked active. Otherwise it toggles the first process
        /// that has a main window: minimised if _isBrowserActive was set, brought forward if not.
        /// The parameter shadows the browserName field.
        /// </summary>
        private void SwicthToBroswer(string browserName, bool isForceToBrowser)
        {
            try
            {
                if (browserName == "LB")
                {
                    browserName = "Liebao";
                }
                else if (browserName == "electron")
                {
                    browserName = "eBagClass";
                }

                Process[] pro = Process.GetProcessesByName(browserName);
                if (isForceToBrowser)
                {
                    if (pro.Any())
                    {
                        foreach (var p in pro)
                        {
                            SwitchToThisWindow(p.MainWindowHandle, true);
                            _isBrowserActive = true;
                        }
                    }
                }
                else
                {
                    if (pro.Any())
                    {
                        foreach (var p in pro)
                        {
                            if (p.MainWindowHandle == IntPtr.Zero)
                            {
                                continue;
                            }

                            if (_isBrowserActive)
                            {
                                // 最小化
                                _isBrowserActive = false;
                                SendMessage(p.MainWindowHandle, WM_SYSCOMMAND, SC_MINIMIZE, 0);
                            }
                            else
                            {
                                SwitchToThisWindow(p.MainWindowHandle, true);
                                _isBrowserActive = true;
                            }

                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppEn.Log("Switch browser error: " + e);
            }
        }
        /// <summary>
        /// 将BravadexEbag置顶
        /// </summary>
        private void SwitchToBravadexEbag()
        {
            // The show-lesson HTTP request goes to teacherPort from message 622; then every
            // BravadexEbag process is set to the foreground.
            System.Diagnostics.Process[] pro = System.Diagnostics.Process.GetProcessesByName("BravadexEbag");
            // 发送http请求让BravadexEbag显示
            HttpRequest.HttpResponse(SeverUrlHelper.ShowLesson(teacherPort));
            if (pro.Any())
            {
                foreach (var p in pro)
                {
                    SetForegroundWindow(p.MainWindowHandle);
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread. Success needs a lesson id, teacher info, a live address and an
        /// RTC address; the callback then runs and closes the loading window itself. If any piece
        /// is missing, the loading window closes, and a dialog appears only when a callback was
        /// waiting. Cached addresses stay unchanged if the id or teacher lookup fails.
        /// </summary>
        private void LiveTttpReq(Action Callback)
        {
            _lessonhistoryid = HttpRequest.GetLessonhistoryid();
            _teacherinfo = HttpRequest.GetTeacherInfo();

            if (!string.IsNullOrWhiteSpace(_lessonhistoryid) && _teacherinfo != null)
            {
                _liveAddr = HttpRequest.GetLiveAddr(_lessonhistoryid);
                _rtcAddr = HttpRequest.GetRtcAddr(_teacherinfo.F_teacher_id, _lessonhistoryid);

                if (!string.IsNullOrEmpty(_liveAddr) && _rtcAddr != null)
                {
                    Callback?.Invoke();
                    return;
                }
            }

            if (Callback != null)
            {
                DoShowDialog("网路开小差了，请重试");
            }

            LiveLoadingClose();
        }

        /// <summary>
        /// Resets the status to -1, which makes the next broadcast click ask the server for it
        /// again.
        /// </summary>
        private void ClearLiveData()
        {
            _lessonhistoryid = null;
            _teacherinfo = null;
            _liveAddr = null;
            _rtcAddr = null;
            AppEn.IsInternetStatus = -1;
        }
        /// <summary>
        /// 开启直播
        /// </summary>
        private void BtnLive_Click(object sender, RoutedEventArgs e)
        {
            if (!_isLessonStart)
            {
                DoShowDialog("课堂尚未开始");
                return;
            }

            // Ignored when a live session is already open.
            if (AppEn.LiveOpen)
            {
                return;
            }

            StartSyncScreenTool.GetInstance().StartRtspServer("");//提前启动rtsp服务，所有投屏地址为rtsp协议
            // The guide is shown the first time only, because closing it creates the marker file.
            // Topmost is dropped while the guide is open. That click then ends without starting
            // the live, so the teacher clicks again.
            if (!File.Exists(Configuration.StreamingGuidePassedFile))
            {
                LineStreamingHelp lineStreamingHelpWindow = GetWindowInstance<LineStreamingHelp>();
                Topmost = false;
                lineStreamingHelpWindow.Closed += ((o, e1) =>
                {
                    Topmost = true;
                    File.Create(Configuration.StreamingGuidePassedFile);
                });
                lineStreamingHelpWindow.ShowDialog();
                return;
            }
            GetWindowInstanceWithoutCreate<RemoteServer>()?.Close();
            GetWindowInstance<LiveLoading>().Show();

            HideExtendToolGrid();

            // With cached addresses the live starts at once. Otherwise they are fetched on a pool
            // thread, with StartLiveServer as the callback.
            if (!string.IsNullOrEmpty(_liveAddr) && _rtcAddr != null)
            {
                StartLiveServer();
            }
            else
            {
                Task.Run(() => { LiveTttpReq(StartLiveServer); });
            }
        }
        // 特别注意线程安全！
        private void CloseSyscScreen()
        {
            // Sends the live-end and broadcast-stop messages, tells the link assistant to stop
            // pushing, then closes a RemoteServer window if one is open. Because it touches a
            // window, callers use the Dispatcher.
            WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveJson("368"));
            WebSocketInstance.GetInstance().Send(JsonHelper.StopScreenBroadcastAction());
            MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("stop_stream", JsonHelper.getGeneralActionStruct("stop_push")));
            // 先判断窗口是否存在  修复黑屏状态下退出
            GetWindowInstanceWithoutCreate<RemoteServer>()?.Close();
        }

        /// <summary>
        /// 开启直播
        /// </summary>
        private void StartLiveServer()
        {
            // Everything runs on the UI thread, because this may be called from the pool thread in
            // LiveTttpReq. If the status is still -1, the live-both query is sent first. The RTC
            // window opens only if the link assistant accepts the OnlyLive start_info.
            Dispatcher.Invoke((() =>
            {
                linkUrlList.Clear();

                if (AppEn.IsInternetStatus == -1)
                {
                    WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveBothStructJson(_lessonhistoryid));
                }

                linkUrlList.Add(_liveAddr);
                bool res = MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(linkUrlList, LinkType.OnlyLive, null, scale)));
                if (res)
                {
                    RtcShareControlModel.GetInstance().InitParams();
                    // On Loaded the window hides the four broadcast-related buttons and sets
                    // LiveOpen. On Closed it releases RTC, sends 354 and 368 if a stream had
                    // started, and restores the buttons and LiveOpen. A failed StartRtc closes the
                    // window, which runs that Closed handler.
                    RtcStudentListWindow rtcStudentListWindow = new RtcStudentListWindow(this.Top, GetDiscussionUrl(), false);
                    rtcStudentListWindow.Loaded += ((o, e) =>
                    {
                        btnScreenBroadcast.Visibility = Visibility.Collapsed;
                        btnShareScreen.Visibility = Visibility.Collapsed;
                        btnSendBlackScreen.Visibility = Visibility.Collapsed;
                        btnSyncStudentScreen.Visibility = Visibility.Collapsed;
                        AppEn.LiveOpen = true;
                    });
                    rtcStudentListWindow.Closed += ((o, e) =>
                    {
                        RtcShareControlModel.GetInstance().CloseTeacherWindow();
                        RtcShareControlModel.GetInstance().CloseStudentWindow();
                        RtcShareControlModel.GetInstance().ReleaseAliSdk();
                        if (_isStartLiveStream)
                        {
                            WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveJson("354"));
                            WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveJson("368"));
                            _isStartLiveStream = !_isStartLiveStream;
                        }
                        btnScreenBroadcast.Visibility = Visibility.Visible;
                        btnShareScreen.Visibility = Visibility.Visible;
                        btnSendBlackScreen.Visibility = Visibility.Visible;
                        btnSyncStudentScreen.Visibility = Visibility.Visible;
                        AppEn.LiveOpen = false;
                    });
                    rtcStudentListWindow.Show();
                    AddWindow(rtcStudentListWindow);
                    RtcAuthInfo rtcAuthInfo = JsonConvert.DeserializeObject<RtcAuthInfo>(_rtcAddr.ToString());
                    var initRes = RtcShareControlModel.GetInstance().StartRtc(rtcAuthInfo);
                    if (!initRes)
                    {
                        rtcStudentListWindow.Close();
                    }
                }

                // Runs whether or not the start succeeded.
                LiveLoadingClose();
            }));
        }

        /// <summary>
        /// Appends parentId, teacherId and teacherName as a query to DiscussionUrl, giving for
        /// example url?parentId=H&amp;teacherId=T&amp;teacherName=N. It needs _teacherinfo to be
        /// set.
        /// </summary>
        private string GetDiscussionUrl()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(Configuration.DiscussionUrl);
            stringBuilder.Append("?");
            stringBuilder.Append($"{"parentId"}={this._lessonhistoryid}");
            stringBuilder.Append("&");
            stringBuilder.Append($"{"teacherId"}={this._teacherinfo.F_teacher_id}");
            stringBuilder.Append("&");
            stringBuilder.Append($"{"teacherName"}={this._teacherinfo.F_teacher_name}");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Can be called from any thread, because the close goes through the Dispatcher.
        /// </summary>
        private void LiveLoadingClose()
        {
            Dispatcher.Invoke(() => { GetWindowInstanceWithoutCreate<LiveLoading>()?.Close(); });
        }

        /// <summary>
        /// Handles messages from the UDP link listener and MessageHelper on their own threads. A
        /// line_stream message carries a nested action: 353 reports the live start and marks
        /// Linking, 354 reports the stop, 801 and 802 open or close the teacher window, 804 ends
        /// the RTC list on the UI thread, and 367 fetches a share address. A player_one_event
        /// praises one student or ends that student's projection.
        /// </summary>
        private void EbagCallback(string data)
        {
            var protocols = JsonConvert.DeserializeAnonymousType(data, new { action = "", value = new object() });
            if (protocols.action.Equals("line_stream"))
            {
                //  特别注意！只要对方挂断了 本地就要停掉推流服务！ 检测到 RTC对方挂断时 要通知测量关闭推流

                var lineStreamProtocol = JsonConvert.DeserializeAnonymousType(protocols.value.ToString(), new { action = "" });
                System.Console.WriteLine(lineStreamProtocol.action);
                switch (lineStreamProtocol.action)
                {
                    case "353":
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetStartLiveJson(_lessonhistoryid));
                        StudentDataViewModel.StreamingState = StramingState.Linking;
                        _isStartLiveStream = true;
                        break;
                    case "354":
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveJson("354"));
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveJson("368"));
                        StudentDataViewModel.StreamingState = StramingState.Unlink;
                        _isStartLiveStream = false;
                        break;
                    case "801":
                        RtcShareControlModel.GetInstance().OpenTeacherWindow();
                        break;
                    case "802":
                        RtcShareControlModel.GetInstance().CloseTeacherWindow();
                        break;
                    case "804":
                        Dispatcher.Invoke(new Action(() => { ExitRtcListWindow(); }));
                        break;
                    case "367":

                        var shareLive = HttpRequest.GetShareLiveAddr();
                        // An empty share address does nothing. Otherwise the shared window is
                        // opened if absent, and 367 is reported.
                        if (shareLive.Length > 0)
                        {
                            Dispatcher.Invoke(new Action(() =>
                            {
                                var liveSharedWindow = GetWindowInstanceWithoutCreate<LiveSharedWindow>();
                                if (liveSharedWindow == null)
                                {
                                    liveSharedWindow = new LiveSharedWindow(shareLive);
                                    liveSharedWindow.Show();
                                    AddWindow(liveSharedWindow);
                                }
                            }));
                            WebSocketInstance.GetInstance().Send(JsonHelper.GetLiveJson("367"));
                        }
                        break;
                }
            }
            else if (protocols.action.Equals("player_one_event"))
            {
                var playerEvent = JsonConvert.DeserializeObject<PlayerStruct>(protocols.value.ToString());
                switch (playerEvent.action)
                {
                    case "Praise":
                        {
                            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("0", playerEvent.studentId));
                        }
                        break;
                    case "CloseSync":
                        {
                            WebSocketInstance.GetInstance().Send(JsonHelper.getPlayerStudentActionString("363", playerEvent.studentId));
                        }
                        break;
                }
            }
        }

        private void ExitRtcListWindow()
        {
            GetWindowInstanceWithoutCreate<RtcStudentListWindow>()?.Exit();
        }

        /// <summary>
        /// Each click opens a new window on the address from the 360 reply.
        /// </summary>
        private void BtnLiveShared_Click(object sender, RoutedEventArgs e)
        {
            LiveSharedWindow liveShowWindow = new LiveSharedWindow(_shareAddr);
            liveShowWindow.Show();
            AddWindow(liveShowWindow);
        }


        /// <summary>
        /// The live button stays hidden while a sync is running, whatever status is passed.
        /// </summary>
        public void setLiveBtnVisible(bool status)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                var remoteserver = GetWindowInstanceWithoutCreate<RemoteServer>()?.DataContext;
                if (_isSyncScreenStart)
                {
                    btnLive.Visibility = Visibility.Collapsed;
                }
                else
                {
                    btnLive.Visibility = status ? Visibility.Visible : Visibility.Collapsed;
                }
            }));
        }
        // 同线程安全！
        private void StartSyncScreen()
        {
            // A sync start hides the live button and shows the stop style; StopSyncScreen reverses
            // both.
            Dispatcher.Invoke(new Action(() =>
            {
                setLiveBtnVisible(false);
                btnScreenBroadcast.Style = (Style)this.FindResource("BtnStopSyncScr");
            }));
        }
        // 同线程安全！
        private void StopSyncScreen()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                setLiveBtnVisible(true);
                btnScreenBroadcast.Style = (Style)this.FindResource("BtnSyncScr");
            }));
        }
        /// <summary>
        /// Starts a broadcast when none is running and stops it otherwise. Status 1 needs the live
        /// and RTC addresses, which are fetched first if missing while a loading window is shown.
        /// Any other status starts straight away.
        /// </summary>
        private void ShowSyncStudentScreen()
        {
            if (!_isSyncScreenStart)
            {
                if (AppEn.IsInternetStatus == 1)
                {
                    LiveLoading liveLoadingWindow = new LiveLoading(true);
                    liveLoadingWindow.Show();
                    AddWindow(liveLoadingWindow);
                    if (string.IsNullOrEmpty(_liveAddr) || _rtcAddr == null)
                    {
                        Task.Run(() => { LiveTttpReq(StartSyncStudentScreen); });
                    }
                    else
                    {
                        StartSyncStudentScreen();
                    }
                }
                else
                {
                    StartSyncStudentScreen();
                }
            }
            else
            {
                //stop
                StudentDataViewModel.StreamingState = StramingState.Unlink;
                // Stopping unlinks streaming, ends the RTC list and sends the stop messages on a
                // pool thread. The push is left running if RemoteServer screen sharing is on.
                GetWindowInstanceWithoutCreate<RtcStudentListWindow>()?.Exit();

                Task.Run((() =>
                {
                    WebSocketInstance.GetInstance().Send(JsonHelper.StopScreenBroadcastAction());
                    if (!StartSyncScreenTool.GetInstance().RemoteServerOn)
                    {
                        MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("stop_stream", JsonHelper.getGeneralActionStruct("stop_push")));
                    }
                }));
            }
        }

        private void InClickInterval()
        {
            isInterval = true;
            ClickIntervalTimer.Enabled = true;
        }
        /// <summary>
        /// Starts nginx and builds an rtmp URL on the local IP, port 1935, path /hls/stream. With
        /// status 1, the broadcast is reported only if ShowRtcListWindow opens a new RTC window; if
        /// one is already open, nothing is sent. Any other status starts a plain broadcast and
        /// reports it without a lesson id. The loading window closes in every case.
        /// </summary>
        private void StartSyncStudentScreen()
        {
            StartSyncScreenTool.GetInstance().StartNginxProcess();
            Dispatcher.Invoke((() =>
            {
                string url = "rtmp://" + _localIp + ":1935/hls/stream";
                linkUrlList.Clear();
                linkUrlList.Add(url);
                if (AppEn.IsInternetStatus == 1 && ShowRtcListWindow())
                {
                    Task.Run(() =>
                    {
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetScreenBroadcastAction(url, _lessonhistoryid));
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220002"));
                    });

                }
                else if (AppEn.IsInternetStatus != 1)
                {
                    Task.Run(() =>
                    {
                        MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(linkUrlList, LinkType.OnlyBroadCast, null, scale)));
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetScreenBroadcastAction(url, null));
                        WebSocketInstance.GetInstance().Send(JsonHelper.GetLessonRecordingJson("220002"));
                    });
                }
                GetWindowInstanceWithoutCreate<LiveLoading>()?.Close();
            }));
        }

        /// <summary>
        /// Appends the live address after the local stream URL, so the list becomes [rtmp URL, live
        /// address] for BothLive. Returns true after creating the window, even if StartRtc then
        /// fails and closes it. Returns false if a window was already open, although the address is
        /// still appended.
        /// </summary>
        private bool ShowRtcListWindow()
        {
            linkUrlList.Add(_liveAddr);

            if (GetWindowInstanceWithoutCreate<RtcStudentListWindow>() == null)
            {
                MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(linkUrlList, LinkType.BothLive, null, scale)));
                StudentDataViewModel.StreamingState = StramingState.Linking;
                RtcShareControlModel.GetInstance().InitParams();
                RtcStudentListWindow rtcStudentListWindow = new RtcStudentListWindow(this.Top, GetDiscussionUrl(), true);
                rtcStudentListWindow.Loaded += ((o, e) =>
                {
                    btnLiveShared.Visibility = Visibility.Visible;
                });
                rtcStudentListWindow.Closed += ((o, e) =>
                {
                    RtcShareControlModel.GetInstance().CloseTeacherWindow();
                    RtcShareControlModel.GetInstance().CloseStudentWindow();
                    RtcShareControlModel.GetInstance().ReleaseAliSdk();
                    btnLiveShared.Visibility = Visibility.Collapsed;
                });
                rtcStudentListWindow.Show();
                AddWindow(rtcStudentListWindow);
                RtcAuthInfo rtcAuthInfo = JsonConvert.DeserializeObject<RtcAuthInfo>(_rtcAddr.ToString());
                var initRes = RtcShareControlModel.GetInstance().StartRtc(rtcAuthInfo);
                if (!initRes)
                {
                    rtcStudentListWindow.Close();
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Recomputes scale the same way InitPadMode does. Only during a sync is anything sent:
        /// stop_push, then start_info with the current linkUrlList, the new scale, and link type 3
        /// for status 1 or 1 otherwise, cast to LinkType.
        /// </summary>
        private void StartRtmpServer()
        {
            Size size = eBagShare.Configuration.getScreenResolutionRect();
            switch (padModel)
            {
                case "T100":
                    scale = 1920 / size.Width;
                    break;
                case "T90":
                    scale = 1280 / size.Width;
                    break;
                case "T80":
                    scale = 1024 / size.Width;
                    break;
                case "T70":
                    scale = 768 / size.Width;
                    break;
                default:
                    break;
            }
            if (scale > 1)
            {
                scale = 1;
            }
            int type = AppEn.IsInternetStatus == 1 ? 3 : 1;
            if (_isSyncScreenStart)
            {
                MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("stop_stream", JsonHelper.getGeneralActionStruct("stop_push")));
                MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(linkUrlList, (LinkType)type, null, scale)));
            }

        }
    }
}
