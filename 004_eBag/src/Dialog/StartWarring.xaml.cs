/*
 * Warning window with one confirm button that sets DialogResult to true and closes the window;
 * holding the left button over Container drags it. The handlers are hooked in OnInitialized, after
 * the XAML tree is built.
 */
using eBag.Extensions;
using System;
using System.Windows;
using System.Windows.Input;

namespace eBag.Dialog
{
    /// <summary>
    /// StartWarring.xaml 的交互逻辑
    /// </summary>
    public partial class StartWarring : Window
    {
        public StartWarring()
        {
            InitializeComponent();
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            BtnConfirm.Click += new RoutedEventHandler(BtnConfirm_Click);
            Container.MouseMove += new MouseEventHandler(Container_MouseMove);
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
        private void Container_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove runs only while the left button is pressed, because WPF throws otherwise.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
