/*
 * Keeps four horizontal lines across the control's full width at fixed fractions of its height,
 * recomputing them on every resize.
 */
using System.Windows.Controls;

namespace eBag.BlackBoard.Toolbox
{
    /// <summary>
    /// Interaction logic for PinyinHome.xaml
    /// </summary>
    public partial class PinyinHome
    {
        public PinyinHome()
        {
            InitializeComponent();
            SizeChanged += PinyinHome_SizeChanged;
        }

        private void PinyinHome_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // The lines sit at 5%, 35%, 65% and 95% of the height, with thicknesses of 2%, 1%, 3%
            // and 2%. At height 200 that puts them at y 10, 70, 130 and 190 with strokes 4, 2, 6
            // and 4. X2 follows ActualWidth, so each line reaches the right edge.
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
            line3.StrokeThickness = ActualHeight * 3.0 / 100.0;

            line4.Y1 = ActualHeight * 95.0 / 100.0;
            line4.X2 = ActualWidth;
            line4.Y2 = ActualHeight * 95.0 / 100.0;
            line4.StrokeThickness = ActualHeight * 2.0 / 100.0;
        }
    }
}
