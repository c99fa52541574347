/*
 * Lets the user pick a count from 1 to 3, then hides itself and opens an AnswerWindow with that
 * count. The two windows close together: closing the AnswerWindow closes this one, and closing
 * this one closes the AnswerWindow if it is still open. MaxSize is passed on to the AnswerWindow
 * while one exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace eBag.Forms
{
    /// <summary>
    /// SettingAnswerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettingAnswerWindow : Window
    {
        private AnswerWindow _answer;
        /// <summary>
        /// Kept between 1 and 3 by btnReduce_Click and btnAdd_Click, and shown on
        /// btnTwoAnswerPeople.
        /// </summary>
        private int _answerPeopleCount = 1;

        public SettingAnswerWindow()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            _answer = new AnswerWindow(_answerPeopleCount);
            _answer.Show();
            // Subscribing to Closed lets this hidden window close itself when the answer window
            // ends.
            _answer.Closed += _answer_Closed;
        }

        public void MaxSize()
        {
            if (_answer != null)
            {
                _answer.MaxSize();
            }
        }

        void _answer_Closed(object sender, EventArgs e)
        {
            // The field is cleared first so that Window_Closed, which runs during the Close below,
            // doesn't try to close the answer window again.
            _answer = null;
            this.Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (_answer != null)
            {
                _answer.Close();
            }
        }

        private void btnReduce_Click(object sender, RoutedEventArgs e)
        {
            // Decrement, then clamp. From 1 a click gives 0, which is reset to 1, and the reduce
            // button is styled as disabled. From 3 a click gives 2, and both buttons are styled as
            // enabled.
            _answerPeopleCount--;
            if (_answerPeopleCount <= 1)
            {
                _answerPeopleCount = 1;
                btnReduce.SetResourceReference(Button.StyleProperty, "BtnSettingAnswerWindowReduceDisable");
            }
            else
            {
                btnAdd.SetResourceReference(Button.StyleProperty, "BtnSettingAnswerWindowAddEnable");
                btnReduce.SetResourceReference(Button.StyleProperty, "BtnSettingAnswerWindowReduceEnable");
            }
            btnTwoAnswerPeople.Content = _answerPeopleCount;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            _answerPeopleCount++;
            // Mirror of btnReduce_Click with an upper bound of 3. From 2 a click reaches 3, and
            // only the add button's style changes to disabled.
            if (_answerPeopleCount >= 3)
            {
                _answerPeopleCount = 3;
                btnAdd.SetResourceReference(Button.StyleProperty, "BtnSettingAnswerWindowAddDisable");
            }
            else
            {
                btnAdd.SetResourceReference(Button.StyleProperty, "BtnSettingAnswerWindowAddEnable");
                btnReduce.SetResourceReference(Button.StyleProperty, "BtnSettingAnswerWindowReduceEnable");
            }
            btnTwoAnswerPeople.Content = _answerPeopleCount;
        }

        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
