/*
 * Shows the students who answered a quick-answer round, lets the teacher select them, praise them
 * over the WebSocket, and ask one of them for a voice link. It has a tall list layout and a
 * compact bottom bar. The count constructor sets how many slots exist, Window_Loaded fills the
 * list with that many empty StudentAnswer items, and each SetInfo call fills the next slot and
 * selects that student. Selection is held in _selectedStudentIds: list clicks, the select-all box
 * and the compact bar's name handlers all edit it, and updateMinimizedProfilePhotos reads it to
 * redraw the bar. MaxSize and BtnMinimize_Click switch between the two layouts and move the
 * window.
 */
using eBag.DataStruct;
using eBag.Helper;
using eBag.Interaction;
using eBag.LineStreaming.ViewModel;
using eBag.Sockets;
using eBagShare;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace eBag.Forms
{
    /// <summary>
    /// 抢答窗口
    /// </summary>
    public partial class StudentInfoWindow : Window
    {
        /// <summary>
        /// Grey is used for an unselected name in the compact bar and blue for a selected one.
        /// </summary>
        private SolidColorBrush answerBrush = new SolidColorBrush(Color.FromRgb(89, 89, 89));
        private SolidColorBrush answerSelectBrush = new SolidColorBrush(Color.FromRgb(0, 156, 255));
        /// <summary>
        /// The check and uncheck images are loaded only by the count constructor, so they stay null
        /// if the window is built with the parameterless one.
        /// </summary>
        private ImageBrush MultipleChecked;
        private ImageBrush MultipleUnChecked;
        private List<StudentInfo> _studentList;
        /// <summary>
        /// This is the number of filled slots. It is also the index of the next slot SetInfo will
        /// fill.
        /// </summary>
        private int _answeredCount;
        /// <summary>
        /// Set in initUI and read by MaxSize. At a 1080-pixel-high screen it is 0.9, and at 2160 it
        /// is 1.8.
        /// </summary>
        private double percent;
        /// <summary>
        /// x1 and y1 are taken once, when the window is constructed. Later screen changes do not
        /// update them.
        /// </summary>
        private double x1 = SystemParameters.PrimaryScreenWidth;

        private double y1 = SystemParameters.WorkArea.Height;

        public StudentInfoWindow()
        {
            InitializeComponent();
        }

        public StudentInfoWindow(int answerCountMax) : this()
        {
            // This value sets how many empty slots initUI creates and how tall MaxSize makes the
            // list layout.
            _answerCountMax = answerCountMax;

            //设置选中切换图片
            MultipleChecked = new ImageBrush((ImageSource)FindResource("MultipleChecked"));
            MultipleUnChecked = new ImageBrush((ImageSource)FindResource("MultipleUnChecked"));
        }

        /// <summary>
        /// Builds one fixed 168×139 slot per allowed answer. SetInfo later fills these slots in
        /// order instead of adding items.
        /// </summary>
        private void initUI()
        {
            for (int i = 0; i < _answerCountMax; i++)
            {
                var item = new StudentAnswer(this);
                item.setStudentEmpty(true);
                StudentContainer.Items.Add(item);
                item.Width = 168;
                item.Height = 139;
            }
            double dpix = PrimaryScreen.DpiX;
            double dpiScaleFactorx = dpix / PrimaryScreen.defaultDpiX;
            double height = Configuration.getScreenResolutionRect().Height;
            // The scale grows with screen height. For example, a height of 1080 gives 1080 / 1080
            // × 0.9 = 0.9, and MaxSize uses it to size the right-hand margin.
            percent = height / 1080 * 0.9f;
            // Places the window flush with the bottom of the work area and centred horizontally,
            // using whatever size it has at load time.
            this.Top = SystemParameters.WorkArea.Height - this.Height;
            this.Left = (SystemParameters.WorkArea.Width - this.Width) / 2;
        }

        /// <summary>
        /// 设置学生信息
        /// </summary>
        /// <param name="name"></param>
        /// <param name="nickName"></param>
        /// <param name="id"></param>
        public void SetInfo(string name, string nickName, string id)
        {
            // Answers beyond the slot count are dropped. With a maximum of 3, the fourth call
            // changes nothing.
            if (_answeredCount >= _answerCountMax)
                return;

            _answeredCount++;
            // The first call fills slot 0, the second fills slot 1, and so on. It relies on the
            // slots initUI created on load.
            var item = StudentContainer.Items[_answeredCount - 1] as StudentAnswer;
            item.setStudentEmpty(false);
            item.SetInfo(name, nickName, id);
            item.isChecked = true;
            // With live mode open every student counts as reachable by voice; otherwise the
            // student must be found in StudentDatas by id, and one that is absent is not.
            item.isInternet = AppEn.LiveOpen ? true : (MainWindow.GetInstance().IsSyncScreenStart && AppEn.IsInternetStatus != -1 && LineStreaming.ViewModel.StudentDataViewModel.StudentDatas.Find(p => p.userId == id)?.IsOnlineInternet == true);

            // A new answer starts selected, matching isChecked above. The HashSet ignores an id
            // that is already present.
            _selectedStudentIds.Add(item.StudentId);

            // As for a click, select-all is checked only while every answered student is selected.
            CheckBoxAllSelected.IsChecked = _selectedStudentIds.Count == _answeredCount;

            // Redraws the compact bar so the new name and its check state show there too.
            updateMinimizedProfilePhotos();
        }

        /// <summary>
        /// Runs once during construction and hooks up the close, drag, praise and list-click
        /// handlers.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            CloseButton.Click += CloseButton_Click;
            MouseMove += StudentInfoWindow_MouseMove;
            btnGood.Click += PraiseStudentGood;
            btnActive.Click += PraiseStudentActive;
            StudentContainer.PreviewMouseUp += StudentContainer_PreviewMouseUp;
        }

        /// <summary>
        /// Toggles selection when a filled slot in the list is clicked and keeps the select-all box
        /// in step.
        /// </summary>
        private void StudentContainer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Resolves the clicked element to its ListBoxItem. Clicks that land outside any
                // item give null and are ignored.
                var listBoxItem = ItemsControl.ContainerFromElement(this.StudentContainer, e.OriginalSource as DependencyObject) as ListBoxItem;
                if (listBoxItem != null)
                {
                    // Acts on the first selected item. Any exception, such as one from an empty
                    // SelectedItems, is logged below and the click is dropped.
                    var item = StudentContainer.SelectedItems[0] as StudentAnswer;
                    if (item != null)
                    {
                        // A slot whose gridContainer is hidden cannot be toggled.
                        if (item.gridContainer.Visibility == Visibility.Hidden)
                            return;
                        item.isChecked = !item.isChecked;
                        if (item.isChecked)
                            _selectedStudentIds.Add(item.StudentId);
                        else
                            _selectedStudentIds.Remove(item.StudentId);

                        // The box is ticked only when every answered student is selected. For
                        // example, it is ticked with 3 of 3 and cleared with 2 of 3.
                        if (_selectedStudentIds.Count == _answeredCount)
                            CheckBoxAllSelected.IsChecked = true;
                        else
                            CheckBoxAllSelected.IsChecked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("click item ex:" + ex.ToString());
            }
        }

        private void StudentInfoWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // Holding the left button anywhere that does not handle the mouse drags the window, in
            // either layout.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (_isMinimized)
                {
                    DragMove();
                }
                else
                {
                    DragMove();
                }
            }
        }

        private void PraiseStudentActive(object sender, RoutedEventArgs e)
        {
            // Nothing is sent when no student is selected.
            if (_selectedStudentIds.Count == 0)
                return;

            // The first argument to PraiseStudent picks the kind of praise: "1" for this active
            // button and "0" for the good buttons.
            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("1", getStringForStudentIdsToSend()));
        }

        private void PraiseStudentGood(object sender, RoutedEventArgs e)
        {
            if (_selectedStudentIds.Count == 0)
                return;

            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("0", getStringForStudentIdsToSend()));
        }

        /// <summary>
        /// Joins the selected ids with commas in the set's enumeration order. For example, {7, 12}
        /// first builds ",7,12", and dropping the leading comma gives "7,12". An empty set gives
        /// "".
        /// </summary>
        private string getStringForStudentIdsToSend()
        {
            string result = "";
            foreach (string id in _selectedStudentIds)
            {
                result += "," + id;
            }
            if (result.Length >= 1)
                result = result.Substring(1);
            return result;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 全选的点击事件
        /// </summary>
        private void CheckBoxAllSelected_Click(object sender, RoutedEventArgs e)
        {
            // Only the answered slots are touched, so empty slots never enter the selection.
            // Adding an id that is already in the HashSet has no effect.
            for (int i = 0; i < _answeredCount; ++i)
            {
                var item = StudentContainer.Items[i] as StudentAnswer;

                // This flag is applied to the list items only. The compact bar's flags are rebuilt
                // from _selectedStudentIds the next time updateMinimizedProfilePhotos runs.
                item.isChecked = (bool)CheckBoxAllSelected.IsChecked;

                if (CheckBoxAllSelected.IsChecked == true)
                    _selectedStudentIds.Add(item.StudentId);
                else
                    _selectedStudentIds.Remove(item.StudentId);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            initUI();
        }

        /// <summary>
        /// The flag is static, so all instances of this window share it. BtnMinimize_Click sets it
        /// and MaxSize clears it.
        /// </summary>
        private static bool _isMinimized = true;
        /// <summary>
        /// Switches to the 920×97 bar docked at the bottom centre of the work area and redraws its
        /// names.
        /// </summary>
        private void BtnMinimize_Click(object sender, RoutedEventArgs e)
        {
            var scalcX = Configuration.getScreenResolutionRect().Width / 1920.0;
            var scalcY = Configuration.getScreenResolutionRect().Height / 1080.0;

            _isMinimized = true;

            ContainerGridNormal.Visibility = Visibility.Hidden;
            ContainerGridMinimized.Visibility = Visibility.Visible;

            this.Width = 920;
            this.Height = 97;

            this.Top = SystemParameters.WorkArea.Height - this.Height;
            this.Left = (SystemParameters.WorkArea.Width - this.Width) / 2;
            updateMinimizedProfilePhotos();
        }

        /// <summary>
        /// Wraps a named resource in a brush stretched to fill. FindResource throws if the key is
        /// missing.
        /// </summary>
        private ImageBrush getImageBrush(string BitmapImageSourceName)
        {
            ImageBrush result = new ImageBrush()
            {
                Stretch = Stretch.Fill,
                ImageSource = (ImageSource)FindResource(BitmapImageSourceName)
            };
            return result;
        }

        /// <summary>
        /// Rewrites the compact bar from the first _answeredCount slots and marks each as its
        /// student is selected or not; zero answers leaves it unchanged.
        /// </summary>
        public void updateMinimizedProfilePhotos()
        {
            // The flags are recomputed from the shared set, so choices made in the list or through
            // select-all carry over to the bar.
            if (_answeredCount >= 1) student1Select = _selectedStudentIds.Contains((StudentContainer.Items[0] as StudentAnswer).StudentId);
            if (_answeredCount >= 2) student2Select = _selectedStudentIds.Contains((StudentContainer.Items[1] as StudentAnswer).StudentId);
            if (_answeredCount >= 3) student3Select = _selectedStudentIds.Contains((StudentContainer.Items[2] as StudentAnswer).StudentId);
            if (_answeredCount == 1)
            {
                studentName1.Text = (StudentContainer.Items[0] as StudentAnswer).studentName.Text;
                studentName1.Visibility = Visibility.Visible;
                student1Check.Visibility = Visibility.Visible;
                // The link icon shows only for a student marked isInternet. These are the same
                // students CheckoutConnectMicro will offer to link.
                student1Image.Visibility = ((StudentContainer.Items[0] as StudentAnswer).isInternet) ? Visibility.Visible : Visibility.Hidden;
                student1Check.Background = student1Select ? MultipleChecked : MultipleUnChecked;
                studentName1.Foreground = student1Select ? answerSelectBrush : answerBrush;
            }
            else if (_answeredCount == 2)
            {
                studentName1.Text = (StudentContainer.Items[0] as StudentAnswer).studentName.Text;
                studentName2.Text = (StudentContainer.Items[1] as StudentAnswer).studentName.Text;

                studentName1.Visibility = Visibility.Visible;
                studentName2.Visibility = Visibility.Visible;
                student1Check.Visibility = Visibility.Visible;
                student2Check.Visibility = Visibility.Visible;
                student1Image.Visibility = ((StudentContainer.Items[0] as StudentAnswer).isInternet) ? Visibility.Visible : Visibility.Hidden;
                student2Image.Visibility = ((StudentContainer.Items[1] as StudentAnswer).isInternet) ? Visibility.Visible : Visibility.Hidden;

                studentName1.Foreground = student1Select ? answerSelectBrush : answerBrush;
                studentName2.Foreground = student2Select ? answerSelectBrush : answerBrush;

                student1Check.Background = student1Select ? MultipleChecked : MultipleUnChecked;
                student2Check.Background = student2Select ? MultipleChecked : MultipleUnChecked;
            }
            else if (_answeredCount == 3)
            {
                studentName1.Text = (StudentContainer.Items[0] as StudentAnswer).studentName.Text;
                studentName2.Text = (StudentContainer.Items[1] as StudentAnswer).studentName.Text;
                studentName3.Text = (StudentContainer.Items[2] as StudentAnswer).studentName.Text;

                studentName1.Visibility = Visibility.Visible;
                studentName2.Visibility = Visibility.Visible;
                studentName3.Visibility = Visibility.Visible;

                student1Check.Visibility = Visibility.Visible;
                student2Check.Visibility = Visibility.Visible;
                student3Check.Visibility = Visibility.Visible;

                student1Image.Visibility = ((StudentContainer.Items[0] as StudentAnswer).isInternet) ? Visibility.Visible : Visibility.Hidden;
                student2Image.Visibility = ((StudentContainer.Items[1] as StudentAnswer).isInternet) ? Visibility.Visible : Visibility.Hidden;
                student3Image.Visibility = ((StudentContainer.Items[2] as StudentAnswer).isInternet) ? Visibility.Visible : Visibility.Hidden;


                studentName1.Foreground = student1Select ? answerSelectBrush : answerBrush;
                studentName2.Foreground = student2Select ? answerSelectBrush : answerBrush;
                studentName3.Foreground = student3Select ? answerSelectBrush : answerBrush;
                student1Check.Background = student1Select ? MultipleChecked : MultipleUnChecked;
                student2Check.Background = student2Select ? MultipleChecked : MultipleUnChecked;
                student3Check.Background = student3Select ? MultipleChecked : MultipleUnChecked;
            }

        }

        /// <summary>
        /// Switches to the 237-wide list layout, docked near the right edge and centred vertically
        /// in the work area.
        /// </summary>
        public void MaxSize()
        {
            var scalcX = Configuration.getScreenResolutionRect().Width / 1920.0;
            var scalcY = Configuration.getScreenResolutionRect().Height / 1080.0;

            _isMinimized = false;

            ContainerGridNormal.Visibility = Visibility.Visible;
            ContainerGridMinimized.Visibility = Visibility.Hidden;

            this.Width = 237;
            this.Height = 649;
            // Each unused slot removes 139 pixels, the height of one StudentAnswer. A maximum of 1
            // gives 649 - 278 = 371, a maximum of 2 gives 510, and any other maximum keeps 649.
            if (_answerCountMax == 1)
            {
                this.Height = this.Height - 139 * 2;
            }
            else if (_answerCountMax == 2)
            {
                this.Height = this.Height - 139;
            }
            // The window is inset from the screen's right edge by 122 × percent. For example, on a
            // 1920×1080 screen this gives 1920 - 109.8 - 237 = 1573.2.
            this.Left = x1 - 122 * percent - this.Width;
            this.Top = (y1 - this.Height) / 2;
        }

        private void BtnRestore_Click(object sender, RoutedEventArgs e)
        {
            MaxSize();
        }

        private void minibtnGood_Click(object sender, RoutedEventArgs e)
        {
            // This is the compact-bar version of the good praise. It sends the current selection
            // as joined by getStringForStudentIdsToSend.
            WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("0", getStringForStudentIdsToSend()));
        }

        private void miniCloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// These flags start true to agree with new answers being selected; the compact bar handlers
        /// and updateMinimizedProfilePhotos keep them in step with the list.
        /// </summary>
        private bool student1Select = true;
        private bool student2Select = true;
        private bool student3Select = true;
        private HashSet<string> _selectedStudentIds = new HashSet<string>();
        private int _answerCountMax = 1;

        /// <summary>
        /// Toggles the first name in the compact bar and adds or removes that student's id to
        /// match.
        /// </summary>
        private void student1MouseDown(object sender, MouseButtonEventArgs e)
        {
            student1Select = !student1Select;
            studentName1.Foreground = student1Select == true ? answerSelectBrush : answerBrush;
            if (student1Select == true)
            {
                student1Check.Background = MultipleChecked;
                _selectedStudentIds.Add((StudentContainer.Items[0] as StudentAnswer).StudentId);
            }
            else
            {
                student1Check.Background = MultipleUnChecked;
                _selectedStudentIds.Remove((StudentContainer.Items[0] as StudentAnswer).StudentId);
            }
        }

        private void student2MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The second name in the bar ignores clicks until at least two students have answered.
            if (_answeredCount >= 2)
            {
                student2Select = !student2Select;
                studentName2.Foreground = student2Select == true ? answerSelectBrush : answerBrush;
                if (student2Select == true)
                {
                    _selectedStudentIds.Add((StudentContainer.Items[1] as StudentAnswer).StudentId);
                    student2Check.Background = MultipleChecked;
                }
                else
                {
                    student2Check.Background = MultipleUnChecked;
                    _selectedStudentIds.Remove((StudentContainer.Items[1] as StudentAnswer).StudentId);
                }
            }
        }

        private void student3MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The third name in the bar reacts only when exactly three students have answered.
            if (_answeredCount == 3)
            {
                student3Select = !student3Select;
                studentName3.Foreground = student3Select == true ? answerSelectBrush : answerBrush;
                if (student3Select == true)
                {
                    student3Check.Background = MultipleChecked;
                    _selectedStudentIds.Add((StudentContainer.Items[2] as StudentAnswer).StudentId);
                }
                else
                {
                    student3Check.Background = MultipleUnChecked;
                    _selectedStudentIds.Remove((StudentContainer.Items[2] as StudentAnswer).StudentId);
                }
            }
        }

        /// <summary>
        /// Clicking a name's link area in the bar offers a voice link to the student in that slot.
        /// </summary>
        private void student1Click(object sender, MouseButtonEventArgs e)
        {
            StudentAnswer item = StudentContainer.Items[0] as StudentAnswer;
            CheckoutConnectMicro(item);
        }

        private void student2Click(object sender, MouseButtonEventArgs e)
        {
            StudentAnswer item = StudentContainer.Items[1] as StudentAnswer;
            CheckoutConnectMicro(item);
        }

        private void student3Click(object sender, MouseButtonEventArgs e)
        {
            StudentAnswer item = StudentContainer.Items[2] as StudentAnswer;
            CheckoutConnectMicro(item);
        }

        /// <summary>
        /// Offers a voice link only when the network status is not -1, the student is marked
        /// isInternet, and no other student is linked yet.
        /// </summary>
        private void CheckoutConnectMicro(StudentAnswer item)
        {
            if (AppEn.IsInternetStatus != -1 && item.isInternet && string.IsNullOrEmpty(StudentDataViewModel.LinkingUserId))
            {
                if (Dialog.MyMessageBox.Show("是否向 " + item.Name + " 发出连麦申请？", "连麦操作", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // Before the link request goes out, the quick-answer round is stopped.
                    Sockets.WebSocketInstance.GetInstance().Send(JsonHelper.SendStopQuickAnswerCommand());
                    // LinkingUserId is recorded before the request is sent. From then on, the
                    // empty check above blocks a second link from any slot.
                    LineStreaming.ViewModel.StudentDataViewModel.LinkingUserId = item.StudentId;
                    Sockets.WebSocketInstance.GetInstance().Send(JsonHelper.GetMicroStructJson("355", item.StudentId));
                    // The app leaves answer mode once a link has been requested.
                    AppEn.InAnswerStatus = false;
                    
                }
            }
        }
    }
}
