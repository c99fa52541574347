using System.Windows;

namespace eBag.Forms
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑: the tray item 关于, showing the version the program reports.
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            textVersion.Text = "版本 " + AppEn.Version;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
