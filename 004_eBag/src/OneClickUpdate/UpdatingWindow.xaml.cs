/*
 * Lets the user pick a class and switch one-click update on or off for it. Starting sends the
 * update action for the class id over the shared WebSocket, then again every 15 s from a timer.
 * Meanwhile a 150 ms DispatcherTimer cycles eight button images and a storyboard rotates. Stopping
 * reverses the display and stops the resends. The timers are created in Window_Loaded, so the
 * click handler depends on Loaded having run, and Window_Closed stops them.
 */
using eBag.Helper;
using eBag.OneClickUpdate.ViewModel;
using eBag.Sockets;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using Image = System.Windows.Controls.Image;
using Panel = System.Windows.Controls.Panel;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using eBag.OneClickUpdate.Model;
using System.Windows.Threading;

namespace eBag.OneClickUpdate
{
    /// <summary>
    /// 一键更新Updating.xaml 的交互逻辑
    /// </summary>
    public partial class UpdatingWindow
    {
        /// <summary>
        /// Resends the update action every 15 s while an update is running. It has no AutoReset
        /// change, so it keeps repeating until it is stopped.
        /// </summary>
        private System.Timers.Timer _timer;
        private String _classId;
        private bool _isStartUpdate = false;
        /// <summary>
        /// Brush for the fixed button images. _animationImageBrush is a separate brush for the
        /// animation frames.
        /// </summary>
        private ImageBrush _imageBrush;
        private DispatcherTimer _animationTimer; // 动画时间间隔
        private int _animationFrame; // 当前动画的帧数
        private ImageBrush _animationImageBrush = new ImageBrush();
        private Storyboard _updatingRotationAnimation;
        public UpdatingWindow(List<ClassInfo> classList)
        {
            InitializeComponent();
            DataContext = new ClassInfoViewModel(classList);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _timer = new System.Timers.Timer();
            _timer.Elapsed += OnTimedEvent;
            _timer.Interval = 15000;
            _imageBrush = new ImageBrush();
            _imageBrush.Stretch = Stretch.Fill;

            _animationTimer = new DispatcherTimer();
            _animationTimer.Tick += _animationTimer_Tick;
            _animationTimer.Interval = TimeSpan.FromMilliseconds(150);
            _updatingRotationAnimation = (Storyboard)Resources["UpdatingRotationAnimation"]; // 设置旋转动画
        }

        private void _animationTimer_Tick(object sender, EventArgs e)
        {
            // The frame count wraps over eight images. For example, frame 9 gives index 1 and
            // shows the resource OneClickUpdateStop2.
            var _index = _animationFrame % 8;
            _animationImageBrush.ImageSource = (ImageSource)this.FindResource("OneClickUpdateStop" + (_index + 1));
            btnOneclickUpdateSwitch.Background = _animationImageBrush;
            _animationFrame++;
        }

        /// <summary>
        /// Runs on a thread-pool thread rather than the UI thread, and sends whatever _classId the
        /// last click stored.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            WebSocketInstance.GetInstance().Send(JsonHelper.SendClientUpdateAction(_classId));
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Both timers are checked for null because they only exist once Window_Loaded has run.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
            if (_animationTimer != null)
            {
                _animationTimer.Stop();

            }
        }

        //开始更新
        private void startUpdate()
        {
            // Stopping and restarting resets the interval, so the next resend comes a full 15 s
            // after the send below.
            _timer.Stop();
            _timer.Start();
            WebSocketInstance.GetInstance().Send(JsonHelper.SendClientUpdateAction(_classId));
        }

        private void btnOnclickUpdateSwitch_Click(object sender, RoutedEventArgs e)
        {
            var item = comboBoxClassList.SelectedItem as ClassInfo;
            // The id is read again on every click, including the stop click, and the selected item
            // must be a ClassInfo.
            _classId = item.F_class_id;
            if (_isStartUpdate) // 停止更新
            {
                textBlockUpdateAlert.Text = "提示：开启一键更新，学生平板会自动更新升级应用";
                gridSelectClass.Visibility = Visibility.Visible;
                UpdatingClassNameMessage.Visibility = Visibility.Collapsed;
                _animationTimer.Stop();
                _updatingRotationAnimation.Stop();
                _imageBrush.ImageSource = (ImageSource)this.FindResource("OneClickUpdateStartEnable");
                btnOneclickUpdateSwitch.Background = _imageBrush;
                _isStartUpdate = false;
                // Stopping the timer only ends the resends; no stop message is sent here.
                _timer.Stop();
            }
            else
            {
                textBlockUpdateAlert.Text = "提示：学生平板更新中，请在更新完成后关闭一键更新";
                gridSelectClass.Visibility = Visibility.Hidden;
                UpdatingClassNameMessage.Visibility = Visibility.Visible;
                UpdatingClassNameMessage.Text = $"{item.F_class_name}  更新中...";
                _animationFrame = 0;
                _animationTimer.Start();
                _updatingRotationAnimation.Begin(); // 启动旋转动画
                // This fixed image shows only until the first animation tick, 150 ms later,
                // replaces Background with a frame brush.
                _imageBrush.ImageSource = (ImageSource)this.FindResource("OneClickUpdateStop");
                btnOneclickUpdateSwitch.Background = _imageBrush;
                _isStartUpdate = true;
                startUpdate(); // 开启更新
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // 班级占位符消失时
        private void comboBoxPlaceholder_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the collapse is handled. The button is enabled with the start image, and
            // nothing here disables it if the placeholder shows again.
            if (comboBoxPlaceholder.Visibility == Visibility.Collapsed)
            {
                _imageBrush.ImageSource = (ImageSource)this.FindResource("OneClickUpdateStartEnable");
                btnOneclickUpdateSwitch.Background = _imageBrush;
                btnOneclickUpdateSwitch.IsEnabled = true;
            }
        }

        // 班级占位符被点击时
        private void comboBoxPlaceholder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a click on the placeholder itself moves focus to the class list.
            if (sender.Equals(comboBoxPlaceholder))
            {
                comboBoxClassList.Focus(); // 让班级下拉框获得焦点
            }
        }
    }
}
