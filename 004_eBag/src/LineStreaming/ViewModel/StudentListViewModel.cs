/*
 * Singleton view model behind the student list window. It filters the shared
 * StudentDataViewModel.StudentDatas into Students by selected class, online or offline tab and
 * search text, leaves out the student currently being linked, and sorts by name.
 * RegisterWebSocketMsg subscribes AnswerWindow_OnMessage to the socket. Incoming actions move the
 * link state, and action "624" replaces the roster, the online ids and the class list on the UI
 * thread. The commands send "356", "357" or a praise message only when the link state allows.
 * DisposeMessage removes the handler, so registering twice without it would handle each message
 * twice.
 */
using eBag.Dialog;
using eBag.Extensions.ViewModelBase;
using eBag.Forms;
using eBag.Helper;
using eBag.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace eBag.LineStreaming.ViewModel
{
    class StudentListViewModel : ViewModelBase
    {
        /// <summary>
        /// 班级数据源.
        /// </summary>
        internal class ClassInfo
        {
            public string classId { get; set; }
            public string className { get; set; }
            public List<string> studentList { get; set; }
        }

        /// <summary>
        /// Filled from "624" only while it holds one entry or none. Once two or more classes are
        /// loaded, it stays as it is until ClearData.
        /// </summary>
        private readonly List<ClassInfo> _classInfoList = new List<ClassInfo>();
        /// <summary>
        /// This list, not each student's IsOnLine flag, decides which tab a student appears on.
        /// </summary>
        private readonly List<string> _onlineIdList = new List<string>();

        public int StudentOnlineCount
        {
            get
            {
                // Recounted from the IsOnLine flags each time it is read.
                return StudentDataViewModel.StudentDatas.Where(s => s.IsOnLine).Count();
            }
        }

        public int StudentOfflineCount
        {
            get
            {
                return StudentDataViewModel.StudentDatas.Where(s => !s.IsOnLine).Count();
            }
        }
        /// <summary>
        /// A single "全部" entry with no studentList. Because it has no studentList, selecting it
        /// lets every student through the class filter.
        /// </summary>
        public List<ClassInfo> _classInfos = new List<ClassInfo>
        {
            new ClassInfo{
                className = "全部"
            }
        };
        public IEnumerable<ClassInfo> ClassInfos
        {
            get
            {
                // ClassInfo does not override Equals, so Union compares by reference. The "全部"
                // entry comes first, followed by the loaded classes ordered by name.
                return _classInfos.Union(_classInfoList.OrderBy(c => c.className));
            }
        }

        /// <summary>
        /// 显示班级信息.
        /// </summary>
        public Visibility ClassInfoVisibility
        {
            get
            {
                // Shown only when two or more classes are loaded; zero or one collapses it.
                if (_classInfoList.Count <= 1)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        private ClassInfo _selectedClassInfo;
        public ClassInfo SelectedClassInfo
        {
            get { return _selectedClassInfo; }
            set
            {
                // Raises only its own change. Students is re-read when SelectedClassIndex,
                // IsSelectedOnline or SearchText changes.
                _selectedClassInfo = value;
                OnPropertyChanged(nameof(SelectedClassInfo));
            }
        }

        private bool _isSelectedOnline = true;
        public bool IsSelectedOnline
        {
            get { return _isSelectedOnline; }
            set
            {
                _isSelectedOnline = value;
                OnPropertyChanged(nameof(Students));
                OnPropertyChanged(nameof(IsSelectedOnline));
            }
        }

        private int _selectedClassIndex;
        public int SelectedClassIndex
        {
            get { return _selectedClassIndex; }
            set
            {
                _selectedClassIndex = value;
                OnPropertyChanged(nameof(SelectedClassIndex));
                OnPropertyChanged(nameof(Students));
            }
        }

        public bool IsSelectedOffLine
        {
            get { return !IsSelectedOnline; }
        }

        private string _searchText = string.Empty;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                OnPropertyChanged(nameof(Students));
            }
        }

        public IEnumerable<StudentDataViewModel> Students
        {
            get
            {
                // A null selected class or a null studentList passes every student. Search text is
                // trimmed, and the match is case-sensitive. For example, on the online tab with
                // search " Li ", a student whose id is in _onlineIdList and whose name contains
                // "Li" is listed unless that student is the LinkingStudent.
                return StudentDataViewModel.StudentDatas
                .Where(student => SelectedClassInfo?.studentList?.Contains(student.userId) ?? true)
                .Where(student => _onlineIdList.Contains(student.userId) == IsSelectedOnline)
                .Where(student => student.name.Contains(SearchText?.Trim() ?? string.Empty))
                .Where(student => student.userId != (LinkingStudent?.userId ?? string.Empty))
                .OrderBy(student => student.name);
            }
        }

        public Visibility IsLinking
        {
            get
            {
                if (StudentDataViewModel.LinkingState == LinkState.Linking)
                {
                    // This getter has a side effect: each read while Linking calls the window
                    // callback with true, which takes the window out of mini mode.
                    UpdateMiniSizeStatus?.Invoke(true);
                    return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        public Visibility IsLinked
        {
            get
            {
                if (StudentDataViewModel.LinkingState == LinkState.Linked)
                {
                    return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        private StudentDataViewModel _linkingStudent;
        public StudentDataViewModel LinkingStudent
        {
            get => _linkingStudent;
            set
            {
                // The two commands' can-execute states are refreshed only when SetProperty reports
                // a change.
                if (SetProperty(ref _linkingStudent, value))
                {
                    EndLinking.RaiseCanExecuteChanged();
                    EndLinked.RaiseCanExecuteChanged();
                }
            }
        }

        public IDelegateCommand EndLinked { get; set; }
        public IDelegateCommand EndLinking { get; set; }
        public IDelegateCommand CleanSearchText { get; set; }
        public IDelegateCommand Praised { get; set; }

        public void AddStudent(StudentDataViewModel student)
        {
            StudentDataViewModel.StudentDatas.Add(student);
            OnPropertyChanged(nameof(Students));
            OnPropertyChanged(nameof(StudentOnlineCount));
            OnPropertyChanged(nameof(StudentOfflineCount));
        }

        /// <summary>
        /// The list is replaced on the UI thread, which enumerates it through Students.
        /// </summary>
        public void UpdateStudentList(IEnumerable<StudentDataViewModel> students)
        {
            // Invoke runs synchronously on the UI thread, so the list is already replaced when the
            // notifications below are raised.
            Application.Current.Dispatcher.Invoke(() =>
            {
                StudentDataViewModel.StudentDatas.Clear();
                StudentDataViewModel.StudentDatas.AddRange(students);
            });
            OnPropertyChanged(nameof(Students));
            OnPropertyChanged(nameof(StudentOnlineCount));
            OnPropertyChanged(nameof(StudentOfflineCount));
        }

        public void AddStudents(IEnumerable<StudentDataViewModel> students)
        {
            StudentDataViewModel.StudentDatas.AddRange(students);
            OnPropertyChanged(nameof(Students));
            OnPropertyChanged(nameof(StudentOnlineCount));
            OnPropertyChanged(nameof(StudentOfflineCount));
        }

        public void ClearData()
        {
            // Raises no notifications. Emptying _classInfoList lets the next "624" load the
            // classes again.
            StudentDataViewModel.StudentDatas.Clear();
            _classInfoList.Clear();
        }

        public void DisposeMessage()
        {
            WebSocketInstance.GetInstance().OnMessage -= AnswerWindow_OnMessage;
        }

        private static object obj = new object();
        private static StudentListViewModel instance;
        private Action<bool> UpdateMiniSizeStatus;
        public static StudentListViewModel GetInstance()
        {
            // Lazily created on first use under a lock, with a second null check inside it, so
            // concurrent first calls create only one instance.
            if (instance == null)
            {
                lock (obj)
                {
                    if (instance == null)
                    {
                        instance = new StudentListViewModel();
                    }
                }
            }
            return instance;
        }

        public void setUpdateMiniSizeStatus(Action<bool> updateMiniSizeStatus)
        {
            // A new callback replaces the previous one.
            this.UpdateMiniSizeStatus = updateMiniSizeStatus;
        }

        public void RegisterWebSocketMsg()
        {
            WebSocketInstance.GetInstance().OnMessage += AnswerWindow_OnMessage;
        }

        public StudentListViewModel()
        {
            EndLinking = new DelegateCommand((param) =>
            {
                // Sends "356" only while a request is pending. The "357" command below is sent
                // only while a link is established, so pressing either in the wrong state sends
                // nothing.
                if (StudentDataViewModel.LinkingState == LinkState.Linking)
                {
                    WebSocketInstance.GetInstance().Send(JsonHelper.GetMicroStructJson("356", StudentDataViewModel.LinkingUserId));
                }
            });
            EndLinked = new DelegateCommand((param) =>
            {
                if (StudentDataViewModel.LinkingState == LinkState.Linked)
                {
                    WebSocketInstance.GetInstance().Send(JsonHelper.GetMicroStructJson("357", StudentDataViewModel.LinkingUserId));
                }
            });
            Praised = new DelegateCommand((param) =>
            {
                if (StudentDataViewModel.LinkingState == LinkState.Linked)
                {
                    WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("0", StudentDataViewModel.LinkingUserId));
                }
            });
            CleanSearchText = new DelegateCommand((param) =>
            {
                // The SearchText setter raises Students but not SearchText itself, hence the
                // explicit notification that follows.
                SearchText = "";
                OnPropertyChanged("SearchText");
            });
        }

        private void AnswerWindow_OnMessage(object sender, WebSocketSharp.MessageEventArgs e)
        {
            // Only action and responseNo are read here, and responseNo is 0 when absent. Only
            // "624" is parsed again for the full payload, and any action not listed below is
            // ignored.
            var data = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, responseNo = 0 });
            switch (data.action)
            {
                case "625":
                    // The student accepted. LinkingUserId is kept, and the state moves to Linked.
                    StudentDataViewModel.LinkingState = LinkState.Linked;
                    OnPropertyChanged(nameof(IsLinking));
                    OnPropertyChanged(nameof(IsLinked));
                    break;
                case "626":
                    ShowMyMessageBox("学生主动拒绝连麦");
                    // Clearing LinkingUserId sets LinkingState to Unlink, which refreshes every
                    // row's link button.
                    LinkingStudent = null;
                    StudentDataViewModel.LinkingUserId = string.Empty;
                    OnPropertyChanged(nameof(IsLinking));
                    OnPropertyChanged(nameof(IsLinked));
                    break;
                case "627":
                    ShowMyMessageBox("学生主动结束连麦");
                    LinkingStudent = null;
                    StudentDataViewModel.LinkingUserId = string.Empty;
                    OnPropertyChanged(nameof(IsLinking));
                    OnPropertyChanged(nameof(IsLinked));
                    break;
                case "355":
                    // 11511 shows a message and resets the link. 10000 looks up LinkingStudent by
                    // the id set in LinkButtonAction. Any other code resets the link without a
                    // message.
                    if (data.responseNo == 11511)
                    {
                        ShowMyMessageBox("连麦请先结束练习");
                        LinkingStudent = null;
                        StudentDataViewModel.LinkingUserId = string.Empty;
                    }
                    else if (data.responseNo == 10000)
                    {
                        LinkingStudent = StudentDataViewModel.StudentDatas.Where(student => student.userId == StudentDataViewModel.LinkingUserId).First();
                    }
                    else
                    {
                        LinkingStudent = null;
                        StudentDataViewModel.LinkingUserId = string.Empty;
                    }

                    OnPropertyChanged(nameof(IsLinking));
                    OnPropertyChanged(nameof(IsLinked));
                    break;
                case "354":
                case "605":
                    // Index 0 is the "全部" entry, so these actions go back to all classes on the
                    // online tab and clear any link.
                    SelectedClassIndex = 0;
                    IsSelectedOnline = true;
                    LinkingStudent = null;
                    StudentDataViewModel.LinkingUserId = string.Empty;
                    OnPropertyChanged(nameof(IsLinking));
                    OnPropertyChanged(nameof(IsLinked));
                    break;
                case "356":
                case "357":
                    LinkingStudent = null;
                    StudentDataViewModel.LinkingUserId = string.Empty;
                    OnPropertyChanged(nameof(IsLinking));
                    OnPropertyChanged(nameof(IsLinked));
                    break;
                case "624":
                    var news = JsonConvert.DeserializeAnonymousType(e.Data, new
                    {
                        responseNo = 0,
                        studentList = new object(),
                        onlineStudentIdList = new List<string>(),
                        onlineInternetStudentIdList = new List<string>(),
                        classInfo = new object()
                    });
                    // studentList is an object keyed by user id, and each value becomes a new
                    // StudentDataViewModel that starts offline. For example, with online ids
                    // ["a"], internet ids ["a"] and students a and b, a ends up IsOnLine and
                    // IsOnlineInternet, while b stays offline. Online ids that are not in the map
                    // are skipped.
                    IDictionary<string, StudentDataViewModel> students = JsonConvert.DeserializeObject<IDictionary<string, StudentDataViewModel>>(news.studentList.ToString());
                    foreach (string onlineStudentId in news.onlineStudentIdList)
                    {
                        if (students.TryGetValue(onlineStudentId, out StudentDataViewModel sdvm))
                        {
                            sdvm.IsOnlineInternet = news.onlineInternetStudentIdList.Contains(onlineStudentId);
                            sdvm.IsOnLine = true;
                        }
                    }
                    UpdateStudentList(students.Values);
                    // 学生异常退出.
                    if (!string.IsNullOrEmpty(StudentDataViewModel.LinkingUserId) && !news.onlineStudentIdList.Contains(StudentDataViewModel.LinkingUserId))
                    {
                        LinkingStudent = null;
                        StudentDataViewModel.LinkingUserId = string.Empty;
                        OnPropertyChanged(nameof(IsLinking));
                        OnPropertyChanged(nameof(IsLinked));
                        ShowMyMessageBox("连麦学生已退出课堂");
                    }


                    if(_classInfoList.Count <= 1)
                    {
                        // classInfo is deserialized as an array of ClassInfo objects.
                        IList<ClassInfo> classInfos = JsonConvert.DeserializeObject<IList<ClassInfo>>(news.classInfo.ToString());
                        _classInfoList.Clear();
                        _classInfoList.AddRange(classInfos);
                    }

                   

                    OnPropertyChanged(nameof(ClassInfoVisibility));

                    // The online id list is replaced after the student list, on the UI thread
                    // like it, and Students is raised only once both are current.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _onlineIdList.Clear();
                        _onlineIdList.AddRange(news.onlineStudentIdList);
                    });

                    OnPropertyChanged(nameof(Students));

                    OnPropertyChanged(nameof(ClassInfos));
                    break;
            }
        }

        private MessageBoxResult ShowMyMessageBox(string message, string caption = null, MessageBoxButton? messageBoxButton = null)
        {
            // Invoke runs the dialog on the UI thread and waits for it, so the message handler
            // continues only after MyMessageBox.Show returns.
            return Application.Current.Dispatcher.Invoke(() =>
            {
                if (caption != null && messageBoxButton.HasValue)
                {
                    return MyMessageBox.Show(message, caption, messageBoxButton.Value);
                }
                else if (caption != null)
                {
                    return MyMessageBox.Show(message, caption);
                }
                else
                {
                    return MyMessageBox.Show(message);
                }
            });
        }
    }


}
