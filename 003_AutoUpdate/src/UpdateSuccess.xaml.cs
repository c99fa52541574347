/*
 * Window shown after a successful update; any mouse press drags it, and it can be minimised or
 * closed. Its main button starts eBag when no eBag process is running, then closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AutoUpdate
{
    /// <summary>
    /// UpdateSuccess.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateSuccess : Window
    {

        public UpdateSuccess()
        {
            InitializeComponent();
        }

        /// <summary>
        /// /重写OnInitialized方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(System.EventArgs e)
        {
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

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Unlike UpdateFail, no ignore file is written here. Launch failures are logged inside
            // StarteBagProcess, so the window closes either way.
            CommonUtils.StarteBagProcess();
            this.Close();
        }

        private void closeWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void minWindow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
    }
}
