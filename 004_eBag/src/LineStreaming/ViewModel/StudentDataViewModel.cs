/*
 * Holds each student's row state (userId, name, online flags) and the link-session state that all
 * rows share. The static StudentDatas list, LinkingState, StreamingState and LinkingUserId are
 * shared; changing the static state re-raises the visibility properties on every student in
 * StudentDatas so every row refreshes. LinkButtonAction starts a link: it ends any quick answer,
 * sets LinkingUserId, which moves LinkingState to Linking, and sends action "355".
 * StudentListViewModel handles the reply.
 */
using eBag.Extensions.ViewModelBase;
using eBag.Forms;
using eBag.Helper;
using eBag.LineStreaming.ViewModel;
using eBag.Sockets;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Windows;

namespace eBag.LineStreaming.ViewModel
{
    class StudentDataViewModel : ViewModelBase
    {
        public StudentDataViewModel()
        {
            // The command passes its parameter to LinkButtonAction, which acts only when that
            // parameter is a string user id.
            this.LinkButtonClick = new DelegateCommand(LinkButtonAction);
        }


        public string userId { get; set; }
        public string name { get; set; }
        /// <summary>
        /// One list shared by all instances. StudentListViewModel replaces its contents, and the
        /// static setters below loop over it to notify each row.
        /// </summary>
        public static List<StudentDataViewModel> StudentDatas { get; set; } = new List<StudentDataViewModel>();
        public IDelegateCommand LinkButtonClick { get; protected set; }

        /// <summary>
        /// 连麦状态.
        /// </summary>
        private static LinkState _state = LinkState.Unlink;
        public static LinkState LinkingState
        {
            get => _state;
            set
            {
                // Runs only on a real change, and rows are refreshed only when the new state is
                // not Linked; a change to Linked raises nothing here.
                if (_state != value)
                {
                    _state = value;
                    if (_state != LinkState.Linked)
                    {
                        foreach (StudentDataViewModel student in StudentDatas)
                        {
                            student.OnPropertyChanged(nameof(student.ButtonVisibility));
                        }
                    }
                }
            }
        }

        private static StramingState _streamingState = StramingState.Unlink;
        public static StramingState StreamingState
        {
            get => _streamingState;
            set
            {
                if (_streamingState != value)
                {
                    _streamingState = value;
                    // Both of the properties that rows bind to are re-raised for each student.
                    foreach (StudentDataViewModel student in StudentDatas)
                    {
                        student.OnPropertyChanged(nameof(student.ButtonVisibility));
                        student.OnPropertyChanged(nameof(IsAllowedLink));
                    }
                }
            }
        }

        private static string _linkingUserId = string.Empty;
        public static string LinkingUserId
        {
            get => _linkingUserId;
            set
            {
                // Stored before the state changes. Null or empty gives Unlink, and any other value
                // gives Linking, even when the state was Linked.
                _linkingUserId = value;
                if (!string.IsNullOrEmpty(value))
                {
                    LinkingState = LinkState.Linking;
                }
                else
                {
                    LinkingState = LinkState.Unlink;
                }
            }
        }

        public Visibility ButtonVisibility
        {
            get
            {
                // During screen sync the internet-online flag decides; otherwise IsOnLine does.
                // For example, with sync off, LinkState Unlink, streaming state Linking and
                // IsOnLine true, the result is Visible.
                if (MainWindow.GetInstance().IsSyncScreenStart)
                {
                    if ((LinkingState == LinkState.Unlink) && (_streamingState == StramingState.Linking) && IsOnlineInternet)
                    {
                        return Visibility.Visible;
                    }
                }
                else
                {
                    if ((LinkingState == LinkState.Unlink) && (_streamingState == StramingState.Linking) && IsOnLine)
                    {
                        return Visibility.Visible;
                    }
                }
                // Hidden rather than Collapsed, so each row keeps its layout space.
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// 学生是否允许连麦.
        /// </summary>
        public Visibility IsAllowedLink
        {
            get
            {
                // Visible only when AppEn.LiveOpen is false, screen sync is running, and the
                // student is not online over the internet.
                if (AppEn.LiveOpen == false && MainWindow.GetInstance().IsSyncScreenStart && IsOnlineInternet == false)
                {
                    return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        private bool _isOnlineInternet;
        /// <summary>
        /// 线上外网状态.
        /// </summary>
        public bool IsOnlineInternet
        {
            get => _isOnlineInternet;
            set
            {
                // Raises on every set, even when the value is unchanged, along with both of the
                // visibility properties that depend on it.
                _isOnlineInternet = value;
                OnPropertyChanged(nameof(IsOnlineInternet));
                OnPropertyChanged(nameof(ButtonVisibility));
                OnPropertyChanged(nameof(IsAllowedLink));
            }
        }

        private bool _isOnLine;
        /// <summary>
        /// 线上状态.
        /// </summary>
        public bool IsOnLine
        {
            get => _isOnLine;
            set
            {
                _isOnLine = value;
                OnPropertyChanged(nameof(IsOnLine));
                OnPropertyChanged(nameof(ButtonVisibility));
            }
        }

        private void LinkButtonAction(object param)
        {
            if (param is string userId)
            {
                // An active quick answer is stopped before the link request goes out.
                if (AppEn.InAnswerStatus)
                {
                    WebSocketInstance.GetInstance().Send(JsonHelper.SendStopQuickAnswerCommand());
                    AppEn.InAnswerStatus = false;
                }

                // Set before sending, so that the "355" reply can be matched against this id in
                // StudentListViewModel.
                LinkingUserId = userId;
                WebSocketInstance.GetInstance().Send(JsonHelper.GetMicroStructJson("355", userId));
            }
        }
    }

    /// <summary>
    /// 连麦状态.
    /// </summary>
    enum LinkState
    {
        /// <summary>
        /// Unlink means idle, Linking means a request has been sent, and Linked is set when action
        /// "625" arrives.
        /// </summary>
        Unlink,
        Linking,
        Linked
    };

    enum StramingState
    {
        /// <summary>
        /// Rows show the link button only when the streaming state is Linking.
        /// </summary>
        Linking,
        Linked,
        Stream,
        Unlink
    }
}
