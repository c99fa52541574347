/*
 * Window shown after a failed update; any mouse press drags it, and it can be minimised or closed.
 * Its start button writes "true" to the ignore file, launches eBag if no eBag process is running,
 * and closes the window.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace AutoUpdate
{
    /// <summary>
    /// UpdateFail.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateFail : Window
    {

        public UpdateFail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// /重写OnInitialized方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(System.EventArgs e)
        {
            // The drag handler is attached once here, after the base initialisation has run.
            base.OnInitialized(e);
            // 移动窗口
            this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.UpdateSuccess_MouseDown);
        }


        private void UpdateSuccess_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void minWindow_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        private void closeWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void startEbag_Click(object sender, RoutedEventArgs e)
        {
            // Creates the file or overwrites it with the single word "true". If the DownLoadFile
            // folder does not exist, the constructor throws and the steps below, including
            // starting eBag and closing, do not run.
            StreamWriter streamWriter = new StreamWriter(Configuration.IgnorePath);
            var content = "true";
            streamWriter.Write(content);
            streamWriter.Close();
            // Does nothing if eBag is already running; launch errors are logged rather than
            // thrown.
            CommonUtils.StarteBagProcess();
            this.Close();
        }
    }
}
