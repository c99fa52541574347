/*
 * Picks a requested number of students at random, from either the online list or the whole class
 * list, and passes the result to an AnimationForm. The constructor stores both lists and their
 * counts once. OnLoad plays a Win32 show animation and then wires the click and press-effect
 * handlers. The ten number buttons each call Choose with their own count, while the two mode
 * buttons flip _isSelectOnLineStudent and swap their images. After a draw this form hides rather
 * than closes, and closing it later also closes the animation window it opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using eBag.Dialog;
using eBag.DataStruct;
using eBag.Properties;

namespace eBag.Interaction
{
    /// <summary>
    /// Borderless, topmost window with no taskbar entry; its layout is a 362 by 139 panel holding
    /// two rows of 60 by 68 buttons plus a small close button.
    /// </summary>
    public class ExtractionFrom : Form
    {
        /// <summary>
        /// Whole-class list, held by reference from the constructor; it is not null once the
        /// two-list constructor has run, but the parameterless constructor alone leaves it null.
        /// </summary>
        private List<StudentInfo> _allStudents;
        /// <summary>
        /// Online list; it stays null when the constructor receives a null or empty class list, in
        /// which case _onlineTotal stays 0 and Choose returns before reading it.
        /// </summary>
        private List<StudentInfo> _onLineStudents;
        /// <summary>
        /// Result of the latest Choose: either a new list of distinct picks or the source list
        /// object itself when the request covers everyone.
        /// </summary>
        private List<StudentInfo> _selectedStudentInfos;
        /// <summary>
        /// _total and _onlineTotal are counts taken in the constructor, and Choose bounds its
        /// random indexes by them rather than by the lists' current Count.
        /// </summary>
        private int _total;
        private int _onlineTotal;

        /// <summary>
        /// True means draws come from online students; it starts true to match the 选中 background
        /// that InitializeComponent gives BtnOLPerson, so changing one means changing the other.
        /// </summary>
        private bool _isSelectOnLineStudent = true;

        private ChooseWindow _choose; //选人抽取的窗体
        /// <summary>
        /// Holds only the most recent animation window; each Choose replaces it, and OnClosed
        /// closes that one.
        /// </summary>
        private AnimationForm _animation; //选择动画显示窗体

        #region //动画参数

        /// <summary>
        /// Win32 AnimateWindow flag bits, combined with bitwise OR, for example AW_SLIDE |
        /// AW_CENTER | AW_HIDE for the closing animation.
        /// </summary>
        private const int AW_SLIDE = 262144;
        private const int AW_ACTIVATE = 131072;
        private const int AW_BLEND = 524288;
        private const int AW_HIDE = 65536;
        private const int AW_CENTER = 16;
        private const int AW_HOR_POSITIVE = 1;
        private const int AW_VER_POSITIVE = 4;
        private const int AW_HOR_NEGATIVE = 2;
        private const int AW_VER_NEGATIVE = 8;

        #endregion

        /// <summary>
        /// 抽取窗体动画中转方法
        /// </summary>
        /// <param name="hwnd">动画窗体全局句柄</param>
        /// <param name="dwTime">动画播放时长</param>
        /// <param name="dwFlags">动画参数</param>
        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        /// <summary>
        /// Builds the controls only; the lists stay null and both counts stay 0, so an online-mode
        /// Choose just shows the no-students dialog.
        /// </summary>
        public ExtractionFrom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the lists are
        /// stored.
        /// </summary>
        public ExtractionFrom(List<StudentInfo> list,List<StudentInfo> olList)
            : this()
        {
          
            // With a null or empty class list, neither count is set, so _total and _onlineTotal
            // stay 0 and the online list stays null; olList is read only in this branch.
            if (list != null && list.Any())//构造函数里的list 赋值给选择名单list
            {
                _allStudents = list;
                _onLineStudents = olList;
                _total = list.Count;
                _onlineTotal = olList.Count;
            }
            else
            {
                // With _total at 0, a whole-class draw takes the number >= _total branch and shows
                // an empty selection.
                _allStudents = new List<StudentInfo>();
            }
            
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Plays a 300 ms show animation before the base Load event fires; reading Handle here
            // creates the window handle if it does not exist yet.
            AnimateWindow(Handle, 300, AW_SLIDE | AW_CENTER); //应用动画参数

            base.OnLoad(e);
            // Handlers are attached here rather than in InitializeComponent, so the buttons do
            // nothing until the form has loaded.
            RegistEffectEvent(); //注册按钮鼠标按下弹起的事件
            RegistClickEvent(); //注册短按按钮按下的事件
        }

        /// <summary>
        /// 注册短按按钮的事件
        /// </summary>
        private void RegistClickEvent()
        {
            // Each number button reaches Choose with its own count through one of the
            // BtnNPerson_Click wrappers.
            BtnClose.Click += new System.EventHandler(BtnClose_Click);
            BtnAllPerson.Click += new System.EventHandler(BtnAllPerson_Click);
            BtnOLPerson.Click += new System.EventHandler(BtnOLPerson_Click);
            Btn1Person.Click += new System.EventHandler(Btn1Person_Click);
            Btn2Person.Click += new System.EventHandler(Btn2Person_Click);
            Btn3Person.Click += new System.EventHandler(Btn3Person_Click);
            Btn4Person.Click += new System.EventHandler(Btn4Person_Click);
            Btn5Person.Click += new System.EventHandler(Btn5Person_Click);
            Btn6Person.Click += new System.EventHandler(Btn6Person_Click);
            Btn7Person.Click += new System.EventHandler(Btn7Person_Click);
            Btn8Person.Click += new System.EventHandler(Btn8Person_Click);
            Btn9Person.Click += new System.EventHandler(Btn9Person_Click);
            Btn10Person.Click += new System.EventHandler(Btn10Person_Click);
        }

        /// <summary>
        /// 注册按钮按下或者松开事件
        /// </summary>
        private void RegistEffectEvent()
        {
            // Press swaps a button's background to 选中 and release swaps it back to 未选中, giving a
            // pressed look; Btn1Person uses the button1_ handlers.
            Btn1Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button1_MouseDown);
            Btn1Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button1_MouseUp);
            Btn2Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn2Person_MouseDown);
            Btn2Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn2Person_MouseUp);
            Btn3Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn3Person_MouseDown);
            Btn3Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn3Person_MouseUp);
            Btn4Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn4Person_MouseDown);
            Btn4Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn4Person_MouseUp);
            Btn5Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn5Person_MouseDown);
            Btn5Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn5Person_MouseUp);
            Btn6Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn6Person_MouseDown);
            Btn6Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn6Person_MouseUp);
            Btn7Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn7Person_MouseDown);
            Btn7Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn7Person_MouseUp);
            Btn8Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn8Person_MouseDown);
            Btn8Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn8Person_MouseUp);
            Btn9Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn9Person_MouseDown);
            Btn9Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn9Person_MouseUp);
            Btn10Person.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Btn10Person_MouseDown);
            Btn10Person.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Btn10Person_MouseUp);
        }

        /// <summary>
        /// 抽选人(动画)
        /// </summary>
        private void Choose(int number)
        {
            // The mode flag decides which list and count feed the draw; both branches apply the
            // same rule: a request at or above the count takes the whole list, otherwise distinct
            // random picks are drawn.
            if (_isSelectOnLineStudent)
            {
                //在线学生人数不足，返回
                if (_onlineTotal <= 0)
                {
                    //弹框提示一个学生都没有，不能抽取
                    DialogHelper.Show("当前没有学生在线！");
                    // Returning here skips ShowAnimation and Hide, so the window stays open for
                    // another try.
                    return;
                }

                // For example, 10 requested with 7 online selects all 7 in their list order, with
                // no shuffling.
                if (number >= _onlineTotal)
                {
                    //请求学生人数大于在线学生人数，直接全选
                    _selectedStudentInfos = _onLineStudents;
                }
                else
                {
                    _selectedStudentInfos = new List<StudentInfo>();
                    Random rd = new Random();

                    int i = 0;
                    // Draws indexes until number distinct students are collected; with 4 online
                    // and 3 requested, rd.Next(0, 4) yields 0 to 3, and a repeated pick is
                    // discarded without advancing i.
                    while (i < number)
                    {
                        int v = rd.Next(0, _onlineTotal);
                        // Contains compares with StudentInfo's Equals, which is reference equality
                        // unless that type overrides it.
                        if (!_selectedStudentInfos.Contains(_onLineStudents[v]))
                        {
                            _selectedStudentInfos.Add(_onLineStudents[v]);
                            i++;
                        }
                    }
                }
            }
            else
            {
                //请求学生人数大于班级总人数，直接全选
                if (number >= _total)
                {
                    // Assigns the caller's list object itself, not a copy, so AnimationForm
                    // receives the same list as _allStudents.
                    _selectedStudentInfos = _allStudents;
                }
                else
                {
                    _selectedStudentInfos = new List<StudentInfo>();
                    Random rd = new Random();

                    int i = 0;
                    // Same discard-and-retry loop as the online branch, indexing _allStudents
                    // within bounds set by _total.
                    while (i < number)
                    {
                        int v = rd.Next(0, _total);
                        if (!_selectedStudentInfos.Contains(_allStudents[v]))
                        {
                            _selectedStudentInfos.Add(_allStudents[v]);
                            i++;
                        }
                    }
                }
            }
            
            // Shows the animation first and then hides this form; because it is hidden rather than
            // closed, its fields and the _animation reference remain for OnClosed.
            ShowAnimation();
            this.Hide();
        }

        /// <summary>
        ///显示gif动画
        /// </summary>
        private void ShowAnimation()
        {
            // Passes the pick count, the full class list and the picks; the full class list is
            // passed even in online mode.
            _animation = new AnimationForm(_selectedStudentInfos.Count, _allStudents, _selectedStudentInfos);
            _animation.Show();
            _animation.Closed += animation_Closed;
        }

        /// <summary>
        /// Gif窗体关闭
        /// </summary>
        private void animation_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 抽取窗体关闭事件
        /// </summary>
        private void choose_Closed(object sender, System.EventArgs e)
        {
            // Returns without closing once disposal has begun, so Close is reached only on a live
            // form.
            if (Disposing || IsDisposed)
            {
                return;
            }

            Close(); //关闭本窗体
        }

        protected override void OnClosed(System.EventArgs e)
        {
            if (!Disposing && !IsDisposed)
            {
                // The hide animation needs a live window handle, so it is skipped once disposal
                // has started; AW_HIDE makes the same 300 ms animation a hiding one.
                AnimateWindow(Handle, 300, AW_SLIDE | AW_CENTER | AW_HIDE);
            }

            // Child windows are closed after the hide animation so they go away together with this
            // form; only the latest _animation is tracked.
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

        #region //关闭最小化按钮

        /// <summary>
        /// 在线按钮点击事件
        /// </summary>
        private void BtnOLPerson_Click(object sender, System.EventArgs e)
        {
            // The two mode buttons act as a pair: each marks itself 选中 and the other 未选中, keeping
            // the images in step with _isSelectOnLineStudent, and the mode applies from the next
            // Choose.
            BtnOLPerson.BackgroundImage = Resources.选中;
            BtnAllPerson.BackgroundImage = Resources.未选中;
            _isSelectOnLineStudent = true;
        }

        /// <summary>
        /// 全部按钮点击事件
        /// </summary>
        private void BtnAllPerson_Click(object sender, System.EventArgs e)
        {
            BtnOLPerson.BackgroundImage = Resources.未选中;
            BtnAllPerson.BackgroundImage = Resources.选中;
            _isSelectOnLineStudent = false;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Closing runs OnClosed, which also closes any animation window opened from here.
            Close();
        }

        #endregion

        #region //抽选人窗体按钮鼠标按下或者鼠标弹起事件

        /// <summary>
        /// Each number handler passes its button's count straight to Choose; the counts 1 to 10
        /// match the button texts set in InitializeComponent.
        /// </summary>
        private void Btn10Person_Click(object sender, EventArgs e)
        {
            Choose(10);
        }

        private void Btn9Person_Click(object sender, EventArgs e)
        {
            Choose(9);
        }

        private void Btn8Person_Click(object sender, EventArgs e)
        {
            Choose(8);
        }

        private void Btn7Person_Click(object sender, EventArgs e)
        {
            Choose(7);
        }

        private void Btn6Person_Click(object sender, EventArgs e)
        {
            Choose(6);
        }

        private void Btn5Person_Click(object sender, EventArgs e)
        {
            Choose(5);
        }

        private void Btn4Person_Click(object sender, EventArgs e)
        {
            Choose(4);
        }

        private void Btn3Person_Click(object sender, EventArgs e)
        {
            Choose(3);
        }

        private void Btn2Person_Click(object sender, EventArgs e)
        {
            Choose(2);
        }

        private void Btn1Person_Click(object sender, EventArgs e)
        {
            Choose(1);
        }

        /// <summary>
        /// These press-effect handlers only change images; the draw itself runs from the Click
        /// handlers.
        /// </summary>
        private void Btn2Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn2Person.BackgroundImage = Resources.未选中;
        }

        private void Btn2Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn2Person.BackgroundImage = Resources.选中;
        }

        private void Btn3Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn3Person.BackgroundImage = Resources.未选中;
        }

        private void Btn3Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn3Person.BackgroundImage = Resources.选中;
        }

        private void Btn4Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn4Person.BackgroundImage = Resources.未选中;
        }

        private void Btn4Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn4Person.BackgroundImage = Resources.选中;
        }

        private void Btn5Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn5Person.BackgroundImage = Resources.未选中;
        }

        private void Btn5Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn5Person.BackgroundImage = Resources.选中;
        }

        private void Btn6Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn6Person.BackgroundImage = Resources.未选中;
        }

        private void Btn6Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn6Person.BackgroundImage = Resources.选中;
        }

        private void Btn7Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn7Person.BackgroundImage = Resources.未选中;
        }

        private void Btn7Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn7Person.BackgroundImage = Resources.选中;
        }

        private void Btn8Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn8Person.BackgroundImage = Resources.未选中;
        }

        private void Btn8Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn8Person.BackgroundImage = Resources.选中;
        }

        private void Btn9Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn9Person.BackgroundImage = Resources.未选中;
        }

        private void Btn9Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn9Person.BackgroundImage = Resources.选中;
        }

        private void Btn10Person_MouseUp(object sender, MouseEventArgs e)
        {
            Btn10Person.BackgroundImage = Resources.未选中;
        }

        private void Btn10Person_MouseDown(object sender, MouseEventArgs e)
        {
            Btn10Person.BackgroundImage = Resources.选中;
        }

        /// <summary>
        /// Btn1Person's press effect lives under the button1_ names, which RegistEffectEvent wires
        /// to Btn1Person.
        /// </summary>
        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            Btn1Person.BackgroundImage = Resources.未选中;
        }

        private void button1_MouseDown(object sender, MouseEventArgs e)
        {
            Btn1Person.BackgroundImage = Resources.选中;
        }

        #endregion

        /// <summary>
        /// Disposes the designer components only when called through Dispose() rather than from a
        /// finalizer, then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Buttons sit six per row at 60-pixel steps: 1 to 6 on the top row at y 1, then 7 to 10,
        /// 全班 and 在线 on the second row at y 69.
        /// </summary>
        private Button Btn1Person;
        private Button Btn2Person;
        private Button Btn3Person;
        private Button Btn4Person;
        private Button Btn5Person;
        private Button Btn6Person;
        private Button Btn7Person;
        private Button Btn8Person;
        private Button Btn9Person;
        private Button Btn10Person;
        private Button BtnAllPerson;
        private Button BtnOLPerson;
        /// <summary>
        /// Docked to the top and sized to the whole client area, so it hosts every button,
        /// including BtnClose.
        /// </summary>
        private Panel panel1;
        private Button BtnClose;

        /// <summary>
        /// Builds and lays out all controls between SuspendLayout and ResumeLayout so the changes
        /// apply in one pass; TransparencyKey set to SystemColors.Control makes pixels of that
        /// color see-through.
        /// </summary>
        private void InitializeComponent()
        {
            this.Btn1Person = new System.Windows.Forms.Button();
            this.Btn2Person = new System.Windows.Forms.Button();
            this.Btn3Person = new System.Windows.Forms.Button();
            this.Btn4Person = new System.Windows.Forms.Button();
            this.Btn5Person = new System.Windows.Forms.Button();
            this.Btn6Person = new System.Windows.Forms.Button();
            this.Btn7Person = new System.Windows.Forms.Button();
            this.Btn8Person = new System.Windows.Forms.Button();
            this.Btn9Person = new System.Windows.Forms.Button();
            this.Btn10Person = new System.Windows.Forms.Button();
            this.BtnAllPerson = new System.Windows.Forms.Button();
            this.BtnOLPerson = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn1Person
            // 
            this.Btn1Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn1Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn1Person.FlatAppearance.BorderSize = 0;
            this.Btn1Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn1Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn1Person.ForeColor = System.Drawing.Color.White;
            this.Btn1Person.Location = new System.Drawing.Point(1, 1);
            this.Btn1Person.Name = "Btn1Person";
            this.Btn1Person.Size = new System.Drawing.Size(60, 68);
            this.Btn1Person.TabIndex = 0;
            this.Btn1Person.Text = "1";
            this.Btn1Person.UseVisualStyleBackColor = true;
            // 
            // Btn2Person
            // 
            this.Btn2Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn2Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn2Person.FlatAppearance.BorderSize = 0;
            this.Btn2Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn2Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn2Person.ForeColor = System.Drawing.Color.White;
            this.Btn2Person.Location = new System.Drawing.Point(61, 1);
            this.Btn2Person.Name = "Btn2Person";
            this.Btn2Person.Size = new System.Drawing.Size(60, 68);
            this.Btn2Person.TabIndex = 0;
            this.Btn2Person.Text = "2";
            this.Btn2Person.UseVisualStyleBackColor = true;
            // 
            // Btn3Person
            // 
            this.Btn3Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn3Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn3Person.FlatAppearance.BorderSize = 0;
            this.Btn3Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn3Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn3Person.ForeColor = System.Drawing.Color.White;
            this.Btn3Person.Location = new System.Drawing.Point(121, 1);
            this.Btn3Person.Name = "Btn3Person";
            this.Btn3Person.Size = new System.Drawing.Size(60, 68);
            this.Btn3Person.TabIndex = 0;
            this.Btn3Person.Text = "3";
            this.Btn3Person.UseVisualStyleBackColor = true;
            // 
            // Btn4Person
            // 
            this.Btn4Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn4Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn4Person.FlatAppearance.BorderSize = 0;
            this.Btn4Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn4Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn4Person.ForeColor = System.Drawing.Color.White;
            this.Btn4Person.Location = new System.Drawing.Point(181, 1);
            this.Btn4Person.Name = "Btn4Person";
            this.Btn4Person.Size = new System.Drawing.Size(60, 68);
            this.Btn4Person.TabIndex = 0;
            this.Btn4Person.Text = "4";
            this.Btn4Person.UseVisualStyleBackColor = true;
            // 
            // Btn5Person
            // 
            this.Btn5Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn5Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn5Person.FlatAppearance.BorderSize = 0;
            this.Btn5Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn5Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn5Person.ForeColor = System.Drawing.Color.White;
            this.Btn5Person.Location = new System.Drawing.Point(241, 1);
            this.Btn5Person.Name = "Btn5Person";
            this.Btn5Person.Size = new System.Drawing.Size(60, 68);
            this.Btn5Person.TabIndex = 0;
            this.Btn5Person.Text = "5";
            this.Btn5Person.UseVisualStyleBackColor = true;
            // 
            // Btn6Person
            // 
            this.Btn6Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn6Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn6Person.FlatAppearance.BorderSize = 0;
            this.Btn6Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn6Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn6Person.ForeColor = System.Drawing.Color.White;
            this.Btn6Person.Location = new System.Drawing.Point(301, 1);
            this.Btn6Person.Name = "Btn6Person";
            this.Btn6Person.Size = new System.Drawing.Size(60, 68);
            this.Btn6Person.TabIndex = 0;
            this.Btn6Person.Text = "6";
            this.Btn6Person.UseVisualStyleBackColor = true;
            // 
            // Btn7Person
            // 
            this.Btn7Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn7Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn7Person.FlatAppearance.BorderSize = 0;
            this.Btn7Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn7Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn7Person.ForeColor = System.Drawing.Color.White;
            this.Btn7Person.Location = new System.Drawing.Point(1, 69);
            this.Btn7Person.Name = "Btn7Person";
            this.Btn7Person.Size = new System.Drawing.Size(60, 68);
            this.Btn7Person.TabIndex = 0;
            this.Btn7Person.Text = "7";
            this.Btn7Person.UseVisualStyleBackColor = true;
            // 
            // Btn8Person
            // 
            this.Btn8Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn8Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn8Person.FlatAppearance.BorderSize = 0;
            this.Btn8Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn8Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn8Person.ForeColor = System.Drawing.Color.White;
            this.Btn8Person.Location = new System.Drawing.Point(61, 69);
            this.Btn8Person.Name = "Btn8Person";
            this.Btn8Person.Size = new System.Drawing.Size(60, 68);
            this.Btn8Person.TabIndex = 0;
            this.Btn8Person.Text = "8";
            this.Btn8Person.UseVisualStyleBackColor = true;
            // 
            // Btn9Person
            // 
            this.Btn9Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn9Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn9Person.FlatAppearance.BorderSize = 0;
            this.Btn9Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn9Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn9Person.ForeColor = System.Drawing.Color.White;
            this.Btn9Person.Location = new System.Drawing.Point(121, 69);
            this.Btn9Person.Name = "Btn9Person";
            this.Btn9Person.Size = new System.Drawing.Size(60, 68);
            this.Btn9Person.TabIndex = 0;
            this.Btn9Person.Text = "9";
            this.Btn9Person.UseVisualStyleBackColor = true;
            // 
            // Btn10Person
            // 
            this.Btn10Person.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.Btn10Person.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn10Person.FlatAppearance.BorderSize = 0;
            this.Btn10Person.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn10Person.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn10Person.ForeColor = System.Drawing.Color.White;
            this.Btn10Person.Location = new System.Drawing.Point(181, 69);
            this.Btn10Person.Name = "Btn10Person";
            this.Btn10Person.Size = new System.Drawing.Size(60, 68);
            this.Btn10Person.TabIndex = 0;
            this.Btn10Person.Text = "10";
            this.Btn10Person.UseVisualStyleBackColor = true;
            // 
            // BtnAllPerson
            // 
            this.BtnAllPerson.BackgroundImage = global::eBag.Properties.Resources.未选中;
            this.BtnAllPerson.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnAllPerson.FlatAppearance.BorderSize = 0;
            this.BtnAllPerson.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnAllPerson.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnAllPerson.ForeColor = System.Drawing.Color.White;
            this.BtnAllPerson.Location = new System.Drawing.Point(241, 69);
            this.BtnAllPerson.Name = "BtnAllPerson";
            this.BtnAllPerson.Size = new System.Drawing.Size(60, 68);
            this.BtnAllPerson.TabIndex = 0;
            this.BtnAllPerson.Text = "全班";
            this.BtnAllPerson.UseVisualStyleBackColor = true;
            // 
            // BtnOLPerson
            // 
            this.BtnOLPerson.BackgroundImage = global::eBag.Properties.Resources.选中;
            this.BtnOLPerson.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnOLPerson.FlatAppearance.BorderSize = 0;
            this.BtnOLPerson.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnOLPerson.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnOLPerson.ForeColor = System.Drawing.Color.White;
            this.BtnOLPerson.Location = new System.Drawing.Point(301, 69);
            this.BtnOLPerson.Name = "BtnOLPerson";
            this.BtnOLPerson.Size = new System.Drawing.Size(60, 68);
            this.BtnOLPerson.TabIndex = 0;
            this.BtnOLPerson.Text = "在线";
            this.BtnOLPerson.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Btn1Person);
            this.panel1.Controls.Add(this.BtnOLPerson);
            this.panel1.Controls.Add(this.Btn2Person);
            this.panel1.Controls.Add(this.BtnAllPerson);
            this.panel1.Controls.Add(this.Btn3Person);
            this.panel1.Controls.Add(this.Btn10Person);
            this.panel1.Controls.Add(this.Btn4Person);
            this.panel1.Controls.Add(this.Btn9Person);
            this.panel1.Controls.Add(this.Btn5Person);
            this.panel1.Controls.Add(this.Btn8Person);
            this.panel1.Controls.Add(this.BtnClose);
            this.panel1.Controls.Add(this.Btn6Person);
            this.panel1.Controls.Add(this.Btn7Person);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 139);
            this.panel1.TabIndex = 1;
            // 
            // BtnClose
            // 
            this.BtnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.BtnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnClose.FlatAppearance.BorderSize = 0;
            this.BtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnClose.Font = new System.Drawing.Font("Microsoft YaHei", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnClose.ForeColor = System.Drawing.Color.White;
            this.BtnClose.Image = global::eBag.Properties.Resources.抽取结果关闭;
            this.BtnClose.Location = new System.Drawing.Point(335, 1);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(24, 25);
            this.BtnClose.TabIndex = 0;
            this.BtnClose.UseVisualStyleBackColor = false;
            // 
            // ExtractionFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 139);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExtractionFrom";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "随机抽取";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
