/*
 * Shows an animated praise or criticism card for one or more students with a signed score, then
 * closes itself. The constructor stores the arguments and, through InitPraiseText, picks the sign
 * and margins. On Loaded the name or student count is written and SetPraiseType sets the label and
 * background and starts a 10 ms timer. Each tick slides and fades the text in over ticks 1 to 25;
 * at tick 90 StopPraise closes the window, and a mouse press closes it earlier.
 */
using System;
using System.Collections.Generic;
using eBag.Dialog;
using eBag.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Timers;
using System.Media;
using eBagShare;
using eBag.Helper;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace eBag.Forms
{
    /// <summary>
    /// 学生表扬界面
    /// </summary>
    public partial class PraiseWindow : Window
    {
        private delegate void CloseWindow();

        System.Windows.Forms.Timer _timer;

        /// <summary>
        /// _frame drives the slide-in animation and _second the auto-close, both counted in timer
        /// ticks.
        /// </summary>
        int _frame;
        int _second;

        string _studentName;
        List<string> _studentIdList;
        int _praiseCount;
        int _number = 1;

        public PraiseWindow()
        {
            InitializeComponent();
        }
        public PraiseWindow(int number, string type, string studentName, List<string> studentIdList, int praiseCount)
            : this()
        {
            _number = number;
            _praiseType = type;
            _studentName = studentName;
            _praiseCount = praiseCount;
            _studentIdList = studentIdList;

            // Runs in the constructor before Loaded, so praiseText and the margins are ready when
            // SetPraiseType and the timer use them.
            InitPraiseText();

            this.Loaded += new RoutedEventHandler(PraiseWindow_Loaded);

        }
        string _praiseType = "0";
        private void InitPraiseText()
        {
            switch (_praiseType)
            {
                // Types 0 to 4 show "+N"; any other type shows "-N" and raises the text, e.g. type
                // "12" with count 2 gives "-2", prisebottom 24 and a count bottom margin of 120
                // instead of 96.
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                    praiseText = string.Format("+{0}", _praiseCount);
                    break;
                default:
                    praiseText = string.Format("-{0}", _praiseCount);
                    prisebottom = 24;
                    countThickness.Bottom = 120;
                    break;
            }
        }

        void PraiseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var studentNumber = "";
            // Takes the text after the third '-' of a single id, e.g. "a-b-c-17" gives "17".
            if (_studentIdList.Count == 1)
            {
                var id = _studentIdList[0];
                int index = id.IndexOf('-');
                int nextindex = id.IndexOf('-', index + 1);
                int lastindex = id.IndexOf('-', nextindex + 1);
                studentNumber = id.Substring(lastindex + 1);
            }

            // A count below 1 closes at once, 1 shows the student name, and larger counts show the
            // number of students.
            if (_number < 1)
            {
                this.Close();
            }
            else if (_number == 1)
            {
                StudentNameOrNumber.Text = _studentName;
            }
            else
            {
                StudentNameOrNumber.Text = string.Format("{0}个学生", _number);
            }
            SetPraiseType(_praiseType);
        }

        private async void updateProfilePhoto(string fileUrl)
        {
            System.Net.HttpWebResponse response = null;
            try
            {
                await Task.Run(() =>
                {
                    // The request runs on a thread pool thread with a 5 s timeout; the response is
                    // captured so the finally block can close it.
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(fileUrl);
                    request.Timeout = 5 * 1000;
                    response = (System.Net.HttpWebResponse)request.GetResponse();
                    if (response != null)
                        return true;
                    return false;

                });
            }
            catch (System.Net.WebException ex)
            {
                // Only WebException is caught and written to the console.
                Console.WriteLine("Student Avatar error:" + ex);
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Both counters rise before the check, so the animation covers frames 1 to 25: frame 1
            // gives Left 130 and opacity 0.04, frame 25 gives Left 226, name bottom 75 +
            // prisebottom and opacity 1.0.
            _frame++;
            _second++;
            if (_frame >= 00 && _frame <= 25)
            {
                countThickness.Left = _frame * 4 + 126;
                nameThickness.Bottom = _frame * 3 + prisebottom;
                double opacity = _frame * 4.0 / 100;
                // Thickness is a struct, so the edited copies must be assigned back to Margin for
                // the change to show.
                StudentNameOrNumber.Margin = nameThickness;
                StudentPraiseContent.Margin = countThickness;
                StudentNameOrNumber.Opacity = opacity;
                StudentPraiseContent.Opacity = opacity;

            }
            // At the nominal 10 ms interval, 90 ticks is about 0.9 s, though Windows Forms timers
            // usually tick more slowly than that.
            if (_second >= 9 * 10)
            {
                StopPraise();
            }
        }
        /// <summary>
        /// 停止喝彩
        /// </summary>
        public void StopPraise()
        {
            if (_timer != null)
            {
                // Disabling the timer first stops further ticks from running against the closing
                // window.
                _timer.Enabled = false;
            }
            this.Close();
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void StopSound()
        {
            this.Close();
        }
        /// <summary>
        /// 播放声音线程
        /// </summary>
        private void PlaySound()
        {
            try
            {
                Action action = (() =>
                {
                    return;
                });
                action.BeginInvoke(null, null);
            }
            catch (Exception ex)
            {
                AppEn.Log("play sound error:" + ex);
            }
        }
        //这里设置表扬的类型
        private void SetPraiseType(string type)
        {
            // The switch reads the _praiseType field; types 11 to 14 also swap in the BgPriseLack
            // background resource, and unlisted types keep the XAML text and image.
            switch (_praiseType)
            {
                case "0":
                    StudentPraise.Text = "回答很棒";
                    break;
                case "1":
                    StudentPraise.Text = "积极主动";
                    break;
                case "2":
                    StudentPraise.Text = "团队合作";
                    break;
                case "3":
                    StudentPraise.Text = "认真思考";
                    break;
                case "4":
                    StudentPraise.Text = "专心听讲";
                    break;
                case "11":
                    BackgroundImage.Source = (ImageSource)this.FindResource("BgPriseLack");
                    StudentPraise.Text = "表现欠缺";
                    break;
                case "12":
                    BackgroundImage.Source = (ImageSource)this.FindResource("BgPriseLack");
                    StudentPraise.Text = "粗心大意";
                    break;
                case "13":
                    BackgroundImage.Source = (ImageSource)this.FindResource("BgPriseLack");
                    StudentPraise.Text = "走神分心";
                    break;
                case "14":
                    BackgroundImage.Source = (ImageSource)this.FindResource("BgPriseLack");
                    StudentPraise.Text = "不够努力";
                    break;

            }

            StudentPraiseContent.Text = praiseText;
           
            // The null check keeps a second call from creating another timer and doubling the
            // animation speed.
            if (_timer == null)
            {
                _timer = new System.Windows.Forms.Timer();
                _timer.Enabled = true;
                _timer.Interval = 10;
                _timer.Tick += _timer_Tick;
            }
        }
        private void _timer_Tick_Close(object sender, EventArgs e)
        {

            StopPraise();
        }
        // 在鼠标按键被按下时发生
        private void MouseDownClick(object sender, MouseButtonEventArgs e)
        {
            StopPraise();
        }
        int prisebottom;
        string praiseText;
        /// <summary>
        /// These margins are edited in place by InitPraiseText and the timer, then copied onto the
        /// text blocks.
        /// </summary>
        Thickness countThickness = new Thickness(0, 0, 0, 96);
        Thickness nameThickness = new Thickness(20, 0, 0, 0);
    }
}
