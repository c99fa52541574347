/*
 * Runs a timed draw animation. While a 100 ms timer ticks, the large label flashes the last
 * character of a random name from the full list and the strip below it shows that whole name. Once
 * per second, one more tile starts flying from the centre to its slot in one of two rows of five.
 * The constructor stores both lists and the number of tiles to reveal, and OnLoad checks them
 * before starting the timer. Each tick runs off the UI thread, so RandWords and MoveLabel marshal
 * back before touching controls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using eBag.Forms;
using System.Drawing;
using eBag.Dialog;
using eBag.DataStruct;

namespace eBag.Interaction
{
    public partial class AnimationForm : Form
    {
        /// <summary>
        /// Win32 window animation; used to grow the borderless form from its centre on load and to
        /// shrink it on close.
        /// </summary>
        [DllImport("user32", EntryPoint = "AnimateWindow")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint = "SetCapture")]
        public static extern bool SetCapture();

        /// <summary>
        /// Elapsed animation time in milliseconds, raised by 100 per tick; _second / 1000 is how
        /// many tiles have been released.
        /// </summary>
        private int _second = 0;
        /// <summary>
        /// Size of the full list, fixed at construction; RandWords draws indices in [0, _total).
        /// </summary>
        private int _total = 0;
        /// <summary>
        /// Number of tiles to reveal, with ten designer tiles; the tile whose index equals this
        /// value ends the animation when it lands.
        /// </summary>
        private int _studentNum = 0;
        private Random _rand = new Random();
        private readonly Timer _timer = new Timer();

        private readonly List<StudentInfo> _studentNames;
        /// <summary>
        /// Picked students in reveal order; entry i-1 fills tile i, so it needs at least
        /// _studentNum entries.
        /// </summary>
        private readonly List<StudentInfo> _studentNamesChoosen;

        /// <summary>
        /// AnimateWindow dwFlags bits, which can be OR-ed together as OnClosed does with AW_CENTER
        /// | AW_HIDE.
        /// </summary>
        const int AW_SLIDE = 0x00040000;
        const int AW_ACTIVATE = 0x00020000;
        const int AW_BLEND = 0x00080000;
        const int AW_HIDE = 0x00010000;
        const int AW_CENTER = 0x00000010;
        const int AW_HOR_POSITIVE = 0x00000001;
        const int AW_VER_POSITIVE = 0x00000004;
        const int AW_HOR_NEGATIVE = 0x00000002;
        const int AW_VER_NEGATIVE = 0x00000008;

        /// <summary>
        /// WM_SYSCOMMAND with SC_MOVE + HTCAPTION starts a system move as if the caption had been
        /// dragged.
        /// </summary>
        const int WM_SYSCOMMAND = 0x112;
        const int SC_MOVE = 0xF010;
        const int HTCAPTION = 0x0002;

        public AnimationForm()
        {
            InitializeComponent();
        }

        public AnimationForm(int studentNum, List<StudentInfo> studentNames, List<StudentInfo> studentNamesChoosen) : this()
        {
            _total = studentNames.Count;
            _studentNum = studentNum;
            _studentNames = studentNames;
            _studentNamesChoosen = studentNamesChoosen;
        }

        protected override void OnLoad(EventArgs e)
        {
            AnimateWindow(Handle, 200, AW_CENTER);

            // Second-row tiles land at Y 460, the bottom of the designer's 460-pixel client area,
            // so the form is made taller when more than five have been picked.
            if (_studentNamesChoosen.Count > 5)
            {//已经选过了学生数量大于5个
                this.Height = 600;
            }

            base.OnLoad(e);
            // With a zero count or an empty full list there is nothing to flash or reveal, so no
            // timer starts; the form closes only if DialogHelper.Show returns true.
            if (_studentNum <= 0 || _studentNames.Count <= 0)
            {
                if (DialogHelper.Show("学生列表为空！"))
                {
                    Close();
                }
                return;
            }
            _timer.Enabled = true;
            // 100 ms per tick matches the 100 added to _second, so ten ticks make one second of
            // reveal.
            _timer.Interval = 100;
            _timer.Tick += _timer_Tick;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Delegate BeginInvoke runs this body on a pooled thread; every control access below
            // goes through Invoke.
            new Action(() =>
            {
                RandWords();
                _second += 100;
                // Tile n is released once _second reaches 1000·n. Tile 1 skips the count check
                // because OnLoad refuses counts below 1. Tiles that have already landed are passed
                // again on later ticks and are just re-snapped.
                if (_second / 1000 >= 1)
                {
                    MoveLabel(studentName1, _studentNamesChoosen[0], new Point(40, 335), 1);
                }
                if (_second / 1000 >= 2 && _studentNum >= 2)
                {
                    MoveLabel(studentName2, _studentNamesChoosen[1], new Point(180, 335), 2);
                }
                if (_second / 1000 >= 3 && _studentNum >= 3)
                {
                    MoveLabel(studentName3, _studentNamesChoosen[2], new Point(320, 335), 3);
                }
                if (_second / 1000 >= 4 && _studentNum >= 4)
                {
                    MoveLabel(studentName4, _studentNamesChoosen[3], new Point(460, 335), 4);
                }
                if (_second / 1000 >= 5 && _studentNum >= 5)
                {
                    MoveLabel(studentName5, _studentNamesChoosen[4], new Point(600, 335), 5);
                }
                if (_second / 1000 >= 6 && _studentNum >= 6)
                {
                    MoveLabel(studentName6, _studentNamesChoosen[5], new Point(40, 460), 6);
                }
                if (_second / 1000 >= 7 && _studentNum >= 7)
                {
                    MoveLabel(studentName7, _studentNamesChoosen[6], new Point(180, 460), 7);
                }
                if (_second / 1000 >= 8 && _studentNum >= 8)
                {
                    MoveLabel(studentName8, _studentNamesChoosen[7], new Point(320, 460), 8);
                }
                if (_second / 1000 >= 9 && _studentNum >= 9)
                {
                    MoveLabel(studentName9, _studentNamesChoosen[8], new Point(460, 460), 9);
                }
                if (_second / 1000 >= 10 && _studentNum >= 10)
                {
                    MoveLabel(studentName10, _studentNamesChoosen[9], new Point(600, 460), 10);
                }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// 随机左侧显示的文字
        /// </summary>
        private void RandWords()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)RandWords);
                return;
            }
            int index = _rand.Next(0, _total);
            String name;
            if (_studentNames[index].nickName != "") {
                name = _studentNames[index].nickName;
            } else {
                name = _studentNames[index].name;
            }
            String fullName = name;
            String lastName = fullName.Substring(fullName.Length - 1, 1);
            lblFullName.Text = fullName;
            lblNameAnimation.Text = lastName;
        }

        /// <summary>
        /// 跳动学员名字
        /// </summary>
        /// <param name="label"></param>
        /// <param name="info"></param>
        /// <param name="destPoint"></param>
        /// <param name="index"></param>
        private void MoveLabel(StudentName label, StudentInfo info, Point destPoint, int index)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    MoveLabel(label, info, destPoint, index);
                }));
                return;
            }

            // Landing: the tile is snapped to its exact point, and the final tile stops the timer
            // and closes the form. With 3 picks, tile 3 moves at 3000 to 3300 ms and lands and
            // closes at 3400.
            if (label.Location.Y >= destPoint.Y)
            {
                label.Location = destPoint;
                if (index >= _studentNum)
                {
                    _timer.Enabled = false;
                    Close();
                }
                return;
            }
            label.Visible = true;
            //学生姓名获取
            String tempName;
            if (info.nickName != "")
            {
                tempName = info.nickName;
            }
            else
            {
                tempName = info.name;
            }
            String lastName = tempName.Substring(tempName.Length - 1, 1);
            String fullName;
            if (tempName.Length > 5)
            {
                fullName = tempName.Substring(0, 5);
            }
            else
            {
                fullName = tempName;
            }
            label.LastName = lastName;
            label.FullName = fullName;
            
            // Each call drops the tile 60 px and shifts X by the remaining X gap over the
            // remaining Y gap in tens. Tile 1 going from (320,95) to (40,335) takes steps of -11,
            // -14, -21 and -39, reaching (235,335); the landing snap then covers the last 195 px.
            int distanceY = destPoint.Y - label.Location.Y;
            int distanceX;
            // Under 10 px left, distanceY / 10 is zero, so the remainder, then equal to the
            // positive distanceY, divides instead.
            if (distanceY / 10 != 0)
            {
                distanceX = (destPoint.X - label.Location.X) / (distanceY / 10);
            }
            else
            {
                distanceX = (destPoint.X - label.Location.X) / (distanceY % 10);
            }
            label.Location = new Point(label.Location.X + distanceX, label.Location.Y + 60);
        }

        protected override void OnClosed(EventArgs e)
        {
            _timer.Enabled = false;
            // AnimateWindow needs a live handle, so the hide animation is skipped once disposal
            // has begun.
            if (!Disposing && !IsDisposed)
            {
                AnimateWindow(Handle, 200, AW_CENTER | AW_HIDE);
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// Lets the borderless form be dragged: releasing the capture and sending the move command
        /// hands the drag to the system.
        /// </summary>
        private void panelTitle_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    ReleaseCapture();
                    SendMessage(Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }
    }
}
