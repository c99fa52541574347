/*
 * Runs a draggable, zoomable timer window with two modes, count-up and countdown, which share one
 * start button and one reset button. Each mode has its own one-second DispatcherTimer, and each
 * tick asks a ProcessCount object, hooked in through the CountUp or CountDown event, whether to
 * keep going before redrawing the digits. The countdown length is set with four digit spinners and
 * turned into seconds, which the start button hands to a new ProcessCount. In its last ten seconds
 * the countdown is restyled in red, and a three-second sound is played so that it ends with the
 * count, resuming from the right offset after a pause. The timers and the media player are created
 * in Loaded, so the handlers that use them depend on the window having loaded first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using eBag.Extensions;

namespace eBag.TimerTool
{
    /// <summary>
    /// TimerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TimerWindow : Window
    {
        /// <summary>
        /// Selects the mode that btnStart and btnReset act on, and decides which mode's labels are
        /// shown on the shared start button.
        /// </summary>
        private bool isCountdown = true;
        private DispatcherTimer timerCountUp;
        private DispatcherTimer timerCountdown;
        /// <summary>
        /// A new ProcessCount is made on each start or resume, seeded with the saved seconds, and
        /// its method is added to the matching event.
        /// </summary>
        private ProcessCount processCountUp;
        private ProcessCount processCountdown;
        /// <summary>
        /// Starts true and is flipped by btnZoom_Click, which uses it to choose between enlarging
        /// and shrinking in AutoResize.
        /// </summary>
        private bool isZoomedUp = true;        //判断是否已经放大该窗体
        #region CountUp use
        /// <summary>
        /// Seconds counted up so far, saved on pause and used to seed the next ProcessCount so
        /// counting resumes instead of restarting.
        /// </summary>
        private int countUpCurrentSecond = 0;      //当前时间剩余秒数
        private bool isCountUpStartStyle = true;   //越界控制开始图标，"开始"或者"暂停"
        #endregion
        #region Countdown use
        /// <summary>
        /// Defaults to 30, matching the digits 0 0 3 0 that countdownReset writes; a value of 0
        /// stops the start button from doing anything.
        /// </summary>
        private int countdownCurrentSecond = 30;   //计时器当前剩余秒数,其值受4个数字（分、秒）影响
        private bool isCountdownStartStyle = true; //控制开始按钮的Content 初设为"开始"
        /// <summary>
        /// Opened once in Loaded and reused, so a pause keeps its playback position for the next
        /// resume.
        /// </summary>
        private MediaPlayer mediaPlayer;
        private int playState = 2;//播放状态 0启动中，1暂停中，2停止中
        /// <summary>
        /// True from the moment a countdown starts until countdownReset, and used when switching
        /// back to countdown mode to choose between the running display and the digit setter.
        /// </summary>
        private bool isCountDowning = false;
        #endregion

        //构造函数
        public TimerWindow()
        {
            InitializeComponent();

            this.Loaded += TimerWindow_Loaded;
            this.MouseMove += TimerWindow_MouseMove;
            this.Closed += TimerWindow_Closed;

            //调用扩展方法，调整其宽高以及位置
            this.AutoResizeAndCenter();

            // The window opens in countdown mode, so the count-up panel starts hidden.
            gridCountUp.Visibility = Visibility.Collapsed;
        }

        //加载计时器主界面
        private void TimerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            timerCountUp = new DispatcherTimer();
            // 10,000,000 ticks of 100 ns is one second, so each Tick advances the display by one
            // second.
            timerCountUp.Interval = new TimeSpan(10000000);
            timerCountUp.Tick += timerCountUp_Tick;

            timerCountdown = new DispatcherTimer();
            timerCountdown.Interval = new TimeSpan(10000000);
            timerCountdown.Tick += timerCountdown_Tick;

            mediaPlayer = new MediaPlayer();
            // The path is built from the configured sound folder plus the file name; the file is
            // only opened here, and nothing plays until the last seconds of a countdown.
            mediaPlayer.Open(new Uri(eBagShare.Configuration.StrokeSoundPath + "last_three_second.mp3", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Width and height are scaled by 0.6 in opposite directions, so a shrink followed by an
        /// enlarge returns the original size, for example 600 to 360 and back to 600. The shrunken
        /// window is placed at the same fraction of any screen: 1462 and 705 on 1920 by 1080, or
        /// 2924 and 1410 on 3840 by 2160.
        /// </summary>
        private void AutoResize(bool isCenter)
        {
            //获取当前设备分辨率
            System.Windows.Size screenResolution = eBagShare.Configuration.getScreenResolutionRect();
            //判断是否确定居中，如果是(true)，widdth和height放大，left和top计算在居中的位置
            if (isCenter)
            {
                this.Width /= 0.6;
                this.Height /= 0.6;

                this.Left = (screenResolution.Width - this.Width) / 2;
                this.Top = (screenResolution.Height - this.Height) / 2;
            }
            else//否则，即放回原大，并重置位置
            {
                this.Width *= 0.6;
                this.Height *= 0.6;

                this.Left = screenResolution.Width * 1462 / 1920;
                this.Top = screenResolution.Height * 705 / 1080;
            }
        }
        //关闭计时器窗口
        private void TimerWindow_Closed(object sender, EventArgs e)
        {
            // Both timers are stopped so that no tick runs against the closed window.
            timerCountUp.Stop();
            timerCountdown.Stop();
        }

        /*countUp*/
        private void timerCountUp_Tick(object sender, EventArgs e)
        {
            // A false return, including the case where no handler is attached, stops the timer and
            // leaves the last display in place.
            if (OnCountUp())
            {
                timeUpTextBlock.Text = processCountUp.GetMinute() + " " + processCountUp.GetSecond();
                // The count wraps back to 0 once it reaches 3600 seconds, so the display never
                // passes an hour.
                if (processCountUp.TotalSecond == 3600)
                {
                    processCountUp.TotalSecond = 0;
                }
            }
            else
            {
                timerCountUp.Stop();
            }
        }

        /// <summary>
        /// 实现计数器计时
        /// </summary>
        public event CountUpHandler CountUp;
        public delegate Boolean CountUpHandler();//委托
        /// <summary>
        /// Returns false when nobody has subscribed; with several subscribers, a C# multicast
        /// invocation returns the last handler's result.
        /// </summary>
        public Boolean OnCountUp()//接收计数器委托回调的Event Trigger
        {
            if (this.CountUp != null)
                return this.CountUp();
            return false;
        }
        /*countUp*/

        /*countdown*/
        private void timerCountdown_Tick(object sender, EventArgs e)
        {
            if (OnCountDown())
            {
                // The countdown display has these stages: above 10 shows minutes and seconds; 1 to
                // 10 shows bare red seconds, with the sound starting once at 3 or below while
                // stopped; 0 shows the time-over text; and -3 resets to the 30-second default.
                // Values of -1 and -2 change nothing.
                if (processCountdown.TotalSecond > 10)
                {
                    timeDownTextBlock.Text = processCountdown.GetMinute() + " " + processCountdown.GetSecond();
                }
                else if (processCountdown.TotalSecond > 0)
                {
                    //显示最后10秒控件
                    this.gridCountdownLastTenSecond.Visibility = this.Visibility;
                    //隐藏 分' 秒'空格
                    this.timeDownSpaceTextBlock.Visibility = Visibility.Collapsed;
                    //显示最后10秒，时间剩余3秒的样式
                    this.timeDownTextBlock.Text = processCountdown.TotalSecond.ToString();
                    this.timeDownTextBlock.Foreground = new SolidColorBrush(Color.FromRgb(0xE3, 0x00, 0x00));

                    // Testing playState == 2 makes the sound start only once per run, because
                    // playing sets it to 0.
                    if (processCountdown.TotalSecond <= 3 && this.playState == 2)
                    {                      
                        //寻找最后3秒的起点
                        mediaPlayer.Play();
                        this.playState = 0;
                    }
                }
                else if(processCountdown.TotalSecond == 0)
                {
                    // The digits are hidden and the time-over text is shown, but the timer keeps
                    // ticking so that the -3 branch can later reset.
                    this.gridCountdownLastTenSecond.Visibility = Visibility.Collapsed;
                    timeDownTextBlock.Visibility = Visibility.Collapsed;
                    timeOverTextBlock.Visibility = Visibility.Visible;
                    
                }
                else if(processCountdown.TotalSecond == -3)
                {
                    countdownReset();
                }
            }

            else
                timerCountdown.Stop();
        }
        public event CountDownHandler CountDown;
        public delegate Boolean CountDownHandler();
        public Boolean OnCountDown()
        {
            if (this.CountDown != null)
                return this.CountDown();
            return false;
        }
        /*countdown*/

        /*選擇模式*/
        private void btnCountUp_Click(object sender, RoutedEventArgs e)
        {
            // Only the view and the mode flag change; a countdown that is already running keeps
            // ticking in the background.
            isCountdown = false;

            updateButtonUI();

            gridCountUp.Visibility = Visibility.Visible;
            gridCountdown.Visibility = Visibility.Collapsed;

            gridCountdownSetting.Visibility = Visibility.Collapsed;
            timeUpTextBlock.Visibility = Visibility.Visible;
            timeDownTextBlock.Visibility = Visibility.Collapsed;
            // btnStart is shared, so its label is restored from this mode's own start-style flag.
            if (this.isCountUpStartStyle)
            {
                btnStart.Content = "开始";
            }
            else
            {
                btnStart.Content = "暂停";
            }
        }

        private void btnCountdown_Click(object sender, RoutedEventArgs e)
        {
            isCountdown = true;

            updateButtonUI();

            gridCountUp.Visibility = Visibility.Collapsed;
            gridCountdown.Visibility = Visibility.Visible;

            if (this.isCountdownStartStyle)
            {
                btnStart.Content = "开始";
            }
            else
            {
                btnStart.Content = "暂停";
            }
            // While a countdown is running, its digits are shown again unless time is already
            // over; otherwise the digit setter is shown.
            if (isCountDowning)
            {
                if (this.timeOverTextBlock.Visibility != Visibility.Visible)
                {
                    timeDownTextBlock.Visibility = Visibility.Visible;
                }
                gridCountdownSetting.Visibility = Visibility.Collapsed;
            }
            else
            {
                timeDownTextBlock.Visibility = Visibility.Collapsed;
                gridCountdownSetting.Visibility = Visibility.Visible;
            }
        }
        /*選擇模式*/
        private void updateButtonUI()
        {
            // FindResource throws if a style key is missing from the resources.
            if (isCountdown)
            {
                btnCountUp.Style = (Style)FindResource("BtnTimerCountUp");
                btnCountdown.Style = (Style)FindResource("BtnTimerCountDownSelected");
            }
            else
            {
                btnCountUp.Style = (Style)FindResource("BtnTimerCountUpSelected");
                btnCountdown.Style = (Style)FindResource("BtnTimerCountDown");
            }
        }
        /*關閉計時器*/
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        // 当个位数增加到9时跳回0的方法
        private int judageAndUpdateCurrentNum(int unJudgeNum, bool isTensDigit)
        {
            // Wraps a digit that has stepped one place out of range: tens digits run 0 to 5 and
            // single digits run 0 to 9, so a tens digit of 5 plus one gives 0 and a single digit
            // of 0 minus one gives 9.
            if (isTensDigit == true)
            {
                if (unJudgeNum > 5)
                {
                    return 0;
                }
                else if (unJudgeNum < 0)
                {
                    return 5;
                }
            }
            else
            {
                if (unJudgeNum > 9)
                {
                    return 0;
                }
                else if (unJudgeNum < 0)
                {
                    return 9;
                }
            }
            return unJudgeNum;
        }
        // 将倒计时窗口的下的4个数字的值转换为以s为单位的倒计时剩余秒数
        private void updateCountdownCurrentSecondAfterAdjust()
        {
            // The four digits read as MM:SS, so 1, 2, 3 and 4 give 600 + 120 + 30 + 4 = 754
            // seconds, and the largest value is 59:59, which is 3599. int.Parse throws if a text
            // box does not hold a whole number.
            countdownCurrentSecond = (int.Parse(TextMinuteTensDigit.Text) * 600) +
                (int.Parse(TextMinuteSingleDigit.Text) * 60) +
                (int.Parse(TextSecondTensDigit.Text) * 10) +
                (int.Parse(TextSecondSingleDigit.Text));
        }
        /*按钮调整计时器剩余时间*/
        private void btnAddMinuteTensDigit_Click(object sender, RoutedEventArgs e)
        {
            int unJudgeNum = int.Parse(TextMinuteTensDigit.Text);
            bool isTensDigit = true;
            // Each spinner button increments or decrements its digit by one, wraps it, writes it
            // back and then recomputes the total seconds; the other seven handlers follow the same
            // steps.
            TextMinuteTensDigit.Text = judageAndUpdateCurrentNum(++unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }

        private void btnAddMinuteSingleDigit_Click(object sender, RoutedEventArgs e)
        {
            int unJudgeNum = int.Parse(TextMinuteSingleDigit.Text);
            bool isTensDigit = false;
            TextMinuteSingleDigit.Text = judageAndUpdateCurrentNum(++unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }

        private void btnAddSecondTensDigit_Click(object sender, RoutedEventArgs e)
        {
            int unJudgeNum = int.Parse(TextSecondTensDigit.Text);
            bool isTensDigit = true;
            TextSecondTensDigit.Text = judageAndUpdateCurrentNum(++unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }

        private void btnAddSecondSingleDigit_Click(object sender, RoutedEventArgs e)
        {
            int unJudgeNum = int.Parse(TextSecondSingleDigit.Text);
            bool isTensDigit = false;
            TextSecondSingleDigit.Text = judageAndUpdateCurrentNum(++unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }

        private void btnReduceMinuteTensDigit_Click(object sender, RoutedEventArgs e)
        {
            int unJudgeNum = int.Parse(TextMinuteTensDigit.Text);
            bool isTensDigit = true;
            TextMinuteTensDigit.Text = judageAndUpdateCurrentNum(--unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }

        private void btnReduceMinuteSingleDigit_Click(object sender, RoutedEventArgs e)
        {
            int unJudgeNum = int.Parse(TextMinuteSingleDigit.Text);
            bool isTensDigit = false;
            TextMinuteSingleDigit.Text = judageAndUpdateCurrentNum(--unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }

        private void btnReduceSecondTensDigit_Click(object sender, RoutedEventArgs e)
        {
            int unJudgeNum = int.Parse(TextSecondTensDigit.Text);
            bool isTensDigit = true;
            TextSecondTensDigit.Text = judageAndUpdateCurrentNum(--unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }

        private void btnReduceSecondSingleDigit_Click(object sender, RoutedEventArgs e)
        {

            int unJudgeNum = int.Parse(TextSecondSingleDigit.Text);
            bool isTensDigit = false;
            TextSecondSingleDigit.Text = judageAndUpdateCurrentNum(--unJudgeNum, isTensDigit).ToString();
            updateCountdownCurrentSecondAfterAdjust();
        }


        private void btnStart_Click(object sender, RoutedEventArgs e)
        {

            // In both modes, a start-style flag of true means the button is waiting to start or
            // resume, and false means it is running and a click pauses.
            if (!isCountdown)
            {
                if (!this.isCountUpStartStyle)
                {
                    this.isCountUpStartStyle = true;

                    btnStart.Content = "继续";
                    timerCountUp.Stop();
                    // The elapsed seconds are kept so that the next click seeds a new ProcessCount
                    // from here.
                    countUpCurrentSecond = this.processCountUp.TotalSecond;
                }
                else
                {
                    this.isCountUpStartStyle = false;

                    btnStart.Content = "暂停";
                    timerCountUp.Stop();
                    processCountUp = new ProcessCount(countUpCurrentSecond);
                    // A handler is added on every start, so each start subscribes one more
                    // ProcessCount method to CountUp.
                    this.CountUp += processCountUp.ProcessCountUp;
                    timeUpTextBlock.Text = processCountUp.GetMinute() + " " + processCountUp.GetSecond();
                    timerCountUp.Start();
                }
            }
            else
            {
                if (!this.isCountdownStartStyle)
                {
                    // A click after the count reaches 0 or below resets the countdown instead of
                    // pausing.
                    if (this.processCountdown.TotalSecond > 0)
                    {
                        this.isCountdownStartStyle = true;

                        btnStart.Content = "继续";
                        timerCountdown.Stop();
                        //临时播放进度，假如再创建對象的话，进度会为0
                        if (this.playState == 0)
                        {
                            // The sound is paused rather than stopped so that its position
                            // survives until the countdown resumes.
                            mediaPlayer.Pause();
                            this.playState = 1;
                        }                                                  
                        // The remaining seconds are saved so that the next start resumes from the
                        // same point.
                        countdownCurrentSecond = this.processCountdown.TotalSecond;
                    }
                    else
                    {
                        countdownReset();
                    }
                }
                else
                {
                    // This is reached when all four digits are 0.
                    if (this.countdownCurrentSecond == 0)
                    {
                        return;//当时间剩余为0的时候，直接返回
                    }
                    this.isCountdownStartStyle = false;
                    isCountDowning = true;
                    btnStart.Content = "暂停";
                    timerCountdown.Stop();
                    processCountdown = new ProcessCount(countdownCurrentSecond);
                    this.CountDown += processCountdown.ProcessCountDown;
                    
                    // A countdown started with 10 seconds or fewer left takes the red
                    // last-ten-seconds style immediately, because the tick handler only restyles
                    // on later ticks.
                    if (this.countdownCurrentSecond <= 10)
                    {               
                        //显示最后10秒控件
                        this.gridCountdownLastTenSecond.Visibility = Visibility.Visible;
                        //字体设为红色
                        this.timeDownTextBlock.Foreground = new SolidColorBrush(Color.FromRgb(0xE3, 0x00, 0x00));
                        //隐藏 分' 秒'空格
                        this.timeDownSpaceTextBlock.Visibility = Visibility.Collapsed;
                        //显示倒计时时间剩余大于3秒，小于10秒的样式
                        timeDownTextBlock.Text = processCountdown.TotalSecond.ToString();
                    }
                    else
                    {
                        timeDownTextBlock.Text = processCountdown.GetMinute() + " " + processCountdown.GetSecond();
                    }
                    //显示倒计时
                    gridCountdownSetting.Visibility = Visibility.Collapsed;
                    timeDownTextBlock.Visibility = Visibility.Visible;

                    
                    // The sound is resumed after a pause, or started when a fresh start has 1 to 3
                    // seconds left, at the offset of 3 minus the remaining seconds: 3 seconds
                    // seeks to 0, 2 seeks to 1, and 1 seeks to 2.
                    timerCountdown.Start();
                    //倒计时音频暂停中 ： playState == 1
                    //音频停止中且剩余时间为1~3秒 : playState == 2 && countdownCurrentSecond >= 1 && countdownCurrentSecond <= 3
                    //这两种情况下，需要播放倒计时音频
                    if (playState == 1 || (playState == 2 && this.countdownCurrentSecond >= 1 && this.countdownCurrentSecond <= 3))
                    {
                        //当倒计时剩余秒数为3，从头播放3秒的声音
                        if (this.countdownCurrentSecond == 3)
                        {
                            mediaPlayer.Position = new TimeSpan(0, 0, 0);
                        }
                        //当倒计时剩余秒数为2，从第1秒开始播放3秒的声音
                        else if (this.countdownCurrentSecond == 2)
                        {
                            mediaPlayer.Position = new TimeSpan(0, 0, 1);
                        }
                        //其余情况，从第2秒开始播放3秒的声音
                        else
                        {
                            mediaPlayer.Position = new TimeSpan(0, 0, 2);
                        }
                        mediaPlayer.Play();
                        this.playState = 0;
                    }
                }
            }

        }


        /// <summary>
        /// Resets only the mode currently shown; the other mode's count is left as it is.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            if (!isCountdown)
            {
                timerCountUp.Stop();
                countUpCurrentSecond = 0;
                timeUpTextBlock.Text = "00 00";
                isCountUpStartStyle = true;
                btnStart.Content = "开始";
            }
            else
            {
                countdownReset();
            }
        }
        /// <summary>
        /// Restores every piece of countdown state to the 30-second default, and is called from the
        /// reset button, from pressing start after time over, and from the tick at -3.
        /// </summary>
        private void countdownReset()
        {
            timerCountdown.Stop();
            this.mediaPlayer.Stop();
            this.playState = 2;
            countdownCurrentSecond = 30;

            timeDownTextBlock.Text = "00 30";
            TextMinuteTensDigit.Text = "0";
            TextMinuteSingleDigit.Text = "0";
            TextSecondTensDigit.Text = "3";
            TextSecondSingleDigit.Text = "0";
            isCountdownStartStyle = true;
            isCountDowning = false;
            // The start button is shared, so its label is changed only when countdown mode is on
            // screen; a reset reached from a tick while count-up mode is shown leaves the count-up
            // label alone.
            if (isCountdown)
            {
                btnStart.Content = "开始";
            }
            timeDownTextBlock.Foreground = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0x00));
            timeDownTextBlock.Visibility = Visibility.Collapsed;
            gridCountdownSetting.Visibility = Visibility.Visible;
            this.timeDownSpaceTextBlock.Visibility = Visibility.Visible;
            timeOverTextBlock.Visibility = Visibility.Collapsed;
            //隐藏最后10秒控件
            this.gridCountdownLastTenSecond.Visibility = Visibility.Collapsed;
        }

        //拖动窗口
        private void TimerWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // Holding the left button while moving drags the whole window.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        //界面放大缩小
        private void btnZoom_Click(object sender, RoutedEventArgs e)
        {
            //当提供放大服务时（即当前窗口是放大状态），执行缩小任务(isZoomedUp为true，转为false)
            if (isZoomedUp == true)
            {
                // isZoomedUp true means the window is currently enlarged, so this click shrinks it
                // and swaps the button to its zoom-up style.
                this.isZoomedUp = false;

                this.btnZoom.Style = (Style)FindResource("BtnTimerWindowZoomUp");
                this.AutoResize(false);//界面缩小
            }
            //当提供缩小服务时（即当前窗口是缩小状态），执行放大任务(isZoomedUp为false，转为true)
            else
            {
                this.isZoomedUp = true;

                this.btnZoom.Style = (Style)FindResource("BtnTimerWindowZoomDown");
                this.AutoResize(true);//界面放大
            }
        }
    }
}
