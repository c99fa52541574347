/*
 * Runs a countdown timer and a count-up stopwatch from one System.Timers.Timer that ticks every
 * second from construction on. Each clock counts only while its tick handler is attached to
 * Elapsed, so the start, pause and reset commands work by adding and removing handlers. The
 * countdown is edited as four wrapping digits. Those digits are read into a TimeSpan on start and
 * rewritten from it after every tick. In the final seconds it raises last-ten-seconds state,
 * invokes the caller's callback and plays a sound on the UI dispatcher. At zero it swaps in an
 * ending handler that resets the countdown a few ticks later.
 */
using eBag.Extensions;
using eBag.Extensions.ViewModelBase;
using eBagShare;
using System;
using System.Timers;
using System.Windows;

namespace eBag.TimerTool
{
    internal class NewTimerViewModel : ViewModelBase, IDisposable
    {
        private bool _isDisposed = false;

        private TimeSpan _countBackwards = TimeSpan.FromSeconds(30);

        private TimeSpan _countForwards = TimeSpan.FromSeconds(0);

        /// <summary>
        /// Shared by both clocks and never stopped by the commands; Elapsed handlers run on thread
        /// pool threads, not the UI thread.
        /// </summary>
        private readonly Timer _timer;

        /// <summary>
        /// Ticks left before the post-countdown ending handler resets the timer; written and read
        /// from timer threads.
        /// </summary>
        private volatile int _messageShowingTimeSpan = 3;

        /// <summary>
        /// Supplied by the owner and invoked from the timer thread each time IsLastTenSeconds is
        /// set to true.
        /// </summary>
        private readonly Action OnLastTenSecond;
        private System.Windows.Media.MediaPlayer mediaPlayer;
        /// <summary>
        /// Arms the final-seconds sound: set by start and by resuming, and cleared once the sound
        /// plays, at zero, on pause and on reset.
        /// </summary>
        private bool playStatus = false;
        public NewTimerViewModel(Action onLastTenSecond)
        {
            OnLastTenSecond = onLastTenSecond;

            // Enabled is already true, so the Start call below only repeats it; the timer runs
            // idle until a handler is attached.
            _timer = new Timer
            {
                AutoReset = true,
                Interval = 1000,
                Enabled = true
            };
            _timer.Start();
            InitCommand();

            this.mediaPlayer = new System.Windows.Media.MediaPlayer();

            // The sound file is opened once here and later replayed by seeking, paused or stopped.
            this.mediaPlayer.Open(new Uri(Configuration.StrokeSoundPath + "last_three_second.mp3", UriKind.RelativeOrAbsolute));



            // Loads the default 30 seconds into the digit properties, giving 0, 0, 3, 0.
            FlushShowingTime();
        }

        /// <summary>
        /// Stops the shared timer and marks the instance disposed so the finalizer does not repeat
        /// this.
        /// </summary>
        public void Dispose()
        {
            _timer.Stop();
            _timer.Enabled = false;
            _isDisposed = true;
        }

        ~NewTimerViewModel()
        {
            if (!_isDisposed)
            {
                Dispose();
            }
        }

