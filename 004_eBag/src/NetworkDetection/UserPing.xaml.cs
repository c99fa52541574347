/*
 * A window where the user keys in an IPv4 address with on-screen digit buttons across four boxes,
 * pings it three times off the UI thread, and shows a quality label. Focus handlers and the OK
 * button decide which box receives digits; UpdateIpText caps each box at three characters, and
 * DelInputText removes the last one. pingStart_Click parses the joined address and runs StartPing
 * on a pool task. StartPing posts the worst round trip back through the captured
 * SynchronizationContext, so the label is set on the UI thread. The back button raises PingGoBack
 * for the owner to handle.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace eBag.NetworkDetection
{
    /// <summary>
    /// UserPing.xaml 的交互逻辑
    /// </summary>
    public partial class UserPing : Window
    {
        public UserPing()
        {
            InitializeComponent();
            // Captured in the constructor, which runs on the UI thread, so later Post calls from
            // the background task run on that thread.
            m_SyncContext = SynchronizationContext.Current;
        }
        public event PingGoBackHandler PingGoBack;
        public delegate void PingGoBackHandler(object sender, RoutedEventArgs e);

        /// <summary>
        /// The box that the digit and delete buttons edit; a box gaining focus or the OK button
        /// sets it.
        /// </summary>
        private TextBox currentInputTextbox;
        //UI线程上下文
        private SynchronizationContext m_SyncContext;
        int pingTimeout = 1000;

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Digits go to the first box until another box gets focus or OK advances the input.
            currentInputTextbox = ip_text1;
            ip_text1.GotFocus += Ip_text1_GotFocus;
            ip_text2.GotFocus += Ip_text2_GotFocus;
            ip_text3.GotFocus += Ip_text3_GotFocus;
            ip_text4.GotFocus += Ip_text4_GotFocus;
        }
        /// <summary>
        /// Holds the position of currentInputTextbox as 1–4, so that btnOk_Click can choose the
        /// next box.
        /// </summary>
        private int currentTextId = 1;

        private void Ip_text4_GotFocus(object sender, RoutedEventArgs e)
        {
            currentInputTextbox = ip_text4;
            currentTextId = 4;
        }

        private void Ip_text3_GotFocus(object sender, RoutedEventArgs e)
        {
            currentInputTextbox = ip_text3;
            currentTextId = 3;
        }

        private void Ip_text2_GotFocus(object sender, RoutedEventArgs e)
        {
            currentInputTextbox = ip_text2;
            currentTextId = 2;
        }

        private void Ip_text1_GotFocus(object sender, RoutedEventArgs e)
        {
            currentInputTextbox = ip_text1;
            currentTextId = 1;
        }
        private void UpdateIpText(string input)
        {
            // Caps each box at three characters, the most an octet has; values above 255 are left
            // for IPAddress.Parse to reject.
            if (currentInputTextbox.Text.Length < 3)
            {
                currentInputTextbox.Text += input;
            }
        }
        private void DelInputText()
        {
            string inputText = currentInputTextbox.Text;
            // An empty box is left as it is, since Remove at index -1 would throw.
            if (inputText.Length > 0)
            {
                currentInputTextbox.Text=inputText.Remove(inputText.Length - 1);
            }
        }


        private void pingStart_Click(object sender, RoutedEventArgs e)
        {
            string theIP = string.Format("{0}.{1}.{2}.{3}", ip_text1.Text, ip_text2.Text, ip_text3.Text, ip_text4.Text);
            IPAddress address;
            try
            {
                // Parse throws on a malformed address, so the catch shows the error text instead
                // of starting a ping.
                address = IPAddress.Parse(theIP);
                // The three pings can take up to about three seconds, so they run on a pool thread
                // to keep the window responsive. The in-progress text is shown right after the
                // task is queued.
                System.Threading.Tasks.Task.Run(() =>
                {
                    StartPing(address);
                });
                resultText.Text = "检测中....";
            }
            catch (Exception)
            {
                resultText.Text = "请输入正确的IP";
            }
        }
        private void StartPing(IPAddress pingIP)
        {
            // This runs on the pool thread, so the result must go through m_SyncContext rather
            // than touching resultText directly.
            var resultTime = PingServer(pingIP);
            //UI线程上下文中更新数据
            m_SyncContext.Post(UpdateResultText, resultTime.ToString());
        }
        private void UpdateResultText(object pingResultTime)
        {
            // The time crosses threads as a string and is parsed back. The bands are 0–50 good, up
            // to 150 congested, up to 500 badly congested, and above that abnormal. A failed ping
            // scores 1000, so any failure shows as abnormal.
            var resultTime = long.Parse(pingResultTime as string);
            if (resultTime >= 0 && resultTime <= 50)
            {
                resultText.Text = "网络良好";
            }
            else if (resultTime <= 150)
            {
                resultText.Text = "网络拥堵";

            }
            else if (resultTime <= 500)
            {
                resultText.Text = "网络严重拥堵";
            }
            else
            {
                resultText.Text = "网络异常";

            }
        }
        public long PingServer(IPAddress pingIP)
        {
            long timeNext = -1;
            // Example: replies of 20, 35 and 30 ms give 35, which reads as good. If the second
            // attempt fails instead, 1000 is set, and the later 30 does not lower it.
            long timeFinal = -1;
            Console.WriteLine(DateTime.Now);
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    Ping ping = new Ping();
                    PingOptions pingOptions = new PingOptions
                    {
                        DontFragment = true
                    };
                    // Each of the three attempts waits up to pingTimeout (1000 ms), and success
                    // round trips cannot exceed that wait.
                    PingReply reply = ping.Send(pingIP, pingTimeout);
                    if (reply.Status == IPStatus.Success)
                    {
                        timeNext = reply.RoundtripTime;
                        if (timeNext > timeFinal)
                        {
                            timeFinal = timeNext;
                        }
                    }
                    else
                    {
                        timeFinal = pingTimeout;
                    }
                }
                catch (Exception)
                {

                    timeFinal = pingTimeout;
                }
            }
            return timeFinal;
        }

        private void goBack_Click(object sender, RoutedEventArgs e)
        {
            // Raises PingGoBack with this window as the sender.
            this.PingGoBack.Invoke(this, e);
        }

        /// <summary>
        /// Each digit button appends its digit to the current target box, subject to the
        /// three-character cap in UpdateIpText.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("1");
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("2");
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("3");
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("4");
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("5");
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("6");
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("7");
        }

        private void button8_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("8");
        }

        private void button9_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("9");
        }

        private void button0_Click(object sender, RoutedEventArgs e)
        {
            UpdateIpText("0");
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            DelInputText();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // OK moves the input target to the next box without moving keyboard focus; on the
            // fourth box it does nothing.
            switch (currentTextId)
            {
                case 1:
                    currentInputTextbox = ip_text2;
                    currentTextId = 2;
                    break;
                case 2:
                    currentInputTextbox = ip_text3;
                    currentTextId = 3;
                    break;
                case 3:
                    currentInputTextbox = ip_text4;
                    currentTextId = 4;
                    break;
                default:break;
            }
        }
    }
}
