/*
 * Dialog that shows and toggles one setting, stored as a marker file named .noproxy in an app
 * folder under the user's Personal folder. The setting is on when the file is absent and off when
 * it is present.
 */
using eBag.Extensions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace eBag.Forms
{
    /// <summary>
    /// LinkSettingChange.xaml 的交互逻辑
    /// </summary>
    public partial class LinkSettingChange : Window
    {
        public LinkSettingChange()
        {
            InitializeComponent();
            this.AutoResizeAndCenter();
            this.AutoFitTransparentBordersWindow(false);

            // With no marker file, show the enabled label in green; otherwise show the disabled
            // label in red.
            if(!System.IO.File.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\bravadexEbag\\.noproxy"))
            {
                StateText.Text = "已启用";
                StateText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(56, 255, 113));
            }
            else
            {
                StateText.Text = "已禁用";
                StateText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (!System.IO.File.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\bravadexEbag\\.noproxy"))
            {
                // Create returns an open FileStream; closing it at once releases the handle so the
                // marker file can be deleted later.
                System.IO.File.Create(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\bravadexEbag\\.noproxy").Close();
            }
            else
            {
                System.IO.File.Delete(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\bravadexEbag\\.noproxy");
            }
            // DialogResult true tells the caller of ShowDialog that the setting was flipped; the
            // close button reports false.
            this.DialogResult = true;
            this.Close();
        }
    }
}
