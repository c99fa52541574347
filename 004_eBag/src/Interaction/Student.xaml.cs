/*
 * Shows one student as a tile. SetInfo stores the name, nickname and id, and displays the
 * nickname, or the name if there is none, cut to five characters. It also starts loading an avatar
 * picture whose file name is taken from the id. The isChecked property keeps the selected look in
 * step with its value, and setStudentEmpty swaps the tile for a placeholder background.
 */
using eBag.Dialog;
using eBag.Forms;
using eBag.Helper;
using eBag.Sockets;
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace eBag.Interaction
{
    /// <summary>
    /// Student.xaml 的交互逻辑
    /// </summary>
    public partial class Student : UserControl
    {
        private string _name;
        private string _nickName;
        private string _id;
        private bool _isChecked;
        private StudentInfoWindow _studentInfoWindow;

        public Student()
        {
            InitializeComponent();
        }

        public Student(StudentInfoWindow studentInfoWindow) : this()
        {
            _studentInfoWindow = studentInfoWindow;
        }

        public bool isChecked
        {
            // Setting the value also restyles the tile through setCheckedViewState.
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                setCheckedViewState(value);
            }
        }

        public string StudentId
        {
            get { return _id; }
        }

        public void SetInfo(string name, string nickName, string id)
        {
            this._name = name;
            this._nickName = nickName;
            this._id = id;

            string studentName;
            // An empty nickname falls back to the real name. Either is cut to its first five
            // characters, so a seven-character name keeps only five.
            if (_nickName != "")
            {
                studentName = _nickName;
            }
            else
            {
                studentName = _name;
            }
            if (studentName.Length > 5)
            {
                studentName = studentName.Substring(0, 5);
            }
            //开始获取头像
            string profilePhoto;

            // The avatar file name is the part of the id after its third '-', so "a-b-c-d" gives
            // "d". An id with no '-' is used whole, because each IndexOf then returns -1.
            int nFirst = id.IndexOf('-');
            int nSecond = id.IndexOf('-', nFirst+1);
            int nThird = id.IndexOf('-', nSecond + 1);
            string avatarName= id.Substring(nThird+1);

            profilePhoto = "https://resource.example/user/avatar/" + avatarName+".png";

            // The timestamp query changes the request URL every second, so a copy cached under an
            // earlier URL is not reused.
            updateProfilePhoto(profilePhoto+"?"+DateTime.Now.ToString("yyyyMMddHHmmss"));

            this.studentName.Text = studentName;
        }

        /// <summary>
        /// Probes the URL on a worker thread with a 3-second timeout and only then sets the
        /// picture. GetResponse throws on a timeout or an HTTP error status, so a missing avatar is
        /// logged and the current fill is kept.
        /// </summary>
        private async void updateProfilePhoto(string fileUrl)
        {                     
            System.Net.HttpWebResponse response = null;
            try
            {
                bool ok = await System.Threading.Tasks.Task.Run(() =>
                {
                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(fileUrl);
                    req.Timeout = 3000;
                    response = (System.Net.HttpWebResponse)req.GetResponse();
                    if (response != null) { return true; } else { return false; }
                });
                if (ok)
                {
                    System.Windows.Media.ImageBrush imgBrush = new System.Windows.Media.ImageBrush();
                    // The BitmapImage fetches the URL again itself; the probe response only serves
                    // as a yes or no.
                    imgBrush.ImageSource = new BitmapImage(new Uri(fileUrl, UriKind.RelativeOrAbsolute));
                    profilePicture.Fill = imgBrush;
                }                         
            }
            catch (Exception ex)
            {
                AppEn.Log("Student Avatar error:" + ex.ToString());
            }
            finally
            {
                // Closes the probe response whether or not the picture was set.
                if (response != null)
                {
                    response.Close();                 
                }
            }  
        }

        private void setCheckedViewState(bool state)
        {
            // Checked tiles get a 3-pixel border and a name color to match it; unchecked tiles get
            // a 1-pixel border.
            if (state)
            {
                border.BorderBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF009CFF"));
                studentName.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF009CFF"));
                border.BorderThickness = new System.Windows.Thickness(3);
            }
            else
            {
                border.BorderBrush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFE8E8E8"));
                studentName.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF262626"));
                border.BorderThickness = new System.Windows.Thickness(1);
            }
        }

        public void setStudentEmpty(bool isEmpty)
        {
            // Empty slots hide the content grid and stretch the StudentInfoWindowStudentEmpty
            // resource over the tile. FindResource throws if that key is missing. Passing false
            // clears the background and shows the grid again.
            if (isEmpty)
            {
                gridContainer.Visibility = System.Windows.Visibility.Hidden;
                System.Windows.Media.ImageBrush bg = new System.Windows.Media.ImageBrush();
                bg.Stretch = System.Windows.Media.Stretch.Fill;
                bg.ImageSource = (System.Windows.Media.ImageSource)FindResource("StudentInfoWindowStudentEmpty");

                this.Background = bg;
            }
            else
            {
                this.Background = null;
                gridContainer.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
