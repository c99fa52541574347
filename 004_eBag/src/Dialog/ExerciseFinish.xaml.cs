/*
 * Window that closes itself 20 seconds after it loads. A DispatcherTimer is started in the Loaded
 * handler, and OnClosed stops it so that it does not keep ticking once the window is gone.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace eBag.Dialog
{
    /// <summary>
    /// ExerciseFinish.xaml 的交互逻辑
    /// </summary>
    public partial class ExerciseFinish : Window
    {
        DispatcherTimer timer = new DispatcherTimer();
        public ExerciseFinish()
        {
            InitializeComponent();
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.Loaded += LoadWindow_Loaded;
        }

        private async void LoadWindow_Loaded(object sender, RoutedEventArgs e)
        {
            timer.Tick += Timer_Tick;
            timer.Interval = TimeSpan.FromSeconds(20);
            timer.Start();
        }
        private void Timer_Tick(object sender, EventArgs e)
        {
            // The close is queued on the window's dispatcher instead of being called directly
            // inside the tick.
            this.Dispatcher.BeginInvoke(new Action(() => { this.Close(); }));
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Stops the timer only if it is still running, for example when the user closes the
            // window before 20 seconds pass.
            if (timer.IsEnabled)
            {
                timer.Stop();
            }
        }
    }
}
