/*
 * Sets up the quick-answer window: it binds to a new SetAnswerViewModel and sizes itself with the
 * extension helpers. On close it sends a stop-quick-answer command over the shared WebSocket
 * instance. Button clicks forward the button's Tag text to the view model's LineStreamCmd.
 */
using System.Windows;
using System.Windows.Controls;
using eBag.Extensions;
using eBag.Helper;
using eBag.Sockets;

namespace eBag.Answer
{
    /// <summary>
    /// AnswerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AnswerWindow : Window
    {
        public AnswerWindow()
        {
            InitializeComponent();
            DataContext = new SetAnswerViewModel();
            this.AutoResizeAndBottom();
            this.AutoFitTransparentBordersWindow(false);
        }

        protected override void OnClosed(System.EventArgs e)
        {
            // The stop command goes out on every close, before the base close handling runs.
            WebSocketInstance.GetInstance().Send(JsonHelper.SendStopQuickAnswerCommand());
            base.OnClosed(e);
        }

        /// <summary>
        /// 编辑、完成按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LineStream_Click(object sender, RoutedEventArgs e)
        {
            // A sender that is not a Button is ignored, and the Tag's string becomes the command
            // parameter.
            var button = sender as Button;
            if (button != null)
            {
                (DataContext as SetAnswerViewModel)?.LineStreamCmd?.Execute(button.Tag.ToString());
            }
        }
    }
}
