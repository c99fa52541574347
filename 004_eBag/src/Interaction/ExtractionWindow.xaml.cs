/*
 * Runs a random draw of students for a class. The caller passes the whole class, the online
 * students and a shared list of user ids already drawn this lesson. The buttons pick a scope
 * (online or whole class) and a count from 1 to 10. Choose fills _selectedStudentInfos, shows an
 * AnimationWindow and hides this window. When the animation closes, the drawn ids are sent over
 * the WebSocket and a ChooseWindow shows the result. Closing that ChooseWindow closes this window,
 * and closing this window closes any open animation or result window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using eBag.Dialog;
using eBag.DataStruct;
using eBag.Sockets;
using eBag.Helper;

namespace eBag.Interaction
{
    /// <summary>
    /// ExtractionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ExtractionWindow : Window
    {
        /// <summary>
        /// Students drawn in the latest Choose call. The list is cleared at the start of each draw
        /// and passed by reference to the animation and result windows.
        /// </summary>
        private List<StudentInfo> _selectedStudentInfos = new List<StudentInfo>();
        private List<StudentInfo> _allStudents, _onLineStudents;
        /// <summary>
        /// User ids already drawn this lesson. The constructor replaces this with the caller's
        /// list, so draws here add to that list. It is cleared once it holds as many ids as the
        /// current scope has students.
        /// </summary>
        private List<string> _currentLessonChoosed = new List<string>();
        /// <summary>
        /// Counts taken once in the constructor. Both stay 0 when the class list is null or empty,
        /// which turns off the online scope.
        /// </summary>
        private int _total, _onlineTotal;
        /// <summary>
        /// Kept so OnClosed can close these windows, and so a later draw reuses the same result
        /// window.
        /// </summary>
        private ChooseWindow _choose;
        private AnimationWindow _animation;

        /// <summary>
        /// Scope of the next draw: online students when true, the whole class when false.
        /// </summary>
        private bool _isSelectOnLineStudent = true;//true=onlie,false=all

        public ExtractionWindow()
        {
            InitializeComponent();
        }

        public ExtractionWindow(List<StudentInfo> list , List<StudentInfo> olList, List<string> currentLessonChoosed)
            : this()
        {
            // With an empty or null class list both totals stay 0, so CheckOnlineStudentNumber
            // switches the window to whole-class scope.
            if (list != null && list.Any())
            {
                _allStudents = list;
                _onLineStudents = olList;
                _total = list.Count;
                _onlineTotal = olList.Count;
            }
            else
            {
                _allStudents = new List<StudentInfo>();
            }

            CheckOnlineStudentNumber();

            // The caller's list is kept, not copied, so getCurrentLessonChoosed hands back the
            // history as later draws extend it.
            _currentLessonChoosed = currentLessonChoosed;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Raised once as part of InitializeComponent, so each button gets exactly one Click
            // handler.
            RegistEvent();
        }

        private void RegistEvent()
        {
            btnClose.Click += new RoutedEventHandler(btnClose_Click);

            btn1r.Click += new RoutedEventHandler(btn1r_Click);
            btn2r.Click += new RoutedEventHandler(btn2r_Click);
            btn3r.Click += new RoutedEventHandler(btn3r_Click);
            btn4r.Click += new RoutedEventHandler(btn4r_Click);
            btn5r.Click += new RoutedEventHandler(btn5r_Click);
            btn6r.Click += new RoutedEventHandler(btn6r_Click);
            btn7r.Click += new RoutedEventHandler(btn7r_Click);
            btn8r.Click += new RoutedEventHandler(btn8r_Click);
            btn9r.Click += new RoutedEventHandler(btn9r_Click);
            btn10r.Click += new RoutedEventHandler(btn10r_Click);

            btnAll.Click += new RoutedEventHandler(btnAll_Click);
            btnOL.Click += new RoutedEventHandler(btnOL_Click);
        }

        /// <summary>
        /// 关闭该抽签窗口时，需要关闭已打开的抽签结果窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtractionWindow_Closed(object sender, EventArgs e)
        {
          
            if (_choose != null)
            {
                _choose.Close();
            }
          
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 检查一下学生在线人数
        /// 如果离线情况下
        /// </summary>
        private void CheckOnlineStudentNumber()
        {
            //离线
            if (_onlineTotal<=0)
            {
                // No one online: force whole-class scope, disable the online button and give the
                // whole-class button the color btnAll_Click uses for the active scope.
                _isSelectOnLineStudent = false;
                btnOL.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xDE, 0xA9));
                btnOL.IsEnabled = false;
                //默认全班
                btnAll.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xB3, 0x01));
                return;
            }

            //如果在线凑0
            for (int i = 10; i > _onlineTotal; i--)
            {
                // Disables every count button above the online total. For example, 3 online
                // disables btn4r to btn10r and leaves btn1r to btn3r as they were. A name FindName
                // cannot resolve is skipped.
                Button btn = (Button)this.FindName(string.Format("btn{0}r", i));
                if (btn != null)
                {
                    btn.IsEnabled = false;
                    btn.Foreground = new SolidColorBrush(Color.FromRgb(0xF2, 0xF2, 0xF2));
                }
            }
        }

        private void ResumeButtonState()
        {
            // Re-enables all ten count buttons with the enabled color, undoing what
            // CheckOnlineStudentNumber disabled.
            for (int i = 10; i > 0; i--)
            {
                Button btn = (Button)this.FindName(string.Format("btn{0}r", i));
                if (btn != null)
                {
                    btn.IsEnabled = true;
                    btn.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xB3, 0x01));
                }
            }
        }

        public List<string> getCurrentLessonChoosed()
        {
            // Returns the same list instance given to the constructor, now holding the ids drawn
            // so far.
            return _currentLessonChoosed;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Child windows are closed here so none stay open after the draw window is gone.
            if (_choose != null)
            {
                _choose.Close();
            }

            if (_animation != null)
            {
                _animation.Close();
            }

            base.OnClosed(e);
        }

        private void btnOL_Click(object sender, RoutedEventArgs e)
        {
            if (_onlineTotal <= 0)
            {
                DialogHelper.Show("当前没有学生在线！");
                return;
            }

            // Moves the active color onto btnOL. CheckOnlineStudentNumber then disables the counts
            // above the online total, including any that an earlier btnAll_Click re-enabled.
            btnOL.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xB3, 0x01));
            btnAll.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xDE, 0xA9));
            _isSelectOnLineStudent = true;
            CheckOnlineStudentNumber();
        }

        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            btnAll.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xB3, 0x01));
            btnOL.Foreground = new SolidColorBrush(Color.FromRgb(0xFF, 0xDE, 0xA9));
            // Whole-class scope allows every count, so all ten buttons return. Choose hands back
            // the whole class for any count at or above _total.
            _isSelectOnLineStudent = false;
            ResumeButtonState();
        }

        private void btn10r_Click(object sender, RoutedEventArgs e)//修改抽10人，让其弹到选择框
        {
            // Each count button only forwards its fixed count to Choose.
            Choose(10);
        }
        private void btn9r_Click(object sender, RoutedEventArgs e)
        {
            Choose(9);
        }
        private void btn8r_Click(object sender, RoutedEventArgs e)
        {
            Choose(8);
        }
        private void btn7r_Click(object sender, RoutedEventArgs e)
        {
            Choose(7);
        }
        private void btn6r_Click(object sender, RoutedEventArgs e)
        {
            Choose(6);
        }
        private void btn5r_Click(object sender, RoutedEventArgs e)
        {
            Choose(5);
        }
        private void btn4r_Click(object sender, RoutedEventArgs e)
        {
            Choose(4);
        }
        private void btn3r_Click(object sender, RoutedEventArgs e)
        {
            Choose(3);
        }
        private void btn2r_Click(object sender, RoutedEventArgs e)
        {
            Choose(2);
        }
        private void btn1r_Click(object sender, RoutedEventArgs e)
        {
            Choose(1);
        }

        #region Event

        public void Choose(int number)
        {
            // Draws number distinct students from the current scope, skipping ids already in the
            // lesson history, then starts the animation.
            if (_selectedStudentInfos != null)
            {
                _selectedStudentInfos.Clear();
            }

            if (_isSelectOnLineStudent)
            {
                if (_onlineTotal <= 0)
                {
                    DialogHelper.Show("当前没有学生在线！");
                    return;
                }

                // Asking for at least as many students as are online returns every online student
                // and leaves the lesson history unchanged.
                if (number >= _onlineTotal)
                {
                    _onLineStudents.ForEach(a => { _selectedStudentInfos.Add(a); });
                }
                else
                {
                    // Seeding from a fresh Guid hash gives each draw its own seed, even when draws
                    // follow each other quickly.
                    Random rd = new Random(Guid.NewGuid().GetHashCode());
                    int i = 0;
                    // Random indexes are retried until enough students are found that are in
                    // neither this draw nor the lesson history. For example, with 30 online and a
                    // count of 5, five such students are collected. Once the history holds 30 ids
                    // it is cleared, so students drawn earlier can be picked again.
                    while (i < number)
                    {
                        int number2 = rd.Next(0, _onlineTotal);
                        var item = _onLineStudents[number2];
                        if (!_selectedStudentInfos.Contains(item))
                        {
                            if (_currentLessonChoosed.Count >= _onlineTotal)
                            {
                                _currentLessonChoosed.Clear();
                            }
                            if (!_currentLessonChoosed.Contains(item.userId))
                            {
                                _selectedStudentInfos.Add(item);
                                _currentLessonChoosed.Add(item.userId);
                                i++;
                            }
                        }
                    }
                }
            }
            else
            {
                // Whole-class branch: the same steps as the online branch, using _allStudents and
                // _total.
                if (number >= _total)
                {
                    _allStudents.ForEach(a => { _selectedStudentInfos.Add(a); });
                }
                else
                {
                    Random rd = new Random(Guid.NewGuid().GetHashCode());
                    int i = 0;
                    while (i < number)
                    {
                        int number2 = rd.Next(0, _total);
                        var item = _allStudents[number2];
                        if (!_selectedStudentInfos.Contains(item))
                        {                           
                            if (_currentLessonChoosed.Count >= _total )
                            {
                                _currentLessonChoosed.Clear();
                            }
                            if (!_currentLessonChoosed.Contains(item.userId))
                            {
                                _currentLessonChoosed.Add(item.userId);
                                _selectedStudentInfos.Add(_allStudents[number2]);
                                i++;
                            }
                        }
                    }
                }
            }
            ShowAnimation();
            // The draw window hides rather than closes, so its fields stay alive for
            // animation_Closed and the result window.
            this.Hide();
        }

        private void ShowAnimation()
        {
            // The count passed is the size of the actual selection, which can be smaller than the
            // requested number when the scope has fewer students.
            _animation = new AnimationWindow(_selectedStudentInfos.Count, _allStudents, _selectedStudentInfos);
            _animation.Show();
            // animation_Closed carries the result on once the animation window closes.
            _animation.Closed += animation_Closed;
        }

        private void animation_Closed(object sender, EventArgs e)
        {
             // Sends the drawn user ids joined by commas before any result window is shown. For
             // example, three students give "id1,id2,id3".
             List<string> _ids = new List<string>(_selectedStudentInfos.Select(t => t.userId).ToList());
                string _idsStr = string.Join(",", _ids);
                WebSocketInstance.GetInstance().Send(JsonHelper.GetChooseRecordStructJson(_idsStr));
        
            // Cleared so OnClosed does not try to close the finished animation again.
            _animation = null;

            // The first draw creates the result window and passes this window to it. Later draws
            // update that window with the new selection and show it again.
            if (_choose == null)
            {
                
                _choose = new ChooseWindow(this, _selectedStudentInfos);          
                _choose.Show();
                _choose.Closed += choose_Closed;
            }
            else
            {
                _choose.UpdateStudentData(_selectedStudentInfos);
                _choose.Show();
            }
        }

        private void choose_Closed(object sender, EventArgs e)
        {
            // Closing the result window ends the session. The field is cleared first so OnClosed
            // skips it, then this window closes.
            _choose = null;
            Close();
        }

        #endregion Event
    }
}