        /// <summary>
        /// Advances the countdown by one second, detects the end, updates the warning flags, may
        /// start the sound, and always refreshes the digits.
        /// </summary>
        private void CountBackwardsTimer_Tick(object sender, EventArgs e)
        {
            _countBackwards = _countBackwards.Subtract(TimeSpan.FromSeconds(1));
            // Swapping handlers stops further decrements. The ending handler does not run on this
            // same tick, because the event's invocation list was captured before the change.
            if (_countBackwards.TotalSeconds <= 0)
            {
                _timer.Elapsed -= CountBackwardsTimer_Tick;

                IsPausingCountDown = false;

                IsCountdownOver = true;

                _timer.Elapsed += CountBackwardsTimerEnding_Tick;

                _messageShowingTimeSpan = 3;

                this.playStatus = false;
            }

            // Uses the value after this tick's decrement, so the warning is on from 9 seconds
            // remaining down to 1. At 0 it is already off, because IsCountdownOver was set above.
            if (_countBackwards.TotalSeconds < 10 && IsCountdownOver == false)
            {
                IsLastTenSeconds = true;
            }
            else
            {
                IsLastTenSeconds = false;
            }


            if (_countBackwards.TotalSeconds <= 3 && _countBackwards.TotalSeconds >= 0 && IsCountdownOver == false && playStatus == true)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {

                    // Seeks so the sound lines up with the time left: at 3 seconds left the
                    // position is 0, and at 1 second left it is |1 - 3| = 2 seconds.
                    this.mediaPlayer.Position = new TimeSpan(0, 0, Math.Abs(((int)_countBackwards.TotalSeconds) - 3));
                    this.mediaPlayer.Play();
                });
                // Clearing the flag makes the sound start only once per run, unless a pause and
                // resume re-arms it.
                playStatus = false;

            }
            FlushShowingTime();
        }

        private void CountForwardsTimer_Tick(object sender, EventArgs e)
        {
            _countForwards = _countForwards.Add(TimeSpan.FromSeconds(1));
            OnPropertyChanged("TimerForwardStr");
        }

        /// <summary>
        /// Starting from 3, the value falls 3, 2, 1, 0, -1 on successive ticks, so the reset fires
        /// on the fifth tick after the countdown reached zero.
        /// </summary>
        private void CountBackwardsTimerEnding_Tick(object sender, EventArgs e)
        {
            if (_messageShowingTimeSpan < 0)
            {
                _timer.Elapsed -= CountBackwardsTimerEnding_Tick;
                //提醒样式呈现完成，需重置倒计时计时 器了
                Application.Current.Dispatcher.Invoke(() => ResetCountBackwardsTimer?.Execute(null));
            }

            _messageShowingTimeSpan--;
        }


        public IDelegateCommand AddCountBackwardsTime
        {
            get;
            protected set;
        }

        public IDelegateCommand StartCountBackwardsTimer
        {
            get;
            protected set;
        }

        public IDelegateCommand PauseCountBackwardsTimer
        {
            get;
            protected set;
        }

        public IDelegateCommand ResetCountBackwardsTimer
        {
            get;
            protected set;
        }

        public IDelegateCommand StartCountForwardsTimer
        {
            get;
            protected set;
        }

        public IDelegateCommand PauseCountForwardsTimer
        {
            get;
            protected set;
        }

        public IDelegateCommand ResetCountForwardsTimer
        {
            get;
            protected set;
        }

        private void InitCommand()
        {
            // The parameter is "1000", "100", "10" or "1", optionally prefixed with '-', and
            // selects which digit to step. Any other string changes nothing.
            AddCountBackwardsTime = new DelegateCommand(param =>
            {
                var p = param as string;

                if (p == null) return;

                // The sign is stripped before the switch so the same cases serve both directions.
                var isSub = p[0] == '-';
                if (isSub)
                {
                    p = p.Substring(1);
                }

                // Digits wrap inside their own setter and never carry: for example, Seconds at 9
                // plus one becomes 0 and TenSeconds is unchanged.
                switch (p)
                {
                    case "1000":
                        if (isSub)
                        {
                            TenMinutes--;
                        }
                        else
                        {
                            TenMinutes++;
                        }
                        break;
                    case "100":
                        if (isSub)
                        {
                            Minutes--;
                        }
                        else
                        {
                            Minutes++;
                        }
                        break;
                    case "10":
                        if (isSub)
                        {
                            TenSeconds--;
                        }
                        else
                        {
                            TenSeconds++;
                        }
                        break;
                    case "1":
                        if (isSub)
                        {
                            Seconds--;
                        }
                        else
                        {
                            Seconds++;
                        }
                        break;
                }
            }, param =>
            {
                // Editing is allowed only until a countdown has been started and not yet reset.
                return !IsCountingDown;
            });

            // The first start loads the edited digits into the countdown. Later starts while
            // already counting keep the remaining time.
            StartCountBackwardsTimer = new DelegateCommand(param =>
            {
                this.playStatus = true;
                if (!IsCountingDown)
                {
                    IsCountingDown = true;

                    _countBackwards = GetSettedTime();
                }
                // This guard keeps the handler from being attached twice, which would make the
                // countdown drop two seconds per tick.
                if (!IsPausingCountDown)
                {
                    _timer.Elapsed += CountBackwardsTimer_Tick;

                    IsPausingCountDown = true;
                }
                FlushShowingTime();

            });

            // Toggles between running and paused by attaching or removing the tick handler.
            // Pausing also pauses any sound that is playing.
            PauseCountBackwardsTimer = new DelegateCommand(param =>
            {
                if (!IsPausingCountDown)
                {
                    _timer.Elapsed += CountBackwardsTimer_Tick;

                    IsPausingCountDown = true;
                }
                else
                {
                    _timer.Elapsed -= CountBackwardsTimer_Tick;

                    IsPausingCountDown = false;


                    this.mediaPlayer.Pause();


                }
                // Resuming re-arms the final-seconds sound, and pausing disarms it.
                playStatus = IsPausingCountDown;

                FlushShowingTime();
            });

            // Also invoked by the ending handler and by the window's close button. It detaches the
            // tick handler if attached and returns everything to the 30-second default.
            ResetCountBackwardsTimer = new DelegateCommand(param =>
            {
                if (IsPausingCountDown)
                {
                    _timer.Elapsed -= CountBackwardsTimer_Tick;

                    IsPausingCountDown = false;
                }
                _countBackwards = TimeSpan.FromSeconds(30);
                IsLastTenSeconds = false;
                IsCountdownOver = false;
                if (IsCountingDown)
                {
                    IsCountingDown = false;
                }
                this.mediaPlayer.Stop();
                playStatus = false;
                FlushShowingTime();
            });

            // Same attach-once pattern as the countdown start; IsPausingCountUp is true while
            // CountForwardsTimer_Tick is attached.
            StartCountForwardsTimer = new DelegateCommand(param =>
            {
                if (!IsCountingUp)
                {
                    IsCountingUp = true;
                }

                if (!IsPausingCountUp)
                {
                    _timer.Elapsed += CountForwardsTimer_Tick;

                    IsPausingCountUp = true;
                }
            });

            // Toggles the count-up handler; unlike the countdown pause there is no sound to
            // handle.
            PauseCountForwardsTimer = new DelegateCommand(param =>
            {
                if (IsPausingCountUp)
                {
                    _timer.Elapsed -= CountForwardsTimer_Tick;

                    IsPausingCountUp = false;
                }
                else
                {
                    _timer.Elapsed += CountForwardsTimer_Tick;

                    IsPausingCountUp = true;
                }
            });

            // Detaches the handler, zeroes the elapsed time and raises a change so the displayed
            // string returns to "00 : 00".
            ResetCountForwardsTimer = new DelegateCommand(param =>
            {
                if (IsPausingCountUp)
                {
                    _timer.Elapsed -= CountForwardsTimer_Tick;

                    IsPausingCountUp = false;
                }

                _countForwards = TimeSpan.FromSeconds(0);
                if (IsCountingUp)
                {
                    IsCountingUp = false;
                }
                OnPropertyChanged("TimerForwardStr");
            });
        }
        /// <summary>
        /// 刷新对应的可视化倒计时区的数值
        /// </summary>
        private void FlushShowingTime()
        {
            // Hours are folded into the tens-of-minutes digit: 1 h 15 min gives 1 + 6 = 7 and a
            // Minutes digit of 5, which reads 75 minutes. Assigning through the setters applies
            // their wrap rules.
            TenMinutes = (_countBackwards.Minutes / 10) + (_countBackwards.Hours * 6);
            Minutes = (_countBackwards.Minutes % 10);
            TenSeconds = (_countBackwards.Seconds / 10);
            Seconds = _countBackwards.Seconds % 10;
        }
        private TimeSpan GetSettedTime()
        {
            // Rebuilds the time from the digits: 1, 2, 3, 4 gives 12 minutes plus 34 seconds.
            return TimeSpan.FromMinutes(TenMinutes * 10 + Minutes) + TimeSpan.FromSeconds(TenSeconds * 10 + Seconds);
        }

        private int _tenMinutes = 0;

        public int TenMinutes
        {
            get => _tenMinutes;
            // An out-of-range value wraps to the other end instead of being rejected: -1 becomes 9
            // and 10 becomes 0.
            protected set
            {
                if (value < 0)
                {
                    value = 9;
                }
                else if (value > 9)
                {
                    value = 0;
                }
                SetProperty(ref _tenMinutes, value);
            }
        }

        private int _minutes = 0;

        public int Minutes
        {
            get => _minutes;
            protected set
            {

                if (value < 0)
                {
                    value = 9;
                }
                else if (value > 9)
                {
                    value = 0;
                }
                SetProperty(ref _minutes, value);
            }
        }

        private int _tenSeconds = 0;

        public int TenSeconds
        {
            get => _tenSeconds;
            protected set
            {
                // A seconds tens digit runs only from 0 to 5, so here -1 becomes 5 and 6 becomes
                // 0.
                if (value < 0)
                {
                    value = 5;
                }
                else if (value > 5)
                {
                    value = 0;
                }
                SetProperty(ref _tenSeconds, value);
            }
        }

        private int _seconds = 0;

        public int Seconds
        {
            get => _seconds;
            protected set
            {
                if (value < 0)
                {
                    value = 9;
                }
                else if (value > 9)
                {
                    value = 0;
                }
                SetProperty(ref _seconds, value);
            }
        }

        public string TimerForwardStr
        {
            get
            {
                int minutes = _countForwards.Minutes;
                int hours = _countForwards.Hours;
                int showMinute = minutes + hours * 60;
                // Hours are folded into minutes and both parts are zero-padded: 1 h 5 min 7 s
                // gives "65 : 07".
                return (showMinute < 10 ? "0" : "") + showMinute.ToString() + " : " + (_countForwards.Seconds < 10 ? "0" : "") + _countForwards.Seconds.ToString();
            }
        }

        private bool _isLastTenSeconds = false;

        public bool IsLastTenSeconds
        {
            get => _isLastTenSeconds;
            protected set
            {
                // The dependent IsCountDownEnding property is notified on every set, because it is
                // computed from this flag.
                SetProperty(ref _isLastTenSeconds, value);
                OnPropertyChanged("IsCountDownEnding");

                // The callback runs on every set to true. The tick sets it once per second during
                // the last seconds, so the callback fires repeatedly.
                if (value)
                {
                    OnLastTenSecond?.Invoke();
                }
            }
        }

        private bool _isCountdownOver = false;

        public bool IsCountdownOver
        {
            get => _isCountdownOver;
            protected set
            {
                SetProperty(ref _isCountdownOver, value);
                OnPropertyChanged("IsCountDownEnding");
            }
        }

        /// <summary>
        /// True from the last-ten-seconds warning until the reset that follows the end.
        /// </summary>
        public bool IsCountDownEnding => (IsLastTenSeconds || IsCountdownOver);

        private bool _isCountingDown = false;

        public bool IsCountingDown
        {
            get => _isCountingDown;
            protected set
            {
                SetProperty(ref _isCountingDown, value);
                // Raises change notification for the command property so controls bound to it
                // re-read the command when editing becomes allowed or blocked.
                OnPropertyChanged("AddCountBackwardsTime");
            }
        }

        private bool _isCountingUp = false;

        public bool IsCountingUp
        {
            get => _isCountingUp;
            protected set => SetProperty(ref _isCountingUp, value);
        }

        private bool _isPausingCountDown = false;

        /// <summary>
        /// True while CountBackwardsTimer_Tick is attached, meaning the countdown is running; false
        /// while paused or idle.
        /// </summary>
        public bool IsPausingCountDown
        {
            get => _isPausingCountDown;
            protected set => SetProperty(ref _isPausingCountDown, value);
        }

        private bool _isPausingCountUp = false;

        public bool IsPausingCountUp
        {
            get => _isPausingCountUp;
            protected set => SetProperty(ref _isPausingCountUp, value);
        }
    }
}
