/*
 * Keeps four horizontal lines spanning the control's width at fixed fractions of its height,
 * recomputed on every resize, in the same layout as PinyinHome except for the third line's
 * thickness.
 */
using System.Windows.Controls;

namespace eBag.BlackBoard.Toolbox
{
    /// <summary>
    /// Interaction logic for PinyinHomeWithDottedLine.xaml
    /// </summary>
    public partial class PinyinHomeWithDottedLine
    {
        public PinyinHomeWithDottedLine()
        {
            InitializeComponent();
            SizeChanged += PinyinHomeWithDottedLine_SizeChanged;
        }

        private void PinyinHomeWithDottedLine_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // At height 200 the lines land at y 10, 70, 130 and 190 with strokes 4, 2, 2 and 4.
            // The third line is 1% of the height here, where PinyinHome uses 3%.
            line1.Y1 = ActualHeight * 5.0 / 100.0;
            line1.X2 = ActualWidth;
            line1.Y2 = ActualHeight * 5.0 / 100.0;
            line1.StrokeThickness = ActualHeight * 2.0 / 100.0;
            
            line2.Y1 = ActualHeight * 35.0 / 100.0;
            line2.X2 = ActualWidth;
            line2.Y2 = ActualHeight * 35.0 / 100.0;
            line2.StrokeThickness = ActualHeight * 1.0 / 100.0;

            line3.Y1 = ActualHeight * 65.0 / 100.0;
            line3.X2 = ActualWidth;
            line3.Y2 = ActualHeight * 65.0 / 100.0;
            line3.StrokeThickness = ActualHeight * 1.0 / 100.0;

            line4.Y1 = ActualHeight * 95.0 / 100.0;
            line4.X2 = ActualWidth;
            line4.Y2 = ActualHeight * 95.0 / 100.0;
            line4.StrokeThickness = ActualHeight * 2.0 / 100.0;
        }
    }
}
