/*
 * Loads the window's XAML layout; its code-behind adds no behaviour of its own.
 */
using eBagShare;
using System.Windows;
using System.Windows.Media.Effects;

namespace eBag.TimerTool
{
    /// <summary>
    /// TimerMeterWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TimerMeterWindow : Window
    {
        public TimerMeterWindow()
        {
            InitializeComponent();
        }
    }
}
