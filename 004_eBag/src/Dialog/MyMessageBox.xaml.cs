/*
 * Custom message box modelled on MessageBox.Show. A static Show chooses a private constructor
 * according to which optional arguments were given, shows the window modally, and maps its bool
 * DialogResult onto a MessageBoxResult. Each constructor sets the message, and the caption when
 * given, and makes visible only the buttons for the chosen style. ButtonClick sets DialogResult
 * from the sending button's name and closes the window. The two Show overloads differ only in
 * whether an owner window is set.
 */
using System.Windows;
using System.Windows.Controls;

namespace eBag.Dialog
{
    /// <summary>
    /// MyMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class MyMessageBox : Window
    {
        /// <summary>
        /// Owner set and OK style: only ConfirmButton is made visible, and the caption is left
        /// untouched.
        /// </summary>
        private MyMessageBox(Window owner, string message)
        {
            InitializeComponent();
            this.Owner = owner;

            this.MessageText.Text = message;
            this.ConfirmButton.Visibility = Visibility.Visible;
        }
        private MyMessageBox(Window owner, string message, string caption)
        {
            InitializeComponent();
            this.Owner = owner;

            this.MessageText.Text = message;
            this.MessageCaption.Text = caption;
            this.ConfirmButton.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// OK shows ConfirmButton, while OKCancel uses a separate OkButton. No case makes a button
        /// visible for YesNoCancel.
        /// </summary>
        private MyMessageBox(Window owner, string message, string caption, MessageBoxButton messageBoxButton)
        {
            InitializeComponent();
            this.Owner = owner;

            this.MessageText.Text = message;
            this.MessageCaption.Text = caption;
            switch (messageBoxButton)
            {
                case MessageBoxButton.OK:
                    this.ConfirmButton.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.OKCancel:
                    this.OkButton.Visibility = Visibility.Visible;
                    this.CancelButton.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNo:
                    this.YesButton.Visibility = Visibility.Visible;
                    this.NoButton.Visibility = Visibility.Visible;
                    break;
            }
        }
        /// <summary>
        /// Ownerless variants match the owner ones, except that Owner stays unset.
        /// </summary>
        private MyMessageBox(string message)
        {
            InitializeComponent();

            this.MessageText.Text = message;
            this.ConfirmButton.Visibility = Visibility.Visible;
        }
        private MyMessageBox(string message, string caption)
        {
            InitializeComponent();

            this.MessageText.Text = message;
            this.MessageCaption.Text = caption;
            this.ConfirmButton.Visibility = Visibility.Visible;
        }
        private MyMessageBox(string message, string caption, MessageBoxButton messageBoxButton)
        {
            InitializeComponent();

            this.MessageText.Text = message;
            this.MessageCaption.Text = caption;
            switch (messageBoxButton)
            {
                case MessageBoxButton.OK:
                    this.ConfirmButton.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.OKCancel:
                    this.OkButton.Visibility = Visibility.Visible;
                    this.CancelButton.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNo:
                    this.YesButton.Visibility = Visibility.Visible;
                    this.NoButton.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// The constructor is chosen by which optional arguments are non-null. A style given
        /// without a caption is ignored for display but still decides the return value. Example:
        /// Show(owner, "x", null, YesNo) falls to the two-argument constructor, so only
        /// ConfirmButton appears; clicking it sets true, and the switch below returns Yes.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string message, string caption = null, MessageBoxButton? messageBoxButton = null)
        {
            MyMessageBox messageBox = null;
            if (caption != null && messageBoxButton != null)
            {
                messageBox = new MyMessageBox(owner, message, caption, (MessageBoxButton)messageBoxButton);
            }
            else if (caption != null)
            {
                messageBox = new MyMessageBox(owner, message, caption);
            }
            else
            {
                messageBox = new MyMessageBox(owner, message);
            }

            bool? dialogResult = messageBox.ShowDialog();

            // With no style given, the result is always OK, whatever button or close ended the
            // dialog.
            if (messageBoxButton == null)
            {
                return MessageBoxResult.OK;
            }
            switch (messageBoxButton)
            {
                case MessageBoxButton.OK:
                    return MessageBoxResult.OK;
                case MessageBoxButton.OKCancel:
                    // Anything other than true, whether false or null, maps to Cancel here and to
                    // No in the YesNo case.
                    return dialogResult == true ? MessageBoxResult.OK : MessageBoxResult.Cancel;
                case MessageBoxButton.YesNo:
                    return dialogResult == true ? MessageBoxResult.Yes : MessageBoxResult.No;
                // YesNoCancel reaches this branch and returns None.
                default:
                    return MessageBoxResult.None;
            }
        }
        /// <summary>
        /// Same constructor choice and result mapping as the owner overload, but the window gets no
        /// Owner.
        /// </summary>
        public static MessageBoxResult Show(string message, string caption = null, MessageBoxButton? messageBoxButton = default(MessageBoxButton?))
        {
            MyMessageBox messageBox = null;
            if (caption != null && messageBoxButton != null)
            {
                messageBox = new MyMessageBox(message, caption, (MessageBoxButton)messageBoxButton);
            }
            else if (caption != null)
            {
                messageBox = new MyMessageBox(message, caption);
            }
            else
            {
                messageBox = new MyMessageBox(message);
            }

            bool? dialogResult = messageBox.ShowDialog();

            if (messageBoxButton == null)
            {
                return MessageBoxResult.OK;
            }

            switch (messageBoxButton)
            {
                case MessageBoxButton.OK:
                    return MessageBoxResult.OK;
                case MessageBoxButton.OKCancel:
                    return dialogResult == true ? MessageBoxResult.OK : MessageBoxResult.Cancel;
                case MessageBoxButton.YesNo:
                    return dialogResult == true ? MessageBoxResult.Yes : MessageBoxResult.No;
                default:
                    return MessageBoxResult.None;
            }
        }

        /// <summary>
        /// The sender's Name decides the result: Confirm, Ok and Yes set true, Cancel and No set
        /// false, and any other button name sets null before closing.
        /// </summary>
        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // A sender that is not a Button is ignored, and the window stays open.
            if (button != null)
            {
                switch (button.Name)
                {
                    case "ConfirmButton":
                        DialogResult = true;
                        break;
                    case "OkButton":
                        DialogResult = true;
                        break;
                    case "CancelButton":
                        DialogResult = false;
                        break;
                    case "YesButton":
                        DialogResult = true;
                        break;
                    case "NoButton":
                        DialogResult = false;
                        break;
                    default:
                        DialogResult = null;
                        break;
                }
                Close();
            }
        }
    }
}
