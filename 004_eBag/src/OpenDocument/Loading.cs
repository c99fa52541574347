/*
 * Opens a courseware file for the user, downloading it first when no cached copy exists. Once the
 * window has loaded, AsyncLoading runs on a thread-pool thread. There, findCacheDirectory searches
 * the dated subfolders of Configuration.DownLoadPath for a file named after the courseware id and
 * URL suffix. If it finds one, OpenFile launches that copy; otherwise DownLoading streams the URL
 * into today's folder and then opens it. Because this work runs off the UI thread, every Close and
 * dialog goes through the Dispatcher, and a failed download leaves isDownLoadError set so the
 * partial file is deleted when the window closes.
 */
using eBag.Dialog;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using Newtonsoft.Json;
using WebSocketSharp;
using eBag.Http;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using eBagShare;

namespace eBag.OpenDocument
{
    class FileType
    {
        public const int EXCEL = 4;
        public const int PDF = 9;
        public const int PPT = 5;
        public const int SWF = 29;
        public const int TXT = 8;
        public const int WORD = 3;
    }

    /// <summary>
    /// Loading.xaml 的交互逻辑
    /// </summary>
    public partial class Loading : Window
    {
        public Loading()
        {
            InitializeComponent();
        }

        private delegate void ShowDialog(string message);

        private string _url;

        private int _type;

        private WebSocket _ws;

        private bool _isInitSucceed = false;

        private string _coursewareId;

        /// <summary>
        /// Cache key shared by the lookup and the download, built as coursewareId + "." + suffix;
        /// for example, id "42" with a URL ending in "lesson.pdf" gives "42.pdf".
        /// </summary>
        private string fileName;

        /// <summary>
        /// Set only when DownLoading throws; Window_Closed reads it to decide whether the file at
        /// getSavePath must be deleted.
        /// </summary>
        private bool isDownLoadError = false;

        #region 窗口的一些操作
        /// <summary>
        /// Native user32 calls; OpenFile uses SetForegroundWindow to raise the window of the
        /// program it launches.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void SwitchToThisWindow(
        System.IntPtr hWnd, bool fAltTab
        );

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowWindow(System.IntPtr hwnd, int nCmdShow);

