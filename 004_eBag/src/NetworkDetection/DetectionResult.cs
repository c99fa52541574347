/*
 * Runs a network check in two phases and shows the results in this window. OnInitialized builds
 * task lists from DetectionUrl's two dictionaries and reads the local IP. If an IP is found, a
 * one-shot 1-second timer calls CheckNext. That starts a thread running the third-party checks in
 * parallel, and the results are posted to UpdateThirdResultView. That method marks failing sites
 * and starts a second thread for the other HTTP checks. Their results are bucketed by
 * UpdateHttpResultView, which ends the run. retry_Click restores the initial state and repeats the
 * sequence.
 */
using eBag.Helper;
using eBag.Http;
using eBag.Sockets;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace eBag.NetworkDetection
{
    /// <summary>
    /// DetectionResult.xaml 的交互逻辑
    /// </summary>
    public partial class DetectionResult : Window
    {
        /// <summary>
        /// Supplies the two key/value dictionaries that InitHttpTaskList turns into DetectionTask
        /// objects.
        /// </summary>
        private DetectionUrl decUrl = new DetectionUrl();
        private List<DetectionTask> httpTaskList;
        private List<DetectionTask> thirdHttpTaskList;
        /// <summary>
        /// Results are keyed by task key. Add throws on a repeated key, so both dictionaries must
        /// be emptied before another run, as retry_Click does.
        /// </summary>
        private Dictionary<string, long> thirdResultDic = new Dictionary<string, long>();
        private Dictionary<string, long> httpResultDic = new Dictionary<string, long>();
        /// <summary>
        /// Counts results of 500 or less. Only retry_Click resets it to zero.
        /// </summary>
        private int normalCount = 0;
        private System.Timers.Timer opacityTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// Holds whichever phase thread was started last; retry_Click aborts it.
        /// </summary>
        private Thread detectionThread;
        /// <summary>
        /// True while a run is in progress. close_Click ignores clicks until UpdateHttpResultView
        /// or a failed IP lookup sets it back to false.
        /// </summary>
        private bool isChecking = false;
        private double d = 1;
        /// <summary>
        /// Captured in the constructor on the UI thread. The timer and worker threads Post through
        /// it, so every control update runs on the UI thread.
        /// </summary>
        private System.Threading.SynchronizationContext m_SyncContext = null;
        private string _localIp;
        private ImageSource[] _initialThirdImgs;
        private string[] _initialApiTexts;

        public DetectionResult()
        {
            this.InitializeComponent();
            // Keeps the images and texts as first loaded, so retry_Click can put them back after a
            // run has changed them.
            _initialThirdImgs = new[] { httpConnectImg1.Source, httpConnectImg2.Source, httpConnectImg3.Source };
            _initialApiTexts = new[] { ApiResult2.Text, ApiResult3.Text, ApiResult4.Text };
            m_SyncContext = System.Threading.SynchronizationContext.Current;
            opacityTimer.Elapsed += CheckNext;
            // Fires once per enable, so each Enabled = true produces exactly one CheckNext after 1
            // s.
            opacityTimer.AutoReset = false;
        }

        private void CheckNext(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The panel update is queued to the UI thread, and the first phase starts at once
            // without waiting for it.
            m_SyncContext.Post(NetworkConnectionPanelView, null);
            detectionThread = new Thread(ThirdHttpParallelFunction) { IsBackground = true };
            detectionThread.Start();
        }

        private void NetworkConnectionPanelView(Object state)//线程异步更新UI
        {
            NetworkConnectionPanel.Visibility = Visibility.Visible;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The task lists are built once per window; retry_Click reuses the same task objects.
            InitHttpTaskList();
            isChecking = true;
            _localIp = LocalIP.GetLocalIpInfo();
            if (!string.IsNullOrEmpty(_localIp))
            {
                opacityTimer.Enabled = true;
            }
            else
            {
                isChecking = false;
                detectionStatusText.Text = "检测失败,请检查网连接是否正常";
            }
        }

        private void InitHttpTaskList()
        {
            httpTaskList = new List<DetectionTask>();
            foreach (var item in decUrl.HttpDic)
            {
                httpTaskList.Add(new DetectionTask(item.Key, item.Value));
            }

            thirdHttpTaskList = new List<DetectionTask>();
            foreach (var item in decUrl.ThirdHttpDic)
            {
                thirdHttpTaskList.Add(new DetectionTask(item.Key, item.Value));
            }

        }

        private void ThirdHttpParallelFunction()
        {
            // Runs each third-party check at the same time. The lock makes the Add calls take
            // turns, because Dictionary cannot handle writes from several threads at once.
            Parallel.ForEach(thirdHttpTaskList, task =>
            {
                long time = task.HttpDetection();
                lock (thirdResultDic)
                {
                    thirdResultDic.Add(task.Key, time);
                }
            });

            Thread.Sleep(1000);
            m_SyncContext.Post(UpdateThirdResultView, state: null);

        }

        private void UpdateThirdResultView(Object state)
        {//线程异步更新UI
            httpConnectPanel.Visibility = Visibility.Visible;
            // A value under 3000 counts as reachable. For example, 2999 keeps the initial image,
            // while 3000 swaps in the failure image.
            foreach (var item in thirdResultDic)
            {
                if (item.Value < 3000)
                {
                    UpdateThirdResultView(item.Key, true);
                }
                else
                {
                    UpdateThirdResultView(item.Key, false);
                }
            }

            // The second phase starts only after the third-party results have been shown, so the
            // two phases never run at the same time.
            detectionThread = new Thread(HttpParallelFunction) { IsBackground = true };
            detectionThread.Start();
        }

        private void UpdateThirdResultView(string key, bool isNormal)
        {//线程异步更新UI
            // Only the keys baidu, qq and wy map to images, and other keys are ignored. A normal
            // result leaves the image as it is, which is why retry_Click restores the initial
            // images.
            switch (key)
            {
                case "baidu":
                    if (!isNormal)
                    {
                        httpConnectImg1.Source = (ImageSource)FindResource("NetworkDetectionFail");
                    }
                    break;
                case "qq":
                    if (!isNormal)
                    {
                        httpConnectImg2.Source = (ImageSource)FindResource("NetworkDetectionFail");
                    }
                    break;
                case "wy":
                    if (!isNormal)
                    {
                        httpConnectImg3.Source = (ImageSource)FindResource("NetworkDetectionFail");
                    }
                    break;
                default:
                    break;
            }
        }

        private void HttpParallelFunction()
        {
            Parallel.ForEach(httpTaskList, task =>
            {
                long time = task.HttpDetection();//开始检测
                lock (httpResultDic)
                {
                    httpResultDic.Add(task.Key, time);
                }
            });

            Thread.Sleep(1500);
            m_SyncContext.Post(UpdateHttpResultView, state: null);
        }

        private void UpdateHttpResultView(Object state)
        {//线程异步更新UI
            // Buckets each result: 500 or less is normal, up to 1500 goes to ApiResult2, under
            // 3000 to ApiResult3, and 3000 or more to ApiResult4. For example, a=300, b=900 and
            // c=4000 give a count of 1, ApiResult2 " b", ApiResult4 " c" and an overall 异常.
            detectionResult.Visibility = Visibility.Visible;
            detectioning.Visibility = Visibility.Collapsed;
            // Clearing this flag here lets close_Click close the window.
            isChecking = false;
            String error1 = "";
            String error2 = "";
            String error3 = "";
            Boolean isNomal = true;
            foreach (var item in httpResultDic)
            {
                if (item.Value <= 500)
                {
                    normalCount++;
                }
                else if (item.Value <= 1500)
                {
                    // Each key is added after a leading space. A bucket's text box is only written
                    // when it gets a key, so empty buckets keep the text restored from
                    // _initialApiTexts.
                    error1 = error1 + " " + item.Key;
                    ApiResult2.Text = error1;
                    isNomal = false;
                }
                else if (item.Value < 3000)
                {
                    isNomal = false;
                    error2 = error2 + " " + item.Key;
                    ApiResult3.Text = error2;
                }
                else if (item.Value >= 3000 || item.Value == -1)
                {
                    isNomal = false;
                    error3 = error3 + " " + item.Key;
                    ApiResult4.Text = error3;
                }
            }

            // A single result outside the normal bucket marks the whole check as failed.
            if (isNomal)
            {
                APIResult.Text = "正常";
                resultImage.Source = (ImageSource)FindResource("NetworkDetectionNormal");
            }
            else
            {
                APIResult.Text = "异常";
                resultImage.Source = (ImageSource)FindResource("NetworkDetectionFail");
            }

            ApiResult1.Text = normalCount + "个";
        }

        private void close_Click(object sender, RoutedEventArgs e)
        {
            // During a run the click does nothing.
            if (!isChecking)
                this.Close();
        }

        private void retry_Click(object sender, RoutedEventArgs e)
        {
            this.normalCount = 0;
            this.httpConnectImg1.Source = _initialThirdImgs[0];
            this.httpConnectImg2.Source = _initialThirdImgs[1];
            this.httpConnectImg3.Source = _initialThirdImgs[2];
            this.ApiResult2.Text = _initialApiTexts[0];
            this.ApiResult3.Text = _initialApiTexts[1];
            this.ApiResult4.Text = _initialApiTexts[2];
            this.NetworkConnectionPanel.Visibility = Visibility.Collapsed;
            this.httpConnectPanel.Visibility = Visibility.Collapsed;
            // Stops the last-started phase thread, if there is one, before a new run begins.
            this.detectionThread?.Abort();
            this.detectionResult.Visibility = Visibility.Collapsed;
            this.detectioning.Visibility = Visibility.Visible;
            // Both dictionaries must be emptied, because the next run adds the same keys again.
            this.httpResultDic.Clear();
            this.thirdResultDic.Clear();
            isChecking = true;
            _localIp = LocalIP.GetLocalIpInfo();
            if (!string.IsNullOrEmpty(_localIp))
            {
                // Re-arms the one-shot timer, which starts the same two-phase sequence as on first
                // load.
                opacityTimer.Enabled = true;
            }
            else
            {
                isChecking = false;
                detectionStatusText.Text = "检测失败,请检查网连接是否正常";
            }
        }

        /// <summary>
        /// Only one Ping window reference is kept, and its Closed handler clears it.
        /// </summary>
        UserPing _UserPing;
        //从详情中跳转到Ping页
        private void PingDownClick(Object sender, MouseButtonEventArgs e)
        {
            // This window is hidden while the Ping window is open. PingGoBack closes that window
            // and shows this one again.
            _UserPing = new UserPing();
            _UserPing.Show();
            _UserPing.Closed += _UserPing_Closed;
            _UserPing.PingGoBack += _UserPing_PingGoBack;
            this.Hide();
        }

        //从Ping页返回本页
        private void _UserPing_PingGoBack(Object sender, RoutedEventArgs e)
        {
            _UserPing.Close();
            this.Show();
        }

        private void _UserPing_Closed(Object sender, EventArgs e)
        {
            _UserPing = null;
        }
    }
}
