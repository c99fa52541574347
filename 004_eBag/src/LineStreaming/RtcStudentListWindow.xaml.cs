/*
 * Hosts a CefSharp browser that loads the given URL, next to a student list bound to the shared
 * StudentListViewModel singleton. The constructor puts the window near the right edge of the work
 * area and hands UpdateMiniSizeStatus to the view model as a callback, so a link request can force
 * the window back to normal size. Mini mode collapses the content grids and narrows MainGrid to
 * 190, keeping the earlier width in oldWidth so it can be restored. Closing asks for confirmation
 * unless Exit was called first. The scroll buttons step a ScrollViewer that is found inside
 * ClassesListbox once the window has loaded.
 */
using CefSharp;
using eBag.Dialog;
using eBag.Forms;
using eBag.LineStreaming.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using eBag.Extensions;
using eBag.LineStreaming.UserHelper;
using eBag.Sockets;
using eBag.Helper;

namespace eBag.LineStreaming
{
    /// <summary>
    /// RtcStudentListWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RtcStudentListWindow : Window
    {
        /// <summary>
        /// lesson结束退出
        /// </summary>
        private bool isLessonEnd;

        /// <summary>
        /// UpdateMiniSizeStatus is the only writer, and it keeps this flag in step with the
        /// visibility of grid1, grid2 and MainBorder.
        /// </summary>
        private bool isMinimize; // Is the window be minimize, if true, the new window will be the minimize size.
        /// <summary>
        /// Written only when entering mini mode, and read only when leaving it, so a restore always
        /// returns to the width MainGrid had before it was shrunk.
        /// </summary>
        private double oldWidth; // The old width of the window.
        /// <summary>
        /// Stays null until Loaded runs, so the scroll button handlers use ?. and do nothing before
        /// then.
        /// </summary>
        private ScrollViewer _scroll = null;
        public RtcStudentListWindow(double top, string url, bool isMiniSize = false)
        {
            InitializeComponent();
            double ratio;
            // The 150-pixel right margin is scaled by the ratio from AutoResize; for example, a
            // 1920-wide work area, Width 400 and ratio 1 give Left = 1520 - 150 = 1370.
            WindowExtension.AutoResize(this, out ratio);
            Rect workingArea = System.Windows.SystemParameters.WorkArea;
            Left = (workingArea.Width - Width) - (150 * ratio);
            Top = top;

            DataContext = StudentListViewModel.GetInstance();
            // The view model keeps a single callback, so the most recently constructed window is
            // the one it resizes.
            StudentListViewModel.GetInstance().setUpdateMiniSizeStatus(UpdateMiniSizeStatus);
            WebView.IsBrowserInitializedChanged += (o, e) =>
            {
                // The URL is loaded only after the browser reports that it has initialized.
                if (WebView.IsBrowserInitialized)
                {
                    WebView.Load(url);
                }
            };

            Closed += (o, e) =>
            {
            };

            // On a new window isMinimize is false, so passing false takes the minimize branch and
            // the window opens in mini mode.
            if (isMiniSize)
            {
                UpdateMiniSizeStatus(false);
            }

            this.Loaded += (o, e) =>
            {
                // The ScrollViewer comes from the ListBox template, so it can only be found after
                // the window has loaded.
                _scroll = FindVisualChild<ScrollViewer>(ClassesListbox);
            };
        }

        /// <summary>
        /// 设置迷你尺寸状态.
        /// </summary>
        /// <param name="isForcedNormal">是否强制正常.</param>

        private void UpdateMiniSizeStatus(bool isForcedNormal = false)
        {
            Uri iconNormal;
            // A forced call only ever restores, and only when the window is minimized; it still
            // resets the icon. A normal call toggles between the two modes.
            if (isForcedNormal)
            {
                iconNormal = new Uri("pack://application:,,,/Resources/LineStreaming/最小化.png", UriKind.RelativeOrAbsolute);
                if (isMinimize)
                {
                    grid1.Visibility = Visibility.Visible;
                    grid2.Visibility = Visibility.Visible;
                    MainBorder.Visibility = Visibility.Visible;
                    MainGrid.Width = oldWidth;
                    TitleBorder.CornerRadius = new CornerRadius(6, 6, 0, 0);
                    TitleBorder.Opacity = 1;
                    isMinimize = false;
                }
            }
            else
            {
                if (!isMinimize)
                {
                    grid1.Visibility = Visibility.Collapsed;
                    grid2.Visibility = Visibility.Collapsed;
                    MainBorder.Visibility = Visibility.Collapsed;
                    iconNormal = new Uri("pack://application:,,,/Resources/LineStreaming/最小化还原.png", UriKind.RelativeOrAbsolute);
                    // Saved before the width changes, so the restore branches return to this exact
                    // width.
                    oldWidth = MainGrid.Width;
                    TitleBorder.CornerRadius = new CornerRadius(6);
                    TitleBorder.Opacity = 0.8;
                    MainGrid.Width = 190;
                    isMinimize = true;
                }
                else
                {
                    grid1.Visibility = Visibility.Visible;
                    grid2.Visibility = Visibility.Visible;
                    MainBorder.Visibility = Visibility.Visible;
                    iconNormal = new Uri("pack://application:,,,/Resources/LineStreaming/最小化.png", UriKind.RelativeOrAbsolute);
                    MainGrid.Width = oldWidth;
                    TitleBorder.CornerRadius = new CornerRadius(6, 6, 0, 0);
                    TitleBorder.Opacity = 1;
                    isMinimize = false;
                }
            }

            // A new BitmapImage is built on every call so that the button icon matches the mode
            // that was just set.
            BitmapImage bi3 = new BitmapImage();
            bi3.BeginInit();
            bi3.UriSource = iconNormal;
            bi3.EndInit();
            ButtonImage.Source = bi3;
        }



        /// <summary>
        /// The minimize button click event, if click happen, show the window with miniSize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MinimizeClick(object sender, RoutedEventArgs e)
        {
            UpdateMiniSizeStatus();
        }


        /// <summary>
        /// 拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove is only valid while the left button is down, so the window is dragged only
            // in that case.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        ///  双击小窗口最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2) // is it doule click?
            {
                // MinimizeClick does not use its arguments, so passing nulls is enough to toggle
                // mini mode.
                MinimizeClick(null, null);
            }
        }

