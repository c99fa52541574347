/*
 * Short-lived notice window. Given a non-null message, it shows the text and starts a two-second
 * DispatcherTimer; the first tick stops the timer, detaches the handler and closes the window.
 * With a null message no timer starts, so the window stays open until it is closed some other way.
 */
using eBag.Extensions;
using System;
using System.Windows;
using System.Windows.Threading;

namespace eBag.Dialog
{
    /// <summary>
    /// SaveDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SaveDialog : Window
    {
        private string _info = "消息";
        public SaveDialog()
        {
            InitializeComponent();
        }
        public SaveDialog(string message)
            : this()
        {
            if (message != null)
            {
                this._info = message;
                this.messageInfo.Text = this._info;
                DispatcherTimer timer = new DispatcherTimer
                {
                    Interval = TimeSpan.FromSeconds(2)
                };
                timer.Tick += TimerTick;
                timer.Start();
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // The timer is local to the constructor, so it is reached through sender to stop it
            // and unhook the handler before Close.
            DispatcherTimer timer = (DispatcherTimer)sender;
            timer.Stop();
            timer.Tick -= TimerTick;
            Close();
        }
    }
}
