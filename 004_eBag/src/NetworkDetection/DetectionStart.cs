/*
 * Entry window for network detection. The start button opens a DetectionResult window and the Ping
 * link opens a UserPing window, and this window hides in both cases. Each child reference is
 * cleared when that child closes. Only the Ping window's PingGoBack event shows this window again;
 * closing the result window leaves it hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Net.NetworkInformation;

namespace eBag.NetworkDetection
{
    /// <summary>
    /// DetectionStart.xaml 的交互逻辑
    /// </summary>
    public partial class DetectionStart : Window
    {
        DetectionResult _detectionResult;
        UserPing _UserPing;
        public DetectionStart()
        {
            InitializeComponent();
        }

        void _detectionResult_Closed(object sender, EventArgs e)
        {
            _detectionResult = null;
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void StartClick(object sender, RoutedEventArgs e)
        {
            _detectionResult = new DetectionResult();
            _detectionResult.Show();
            _detectionResult.Closed += _detectionResult_Closed;
            this.Hide();
        }

        //跳转到Ping页
        private void PingDownClick(Object sender, MouseButtonEventArgs e)
        {
            _UserPing = new UserPing();
            _UserPing.Show();
            _UserPing.Closed += _UserPing_Closed;
            _UserPing.PingGoBack += _UserPing_PingGoBack;
            this.Hide();
        }

        //从Ping页返回本页
        private void _UserPing_PingGoBack(Object sender, RoutedEventArgs e)
        {
            // Closing the Ping window raises its Closed event, which clears _UserPing before this
            // window is shown again.
            _UserPing.Close();
            this.Show();
        }

        private void _UserPing_Closed(Object sender, EventArgs e)
        {
            _UserPing = null;
        }
    }
}
