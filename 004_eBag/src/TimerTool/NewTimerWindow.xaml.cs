/*
 * Hosts the timer view model in a draggable window that can toggle between a centred full size and
 * a 60 % size moved toward the bottom-right corner of the screen. Both transitions are storyboards
 * built once after the window is sized. They start from the window's size at that moment, and the
 * shrunk position depends on a scale value from the resize step. When the countdown enters its
 * last seconds while the window is shrunk, the view model's callback restores it on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using eBag.Extensions;

namespace eBag.TimerTool
{
    /// <summary>
    /// NewTimerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class NewTimerWindow : Window
    {
        /// <summary>
        /// True means full size and centred, which is how the window starts; false means shrunk.
        /// </summary>
        private bool _isZoomed = true;

        /// <summary>
        /// Set by AutoResizeAndCenter and used to scale the offsets of the shrunk position from the
        /// screen edges.
        /// </summary>
        private readonly double _scale;


        DoubleAnimation _shrinkWidthAnimation;
        DoubleAnimation _shrinkHeightAnimation;
        DoubleAnimation _shrinkLeftAnimation;
        DoubleAnimation _shrinkTopAnimation;

        DoubleAnimation _restoreWidthAnimation;
        DoubleAnimation _restoreHeightAnimation;
        DoubleAnimation _restoreLeftAnimation;
        DoubleAnimation _restoreTopAnimation;

        Storyboard _shrinkStoryboard;
        Storyboard _restoreStoryboard;

        public NewTimerWindow()
        {
            // Set before InitializeComponent so XAML bindings resolve against the view model when
            // the layout loads.
            DataContext = new NewTimerViewModel(OnLastTenSecond);
            InitializeComponent();

            // Must run before InitAnimation, because the animations capture Width, Height and
            // _scale as they are after this call.
            this.AutoResizeAndCenter(out _scale);

            InitAnimation();

            // Lets a left press anywhere on the window drag it.
            this.MouseLeftButtonDown += (o, e) =>
            {
                DragMove();
            };
        }

        private void InitAnimation()
        {

            // Screen width and height are used to compute both the centred and the corner
            // positions.
            var size = eBagShare.Configuration.getScreenResolutionRect();


            var showtime = new Duration(TimeSpan.FromSeconds(0.25));
            // Width and height animate between their current values and 60 % of them. For example,
            // a width of 800 shrinks to 480.
            this._shrinkWidthAnimation = new DoubleAnimation()
            {
                From = this.Width,
                To = this.Width * 0.6,
                Duration = showtime,
                AutoReverse = false,
            };


            this._shrinkWidthAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._shrinkWidthAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(WidthProperty));
            this._shrinkWidthAnimation.Freeze();

            this._shrinkHeightAnimation = new DoubleAnimation()
            {
                From = this.Height,
                To = this.Height * 0.6,
                Duration = showtime,
                AutoReverse = false,
            };
            this._shrinkHeightAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._shrinkHeightAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(HeightProperty));
            this._shrinkHeightAnimation.Freeze();


            // The shrunk left edge sits 450 × scale from the right: on a 1920-wide screen at scale
            // 1, Left goes from centre to 1470.
            this._shrinkLeftAnimation = new DoubleAnimation()
            {
                From = (size.Width - this.Width) / 2,
                To = (size.Width - (450 * _scale)),
                Duration = showtime,
                AutoReverse = false,
            };
            this._shrinkLeftAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._shrinkLeftAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(LeftProperty));
            this._shrinkLeftAnimation.Freeze();

            this._shrinkTopAnimation = new DoubleAnimation()
            {
                From = (size.Height - this.Height) / 2,
                To = (size.Height - (400 * _scale)),
                Duration = showtime,
                AutoReverse = false,
            };
            this._shrinkTopAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._shrinkTopAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(TopProperty));
            this._shrinkTopAnimation.Freeze();


            // Each storyboard groups its four animations so size and position change together over
            // 0.25 s.
            this._shrinkStoryboard = new Storyboard();
            this._shrinkStoryboard.Children.Add(this._shrinkWidthAnimation);
            this._shrinkStoryboard.Children.Add(this._shrinkLeftAnimation);
            this._shrinkStoryboard.Children.Add(this._shrinkTopAnimation);
            this._shrinkStoryboard.Children.Add(this._shrinkHeightAnimation);


            // The restore animations mirror the shrink values exactly, so each transition starts
            // from where the other one ends.
            this._restoreWidthAnimation = new DoubleAnimation()
            {
                From = this.Width * 0.6,
                To = this.Width,
                Duration = showtime,
                AutoReverse = false,
            };
            this._restoreWidthAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._restoreWidthAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(WidthProperty));
            this._restoreWidthAnimation.Freeze();

            this._restoreHeightAnimation = new DoubleAnimation()
            {
                From = this.Height * 0.6,
                To = this.Height,
                Duration = showtime,
                AutoReverse = false,
            };
            this._restoreHeightAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._restoreHeightAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(HeightProperty));
            this._restoreHeightAnimation.Freeze();

            // Restoring goes back to the centred position computed from the width captured at
            // setup, not from wherever the window was dragged.
            this._restoreLeftAnimation = new DoubleAnimation()
            {
                From = (size.Width - (450 * _scale)),
                To = (size.Width - Width) / 2,
                Duration = showtime,
                AutoReverse = false,
            };
            this._restoreLeftAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._restoreLeftAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(LeftProperty));
            this._restoreLeftAnimation.Freeze();

            this._restoreTopAnimation = new DoubleAnimation()
            {
                From = (size.Height - (400 * _scale)),
                To = (size.Height - this.Height) / 2,
                Duration = showtime,
                AutoReverse = false,
            };
            this._restoreTopAnimation.SetValue(Storyboard.TargetNameProperty, TimerWindowInstance.Name);
            this._restoreTopAnimation.SetValue(Storyboard.TargetPropertyProperty, new PropertyPath(TopProperty));
            this._restoreTopAnimation.Freeze();


            this._restoreStoryboard = new Storyboard();
            this._restoreStoryboard.Children.Add(this._restoreWidthAnimation);
            this._restoreStoryboard.Children.Add(this._restoreLeftAnimation);
            this._restoreStoryboard.Children.Add(this._restoreTopAnimation);
            this._restoreStoryboard.Children.Add(this._restoreHeightAnimation);

        }

        /// <summary>
        /// Resets the countdown first, which detaches its tick handler and stops the sound, and
        /// then closes the window.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as NewTimerViewModel)?.ResetCountBackwardsTimer?.Execute(null);
            Close();
        }

        /// <summary>
        /// Flips the size state, swaps the button's style to match, and starts the matching
        /// storyboard.
        /// </summary>
        private void ZoomButton_Click(object sender, RoutedEventArgs e)
        {
            if (!_isZoomed)
            {
                _isZoomed = true;
                ZoomButton.Style = (Style)FindResource("BtnTimerWindowZoomDown");

                DoResize(true);
            }
            else
            {
                _isZoomed = false;
                ZoomButton.Style = (Style)FindResource("BtnTimerWindowZoomUp");

                DoResize(false);
            }

        }

        /// <summary>
        /// true plays the restore storyboard and false plays the shrink storyboard. Begin(this)
        /// resolves the animations' target name within this window.
        /// </summary>
        private void DoResize(bool isCenter)
        {
            if (isCenter)
            {
                _restoreStoryboard.Begin(this);
            }
            else
            {
                _shrinkStoryboard.Begin(this);
            }
        }

        /// <summary>
        /// Called from the timer thread, so the restore is posted to the window's dispatcher. Once
        /// the window is full size again, later calls do nothing.
        /// </summary>
        private void OnLastTenSecond()
        {
            if (!_isZoomed)
            {
                Dispatcher.InvokeAsync(() =>
                {
                    ZoomButton_Click(null, null);
                });
            }
        }
    }
}
