/*
 * Shows a live preview of the video frames and runs the start and stop streaming buttons. The
 * private constructor builds a WriteableBitmap for previewImage and puts a GDI+ Bitmap over the
 * same back buffer, so OnRGBXImage draws each frame with _graphics straight into the displayed
 * pixels, scaled by CalScaleSize. When a button becomes visible, one shared one-second timer and
 * counter run a countdown that keeps it disabled. Closing can be vetoed by a confirmation dialog,
 * and once the window is closed it sends a message and frees the GDI+ objects.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ePublisher.Common.Win32;
using ralsaTor.MODEL;
using eBagShare;
using System.Drawing;
using ralsaTor.LinkAssistant;
using ralsaTor.player;
using System.Drawing.Imaging;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;

namespace ralsaTor
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region data and fileds TransferParticipantWIndow

        /// <summary>
        /// 关闭窗体时是否显示弹出对话框
        /// </summary>
        /// <remarks>
        /// TimPublisher.exe中，如果点击对话窗右上角的“关闭”按钮，就会出现一个弹出对话框，提示是否真的要关闭对话窗口
        /// TimPublisher.exe外结束e课堂推流时，TimPublisher.exe中的对话窗口也被关闭，同时会像弹出对话的是否真的要关闭，很不友好
        /// 为此增加该变量，用此变量控制是否出窗体关闭时，是否需要弹出对话窗
        /// </remarks>
        public bool IsShowClosingDialog { get; set; }

        #endregion

        private readonly System.Windows.Media.Imaging.WriteableBitmap _bitmap;
        /// <summary>
        /// Wraps _bitmap's back buffer with the same size and stride instead of copying it, so
        /// every _graphics draw lands directly in the WriteableBitmap's pixels; _bitmap owns that
        /// memory.
        /// </summary>
        private readonly System.Drawing.Bitmap _screen;
        private readonly System.Drawing.Graphics _graphics;
        private readonly DispatcherTimer _dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Both countdowns share this counter and the one timer, so only one countdown can be live
        /// at a time; this is why each visibility handler first finishes the other one.
        /// </summary>
        private int _waittingTime;

        /// <summary>
        /// 等待时间
        /// </summary>
        const int WaittingTime = 5;

        private MainWindow()
        {
            IsShowClosingDialog = true;

            InitializeComponent();

            this.AutoResizeAndCenter();

            _bitmap = new System.Windows.Media.Imaging.WriteableBitmap((int)previewImage.Width, (int)previewImage.Height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null);
            previewImage.Source = _bitmap;
            // Format32bppRgb also uses four bytes per pixel, so BackBufferStride matches the
            // Pbgra32 buffer byte for byte.
            _screen = new Bitmap((int)previewImage.Width, (int)previewImage.Height, _bitmap.BackBufferStride, PixelFormat.Format32bppRgb, _bitmap.BackBuffer);
            _graphics = Graphics.FromImage(_screen);
            _graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            Closing += MainWindow_Closing;
            Closed += MainWindow_Closed;

            // With a one-second tick and WaittingTime at 5, the label shows 5, 4, 3, 2, 1, 0, and
            // the sixth tick re-enables the button about six seconds after the countdown starts.
            _dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            this.Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            StartRtmp.IsVisibleChanged += (o, e1) =>
            {
                if (StartRtmp.IsVisible)
                {
                    _dispatcherTimer.Tick -= StartRtmpTick;
                    // If the stop countdown is still running (its button is disabled), it is
                    // finished at once: a counter of 0 sends StopRtmpTick into its else branch,
                    // which detaches it, stops the timer and restores the stop button before this
                    // countdown reuses the timer.
                    if (!StopRtmp.IsEnabled)
                    {
                        _waittingTime = 0;
                        StopRtmpTick(_dispatcherTimer, EventArgs.Empty);
                    }
                    _waittingTime = WaittingTime;
                    StartRtmpText.Text = $"执行中({_waittingTime})";
                    // Any running countdown is ended first, so only one handler is attached at a
                    // time, and it removes itself when its count runs out.
                    _dispatcherTimer.Tick += StartRtmpTick;
                    _dispatcherTimer.Start();
                    StartRtmp.IsEnabled = false;
                }
            };

            StopRtmp.IsVisibleChanged += (o, e2) =>
            {
                if (StopRtmp.IsVisible)
                {
                    // Removing StopRtmpTick first keeps it from being attached twice if the button
                    // becomes visible again in the middle of a countdown.
                    _dispatcherTimer.Tick -= StopRtmpTick;
                    if (!StartRtmp.IsEnabled)
                    {
                        _waittingTime = 0;
                        StartRtmpTick(_dispatcherTimer, EventArgs.Empty);
                    }
                    _waittingTime = WaittingTime;
                    StopRtmpText.Text = $"执行中({_waittingTime})";
                    _dispatcherTimer.Tick += StopRtmpTick;
                    _dispatcherTimer.Start();
                    StopRtmp.IsEnabled = false; 
                }
            };
        }

        /// <summary>
        /// Each tick lowers _waittingTime by one and shows it. The tick that finds it at 0 detaches
        /// this handler, stops the shared timer and restores the button's text and enabled state.
        /// </summary>
        private void StartRtmpTick(object sender, EventArgs e)
        {
            if (_waittingTime > 0)
            {
                _waittingTime--;
                StartRtmpText.Text = $"执行中({_waittingTime})";
            }
            else
            {
                _dispatcherTimer.Tick -= StartRtmpTick;
                _dispatcherTimer.Stop();
                StartRtmpText.Text = "开始直播";
                StartRtmp.IsEnabled = true;
            }
        }

        private void StopRtmpTick(object sender, EventArgs e)
        {
            if (_waittingTime > 0)
            {
                _waittingTime--;
                StopRtmpText.Text = $"执行中({_waittingTime})";
            }
            else
            {
                _dispatcherTimer.Tick -= StopRtmpTick;
                _dispatcherTimer.Stop();
                StopRtmpText.Text = "结束直播";
                StopRtmp.IsEnabled = true;
            }
        }

        /// <param name="urlList">rtmp推流地址：本机nginx的地址和/或直播推流地址（eBag的start_info）</param>
        public MainWindow(List<string> urlList, int type, double scale):this()
        {
            DataContext = EBagPublisherViewModel.getInstance();
            EBagPublisherViewModel.getInstance().InitStart(this, urlList, type, scale);
        }
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Short-circuits: with IsShowClosingDialog false no dialog appears and the close goes
            // ahead; otherwise any answer other than Yes cancels it.
            e.Cancel = IsShowClosingDialog && ShowMyMessageBox("确定要结束直播吗？", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes;
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // The "line_stream" message with action "804" is sent after the window is gone. Then
            // the Graphics is freed before the Bitmap it draws on.
            MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("line_stream", new UDPAssistant.JsonStruct { action = "804" }));
            _graphics.Dispose();
            _screen.Dispose();
        }


        private NT_VideoFrame cur_video_frame_;
        /// <summary>
        /// Frames whose plane_ is null are skipped. The Bitmap wraps plane_ without copying, so the
        /// frame memory must stay valid until DrawImage returns. _bitmap.Lock needs the bitmap's
        /// owning thread, so this must run on the window's dispatcher.
        /// </summary>
        public void OnRGBXImage(NT_VideoFrame frame)
        {
            this.cur_video_frame_ = frame;
            if (this.cur_video_frame_.plane_ == IntPtr.Zero)
            {
                return;
            }
            Bitmap imageData = new Bitmap(cur_video_frame_.width_, cur_video_frame_.height_, this.cur_video_frame_.stride_, System.Drawing.Imaging.PixelFormat.Format32bppRgb, this.cur_video_frame_.plane_);
            int sw = cur_video_frame_.width_, sh = cur_video_frame_.height_;
            // The target box is the preview minus 8 pixels each way. For example, a 648x368
            // preview gives 640x360: a 320x240 frame fits and is drawn 1:1, while a 1280x1024
            // frame goes to CalScaleSize and comes out 450x360.
            int dw = (int)previewImage.Width - 8, dh = (int)previewImage.Height - 8;
            double w = 0.0d, h = 0.0d;
            if (sw <= dw && sh <= dh)
            {
                w = sw;
                h = sh;
            }
            else
            {
                CalScaleSize(dw, dh, sw, sh, out w, out h);
            }
            _graphics.DrawImage(imageData, 0, 0, (int)w, (int)h);
            imageData.Dispose();
            _bitmap.Lock();
            _bitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, (int)w, (int)h));
            _bitmap.Unlock();
        }
        /// <summary>
        /// Fits video_w x video_h inside limit_w x limit_h. W and h start at the limits, which is
        /// also the result when limit_h or either video size is zero or negative.
        /// </summary>
        private void CalScaleSize(int limit_w, int limit_h, int video_w, int video_h, out double w, out double h)
        {
            w = limit_w;
            h = limit_h;
            if (limit_h == 0 || video_w == 0 || video_h == 0)
            {
                return;
            }
            if (video_w < 1 || video_h < 1)
                return;
            double destScale = (double)(limit_w * 1.0d / limit_h);
            double scale = (double)(video_w * 1.0d / video_h);
            // Aspect ratios within 0.119 of each other fill the whole box and stretch slightly.
            // For example, 1920x1080 into 640x360 compares 1.778 with 1.778 and returns 640x360.
            if (Math.Abs(destScale - scale) < 0.119)
            {
                w = limit_w;
                h = limit_h;
            }
            else if (scale >= destScale)
            {
                //以宽度为基准等比例放缩
                w = limit_w;
                // 1920x800 into 640x360 has a ratio of 2.4, which is wider than 1.778, so it gives
                // 640 x 266.67.
                h = w * video_h * 1.0d / video_w;
            }
            else
            {
                //以高度为基准等比例放缩
                h = limit_h;
                // 1280x1024 into 640x360 gives h = 360 and w = 360*1280/1024 = 450.
                w = h * video_w * 1.0d / video_h;
            }
            if (w > limit_w)
                w = limit_w;
            if (h > limit_h)
                h = limit_h;
        }


        /// <summary>
        /// 在主线程上弹出对话窗
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        internal MessageBoxResult ShowMyMessageBox(string message, string caption = null, MessageBoxButton? messageBoxButton = null)
        {
            // Dispatcher.Invoke runs the dialog synchronously on the UI thread, so a worker thread
            // can call this and block until the user answers. The button set is passed only when a
            // caption is also given; a button set without a caption is dropped.
            return Application.Current.Dispatcher.Invoke(new Func<MessageBoxResult>(() =>
            {
                if (caption != null && messageBoxButton != null)
                {
                    return MyMessageBox.Show(message, caption, messageBoxButton.Value);
                }
                else
                {
                    if (caption != null)
                    {
                        return MyMessageBox.Show(message, caption);
                    }
                    else
                    {
                        return MyMessageBox.Show(message);
                    }
                }
            }));
        }

        /// <summary>
        /// The label names the action of the next click. An open mic shows the close text in blue
        /// (0,156,255), a closed one shows the open text in gray (140,140,140), and the icons load
        /// from pack URIs in the application's resources.
        /// </summary>
        internal void SetMicIconAndText(bool isMicOpen)
        {
            Uri icon_uri;
            if (isMicOpen)
            {
                icon_uri = new Uri("pack://application:,,,/Resources/LineStreaming/麦克风开启.png");
                micText.Text = "  关闭声音";
                micText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 156, 255));
            }
            else
            {
                icon_uri = new Uri("pack://application:,,,/Resources/LineStreaming/麦克风关闭.png");
                micText.Text = "  开启声音";
                micText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 140, 140));
            }
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            image.UriSource = icon_uri;
            image.EndInit();
            micIcon.Source = image;
        }

        internal void SetFaceShowingIconAndText(bool isFaceShowing)
        {
            Uri icon_uri;
            if (isFaceShowing)
            {
                icon_uri = new Uri("pack://application:,,,/Resources/LineStreaming/摄像头开启.png");
                CameraText.Text = "  关闭露脸";
                CameraText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 156, 255));
            }
            else
            {
                icon_uri = new Uri("pack://application:,,,/Resources/LineStreaming/摄像头关闭.png");
                CameraText.Text = "  开启露脸";
                CameraText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(140, 140, 140));
            }
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            image.UriSource = icon_uri;
            image.EndInit();
            CameraIcon.Source = image;
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove may only be called while the left mouse button is held, which the check
                // above ensures.
                this.DragMove();
            }
        }

        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A ClickCount of 2 confirms a double click, so only that minimizes the window.
            if (e.ClickCount == 2)
            {
                this.WindowState = WindowState.Minimized;
            }
        }
    }
}
