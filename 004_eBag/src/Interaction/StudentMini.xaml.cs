/*
 * A compact WPF tile for one student. It shows a display name capped at five characters, a toggle
 * that reports changes through studentCheckeChanged, and an image whose visibility follows
 * isInternet. Clicking the tile can send a link (连麦) request to that student. The request needs
 * confirmation, stops a running quick answer if there is one, records the student in
 * StudentDataViewModel.LinkingUserId, and is sent over the shared WebSocket instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using eBag.Forms;
using eBag.Sockets;
using eBag.Helper;
using eBag.Dialog;
using eBag.LineStreaming.ViewModel;
namespace eBag.Interaction
{
    /// <summary>
    /// StudentMini.xaml 的交互逻辑
    /// </summary>
    public partial class StudentMini : UserControl
    {

        private String _name, _nickName, _id;
        private bool _isChecked, _isInternet;
        private StudentInfoWindow _studentInfoWindow;

        /// <summary>
        /// Raised with the student id and the state after each toggle.
        /// </summary>
        public delegate void StudentCheckeChanged(String id, bool isChecked);

        public event StudentCheckeChanged studentCheckeChanged;

        public StudentMini()
        {
            InitializeComponent();
        }

        public StudentMini(StudentInfoWindow studentInfoWindow) : this()
        {
            _studentInfoWindow = studentInfoWindow;
        }

        public bool isInternet
        {
            get { return _isInternet; }
            // Online shows studentImage and offline hides it, so isInternet both stores the flag
            // and updates the view.
            set { _isInternet = value; this.setImageViewState(value); }
        }

        public bool isChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; this.setCheckedViewState(value); }
        }

        public String StudentId
        {
            get { return _id; }
        }

        /// <summary>
        /// 设置学生信息
        /// </summary>
        /// <param name="name"></param>
        /// <param name="nickName"></param>
        /// <param name="id"></param>
        public void SetInfo(String name, String nickName, String id)
        {
            this._name = name;
            this._nickName = nickName;
            this._id = id;
            //学生姓名获取
            String tempName;
            // Nickname is preferred when non-empty; names over five characters are cut to their
            // first five.
            if (this._nickName != "")
            {
                tempName = this._nickName;
            }
            else
            {
                tempName = this._name;
            }
            if (tempName.Length > 5)
            {
                tempName = tempName.Substring(0, 5);
            }

            //设置学生姓名
            this.studentName.Text = tempName;
        }

        /// <summary>
        /// 根据学生是否选中的状态来设置展示方式
        /// </summary>
        /// <param name="state"></param>
        private void setCheckedViewState(bool state)
        {
            // Checked gives blue text and the "MultipleChecked" image, unchecked gives dark text
            // and "MultipleUnChecked".
            if (state)
            {
                this.studentName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF009CFF"));
                this.studentCheck.Background = new ImageBrush((ImageSource)this.FindResource("MultipleChecked"));
            }
            else
            {
                this.studentName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF262626"));
                this.studentCheck.Background = new ImageBrush((ImageSource)this.FindResource("MultipleUnChecked"));
            }
        }

        private void setImageViewState(bool state)
        {
            if (state)
            {
                this.studentImage.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden rather than Collapsed keeps the tile's layout space when the student is
                // offline.
                this.studentImage.Visibility = Visibility.Hidden;
            }
        }

        public void setStudentEmpty(bool isEmpty)
        {

        }

        private void checkClick(object sender, MouseButtonEventArgs e)
        {
            // Without a subscriber the click is ignored, so the shown state never changes
            // unreported.
            if (studentCheckeChanged != null)
            {
                // The setter refreshes the visuals before the handler receives the new _isChecked.
                this.isChecked = !_isChecked;
                studentCheckeChanged(_id, _isChecked);
            }
        }

        private void connectRtcClick(object sender, MouseButtonEventArgs e)
        {
            // Proceeds only when AppEn.IsInternetStatus is not -1, this student is online, no
            // student is already linked and the user confirms; otherwise the click does nothing.
            if (AppEn.IsInternetStatus != -1)
            {
                if (_isInternet)
                {//学生联网中，可以点击
                    if (string.IsNullOrEmpty(StudentDataViewModel.LinkingUserId))
                    {//当前没有与其他学生连麦，可以和该学生发起连麦
                        if (MyMessageBox.Show($"是否向 {_name} 发出连麦申请？", "连麦操作", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // A running quick answer is stopped and its flag cleared before the
                            // link request goes out.
                            if (AppEn.InAnswerStatus)
                            {
                                WebSocketInstance.GetInstance().Send(JsonHelper.SendStopQuickAnswerCommand());
                                AppEn.InAnswerStatus = false;
                            }
                            // Recording the id before sending makes later clicks on any tile fail
                            // the empty-LinkingUserId check until it is cleared.
                            StudentDataViewModel.LinkingUserId = _id;
                            WebSocketInstance.GetInstance().Send(JsonHelper.GetMicroStructJson("355", _id));
                        }
                    }
                }
            }
        }
    }
}
