using eBag.DataStruct;
using eBag.Extensions.ViewModelBase;
using eBag.Helper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace eBag.pusher
{
    /// <summary>
    /// 学生投屏: the students of the 361/629 reply, filtered by the search text. Choosing one has
    /// ralsaTor play that student's cast, as a student's own request (631) does.
    /// </summary>
    public class StudentPlayerViewModel : ViewModelBase
    {
        private static StudentPlayerViewModel _instance;
        private static readonly object _obj = new object();

        private List<ProjectScreenStudentInfo> _allStudents = new List<ProjectScreenStudentInfo>();

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists yet.
        /// </summary>
        public static StudentPlayerViewModel GetInstance()
        {
            if (_instance == null)
            {
                lock (_obj)
                {
                    if (_instance == null)
                    {
                        _instance = new StudentPlayerViewModel();
                    }
                }
            }
            return _instance;
        }

        private StudentPlayerViewModel()
        {
            StartCast = new DelegateCommand(StartCastAction);
        }

        /// <summary>
        /// The students shown in the list
        /// </summary>
        public ObservableCollection<ProjectScreenStudentInfo> Students { get; } = new ObservableCollection<ProjectScreenStudentInfo>();

        /// <summary>
        /// Part of a name; empty shows everyone
        /// </summary>
        public string SearchText { get; set; } = string.Empty;

        /// <summary>
        /// Parameter: the chosen ProjectScreenStudentInfo
        /// </summary>
        public IDelegateCommand StartCast { get; }

        /// <summary>
        /// A new list clears the search
        /// </summary>
        public void initData(List<ProjectScreenStudentInfo> students)
        {
            _allStudents = students;
            SearchText = string.Empty;
            Search();
        }

        /// <summary>
        /// Shows the students whose name contains the trimmed search text
        /// </summary>
        public void Search()
        {
            string text = SearchText?.Trim() ?? string.Empty;
            Students.Clear();
            foreach (ProjectScreenStudentInfo student in _allStudents.Where(s => (s.Name ?? string.Empty).Contains(text)))
            {
                Students.Add(student);
            }
        }

        private void StartCastAction(object param)
        {
            if (param is ProjectScreenStudentInfo student)
            {
                MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(new List<string> { student.UserId }, LinkType.RevCastscreen, new List<string> { student.Name }, 1)));
            }
        }
    }
}
