/*
 * Runs the quick-answer setup dialog and the list of students who answer. AnswerCount is stepped
 * between 1 and 9, and AcceptCmd sends it over the shared WebSocketInstance in a start message.
 * Incoming socket messages with action "601" are turned into AnswerStudentInfo rows. The teacher
 * can then praise the selected students or send a microphone-link request to one of them. The
 * constructor attaches the socket handler; StartQuickAnswer and Cleanup detach it again, and
 * Cleanup also empties the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using eBag.Dialog;
using eBag.Forms;
using eBag.Helper;
using eBag.LineStreaming.ViewModel;
using eBag.Sockets;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using WebSocketSharp;

namespace eBag.Answer
{
	public class SetAnswerViewModel : ViewModelBase
	{
		/// <summary>
		/// One row per answering student; every setter raises PropertyChanged through
		/// OnPropertyChanged, so bindings update even when a value is set off the UI thread.
		/// </summary>
		public class AnswerStudentInfo : INotifyPropertyChanged
		{
			private string name = "";

			private string userId = "";

			private bool isSelected;

			private Visibility visibility = Visibility.Collapsed;

			/// <summary>
			/// Visible marks a student as eligible for a link request in LineStreamCmd; AddStudent
			/// decides it when the row is created.
			/// </summary>
			private Visibility imageVisibility = Visibility.Collapsed;

			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
					OnPropertyChanged("Name");
				}
			}

			public string UserId
			{
				get
				{
					return userId;
				}
				set
				{
					userId = value;
					OnPropertyChanged("UserId");
				}
			}

			public bool IsSelected
			{
				get
				{
					return isSelected;
				}
				set
				{
					isSelected = value;
					OnPropertyChanged("IsSelected");
				}
			}

			public Visibility Visibility
			{
				get
				{
					return visibility;
				}
				set
				{
					visibility = value;
					OnPropertyChanged("Visibility");
				}
			}

			public Visibility ImageVisibility
			{
				get
				{
					return imageVisibility;
				}
				set
				{
					imageVisibility = value;
					OnPropertyChanged("ImageVisibility");
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// InvokeAsync queues the notification on the UI dispatcher, so handlers run after the
			/// setter has returned; Application.Current must exist.
			/// </summary>
			protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
			{
				Application.Current.Dispatcher.InvokeAsync(delegate
				{
					this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
				});
			}
		}

		private const int _minimumCount = 1;

		private const int _maximumCount = 9;

		/// <summary>
		/// Starts at 1; the CanExecute checks of SubCmd and AddCmd keep it within 1..9.
		/// </summary>
		private int _answerCount = 1;

		private ObservableCollection<AnswerStudentInfo> _students = new ObservableCollection<AnswerStudentInfo>();

		public int AnswerCount
		{
			get
			{
				return _answerCount;
			}
			set
			{
				// Set still raises PropertyChanged; broadcast: false only skips the Messenger
				// message.
				Set(ref _answerCount, value, broadcast: false);
			}
		}

		public ObservableCollection<AnswerStudentInfo> Students
		{
			get
			{
				return _students;
			}
			protected set
			{
				Set(ref _students, value, broadcast: false);
			}
		}

		public RelayCommand SubCmd { get; protected set; }

		public RelayCommand AddCmd { get; protected set; }

		public RelayCommand AcceptCmd { get; protected set; }

		public RelayCommand CancelCmd { get; protected set; }

		public RelayCommand PraiseCmd { get; protected set; }

		public RelayCommand CloseCmd { get; protected set; }

		public RelayCommand<string> LineStreamCmd { get; protected set; }

		/// <summary>
		/// The socket is a shared singleton, so this handler stays attached until StartQuickAnswer
		/// or Cleanup removes it; removal works because delegates with the same target and method
		/// compare equal.
		/// </summary>
		public SetAnswerViewModel()
		{
			InitCommands();
			WebSocketInstance.GetInstance().OnMessage += new EventHandler<MessageEventArgs>(AnswerWindow_OnMessage);
			Students.Clear();
		}

		private void InitCommands()
		{
			// Each Lazy is read at once, so every command is built here. Both step commands
			// refresh both CanExecute states: going from 2 to 1 disables SubCmd and re-enables
			// AddCmd.
			SubCmd = new Lazy<RelayCommand>(() => new RelayCommand(delegate
			{
				AnswerCount--;
				SubCmd.RaiseCanExecuteChanged();
				AddCmd.RaiseCanExecuteChanged();
			}, () => 1 < AnswerCount)).Value;
			AddCmd = new Lazy<RelayCommand>(() => new RelayCommand(delegate
			{
				AnswerCount++;
				SubCmd.RaiseCanExecuteChanged();
				AddCmd.RaiseCanExecuteChanged();
			}, () => AnswerCount < 9)).Value;
			AcceptCmd = new Lazy<RelayCommand>(() => new RelayCommand(StartQuickAnswer)).Value;
			CancelCmd = new Lazy<RelayCommand>(() => new RelayCommand(delegate
			{
				MainWindow.GetInstance().GetWindowInstanceWithoutCreate<SetAnswerWindow>()?.Close();
			})).Value;
			// The async delegate contains no await, so it runs synchronously. All rows are
			// deselected afterwards whether or not a message was sent.
			PraiseCmd = new Lazy<RelayCommand>(() => new RelayCommand(async delegate
			{
				IEnumerable<string> enumerable = from s in _students
					where s.IsSelected
					select s.UserId;
				// This guard is required: with no IDs, getStringForStudentIdsToSend calls
				// Remove(0, 1) on an empty builder, which throws ArgumentOutOfRangeException.
				if (enumerable.Count() > 0)
				{
					WebSocketInstance.GetInstance().Send(JsonHelper.PraiseStudent("0", getStringForStudentIdsToSend(enumerable)));
				}
				foreach (AnswerStudentInfo students in _students)
				{
					students.IsSelected = false;
				}
			})).Value;
			CloseCmd = new Lazy<RelayCommand>(() => new RelayCommand(delegate
			{
				MainWindow.GetInstance().GetWindowInstanceWithoutCreate<AnswerWindow>()?.Close();
				Cleanup();
			})).Value;
			// First throws if no row has this userId. A click on an eligible student, while no
			// link is active, asks a Yes/No question; on Yes it stops the quick answer, records
			// LinkingUserId, sends the "355" request and clears InAnswerStatus. Any other click
			// only toggles the row's selection.
			LineStreamCmd = new Lazy<RelayCommand<string>>(() => new RelayCommand<string>(delegate(string userId)
			{
				AnswerStudentInfo answerStudentInfo = _students.Where((AnswerStudentInfo s) => s.UserId == userId).First();
				if (answerStudentInfo.ImageVisibility == Visibility.Visible && string.IsNullOrEmpty(StudentDataViewModel.LinkingUserId))
				{
					if (MyMessageBox.Show("是否向 " + answerStudentInfo.Name + " 发出连麦申请？", "连麦操作", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
					{
						WebSocketInstance.GetInstance().Send(JsonHelper.SendStopQuickAnswerCommand());
						StudentDataViewModel.LinkingUserId = userId;
						WebSocketInstance.GetInstance().Send(JsonHelper.GetMicroStructJson("355", userId));
						AppEn.InAnswerStatus = false;
					}
				}
				else
				{
					answerStudentInfo.IsSelected = !answerStudentInfo.IsSelected;
				}
			})).Value;
		}

		/// <summary>
		/// The message is parsed first for action alone; only a "601" message is parsed again for
		/// the student fields, and all other actions are ignored.
		/// </summary>
		private void AnswerWindow_OnMessage(object sender, MessageEventArgs e)
		{
			var val = JsonConvert.DeserializeAnonymousType(e.Data, new
			{
				action = string.Empty,
				position = 0
			});
			if (val.action == "601")
			{
				AppEn.Log("StudentAnswer");
				var anon = JsonConvert.DeserializeAnonymousType(e.Data, new
				{
					id = string.Empty,
					userId = string.Empty,
					name = string.Empty,
					action = string.Empty
				});
				AppEn.Log(anon.name);
				AddStudent(anon.name, anon.userId);
			}
		}

		/// <summary>
		/// Prefixes each ID with a comma and then drops the first character, so ["a","b"] becomes
		/// ",a,b" and then "a,b". An empty sequence makes Remove throw.
		/// </summary>
		private string getStringForStudentIdsToSend(IEnumerable<string> studentIds)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (string studentId in studentIds)
			{
				stringBuilder.Append(",");
				stringBuilder.Append(studentId);
			}
			stringBuilder.Remove(0, 1);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Joins the UserIds of selected rows the same way, and it also throws when no row is
		/// selected.
		/// </summary>
		private string GetSelectedStudentIds()
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (AnswerStudentInfo item in from s in _students
				where s.IsSelected
				select s)
			{
				stringBuilder.Append(",");
				stringBuilder.Append(item.UserId);
			}
			stringBuilder.Remove(0, 1);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Dispatcher.Invoke runs the add synchronously on the UI thread, because the collection is
		/// bound to the view. A new row starts selected and visible, and a repeated userId is added
		/// again.
		/// </summary>
		public void AddStudent(string name, string userId)
		{
			Application.Current.Dispatcher.Invoke(delegate
			{
				// When live mode is off, the online lookup uses Find, which returns null for an
				// unknown userId, who then counts as offline.
				bool flag = AppEn.LiveOpen || (MainWindow.GetInstance().IsSyncScreenStart && AppEn.IsInternetStatus != -1 && StudentDataViewModel.StudentDatas.Find((StudentDataViewModel p) => p.userId == userId)?.IsOnlineInternet == true);
				_students.Add(new AnswerStudentInfo
				{
					Name = name,
					UserId = userId,
					IsSelected = true,
					Visibility = Visibility.Visible,
					ImageVisibility = (flag ? Visibility.Visible : Visibility.Collapsed)
				});
			});
		}

		/// <summary>
		/// CloseCmd calls this after closing AnswerWindow, so the list is emptied and no further
		/// "601" rows arrive.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();
			_students.Clear();
			WebSocketInstance.GetInstance().OnMessage -= new EventHandler<MessageEventArgs>(AnswerWindow_OnMessage);
		}

		/// <summary>
		/// The window is shown and the handler detached before the start command is sent; then the
		/// setup window closes and InAnswerStatus becomes true.
		/// </summary>
		private void StartQuickAnswer()
		{
			AnswerWindow answerWindow = MainWindow.GetInstance().GetWindowInstance<AnswerWindow>();
			answerWindow?.Show();
			answerWindow?.Activate();
			WebSocketInstance.GetInstance().OnMessage -= new EventHandler<MessageEventArgs>(AnswerWindow_OnMessage);
			WebSocketInstance.GetInstance().Send(JsonHelper.StartQAnswer(AnswerCount.ToString()));
			MainWindow.GetInstance().GetWindowInstanceWithoutCreate<SetAnswerWindow>()?.Close();
			AppEn.InAnswerStatus = true;
		}
	}
}
