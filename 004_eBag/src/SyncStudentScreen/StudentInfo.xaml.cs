/*
 * Displays one student as a card: a display name of at most five characters, an avatar fetched
 * from the network, and colors and a badge chosen by a state code from 1 to 4. SetInfo stores the
 * values it is given and restyles the card, and it can be called again on the same card whenever
 * the state changes. The first call with a state other than 3 starts one background avatar fetch,
 * which puts the image on the card if the server answers. The getters give the stored values back
 * to the list window that owns the card.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace eBag.SyncStudentScreen
{
	/// <summary>
	/// StudentInfo.xaml 的交互逻辑
	/// </summary>
	public partial class StudentInfo : UserControl
	{
		private int _state;
		private string _name;
		private string _nickName;
		private string _id;
		/// <summary>
		/// Set once the avatar fetch starts, so later SetInfo calls for the same card don't fetch
		/// again; a card first shown in state 3 fetches on its first later call with a different
		/// state.
		/// </summary>
		private bool isAskedProfilePhoto = false;

		public StudentInfo()
		{
			InitializeComponent();
		}

		public void SetInfo(string name, string nickName, string id, int state)
		{
			_name = name;
			_nickName = nickName;
			_id = id;
			_state = state;
			string tempName;
			if (_nickName != "")
			{
				tempName = _nickName;
			}
			else
			{
				tempName = _name;
			}
			// Cuts names to five characters, e.g. "Alexandra" becomes "Alexa", which then gets the
			// smaller font below.
			if (tempName.Length > 5)
			{
				tempName = tempName.Substring(0, 5);
			}

			if (tempName.Length == 5)
			{
				this.TextFullName.FontSize = 24;
			}

			this.TextFullName.Text = tempName;

			// The student id is the text after the third '-' in the id, e.g. "x-y-z-42" gives
			// first 1, second 3, third 5, so stuId is "42".
			int firIndex = id.IndexOf('-');
			int secIndex = id.IndexOf('-', firIndex + 1);
			int thridIndex = id.IndexOf('-', secIndex + 1);
			string stuId = _id.Substring(thridIndex + 1);
			string avatarUrl = "https://assets.example/user/avatar/" + stuId + ".png";
			if (_state != 3 && !isAskedProfilePhoto)
			{
				isAskedProfilePhoto = true;
				// The timestamp query makes each request URL different, down to the second.
				updateProfilePhoto(avatarUrl + "?" + DateTime.Now.ToString("yyyyMMddHHmmss"));
			}

			// States 1, 2 and 4 share the same strokes and name color and differ only in the
			// badge, which state 1 alone shows; state 3 dims the photo to half opacity and greys
			// the whole card; any other value leaves the styling as it was.
			switch (state)
			{
				case 1:
					this.profilePhoto.Opacity = 1;
					this.mainBackGround.Stroke = new SolidColorBrush(Color.FromRgb(0x27, 0x83, 0xfe));
					this.profilePhoto.Stroke = new SolidColorBrush(Color.FromRgb(0x27, 0x83, 0xfe));
					this.TextFullName.Foreground = new SolidColorBrush(Color.FromRgb(0x59, 0x59, 0x59));
					this.TextBlockState.Visibility = Visibility.Visible;
					this.TextBlockState.Background = new ImageBrush(FindResource("SudentInfoCanWatch") as ImageSource);
					break;
				case 2:
					this.profilePhoto.Opacity = 1;
					this.mainBackGround.Stroke = new SolidColorBrush(Color.FromRgb(0x27, 0x83, 0xfe));
					this.profilePhoto.Stroke = new SolidColorBrush(Color.FromRgb(0x27, 0x83, 0xfe));
					this.TextFullName.Foreground = new SolidColorBrush(Color.FromRgb(0x59, 0x59, 0x59));
					this.TextBlockState.Visibility = Visibility.Hidden;
					break;
				case 3:
					this.profilePhoto.Opacity = 0.5;
					this.mainBackGround.Stroke = new SolidColorBrush(Color.FromRgb(0xcf, 0xcf, 0xcf));
					this.profilePhoto.Stroke = new SolidColorBrush(Color.FromRgb(0xcf, 0xcf, 0xcf));
					this.TextFullName.Foreground = new SolidColorBrush(Color.FromRgb(0xcf, 0xcf, 0xcf));
					this.TextBlockState.Visibility = Visibility.Hidden;
					break;
				case 4:
					this.profilePhoto.Opacity = 1;
					this.mainBackGround.Stroke = new SolidColorBrush(Color.FromRgb(0x27, 0x83, 0xfe));
					this.profilePhoto.Stroke = new SolidColorBrush(Color.FromRgb(0x27, 0x83, 0xfe));
					this.TextFullName.Foreground = new SolidColorBrush(Color.FromRgb(0x59, 0x59, 0x59));
					this.TextBlockState.Visibility = Visibility.Hidden;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Probes the URL on a worker thread with a 5-second timeout, then, back on the UI thread
		/// after the await, points an ImageBrush at the same URL so BitmapImage downloads the image
		/// itself.
		/// </summary>
		private async void updateProfilePhoto(string fileUrl)
		{
			HttpWebResponse response = null;
			try
			{
				bool haveFile = await Task.Run(() =>
				{
					HttpWebRequest copyrequest = (HttpWebRequest) WebRequest.Create(fileUrl);
					copyrequest.Timeout = 5 * 1000;
					// An HTTP error status makes GetResponse throw WebException, which the catch
					// below logs, so no image is set.
					response = (HttpWebResponse)copyrequest.GetResponse();

					if (response != null)
					{
						return true;
					}
					return false;
				});
				if (haveFile)
				{
					ImageBrush imgBash = new ImageBrush();
					imgBash.ImageSource = new BitmapImage(new Uri(fileUrl, UriKind.RelativeOrAbsolute));
					this.profilePhoto.Fill = imgBash;
				}
			}
			catch (WebException e)
			{
				Console.WriteLine("Student Avatar error:" + e);
			}
			finally
			{
				// The response is set inside the lambda, so this close covers both success and a
				// throw after the request was made.
				if (response != null)
				{
					response.Close();
				}
			}
		}

		public string GetId()
		{
			return _id;
		}

		public string GetName()
		{
			return _name;
		}

		public string GetNickName()
		{
			return _nickName;
		}

		public int GetState()
		{
			return _state;
		}
	}
}
