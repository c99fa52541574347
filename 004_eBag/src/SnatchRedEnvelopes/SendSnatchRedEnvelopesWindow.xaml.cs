using System;
using System.Windows;
using eBag.Helper;
using eBag.Sockets;

namespace eBag.SnatchRedEnvelopes
{
    /// <summary>
    /// SendSnatchRedEnvelopesWindow.xaml 的交互逻辑: red envelopes for the students of the lesson.
    /// Start sends WS 338, result WS 339, and every close WS 340.
    /// </summary>
    public partial class SendSnatchRedEnvelopesWindow : Window
    {
        /// <param name="studentTotal">students of the lesson, from the WS 304 reply; the default
        /// number of envelopes</param>
        public SendSnatchRedEnvelopesWindow(int studentTotal)
        {
            InitializeComponent();
            textStudentTotal.Text = "学生人数：" + studentTotal;
            txtNum.Text = studentTotal.ToString();
        }

        /// <summary>
        /// Coins, number and description go out as typed, with the default type "1".
        /// </summary>
        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeStartSnatchRedEnvelopesJson("1", txtCoin.Text, txtNum.Text, txtDescription.Text));
        }

        private void BtnResult_Click(object sender, RoutedEventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSnatchRedEnvelopesResultJson());
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every close, also when MainWindow closes all its windows.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeSnatchRedEnvelopesCloseJson());
            base.OnClosed(e);
        }
    }
}