        /// <summary>
        /// 直接退出直播
        /// </summary>
        public void Exit()
        {
            // The flag is set before Close so that Window_Closing skips the confirmation prompt.
            isLessonEnd = true;
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isLessonEnd == false)
            {
                MessageBoxResult q = MyMessageBox.Show("是否退出直播程序？", "退出程序", MessageBoxButton.YesNo);
                // A dismissed dialog (None) is treated like No, and the close is cancelled.
                if (q == MessageBoxResult.No || q == MessageBoxResult.None)
                {
                    e.Cancel = true;
                }
            }
        }

        private void LeftRepectButton_Click(object sender, RoutedEventArgs e)
        {
            _scroll?.LineLeft();
        }

        private void RightRepectButton_Click(object sender, RoutedEventArgs e)
        {
            _scroll?.LineRight();
        }

        /// <summary>
        /// 查找子元素中的元素.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            if(obj != null)
            {
                // Depth-first search in child order: each child is tested before its own subtree
                // is searched, and the first match is returned. It returns null when obj is null
                // or nothing matches.
                for (int childItemRel = 0; childItemRel < VisualTreeHelper.GetChildrenCount(obj); childItemRel++)
                {
                    var child = VisualTreeHelper.GetChild(obj, childItemRel);
                    if(child != null && child is T)
                    {
                        return (T)child;
                    }

                    var childItem = FindVisualChild<T>(child);
                    if(childItem != null)
                    {
                        return childItem;
                    }
                }
            }

            return null;
        }
    }
}
