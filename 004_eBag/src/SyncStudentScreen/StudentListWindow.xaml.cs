/*
 * Shows a window of StudentInfo cards built from a student list, ordered so that students who have
 * received without replaying come first, then those who replayed, then everyone else. It
 * subscribes to the shared WebSocket, and on each action "606" message it parses the new list and
 * restyles the matching cards on the UI thread. Clicking a card in state 1 or 2 opens one
 * StudentScreenForm at a time, which is recentered each time this window is activated. Closing the
 * window closes the form and removes the socket handler.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using eBag.DataStruct;
using eBag.Sockets;
using Newtonsoft.Json;
using WebSocketSharp;

namespace eBag.SyncStudentScreen
{
	/// <summary>
	/// StudentListWindow.xaml 的交互逻辑
	/// </summary>
	public partial class StudentListWindow : Window
	{
		// subForm
		private StudentScreenForm _studentScreenForm;
		private delegate void ShowSyncWindow(string name, string nickName, string id);
		private delegate void UpdateList(List<StudentSyncScreenInfo> list);

		// data
		private List<StudentSyncScreenInfo> _studentList;
		private string _selectedStudentName = string.Empty;
		private string _selectedStudentNickName = string.Empty;
		private string _selectedStudentId = string.Empty;

		public StudentListWindow()
		{
			InitializeComponent();
		}

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			this.BtnClose.Click += BtnClose_Click;
			this.title.MouseMove +=  title_MouseMove;
		}

		/// <summary>
		/// Sorting must run before SetUpData, because cards are added in list order. Subscribing to
		/// the app-wide socket instance means OnClosed must unsubscribe, or the instance keeps
		/// calling into this window.
		/// </summary>
		public StudentListWindow(List<StudentSyncScreenInfo> studentList) : this()
		{
			_studentList = studentList;
			SortStudent();
			SetUpData();
			StudentContainer.PreviewMouseUp += StudentContainer_PreviewMouseUp;
			WebSocketInstance.GetInstance().OnMessage += StudentListWindow_OnMessage;
		}

		/// <summary>
		/// Splits students into three buckets: online, received and not replayed; online, received
		/// and replayed; and the rest. Only the first two are sorted by the type's default
		/// comparison, and the last keeps its input order. Clear and AddRange reorder the list
		/// passed to the constructor in place, so the caller's list changes too.
		/// </summary>
		private void SortStudent()
		{
			List<StudentSyncScreenInfo> list1 = new List<StudentSyncScreenInfo>();
			List<StudentSyncScreenInfo> list2 = new List<StudentSyncScreenInfo>();
			List<StudentSyncScreenInfo> list3 = new List<StudentSyncScreenInfo>();
			for (var i = 0; i < _studentList.Count; i++) {
				if (_studentList[i].online.Equals("1") && _studentList[i].receive.Equals("1") && _studentList[i].replay.Equals("0"))
				{
					Console.WriteLine("student name:" + _studentList[i].name);
					list1.Add(_studentList[i]);
				} else if (_studentList[i].online.Equals("1") && _studentList[i].receive.Equals("1") && _studentList[i].replay.Equals("1"))
				{
					list2.Add(_studentList[i]);
				}
				else
				{
					list3.Add(_studentList[i]);
				}
			}

			list1.Sort();
			list2.Sort();
			_studentList.Clear();
			_studentList.AddRange(list1);
			_studentList.AddRange(list2);
			_studentList.AddRange(list3);
		}

		/// <summary>
		/// Runs on the socket's thread. The message is parsed twice, once for the action and once
		/// for the list, and each list element is mapped field by field into a
		/// StudentSyncScreenInfo.
		/// </summary>
		private void StudentListWindow_OnMessage(object sender, MessageEventArgs e)
		{
			try
			{
				var data = JsonConvert.DeserializeAnonymousType(e.Data, new { action = string.Empty, result = 0 });
				if (data.action == "606")
				{
					var obj = JsonConvert.DeserializeAnonymousType(e.Data, new {list = new object()});
					var objArr = JsonConvert.DeserializeObject<object[]>(obj.list.ToString());
					var list = new List<StudentSyncScreenInfo>();
					foreach (var infos in objArr)
					{
						var info = JsonConvert.DeserializeAnonymousType(infos.ToString(),
							new
							{
								userId = string.Empty,
								name = string.Empty,
								nickName = string.Empty,
								receive = string.Empty,
								online = string.Empty,
								replay = string.Empty
							});
						StudentSyncScreenInfo screenInfo = new StudentSyncScreenInfo();
						screenInfo.userId = info.userId;
						screenInfo.name = info.name;
						screenInfo.nickName = info.nickName;
						screenInfo.receive = info.receive;
						screenInfo.online = info.online;
						screenInfo.replay = info.replay;
						list.Add(screenInfo);
					}
					// Invoke blocks this socket thread until the UI thread has applied the update.
					// Parse errors are logged by the catch below.
					this.Dispatcher.Invoke(new UpdateList(DoUpdateList), new object[] {list});
				}
			}
			catch (Exception ex)
			{
				AppEn.Log("web socket error:" + ex);
				AppEn.Log(ex.StackTrace);
			}
		}

		public void SetSyncStudentWindowTopmost(Boolean isTop)
		{
			if (_studentScreenForm != null)
			{
				_studentScreenForm.TopMost = isTop;
			}
		}

		private void DoShowSyncWindow(string name, string nickName, string id, int studentState)
		{
			// Only one form can be open at a time; the Closed handler resets the field, so another
			// click can open a new one after it closes.
			if (_studentScreenForm == null)
			{
				_studentScreenForm = new StudentScreenForm(name, nickName, id, studentState);
				_studentScreenForm.Closed += _studentScreenForm_Closed;
				_studentScreenForm.Show();
			}
		}

		private void _studentScreenForm_Closed(object sender, EventArgs e)
		{
			_studentScreenForm = null;
		}

		/// <summary>
		/// Matches cards to entries by id, comparing every card with every entry. Only styling
		/// changes: card order and any visibility set in SetUpData stay as they were, and cards
		/// with no matching entry are left unchanged.
		/// </summary>
		private void DoUpdateList(List<StudentSyncScreenInfo> list)
		{
			foreach (var item in StudentContainer.Items)
			{
				StudentInfo studentInfo = item as StudentInfo;
				if (studentInfo != null)
				{
					foreach (var studentSyncScreenInfo in list)
					{
						if (studentInfo.GetId().Equals(studentSyncScreenInfo.userId))
						{
							UpdateView(studentInfo, studentSyncScreenInfo);
						}
					}
				}
			}
		}

		private void StudentContainer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// ContainerFromElement ignores clicks on empty space between items. Reading
				// SelectedItems[0] with nothing selected throws, and the catch logs it.
				if (StudentContainer.ContainerFromElement(e.OriginalSource as DependencyObject) is ListBoxItem)
				{
					StudentInfo item = StudentContainer.SelectedItems[0] as StudentInfo;
					if (item != null)
					{
						Console.WriteLine(item.GetId());
						// Only states 1 and 2 open the screen view. States 3 (offline) and 4
						// (online but not received) do nothing.
						if (item.GetState() == 1 || item.GetState() == 2)
						{
							_selectedStudentId = item.GetId();
							_selectedStudentName = item.GetName();
							_selectedStudentNickName = item.GetNickName();
							DoShowSyncWindow(_selectedStudentName, _selectedStudentNickName, _selectedStudentId, item.GetState());
						}
					}
				}
			}
			catch (Exception ex)
			{
				AppEn.Log("click item ex:"+ex);
			}
		}

		private void SetUpData()
		{
			for (var i = 0; i < _studentList.Count; i++)
			{
				StudentSyncScreenInfo info = _studentList[i];
				StudentInfo studentInfoView = new StudentInfo();
				StudentContainer.Items.Add(studentInfoView);
				UpdateView(studentInfoView, info);

				// Every card gets a fixed size of 236×110 and a margin of 14 on the left and 20 on
				// top.
				studentInfoView.Width = 236;
				studentInfoView.Height = 110;

				studentInfoView.Margin = new Thickness(14, 20, 0, 0);

				if (info.online == "0")
				{
					studentInfoView.Visibility = Visibility.Collapsed;
				}
			}
		}

		/// <summary>
		/// Maps flags to states: offline is 3; online and replayed is 2; online, not replayed and
		/// received is 1; online, not replayed and not received is 4. Any other combination skips
		/// SetInfo, so the card keeps its previous look.
		/// </summary>
		private void UpdateView(StudentInfo view, StudentSyncScreenInfo info)
		{
			if (info.online == "0")
			{
				view.SetInfo(info.name, info.nickName, info.userId, 3);
			}
			else if (info.online == "1" && info.replay == "1")
			{
				view.SetInfo(info.name, info.nickName, info.userId, 2);
			}
			else if (info.online == "1" && info.replay == "0" && info.receive == "1")
			{
				view.SetInfo(info.name, info.nickName, info.userId, 1);
			}
			else if (info.online == "1" && info.replay == "0" && info.receive == "0")
			{
				view.SetInfo(info.name, info.nickName, info.userId, 4);
			}
		}

		private void title_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.LeftButton == MouseButtonState.Pressed)
				{
					// DragMove throws if the left button is no longer down, and the catch logs
					// that.
					DragMove();
				}
			}
			catch (Exception ex)
			{
				AppEn.Log(ex);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			// The disposal checks avoid closing a form that is already disposed or being disposed.
			if (_studentScreenForm != null && !_studentScreenForm.IsDisposed && !_studentScreenForm.Disposing)
			{
				_studentScreenForm.Close();
			}
			WebSocketInstance.GetInstance().OnMessage -= StudentListWindow_OnMessage;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			if (_studentScreenForm != null && !_studentScreenForm.IsDisposed && !_studentScreenForm.Disposing)
			{
				// Centers the form on the primary screen, e.g. a screen width of 1920 and a form
				// width of 800 give x = 560.
				_studentScreenForm.Location = new System.Drawing.Point((int)(SystemParameters.PrimaryScreenWidth - _studentScreenForm.Width) / 2,
					(int)(SystemParameters.PrimaryScreenHeight - _studentScreenForm.Height) / 2);
			}
		}

		private void BtnClose_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
