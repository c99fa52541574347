/*
 * Single-button message dialog: it shows a message, its confirm button sets DialogResult to true
 * and closes the window, and dragging with the left button on Container moves it. The handlers are
 * hooked in OnInitialized, after the XAML elements exist.
 */
using eBag.Extensions;
using System;
using System.Windows;
using System.Windows.Input;

namespace eBag.Dialog
{
    /// <summary>
    /// DialogWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DialogWindow : Window
    {
       
        private string _info = "消息";
        public DialogWindow()
        {
            InitializeComponent();
            this.AutoResizeAndCenter();
        }
        public DialogWindow(string message)
            : this()
        {
            // A null message leaves the XAML text in place, and _info keeps its default.
            if (message != null)
            {
                this._info = message;
                this.TextInfo.Text = this._info;
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            BtnConfirm.Click += new RoutedEventHandler(BtnConfirm_Click);
            Container.MouseMove += new MouseEventHandler(Container_MouseMove);
        }
        /// <summary>
        /// DragMove is only called while the left button is down, because WPF throws otherwise.
        /// </summary>
        private void Container_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

    }
}
