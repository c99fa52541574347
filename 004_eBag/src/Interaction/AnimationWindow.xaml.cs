/*
 * Shows a short random-name animation and then closes itself. A System.Timers.Timer fires every 80
 * ms. Each tick picks a random student from the list given to the constructor and shows that name
 * in the fullName label. After the eleventh tick the timer stops and the window closes. The timer
 * callback runs off the UI thread, so every change to a control goes through the window's
 * Dispatcher.
 */
using System;
using System.Timers;
using System.Windows;
using System.Collections.Generic;
using eBag.DataStruct;

namespace eBag.Interaction
{
    public partial class AnimationWindow
    {
        private int _second = 0;
        /// <summary>
        /// An 80 ms interval combined with the stop check in RandWords gives 11 ticks, which is
        /// about 0.9 s of animation.
        /// </summary>
        private System.Timers.Timer _timer = new Timer(80);
        private System.Random _rand = new Random();
        /// <summary>
        /// Exclusive upper bound passed to Random.Next. It is set from the list count in the
        /// constructor.
        /// </summary>
        private int _total;
        private int _studentNum;
        private readonly List<StudentInfo> _studentNames;
        private readonly List<StudentInfo> _studentNamesChoosen;
        public AnimationWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// AnimationWindow窗体初始化
        /// </summary>
        /// <param name="studentNum">选取数量</param>
        /// <param name="studentNames">班级全部学生列表</param>
        public AnimationWindow(int studentNum, List<StudentInfo> studentNames,
            List<StudentInfo> studentNamesChoosen) : this()
        {
            // Upper bound for the random index; an empty student list makes it 0, and then no
            // name is shown.
            _total = studentNames.Count; // 班级学生总数
            _studentNum = studentNum;
            _studentNames = studentNames; // 班级全部学生姓名
            _studentNamesChoosen = studentNamesChoosen; // 已选中学生姓名
        }

        /// <summary>
        /// 初始化随机动画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // AutoReset keeps the timer firing repeatedly. The timer starts here, once WPF
            // initialization completes, and RandWords is the only thing that stops it.
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(RandWords);
            _timer.AutoReset = true;
            _timer.Enabled = true;
        }

        /// <summary>
        /// 随机动画塞入姓名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RandWords(object sender, ElapsedEventArgs e)
        {
            // Counts ticks. The first tick makes this 1.
            this._second++;
            var i = _rand.Next(0, _total);
            // The nickname wins when it is non-empty; otherwise the real name is used.
            var name = _total == 0 ? "" : ((_studentNames[i]).nickName != "" ? (_studentNames[i]).nickName : _studentNames[i].name);
            // Names are cut to four characters for the label, so "ABCDEF" is shown as "ABCD".
            if (name.Length > 4)
            {
                name = name.Substring(0, 4);
            }
            // Elapsed is raised on a thread-pool thread, so the label update is marshalled to the
            // UI thread.
            this.Dispatcher.Invoke(
                new Action(
                    delegate
                    {
                        fullName.Content = name;
                    }
                )
            );
            // When _second reaches 11, the timer is disabled first so no further tick updates the
            // label, then the window is closed on the UI thread.
            if (_second > 10)
            {
                _timer.Enabled = false;
                this.Dispatcher.Invoke(
                    new Action(
                        delegate
                        {
                            this.Close();
                        }
                        )
                    );
            }
        }
    }
}
