/*
 * Lets the teacher act on the students returned by a random draw. Each student appears twice: as a
 * Student card in a large grid view and as a StudentMini card in a bar docked at the bottom of the
 * screen. One set of ids, _selectedStudentIds, holds the selection shared by both views. Clicks
 * and the select-all box change that set, and each view's cards are resynced from it when the
 * window switches between bar and grid. The two praise buttons send the selected ids as one
 * comma-joined string over the WebSocket, and Retry hides the window and asks the owning
 * ExtractionWindow to draw again.
 */
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using eBag.DataStruct;
using eBag.Helper;
using eBag.LineStreaming.ViewModel;
using eBag.Sockets;

namespace eBag.Interaction
{
    /// <summary>
    /// ChooseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChooseWindow : Window
    {
        /// <summary>
        /// Only assigned here; none of the code below reads it.
        /// </summary>
        private bool _isNormal = true; // 是否是正常模式
        private List<StudentInfo> _studentList;
        /// <summary>
        /// Shared selection for both views. It is a set, so adding an id that is already present
        /// changes nothing.
        /// </summary>
        private HashSet<string> _selectedStudentIds = new HashSet<string>(); //已经选中的学生id
        private bool _isMinimized = true;
        private Point _startUpLocation;
        private Size _windowOriginSize;
        private Point _windowOriginLocation;
    
        /// <summary>
        /// Scale factors used by MinimizeWindow and BtnRestore_Click, computed against a 1920x1080
        /// base. On a 1280-wide screen percentX is about 0.667, so the bar becomes 1186 × 0.667 ≈
        /// 791 px wide.
        /// </summary>
        private double percentX = 1; // ScreenResolution X方向可用像素值/未改变前的X方向可用像素值
        private double percentY = 1; // ScreenResolution Y方向可用像素值/未改变前的Y方向可用像素值
        /// <summary>
        /// Read once when the window is created, so later work-area changes are not picked up.
        /// </summary>
        private double workAreaHeight = SystemParameters.WorkArea.Height;
        private double workAreaWidth = SystemParameters.WorkArea.Width;
        /// <summary>
        /// Owner that performs the draw. It is needed by BtnRetry_Click.
        /// </summary>
        private ExtractionWindow _extractionWindow = null;

        public ChooseWindow()
        {
            this.InitializeComponent();
        }

        public ChooseWindow(ExtractionWindow extractionWindow, List<StudentInfo> studentList) : this()
        {
            _extractionWindow = extractionWindow;

            this.percentX = eBagShare.Configuration.getScreenResolutionRect().Width / 1920; // ScreenResolution X方向可用像素值/未改变前的X方向可用像素值
            this.percentY = eBagShare.Configuration.getScreenResolutionRect().Height / 1080; // ScreenResolution Y方向可用像素值/未改变前的Y方向可用像素值

            this._studentList = studentList;
           
            // The bar's cards are filled before the large grid. Both passes start every student as
            // checked and add each id to the set, and RegistEvent also sends a message over the
            // WebSocket.
            SetMiniData(); // 给迷你窗口（也就是选择后的界面）填充数据
            SetUpData();
            RegistEvent();
        }

        /// <summary>
        /// 连续抽取时，选中学生
        /// </summary>
        /// <param name="studentList"></param>
        public void UpdateStudentData(List<StudentInfo> studentList)
        {
            // Reuses this window for a new draw. Both containers and the id set are emptied first,
            // so no card or id from the previous draw remains before both views are refilled.
            _studentList = studentList;
            StudentContainer.Items.Clear();
            StudentContainerMini.Items.Clear();
            _selectedStudentIds.Clear();
            SetMiniData(); // 给迷你窗口（也就是选择后的界面）填充数据
            SetUpData();
        }

        /// <summary>
        /// 正常大小模式下加载数据
        /// </summary>
        private void SetUpData()
        {
            // Lays the cards out in rows of five. Card 0 has no margin, cards 1–4 get a 6 px left
            // gap, card 5 starts row two with an 8 px top gap, and every later card gets both
            // gaps.
            for (int i = 0; i < _studentList.Count; i++)
            {
                Student student = new Student();
                student.SetInfo(_studentList[i].name, _studentList[i].nickName, _studentList[i].userId);
                StudentContainer.Items.Add(student);
                if (i <= 4 && i > 0)
                {
                    student.Margin = new Thickness(6, 0, 0, 0);
                }
                else if (i > 5)
                {
                    student.Margin = new Thickness(6, 8, 0, 0);
                }
                else if (i == 5)
                {
                    student.Margin = new Thickness(0, 8, 0, 0);
                }
                student.Width = 203;
                student.Height = 207;
                student.isChecked = true;
                // Every student begins selected, so after this loop the set holds every id and the
                // select-all box is ticked.
                _selectedStudentIds.Add(student.StudentId);
            }
            CheckBoxAllSelected.IsChecked = true;
        }

        /// <summary>
        /// 迷你模式下加载数据
        /// </summary>
        private void SetMiniData()
        {
            for (int i = 0; i < _studentList.Count; i++)
            {
                StudentMini studentMini = new StudentMini();
                studentMini.SetInfo(_studentList[i].name, _studentList[i].nickName, _studentList[i].userId);
                StudentContainerMini.Items.Add(studentMini);
                studentMini.isChecked = true;

                // Looks up the student's live-streaming data by userId.
                StudentDataViewModel studentDataViewModel = LineStreaming.ViewModel.StudentDataViewModel.StudentDatas.Find(
                    p =>
                    {
                        return p.userId == _studentList[i].userId;
                    }
                    );
                if (studentDataViewModel != null)
                {
                    // The card is marked as connected when live mode is on. Otherwise it is marked
                    // connected only if screen sync has started, the internet status is not -1,
                    // and the student reports being online. A student with no matching data is
                    // shown as not connected.
                    studentMini.isInternet = AppEn.LiveOpen || (Forms.MainWindow.GetInstance().IsSyncScreenStart && (AppEn.IsInternetStatus != -1 && studentDataViewModel.IsOnlineInternet) );
                }
                else
                {
                    studentMini.isInternet = false;
                }
                // Only the bar's cards report check changes back to this window through this
                // event.
                studentMini.studentCheckeChanged += StudentView_studentCheckeChanged;
            }
        }

        private void RegistEvent()
        {
            BtnClose.Click += BtnClose_Click;
            BtnClose1.Click += BtnClose_Click;
            this.MouseMove += ChooseWindow_MouseMove;
            // Sends one message when the window is built, before any praise is given.
            WebSocketInstance.GetInstance().Send(JsonHelper.SendPraiseBuried());
            StudentContainer.PreviewMouseUp += StudentContainer_PreviewMouseUp;
        }

        /// <summary>
        /// Keeps the set and the select-all box in step with a bar card. The box is ticked only
        /// when the set size equals the number of bar cards.
        /// </summary>
        private void StudentView_studentCheckeChanged(string id, bool isChecked)
        {
            if (isChecked)
            {
                _selectedStudentIds.Add(id);
            }
            else
            {
                _selectedStudentIds.Remove(id);
            }
            if (_selectedStudentIds.Count == StudentContainerMini.Items.Count)
            {
                CheckBoxAllSelected.IsChecked = true;
            }
            else
            {
                CheckBoxAllSelected.IsChecked = false;
            }
        }

        private void StudentContainerMini_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DependencyObject dep = e.OriginalSource as DependencyObject;
                // Acts only when the click lands inside a list item, not on blank space or a
                // scrollbar.
                if (ItemsControl.ContainerFromElement(StudentContainerMini, dep) is ListBoxItem)
                {
                    // Relies on the list box having already selected the clicked item. An empty
                    // selection throws here, and the catch below logs it.
                    var student = StudentContainerMini.SelectedItems[0] as StudentMini;
                    if (student != null)
                    {
                        // Toggles the card, then mirrors the new state into the shared set.
                        student.isChecked = !student.isChecked;

                        if (student.isChecked)
                        {
                            _selectedStudentIds.Add(student.StudentId);
                        }
                        else
                        {
                            _selectedStudentIds.Remove(student.StudentId);
                        }
                        if (_selectedStudentIds.Count == StudentContainerMini.Items.Count)
                        {
                            CheckBoxAllSelected.IsChecked = true;
                        }
                        else
                        {
                            CheckBoxAllSelected.IsChecked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // 这个地方可能会有异常，但是没什么影响
                // 比如throw new ArgumentException("VisualTarget not expected type of Visual")
                // 不影响功能
                AppEn.Log("click item ex:" + ex);
            }
        }

        private void StudentContainer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DependencyObject dep = e.OriginalSource as DependencyObject;
                // Same flow as the bar handler, but applied to the large grid's Student cards, and
                // select-all is compared against the grid's item count.
                if (ItemsControl.ContainerFromElement(StudentContainer, dep) is ListBoxItem)
                {
                    var student = StudentContainer.SelectedItems[0] as Student;
                    if (student != null)
                    {
                        student.isChecked = !student.isChecked;

                        if (student.isChecked)
                        {
                            _selectedStudentIds.Add(student.StudentId);
                        }
                        else
                        {
                            _selectedStudentIds.Remove(student.StudentId);
                        }
                        if (_selectedStudentIds.Count == StudentContainer.Items.Count)
                        {
                            CheckBoxAllSelected.IsChecked = true;
                        }
                        else
                        {
                            CheckBoxAllSelected.IsChecked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // 这个地方可能会有异常，但是没什么影响
                // 比如throw new ArgumentException("VisualTarget not expected type of Visual")
                // 不影响功能
                AppEn.Log("click item ex:" + ex);
            }
        }

        private void ChooseWindow_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove is only legal while the left button is down. Any exception it
                    // raises is logged instead of propagated.
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        /// <summary>
        /// 点击函关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 点击全选按钮的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxAllSelected_Click(object sender, RoutedEventArgs e)
        {
            // Applies the box state to the large grid's cards and the set. The bar's cards catch
            // up from the set when the window is minimized again.
            for (int i = 0; i < StudentContainer.Items.Count; i++)
            {
                var studentView = StudentContainer.Items[i] as Student;
                studentView.isChecked = CheckBoxAllSelected.IsChecked.Value;
                if (CheckBoxAllSelected.IsChecked == true)
                {
                    _selectedStudentIds.Add(studentView.StudentId);
                }
                else
                {
                    _selectedStudentIds.Remove(studentView.StudentId);
                }
            }
        }

        private void BtnPraiseActive_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, no praise message is sent.
            if (_selectedStudentIds.Count == 0)
            {
                return;
            }
            // Sends type "1" for the selected ids. BtnPraiseGood_Click sends "0" in the same way.
            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("1", getStringForStudentIdsToSend()));
        }

        /// <summary>
        /// 赞同
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPraiseGood_Click(object sender, RoutedEventArgs e)
        {
            if (_selectedStudentIds.Count == 0)
            {
                return;
            }
            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("0", getStringForStudentIdsToSend()));

        }

