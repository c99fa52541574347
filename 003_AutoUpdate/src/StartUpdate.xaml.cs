/*
 * Downloads an update archive from a given URL, extracts it, and then either launches an installer
 * or shows a success window, reporting progress in this window. When the window loads it captures
 * the UI SynchronizationContext, runs DownLoading on a thread-pool thread and closes itself once
 * that work returns. DownLoading asks GetHttpLength for the size, streams the file to update.zip
 * with up to three attempts, then calls UnZip, which extracts every entry through
 * GetEntryFullPath. Progress and status text reach the UI through posts to the captured context,
 * while the success and failure windows are opened with Dispatcher.Invoke, and each of them closes
 * this window.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AutoUpdate
{
    /// <summary>
    /// StartUpdate.xaml 的交互逻辑
    /// </summary>
    public partial class StartUpdate : Window
    {
        private static readonly log4net.ILog Logger;
        /// <summary>
        /// Address of the update archive. Only the one-argument constructor sets it, and
        /// DownLoading uses it for both the size request and the download.
        /// </summary>
        private string _Url;
        /// <summary>
        /// Archive path inside Configuration.DownLoadPath. getSavePath hands it to the download
        /// stream and UnZip reads it back.
        /// </summary>
        private string _updateZipPath = Configuration.DownLoadPath + "update.zip";
        /// <summary>
        /// Directory that StartInstallProcess puts in front of the installer's file name.
        /// </summary>
        private string _downloadDir = Configuration.DownLoadPath;
        /// <summary>
        /// Open success window, kept until its Closed event clears it, so a second request
        /// activates it instead of opening another.
        /// </summary>
        private UpdateSuccess _updateSuccessView;
        private UpdateFail _updateFailView;
        /// <summary>
        /// UI thread context captured in LoadWindow_Loaded. Worker code posts progress and text
        /// through it, so it must be set before DownLoading runs.
        /// </summary>
        private System.Threading.SynchronizationContext m_SyncContext = null;
        /// <summary>
        /// Attempt counter for DownLoading. It is incremented at the start of each attempt and
        /// never reset, so one window makes at most three attempts.
        /// </summary>
        private int _repeat = 0;
        public StartUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribes to Loaded here, before the window is shown, so the download starts once the
        /// window has loaded.
        /// </summary>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            //  //加载完成
            Loaded += this.LoadWindow_Loaded;
            // 移动窗口
            this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.StartUpdate_MouseDown);
        }

        /// <summary>
        /// Lets the user move the borderless window by pressing a mouse button anywhere on it.
        /// </summary>
        private void StartUpdate_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Runs on the UI thread, so Current here is the dispatcher's context that the worker later
        /// posts to.
        /// </summary>
        private async void LoadWindow_Loaded(object sender, RoutedEventArgs e)
        {
            m_SyncContext = System.Threading.SynchronizationContext.Current;
            await AsyncLoading();
        }

        private delegate void ShowUpdateFail();
        private delegate void ShowUpdateSucess();
        public StartUpdate(String url) : this()
        {
            this._Url = url;
        }
        /// <summary>
        /// DownLoading blocks on network and file I/O, so it runs on a thread-pool thread. After
        /// the await, execution resumes on the UI thread, where Close can run.
        /// </summary>
        private async Task AsyncLoading()
        {
            await Task.Run(() =>
            {
                DownLoading(_Url);
            });
            Close();
        }
        /// <summary>
        /// 文件写入路径
        /// </summary>
        /// <returns></returns>
        private string getSavePath()
        {
            // Creates the download directory on first use so the FileStream in DownLoading can
            // create update.zip in it.
            if (!Directory.Exists(Configuration.DownLoadPath))
            {
                Directory.CreateDirectory(Configuration.DownLoadPath);
            }
            return this._updateZipPath;
        }

        /// <summary>
        /// 设置进度值外部传入
        /// </summary>
        /// <param name="percentCurrent">进度值0-100</param>
        private void SetPercentPost(object percentCurrent)
        {
            // Runs on the UI thread via a post. The boxed int is parsed back through its string,
            // so the value must be a whole number.
            this.downloadProgress.Value = int.Parse(percentCurrent.ToString());
            this.percent.Text = $"{percentCurrent}%";
        }

        /// <summary>
        /// 设置状态文字
        /// </summary>
        /// <param name="percentCurrent">未使用</param>
        private void SetTextPost(object percentCurrent)
        {
            // The argument is ignored. The wording depends only on CurrentUpdateType: 1 is the
            // in-place install, any other value means the package is being extracted.
            if (AppEn.CurrentUpdateType == 1)
            {
                this.updateTitle.Text = "正在安装程序";
                this.updateDescription.Text = "请稍等一会不要关闭程序";
            }
            else
            {
                this.updateTitle.Text = "正在解析文件";
                this.updateDescription.Text = "请稍等一会不要关闭程序";
            }
        }
        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="url"></param>
        private void DownLoading(string url)
        {
            // The loop ends with break after a successful download and extraction, with continue
            // after an exception, or when _repeat reaches 3 after three failed attempts.
            while (_repeat < 3)
            {
                try
                {
                    ++_repeat;
                    // A length of 0 comes from a non-OK status or a failed size request. It ends
                    // all attempts at once instead of retrying.
                    long totalLength = GetHttpLength(url);
                    if (totalLength == 0)
                    {
                        AppEn.Log("远程文件不存在.");
                        this.Dispatcher.Invoke(new ShowUpdateFail(DoShowSyncUpdateFailView));
                        return;
                    }

                    // A failed attempt releases the response and the file too, so a retry can
                    // write the file again.
                    using (var httpRes = System.Net.WebRequest.Create(url).GetResponse() as HttpWebResponse)
                    using (var stream_net = httpRes.GetResponseStream())
                    using (var stream_file = new System.IO.FileStream(getSavePath(), FileMode.Create))
                    {
                        // The file is read and written in 1 MiB chunks.
                        var buffer = new byte[1048576];
                        var len = stream_net.Read(buffer, 0, buffer.Length);

                        long current = 0;
                        int percent_current = 0;
                        while (len > 0)
                        {
                            current += len;
                            // This is a truncated integer percent. With a 5,000,000-byte file,
                            // after the first 1,048,576 bytes this is 104,857,600 / 5,000,000 =
                            // 20. A post is sent only when this whole number changes, so the UI
                            // gets about one update per percent.
                            int tmp_percent = (int)(current * 100 / totalLength);
                            if (percent_current != tmp_percent)
                            {
                                //父线程更新UI
                                m_SyncContext.Post(new System.Threading.SendOrPostCallback(SetPercentPost), tmp_percent);
                                percent_current = tmp_percent;
                            }

                            stream_file.Write(buffer, 0, len);
                            len = stream_net.Read(buffer, 0, buffer.Length);
                        }
                        stream_file.Close();
                        stream_net.Close();
                    }
                    // Type 1 extracts straight into the application's startup folder. Any other
                    // type extracts next to the archive, which is where StartInstallProcess looks
                    // for the installer. Extraction errors are caught inside UnZip, so they do not
                    // cause a retry here.
                    if (AppEn.CurrentUpdateType == 1)
                    {
                        UnZip(_updateZipPath, Configuration.StartupPath);
                    }
                    else
                    {
                        UnZip(_updateZipPath, Configuration.DownLoadPath);
                    }
                }
                catch (Exception e)
                {
                    AppEn.Log(e);
                    // Only the last of the three attempts shows the failure, which closes this window.
                    if (_repeat >= 3)
                    {
                        this.Dispatcher.Invoke(new ShowUpdateFail(DoShowSyncUpdateFailView));
                    }
                    continue;
                }
                break;
            }
        }
        /// <summary>
        /// 开始启动待安装的安装包
        /// </summary>
        /// <param name="fileName">压缩包内的安装程序路径</param>
        private void StartInstallProcess(string fileName)
        {
            try
            {
                // The path is the download directory plus the bare file name of the last archive
                // entry that UnZip read.
                var process = System.Diagnostics.Process.Start(_downloadDir + fileName);
                // The handler logs each non-empty line of output the process reports.
                process.OutputDataReceived += (o, e) =>
                {
                    if (!string.IsNullOrEmpty(e.Data))
                    {
                        AppEn.Log(e.Data);
                    }
                };
            }
            catch (Exception exc)
            {
                AppEn.Log(exc);
                // This runs on the worker thread, so the failure window is shown through the UI
                // dispatcher.
                this.Dispatcher.Invoke(new ShowUpdateFail(DoShowSyncUpdateFailView));
            }
        }

        /// <summary>
        /// 解压缩SharpZipLib
        /// </summary>
        /// <param name="zipFilePath">压缩包路径</param>
        /// <param name="unZipDir">解压出来得到的路径</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool UnZip(string zipFilePath, string unZipDir)
        {
            // Switches the status text before extraction. The post returns at once and the UI
            // applies it later.
            m_SyncContext.Post(new System.Threading.SendOrPostCallback(SetTextPost), "");
            string entryFileName = "";
            if (zipFilePath == string.Empty)
            {
                AppEn.Log("压缩文件不不能为空！");
                this.Dispatcher.Invoke(new ShowUpdateFail(DoShowSyncUpdateFailView));
            }
            if (!File.Exists(zipFilePath))
            {
                AppEn.Log("压缩文件: " + zipFilePath + " 不存在!");
                this.Dispatcher.Invoke(new ShowUpdateFail(DoShowSyncUpdateFailView));
            }
            if (unZipDir == string.Empty)
            {
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), "");
            }

            // A trailing marker is added here. GetEntryFullPath trims every trailing slash or
            // backslash, so the extra characters do not reach the entry paths.
            if (!unZipDir.EndsWith("//"))
            {
                unZipDir += "//";
            }

            if (!Directory.Exists(unZipDir))
            {
                Directory.CreateDirectory(unZipDir);
            }
            try
            {
                using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipFilePath)))
                {
                    ZipEntry zipEntity;
                    while ((zipEntity = zipStream.GetNextEntry()) != null)
                    {
                        string directoryName = Path.GetDirectoryName(zipEntity.Name);
                        // This is overwritten for each entry, so after the loop it holds the last
                        // entry's file name, which is what StartInstallProcess launches. A
                        // directory entry gives an empty name.
                        entryFileName = Path.GetFileName(zipEntity.Name);
                        if (directoryName.Length > 0)
                        {
                            // Directory entries also go through GetEntryFullPath, so both
                            // directories and files are checked against the target directory.
                            Directory.CreateDirectory(GetEntryFullPath(unZipDir, directoryName));
                        }

                        if (!directoryName.EndsWith("//"))
                        {
                            directoryName += "//";
                        }

                        // Entries with no file-name part are directories and produce no file.
                        if (entryFileName != string.Empty)
                        {
                            using (FileStream fileStream = File.Create(GetEntryFullPath(unZipDir, zipEntity.Name)))
                            {
                                int bytesRead = 2048;
                                // Progress restarts at 0 for each file, so the bar shows the
                                // current entry rather than the whole archive.
                                int percent_current = 0;
                                var buffer = new byte[262144];
                                long totalLength = zipStream.Length;
                                long current = 0;

                                bytesRead = zipStream.Read(buffer, 0, buffer.Length);

                                while (bytesRead > 0)
                                {
                                    current += bytesRead;
                                    int percentNow = (int)(current * 100 / totalLength);
                                    if (percent_current != percentNow)
                                    {
                                        //父线程更新UI
                                        m_SyncContext.Post(new System.Threading.SendOrPostCallback(SetPercentPost), percentNow);
                                        percent_current = percentNow;
                                    }
                                    // Pauses the worker for at least one millisecond per 256 KB
                                    // chunk.
                                    System.Threading.Thread.Sleep(1);
                                    fileStream.Write(buffer, 0, bytesRead);
                                    bytesRead = zipStream.Read(buffer, 0, buffer.Length);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppEn.Log(e);
                // Any extraction error, including an entry rejected by GetEntryFullPath, shows the
                // failure window and returns false without launching anything.
                this.Dispatcher.Invoke(new ShowUpdateFail(DoShowSyncUpdateFailView));
                return false;
            }

            // Type 0 launches the extracted installer. Any other type, including 1, reports
            // success.
            if (AppEn.CurrentUpdateType == 0)
            {
                StartInstallProcess(entryFileName);
            }
            else
            {
                this.Dispatcher.Invoke(new ShowUpdateSucess(DoShowSyncUpdateView));
            }
            return true;
        }
        /// <summary>
        /// Resolves an entry name to an absolute path and rejects any path that leaves the target.
        /// Example: target C:\app and entry ..\x.dll give base C:\app\ and full path C:\x.dll,
        /// which does not start with the base, so InvalidDataException is thrown. The base always
        /// ends in exactly one separator, so a sibling such as C:\app2 cannot pass the prefix test.
        /// The comparison ignores case.
        /// </summary>
        private static string GetEntryFullPath(string unZipDir, string entryName)
        {
            string baseDir = Path.GetFullPath(unZipDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, entryName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("压缩包条目路径超出解压目录: " + entryName);
            }
            return fullPath;
        }

        /// <summary>
        /// Called via Dispatcher.Invoke from the worker. It opens the success window once or
        /// activates an existing enabled one, and in both cases it closes this window.
        /// </summary>
        private void DoShowSyncUpdateView()
        {
            if (_updateSuccessView == null)
            {
                _updateSuccessView = new UpdateSuccess() { };
                _updateSuccessView.Show();

                _updateSuccessView.Closed += new EventHandler(_startUpdateView_Closed);
            }
            else
            {
                if (_updateSuccessView.IsEnabled)
                {
                    _updateSuccessView.Activate();
                }
            }
            Close();
        }
        /// <summary>
        /// Clears the reference so a later call opens a new window.
        /// </summary>
        void _startUpdateView_Closed(object sender, EventArgs e)
        {
            _updateSuccessView = null;
        }

        /// <summary>
        /// Mirror of DoShowSyncUpdateView for the failure window. Several failure paths can call
        /// it, and each call closes this window.
        /// </summary>
        private void DoShowSyncUpdateFailView()
        {
            if (_updateFailView == null)
            {
                _updateFailView = new UpdateFail() { };
                _updateFailView.Show();

                _updateFailView.Closed += new EventHandler(_updateFailView_Closed);
            }
            else
            {
                if (_updateFailView.IsEnabled)
                {
                    _updateFailView.Activate();
                }
            }
            Close();
        }

        void _updateFailView_Closed(object sender, EventArgs e)
        {
            _updateFailView = null;
        }

        /// <summary>
        /// Makes its own request just to read the headers, then closes it. It returns ContentLength
        /// only for status 200, and 0 for any other status or any exception.
        /// </summary>
        private long GetHttpLength(string url)
        {
            long l = 0;
            try
            {
                HttpWebResponse httpWebResponse = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    l = httpWebResponse.ContentLength;
                }
                httpWebResponse.Close();
                return l;
            }
            catch (Exception)
            {
                return l;
            }
        }

        /// <summary>
        /// Minimizes the window while the worker thread keeps running.
        /// </summary>
        private void minSizeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
    }
}
