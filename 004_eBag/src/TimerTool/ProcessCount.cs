namespace eBag.TimerTool
{
    /// <summary>
    /// Second counter behind TimerWindow: one instance per start or resume, subscribed to the
    /// window's CountUp or CountDown event and stepped once per tick.
    /// </summary>
    public class ProcessCount
    {
        /// <summary>
        /// Seconds counted; the window sets it back to 0 when counting up reaches 3600.
        /// </summary>
        public int TotalSecond { get; set; }

        public ProcessCount(int totalSeconds)
        {
            TotalSecond = totalSeconds;
        }

        /// <summary>
        /// Whole minutes as two digits, e.g. 754 seconds give "12".
        /// </summary>
        public string GetMinute()
        {
            return (TotalSecond / 60).ToString("00");
        }

        /// <summary>
        /// Seconds of the started minute as two digits, e.g. 754 seconds give "34".
        /// </summary>
        public string GetSecond()
        {
            return (TotalSecond % 60).ToString("00");
        }

        /// <summary>
        /// Adds one second; true keeps the window's timer running.
        /// </summary>
        public bool ProcessCountUp()
        {
            TotalSecond++;
            return true;
        }

        /// <summary>
        /// Takes one second off and goes on below 0, since the window shows "time over" at 0 and
        /// resets at -3; true keeps the window's timer running.
        /// </summary>
        public bool ProcessCountDown()
        {
            TotalSecond--;
            return true;
        }
    }
}