        /// <summary>
        /// Joins the ids with commas. Each id is prefixed with a comma, giving ",a,b", and then the
        /// first character is dropped to get "a,b". An empty set yields "". The order follows the
        /// set's enumeration.
        /// </summary>
        private string getStringForStudentIdsToSend()
        {
            string tempStr = "";
            foreach (var item in _selectedStudentIds)
            {
                tempStr = tempStr + "," + item;
            }
            if (tempStr.Length >= 1)
                tempStr = tempStr.Substring(1);
            return tempStr;
        }

        /// <summary>
        /// 最小化按钮的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnMinimize_Click(object sender, RoutedEventArgs e)
        {
            // Keeps a single MouseUp handler while the window is minimized; it is removed again
            // when the window is restored.
            this.MouseUp -= ChooseWindow_MouseUp;
            this.MouseUp += ChooseWindow_MouseUp;
            // Selections made in the large view change the id set, so the bar's cards are
            // resynced from it.
            foreach (StudentMini studentMini in StudentContainerMini.Items)
            {
                studentMini.isChecked = _selectedStudentIds.Contains(studentMini.StudentId);
            }
            _isMinimized = true;
            MinimizeWindow();
        }

        /// <summary>
        /// Docks the bar at the bottom centre of the work area. On a 1920x1040 work area at scale
        /// 1, Top = 1040 − 131 = 909 and Left = (1920 − 1186) / 2 = 367. The inner grid keeps its
        /// 1186x131 design size while the window itself is scaled.
        /// </summary>
        private void MinimizeWindow()
        {
            this.Width = 1186 * percentX;
            this.Height = 131 * percentY;
            gridContentparent.Width = 1186;
            gridContentparent.Height = 131;
            this.Top = workAreaHeight - this.Height;
            this.Left = (workAreaWidth - this.Width) / 2;

            this.gridContent.Visibility = Visibility.Hidden; // gridContent是大窗口
            this.gridMiniSize.Visibility = Visibility.Visible; // gridMiniSize是缩小后的窗口
        }

