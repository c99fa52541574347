/*
 * Draws a box split into four by a vertical and a horizontal line through its centre. Each size
 * change rescales the border and lines to the actual size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using eBag.BlackBoard.DragHelper;
using eBag.BlackBoard.ViewModel;

namespace eBag.BlackBoard.Toolbox
{
    /// <summary>
    /// TIANChineseHome.xaml 的交互逻辑
    /// </summary>
    public partial class TIANChineseHome : UserControl
    {
        public TIANChineseHome()
        {
            InitializeComponent();

            // ActualWidth and ActualHeight are only known after layout, so the geometry is redrawn
            // on each size change.
            SizeChanged += TIANChineseHome_SizeChanged;
        }

        /// <summary>
        /// 大小变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TIANChineseHome_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Border thickness is 2/140 of the width, so a width of 140 gives 2 and a width of 280
            // gives 4.
            border.BorderThickness = new Thickness(ActualWidth* 2 / 140);
            verticalLine.X1 = ActualWidth / 2;
            verticalLine.Y1 = 0;
            verticalLine.X2 = ActualWidth / 2;
            verticalLine.Y2 = ActualHeight;
            verticalLine.StrokeThickness = ActualWidth * 2 / 140;

            horizontalLine.X1 = 0;
            horizontalLine.Y1 = ActualHeight / 2;
            horizontalLine.X2 = ActualWidth;
            horizontalLine.Y2 = ActualHeight / 2;
            // This line's thickness scales with height, not width, so the two lines differ when
            // the control is not square.
            horizontalLine.StrokeThickness = ActualHeight * 2 / 140;


        }
    }
}