        [return: MarshalAs(UnmanagedType.Bool)]
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(System.IntPtr hWnd);
        #endregion

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Subscribing to Loaded instead of starting here lets the window appear before the
            // lookup or download begins.
            this.Loaded += LoadWindow_Loaded;
        }

        async private void LoadWindow_Loaded(object sender, RoutedEventArgs e)
        {
            await AsyncLoading();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the fields
        /// are set; fileName is computed only here and is not recomputed later.
        /// </summary>
        public Loading(string url, int type, string coursewareId) : this()
        {
            _url = url;
            _type = type;
            _coursewareId = coursewareId;
            fileName = _coursewareId + "." + getSuffix(url);
        }

        /// <summary>
        /// 加载队列
        /// </summary>
        /// <returns></returns>
        private async Task AsyncLoading()
        {
            //异步操作
            await Task.Run(() =>
            {
                // A non-null result is the full path of the first cached match, and finding one
                // skips the network entirely.
                string file = findCacheDirectory(Configuration.DownLoadPath, fileName);

                if (file != null)
                {
                    OpenFile(file);
                }
                else
                {
                    DownLoading(_url);
                }
            });
        }

        /// <summary>
        /// 获取文件类型后缀名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string getSuffix(string url)
        {
            string suffix = "";
            // Splits on every dot and keeps the last piece, so "files/lesson.pptx" gives "pptx"
            // and "a.pdf?v=1" gives "pdf?v=1"; a URL with no dot comes back whole, because Split
            // always returns at least one element.
            string[] arr = url.Split(new string[] { "." }, StringSplitOptions.None);//将路径按.分割获取后缀名
            int len = arr.Length;
            if (len > 0)
            {
                suffix = arr[len - 1];
            }
            return suffix;
        }

        /// <summary>
        /// 下载保存路径
        /// </summary>
        /// <returns></returns>
        private string getSavePath()
        {
            // Downloads are grouped into one folder per day, named by today's date in yyyy-MM-dd
            // form; since DownLoadPath is concatenated directly, it must end with a separator for
            // the date folder to land inside it.
            string date = DateTime.Today.ToString("yyyy-MM-dd");
            //判断文件的保存目录是否存在
            if (!Directory.Exists(Configuration.DownLoadPath))
            {
                Directory.CreateDirectory(Configuration.DownLoadPath);
            }
            //判断日期目录是否存在
            if (!Directory.Exists(Configuration.DownLoadPath + date))
            {
                Directory.CreateDirectory(Configuration.DownLoadPath + date);
            }
            //设置路径
            return Configuration.DownLoadPath + date + "\\" + fileName;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url"></param>
        private void DownLoading(string url)
        {
            try
            {
                //创建下载文件请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // Timeout is in milliseconds, giving GetResponse five seconds before it throws
                // into the catch below.
                request.Timeout = 5 * 1000;
                // With Proxy set to null, the request goes directly to the host without any system
                // proxy.
                request.Proxy = null;
                //向服务器请求，获得服务器回应数据流
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                using (Stream ns = response.GetResponseStream())
                //创建文件
                using (Stream fs = new FileStream(getSavePath(), FileMode.Create))
                {
                    //循环下载
                    byte[] nbytes = new byte[1048576];
                    // Copies in chunks of up to 1048576 bytes (1 MiB) until Read returns 0 at end
                    // of stream; the FileMode.Create above truncates any same-named file already
                    // in today's folder.
                    int nReadSize = ns.Read(nbytes, 0, nbytes.Length);
                    while (nReadSize > 0)
                    {
                        fs.Write(nbytes, 0, nReadSize);
                        nReadSize = ns.Read(nbytes, 0, nbytes.Length);
                    }
                }
            }
            catch (Exception ex1)
            {
                // Any failure, whether connection, timeout or disk, ends here: the window is
                // closed on its UI thread and the return skips OpenFile, so a partial file is
                // never launched.
                isDownLoadError = true;
                AppEn.Log(ex1);
                this.Dispatcher.Invoke(Close);
                return;
            }
            //打开文件
            OpenFile(getSavePath());
        }

        /// <summary>
        /// 打开之前下载好的文件
        /// </summary>
        /// <param name="path"></param>
        private void OpenFile(string path)
        {
            try
            {
                // Verb "Open" hands the file to the shell's file association, so the program
                // registered for the extension opens it; Process.Start can return null when no new
                // process is started, hence the check below.
                Process process = Process.Start(new ProcessStartInfo { FileName = path, Verb = "Open", CreateNoWindow = true });
                if (process != null)
                {
                    // MainWindowHandle can still be zero if the launched program has not created
                    // its main window yet.
                    SetForegroundWindow(process.MainWindowHandle);
                }
                this.Dispatcher.Invoke(Close);
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
                // Every launch failure is reported as missing office software, and the window
                // closes afterwards as on success.
                DoShowDialog($"您电脑未安装办公软件，无法打开此文件");
                this.Dispatcher.Invoke(Close);
            }
        }

        private void DoShowDialog(string message)
        {
            // Dispatcher.Invoke runs DialogShow synchronously on the UI thread, so the calling
            // pool thread waits until it returns.
            Dispatcher.Invoke(new ShowDialog(DialogShow), new object[] { message });
        }

        private void DialogShow(string message)
        {
            DialogHelper.Show(message);
        }

        /// <summary>
        /// 遍历目录查找相应文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string findCacheDirectory(string path, string name)
        {
            // Only the root DownLoadPath is checked and created here; when it was missing, nothing
            // can be cached yet, so the search ends with null.
            if (!Directory.Exists(Configuration.DownLoadPath))
            {
                Directory.CreateDirectory(Configuration.DownLoadPath);
                return null;
            }
            DirectoryInfo dir = new DirectoryInfo(path);
            DirectoryInfo[] dirs = dir.GetDirectories();

            // Searches one level deep: only files directly inside each subfolder (the per-day
            // folders getSavePath creates) are compared, by exact name, and the first match in
            // enumeration order wins; files in the root itself are not considered.
            foreach (DirectoryInfo subDir in dirs)
            {
                DirectoryInfo subDir2 = new DirectoryInfo(subDir.FullName);
                foreach (FileInfo fileInfo in subDir2.GetFiles())
                {
                    if (fileInfo.Name.Equals(name))
                    {
                        return fileInfo.FullName;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取请求参数
        /// </summary>
        /// <returns>返回错误信息</returns>
        private string GetDownLoadInfo()
        {
            try
            {
                using (TimeoutWebClient c = new TimeoutWebClient())
                {
                    Stream stream = c.OpenRead(new Uri("http://127.0.0.1:11001/v1/teacher/debugTmp?F_courseware_id=1222098210", UriKind.Absolute));
                    if (stream != null)
                    {
                        using (StreamReader st = new StreamReader(stream, Encoding.UTF8))
                        {
                            var anonymousObject = new { result = string.Empty, coursewareType = 0, coursewareUrl = string.Empty, coursewareId = string.Empty };
                            var x = JsonConvert.DeserializeAnonymousType(st.ReadToEnd(), anonymousObject);
                            _url = x.coursewareUrl;
                            _type = x.coursewareType;
                            _coursewareId = x.coursewareId;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                AppEn.Log("get teacher info failed:" + ex);
            }
            return null;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // getSavePath rebuilds today's path, and the file is deleted only after a failed
                // download; any deletion error is logged and not rethrown.
                if (isDownLoadError && File.Exists(getSavePath()))
                {
                    File.Delete(getSavePath());
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("删除文件失败:" + ex);
            }
        }
    }
}