        /// <summary>
        /// Runs only while the handler is attached, which is between minimizing and restoring. It
        /// moves the window back to the location saved in Window_Loaded.
        /// </summary>
        private void ChooseWindow_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _isMinimized = false;
            this.Background = null;
            this.UpdateLayout();
            this.Left = _windowOriginLocation.X;
            this.Top = _windowOriginLocation.Y;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window opens as the docked bar. The location saved next is therefore the bar's
            // docked position, which ChooseWindow_MouseUp returns to.
            MinimizeWindow();
            _windowOriginLocation = new Point(this.Left, this.Top);
            _windowOriginSize = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// 再抽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRetry_Click(object sender, RoutedEventArgs e)
        {
            // Hides instead of closing so this window can be reused. The new draw asks for as many
            // students as the current list holds.
            this.Hide();
            this._extractionWindow.Choose(_studentList.Count);
        }

        /// <summary>
        /// 放大窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRestore_Click(object sender, RoutedEventArgs e)
        {
            // Detaches the bar's MouseUp handler so clicks in the large view no longer move the
            // window to the saved bar position.
            this.MouseUp -= ChooseWindow_MouseUp;
            this.Width = 875 * percentX;
            this.Height = 546 * percentY;
            gridContentparent.Width = 1286;
            gridContentparent.Height = 780;
            // Centres the large view. With a 1920x1040 work area at scale 1, Left = (1920 − 875) /
            // 2 = 522.5 and Top = (1040 − 546) / 2 = 247.
            this.Top = (workAreaHeight - this.Height) / 2;
            this.Left = (workAreaWidth - this.Width) / 2;
            this.gridContent.Visibility = Visibility.Visible; // gridContent是大窗口
            this.gridMiniSize.Visibility = Visibility.Hidden; // gridMiniSize是缩小后的窗口
            // Selections made in the bar changed only the set, so the grid cards are resynced from
            // it here.
            UpdateGridContent();
        }

        /// <summary>
        /// 刷新大窗口的checked
        /// </summary>
        private void UpdateGridContent()
        {
            foreach (Student studentView in StudentContainer.Items)
            {
                if (this._selectedStudentIds.Contains(studentView.StudentId))
                {
                    studentView.isChecked = true;
                }
                else
                {
                    studentView.isChecked = false;
                }
            }
        }
    }
}
