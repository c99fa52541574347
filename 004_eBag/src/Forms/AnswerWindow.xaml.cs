/*
 * Runs one quick-answer round: a small window centred horizontally at the bottom of the work area
 * sends a start command over the shared WebSocket and then shows whichever student is reported. On
 * Loaded it arms a 500 ms one-shot timer that sends the start command with the answer count and
 * sets AppEn.InAnswerStatus. It also subscribes to socket messages and switches on their action
 * code. A StudentInfoWindow is created for the first result and reused for later ones. Closing
 * that window closes this one, and closing this one unsubscribes, sends the stop command and
 * clears AppEn.InAnswerStatus.
 */
using System;
using System.Windows;
using System.Web;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using eBag.Dialog;
using System.Windows.Threading;
using System.Media;
using eBagShare;
using Newtonsoft.Json;
using eBag.Sockets;
using eBag.Properties;
using eBag.Helper;
using eBag.Services;
using eBag.Http;

namespace eBag.Forms
{
    /// <summary>
    /// AnswerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AnswerWindow : Window
    {
        double x1 = SystemParameters.PrimaryScreenWidth;//得到屏幕宽度

        double y1 = SystemParameters.WorkArea.Height;//得到屏幕工作区域高度
        int _second = 2;
        System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer _delateTimer = new System.Windows.Forms.Timer();
        private int _answerPeopleCount = 1;
        private StudentInfoWindow _studentInfoWindow;
        public AnswerWindow()
        {
            InitializeComponent();
            // Width and Height come from the XAML, so this must follow InitializeComponent; e.g.
            // screen width 1920 and window width 400 give Left = 760, and Top puts the bottom edge
            // on the bottom of the work area.
            this.Left = (x1 - this.Width) / 2;
            this.Top = y1 - this.Height;

        }
        public AnswerWindow(int answerPeopleCount)
            : this()
        {
            // Chaining to this() keeps the positioning; the count is later sent in the start
            // command and passed to StudentInfoWindow, and stays 1 for the parameterless
            // constructor.
            _answerPeopleCount = answerPeopleCount;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Handlers are attached in Loaded, so they are wired only once the window is actually
            // shown.
            this.Loaded += new RoutedEventHandler(AnswerWindow_Loaded);
        }

        void AnswerWindow_Loaded(object sender, RoutedEventArgs e)
        {

            // The start command is delayed 500 ms after Loaded; the tick disables the timer, so it
            // fires once, and as a Windows Forms timer it ticks on the UI thread.
            _delateTimer.Enabled = true;
            _delateTimer.Interval = 500;
            _delateTimer.Tick += _delateTimer_Tick;
            btnCancel.Click += BtnCancel_Click;
            btnMiniSize.Click += BtnMiniSize_Click;
            Container.MouseMove += Container_MouseMove;
            Closed += AnswerWindow_Closed;

            // The socket is a shared instance, so this subscription must be removed in
            // AnswerWindow_Closed or it would keep calling into a closed window.
            WebSocketInstance.GetInstance().OnMessage += AnswerWindow_OnMessage;

        }

        private void BtnMiniSize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        void _delateTimer_Tick(object sender, EventArgs e)
        {
            SendQickAnwser();
            _delateTimer.Enabled = false;
        }

        void AnswerWindow_Closed(object sender, EventArgs e)
        {
            // Unsubscribing comes before sending the stop command, so any reply to it is no longer
            // handled here.
            WebSocketInstance.GetInstance().OnMessage -= AnswerWindow_OnMessage;
            WebSocketInstance.GetInstance().Send(JsonHelper.SendStopQuickAnswerCommand());
            AppEn.InAnswerStatus = false;
        }

        void Container_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        void AnswerWindow_OnMessage(object sender, WebSocketSharp.MessageEventArgs e)
        {
            // The first pass reads only action and responseNo; fields missing from the JSON stay
            // at their defaults (empty string, 0).
            var baseInfo = JsonConvert.DeserializeAnonymousType(e.Data,
                                           new
                                           {
                                               action = string.Empty,
                                               responseNo = 0,
                                           });
            switch (baseInfo.action)
            {
                case "601":
                    _timer.Enabled = false;
                    // Only for action 601 is the message parsed a second time for the student
                    // fields; photo is read but not passed on.
                    var answerInfo = JsonConvert.DeserializeAnonymousType(e.Data,
                                                    new
                                                    {
                                                        name = string.Empty,
                                                        nickName = string.Empty,
                                                        photo = string.Empty,
                                                        userId = string.Empty
                                                    });
                    // The socket raises OnMessage off the UI thread, so window work goes through
                    // Dispatcher.Invoke, which blocks the socket callback until ShowAnswerStudent
                    // returns.
                    this.Dispatcher.Invoke(new ShowAnswer(ShowAnswerStudent), answerInfo.name, answerInfo.nickName, answerInfo.userId);
                    break;
                case "306":
                    // For action 306, response 11502 shows the not-started dialog and 10000 calls
                    // SetNotifyText; any other code shows a message box directly from the socket
                    // callback.
                    if (baseInfo.responseNo == 11502)
                    {
                        this.Dispatcher.Invoke(new ShowLessonNotStart(ShowLessonNotStartNotify));
                    }
                    else if (baseInfo.responseNo == 10000)
                    {
                        this.Dispatcher.Invoke(new StartNotify(SetNotifyText));
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("发起抢答失败，请稍后重试。");
                    }
                    break;
                case "311":
                    // For action 311 with response 10000 the window is only hidden, not closed, so
                    // its socket subscription stays active.
                    if (baseInfo.responseNo == 10000)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            this.Hide();
                        }));
                    }
                    break;
                default:
                    break;
            }
        }
        private void ShowLessonNotStartNotify()
        {
            this.btnCancel.Visibility = Visibility.Hidden;
            DialogWindow dialog = new DialogWindow("当前未上课，不能抢答");
            // ShowDialog blocks until the dialog is dismissed; Close then runs
            // AnswerWindow_Closed, which sends the stop command.
            dialog.ShowDialog();
            this.Close();
        }
        private void SetNotifyText()
        {
        }
        delegate void ShowAnswer(string name, string nickName, string id);
        delegate void ShowLessonNotStart();
        delegate void StartNotify();

        /// <summary>
        /// 显示抢答学生信息
        /// </summary>
        /// <param name="name">学生姓名</param>
        /// <param name="nickName">学生昵称</param>
        /// <param name="id"></param>
        private void ShowAnswerStudent(string name, string nickName, string id)
        {
            // The first result hides this window and creates the student window; later results
            // reuse it. SetInfo follows Show in both branches.
            if (_studentInfoWindow == null)
            {
                _studentInfoWindow = new StudentInfoWindow(_answerPeopleCount);
                _studentInfoWindow.Closed += _studentInfoWindow_Closed;
                this.Hide();
                _studentInfoWindow.Show();
                _studentInfoWindow.SetInfo(name, nickName, id);
            }
            else
            {
                _studentInfoWindow.Activate();
                _studentInfoWindow.Show();
                _studentInfoWindow.SetInfo(name, nickName, id);
            }
        }

        /// <summary>
        /// Does nothing when no student has been shown yet.
        /// </summary>
        public void MaxSize()
        {
            if (_studentInfoWindow != null)
                _studentInfoWindow.MaxSize();
        }

        void _studentInfoWindow_Closed(object sender, EventArgs e)
        {
            // The field is cleared before closing, so the closing sequence does not reach the old
            // StudentInfoWindow through it.
            _studentInfoWindow = null;
            CloseWindow();
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }
        private void HideWindow()
        {
            this.Hide();
        }
        private void CloseWindow()
        {
            this.Close();
        }
        private void _timer_Tick(object sender, EventArgs e)
        {


        }
        private void _answerWaitingForm_Closed(object sender, EventArgs e)
        {
            CloseWindow();
        }
        private void SendQickAnwser()
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.StartQAnswer(_answerPeopleCount.ToString()));
            AppEn.InAnswerStatus = true;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Closes the student window as well, so it does not outlive this one.
            if (_studentInfoWindow != null)
                _studentInfoWindow.Close();
        }
    }
}
