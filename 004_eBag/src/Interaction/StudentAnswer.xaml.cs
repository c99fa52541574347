/*
 * A WPF tile for one student in an answer view. SetInfo stores the name, nickname and id, shows a
 * display name capped at five characters, and starts loading an avatar whose URL is built from the
 * id. The avatar is probed with a blocking web request on a pooled thread and, if it answers,
 * becomes the fill of profilePicture. The isChecked setter switches the text colour and background
 * image between two resource keys.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Net;
using eBag.Forms;

namespace eBag.Interaction
{
    /// <summary>
    /// StudentAnswer.xaml 的交互逻辑
    /// </summary>
    public partial class StudentAnswer : UserControl
    {

        /// <summary>
        /// Filled by SetInfo; Name and StudentId return _name and _id, and isInternet only stores
        /// its flag here.
        /// </summary>
        private String _name, _nickName, _id;
        private bool _isChecked, _isInternet;
        private StudentInfoWindow _studentInfoWindow;

        public StudentAnswer()
        {
            InitializeComponent();
        }

        public StudentAnswer(StudentInfoWindow studentInfoWindow) : this()
        {
            _studentInfoWindow = studentInfoWindow;
        }

        public bool isChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; this.setCheckedViewState(value); }
        }

        public String Name
        {
            get { return _name; }
        }

        public bool isInternet
        {
            get { return _isInternet; }
            set { _isInternet = value; }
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
            // Nickname wins when non-empty; longer than five characters, only the first five are
            // shown.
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

            String imageUrl;

            // The account id is the text after the third '-'. "a-b-c-42" gives indexes 1, 3 and 5,
            // and so "42"; an id with no '-' gives -1 three times, so the whole id is used.
            int firstIndex = id.IndexOf('-');
            int secondIndex = id.IndexOf('-', firstIndex + 1);
            int thirdIndex = id.IndexOf('-', secondIndex + 1);

            String accountId = id.Substring(thirdIndex + 1);

            imageUrl = "https://avatars.example/user/avatar/" + accountId + ".png";
            // The timestamp query changes every second, so repeated loads use distinct URLs.
            updateProfilePhoto(imageUrl + "?" + DateTime.Now.ToString("yyyyMMddHHmmss"));

            //设置学生姓名
            this.studentName.Text = tempName;
        }

        /// <summary>
        /// async void: SetInfo does not wait for it, and any failure ends in the catch log rather
        /// than reaching the caller.
        /// </summary>
        private async void updateProfilePhoto(String fileUrl)
        {
            HttpWebResponse response = null;
            try
            {
                // GetResponse blocks for up to 3000 ms, so it runs off the UI thread; a timeout or
                // failed HTTP status throws, is logged, and leaves the previous picture in place.
                bool result = await Task.Run(() =>
                {
                    var request = (HttpWebRequest)WebRequest.Create(fileUrl);
                    request.Timeout = 3000;
                    response = (HttpWebResponse)request.GetResponse();
                    if (response != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                });

                // After the await this resumes on the UI thread, so profilePicture can be set;
                // BitmapImage then fetches the same URL itself.
                if (result)
                {
                    ImageBrush imageBrush = new ImageBrush();
                    imageBrush.ImageSource = new BitmapImage(new Uri(fileUrl, UriKind.RelativeOrAbsolute));

                    this.profilePicture.Fill = imageBrush;
                }
            }
            catch (Exception e)
            {
                AppEn.Log("Student Avatar error:" + e);
            }
            finally
            {
                // response is set inside the lambda and closed here whether the image was applied
                // or an exception was logged.
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        /// <summary>
        /// 根据学生是否选中的状态来设置展示方式
        /// </summary>
        /// <param name="state"></param>
        private void setCheckedViewState(bool state)
        {
            // Checked shows blue text on the "AnswerChecked" image, unchecked shows grey text on
            // "AnswerNotCheck"; both keys must resolve through FindResource.
            if (state)
            {
                this.studentName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF009CFF"));
                this.gridContainer.Background = new ImageBrush((ImageSource)this.FindResource("AnswerChecked"));
            }
            else
            {
                this.studentName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF595959"));
                this.gridContainer.Background = new ImageBrush((ImageSource)this.FindResource("AnswerNotCheck"));
            }
        }

        public void setStudentEmpty(bool isEmpty)
        {

        }
    }
}
