using System;
using System.Linq;
using System.Windows;
using eBag.Helper;
using eBag.Sockets;

namespace eBag.VoteTool
{
    /// <summary>
    /// VoteWindow.xaml 的交互逻辑: launches a vote (WS 336) with its options, its type (1 single
    /// choice, 2 multiple choice) and its topic. MainWindow reports a refusal while an answer runs.
    /// </summary>
    public partial class VoteWindow : Window
    {
        public VoteWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each non-blank line of the option box is one option.
        /// </summary>
        private void BtnLaunch_Click(object sender, RoutedEventArgs e)
        {
            string[] options = txtOptions.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(o => o.Trim()).Where(o => o.Length > 0).ToArray();
            int type = rbSingle.IsChecked == true ? 1 : 2;
            WebSocketInstance.GetInstance().Send(JsonHelper.MakeLaunchAVoteJson(options, type, txtDes.Text));
            Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
