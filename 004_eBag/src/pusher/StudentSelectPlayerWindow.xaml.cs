/*
 * Lists students from the shared StudentPlayerViewModel singleton, with a search button and
 * drag-to-scroll. The list's selection is cleared on every change. Dragging with the left button
 * held scrolls the captured ScrollViewer by the pointer's vertical movement.
 */
using eBag.Extensions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace eBag.pusher
{
    /// <summary>
    /// 选中的学生可以打开窗口播放视频
    /// </summary>
    public partial class StudentSelectPlayerWindow : Window
    {
        public StudentSelectPlayerWindow()
        {
            InitializeComponent();
            this.AutoResizeAndCenter();
            DataContext = StudentPlayerViewModel.GetInstance();
        }

        private void FastSearch_Click(object sender, RoutedEventArgs e)
        {
            StudentPlayerViewModel.GetInstance().Search();
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var lb = sender as ListBox;
            // Resetting to -1 leaves nothing highlighted and lets the same item be chosen again;
            // the reset raises SelectionChanged once more, but the index is already -1 so it stops
            // there.
            if (lb != null) lb.SelectedIndex = -1;
        }

        private ScrollViewer scroll = null;

        private void StudentList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (scroll == null)
            {
                // Keeps the first ScrollViewer that reports a change; StudentList_MouseMove
                // scrolls through this reference.
                scroll = e.OriginalSource as ScrollViewer;
            }
        }

        private double _preMouseDownPosY;

        private void StudentList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _preMouseDownPosY = e.GetPosition(this).Y;
        }

        private void StudentList_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Content follows the pointer: dragging down 20 pixels lowers the offset by 20,
                // and storing the new Y makes each move relative to the previous one rather than
                // to the press.
                var yPosInterval = e.GetPosition(this).Y - _preMouseDownPosY;
                scroll.ScrollToVerticalOffset(scroll.VerticalOffset - yPosInterval);
                _preMouseDownPosY = e.GetPosition(this).Y;
            }
        }
    }
}
