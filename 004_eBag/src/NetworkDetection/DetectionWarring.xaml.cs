/*
 * A warning window that shows a congestion label for a measured time and hides itself five seconds
 * after the latest update.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace eBag.NetworkDetection
{
    /// <summary>
    /// DetectionWarring.xaml 的交互逻辑
    /// </summary>
    public partial class DetectionWarring : Window
    {
        DispatcherTimer tm = new DispatcherTimer();
        public DetectionWarring()
        {
            InitializeComponent();
        }

        internal void UpdateStatus(long resultTime)
        {
            // Stopping first restarts the countdown, so the window stays up for five seconds
            // counted from this update rather than from an earlier one.
            tm.Stop();
            tm.Tick += Tm_Tick;
            tm.Interval = TimeSpan.FromSeconds(5);
            tm.Start();

            // Up to 150 ms reads as congested, up to 500 as badly congested, and anything above as
            // abnormal; for example, 300 gives the middle label.
            if (resultTime <= 150)
            {
                decStatusText.Text = "网络拥堵";
            }
            else if (resultTime <= 500)
            {
                decStatusText.Text = "网络严重拥堵";
            }
            else
            {
                decStatusText.Text = "网络异常";

            }

        }

        private void Tm_Tick(object sender, EventArgs e)
        {
            this.Hide();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            tm.Stop();
        }
    }
}
