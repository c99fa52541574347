/*
 * Modal two-button dialog that shows a message and reports the choice through DialogResult:
 * confirm sets true, cancel sets false, and both close the window. Moving the mouse over Container
 * with the left button held drags the window. Callers read the outcome from ShowDialog, as
 * DialogHelper does.
 */
using eBag.Extensions;
using System;
using System.Windows;
using System.Windows.Input;

namespace eBag.Dialog
{
    /// <summary>
    /// DialogConfirmCancel.xaml 的交互逻辑
    /// </summary>
    public partial class DialogConfirmCancel : Window
    {

        private string _info = "消息";
        public DialogConfirmCancel()
        {
            InitializeComponent();
            this.AutoResizeAndCenter();
        }
        public DialogConfirmCancel(string message) : this()
        {
            // A null message leaves the text from the XAML in place, and _info keeps its default.
            if (message!=null)
            {
                this._info = message;
                this.TextInfo.Text = this._info;
            }
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The handlers are attached here, after InitializeComponent has built the named
            // elements they refer to.
            BtnConfirm.Click += new RoutedEventHandler(BtnConfirm_Click);
            Container.MouseMove += new MouseEventHandler(Container_MouseMove);
            BtnCancel.Click += new RoutedEventHandler(BtnCancel_Click);
        }
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        /// <summary>
        /// DragMove is only called while the left button is pressed, because WPF's DragMove throws
        /// if it is not.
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
