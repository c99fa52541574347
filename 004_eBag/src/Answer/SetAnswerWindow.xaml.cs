using System;
using System.Windows;

namespace eBag.Answer
{
    /// <summary>
    /// SetAnswerWindow.xaml 的交互逻辑: the number of students (1–9) who may answer; OK opens
    /// AnswerWindow and sends WS 306 through SetAnswerViewModel.
    /// </summary>
    public partial class SetAnswerWindow : Window
    {
        public SetAnswerWindow()
        {
            InitializeComponent();
            DataContext = new SetAnswerViewModel();
        }

        /// <summary>
        /// Detaches the view model from the socket also when the window is cancelled; after OK
        /// StartQuickAnswer has done so already.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            (DataContext as SetAnswerViewModel)?.Cleanup();
            base.OnClosed(e);
        }
    }
}
