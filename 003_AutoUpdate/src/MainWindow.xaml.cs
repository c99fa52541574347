/*
 * Checks for updates to the main program and lets the user start, skip or fail out of the update.
 * On initialization it first makes sure it runs as administrator, relaunching itself elevated and
 * exiting if not. It then creates the download folder and queries the update server on a
 * background thread, sending the main executable's file version. The reply is marshalled back to
 * the UI thread and parsed, which fills in the title, description, forced-upgrade flag and
 * `_UpgradeUrl`. The update button later reads that URL to open the download window, and a parse
 * failure opens the failure window instead.
 */
#pragma warning disable CS3018,4014
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;

namespace AutoUpdate
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string processName = @"eBag";
        private delegate void ShowStartUpdate(string url);

        private delegate void ShowUpdateFail();
        private string _UpgradeUrl;

        /// <summary>
        /// One instance is reused for every reply: `addInfoView` clears the list and adds this same
        /// view again with the new description.
        /// </summary>
        private UpdateInfo _infoView = new UpdateInfo();

        private StartUpdate _startUpdateView;

        /// <summary>
        /// _VersionInfo
        /// </summary>
        private FileVersionInfo _VersionInfo =
            FileVersionInfo.GetVersionInfo(Path.Combine(Configuration.StartupPath, "eBag.exe"));

        /// <summary>
        /// 标题头
        /// </summary>
        private const string versionText = "读书郎智慧课堂版本更新 ";

        /// <summary>
        /// UpdateFail
        /// </summary>
        private UpdateFail _updateFailView;

        public MainWindow()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Runs before anything else, because a non-administrator process exits inside this
            // call before any folder or network work happens.
            this.CheckAdministrator();
            this.MouseLeftButtonDown += MainWindow_MouseDown;
            this.CreateDownFileDirectory();
            // The request blocks for up to three attempts with timeouts and sleeps, so it runs off
            // the UI thread. `HttpGet` hands its result back through the Dispatcher.
            Task.Run(() =>
            {
                //对比服务器版本，获取升级信息
                this.HttpGet();
            });
        }

        /// <summary>
        /// CreateDownFileDirectory
        /// </summary>
        private void CreateDownFileDirectory()
        {
            if (!Directory.Exists(Configuration.DownLoadPath))
                Directory.CreateDirectory(Configuration.DownLoadPath);
        }

        private void MainWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void addInfoView(string resultData)
        {
            try
            {
                var definition = new
                {
                    F_update_force = 0,
                    F_diff = 0,
                    F_new_version = string.Empty,
                    F_update_description = string.Empty,
                    F_update_uri = string.Empty,
                    F_update_diff_uri = string.Empty
                };

                // After three failed attempts `resultData` is still empty, so `infoDefine` comes
                // back null. The next member access then throws and ends in the catch, which shows
                // the failure window.
                var infoDefine =
                    JsonConvert.DeserializeAnonymousType(resultData, definition);
                AppEn.Log(resultData);
                updateVersion.Text = versionText + infoDefine.F_new_version;
                AppEn.CurrentUpdateType = infoDefine.F_diff;
                AppEn.ForcedUpgrade = infoDefine.F_update_force;

                // A `F_diff` of 0 selects the full package address, and any other value selects
                // the diff address. For example, `F_diff` = 1 stores `F_update_diff_uri`.
                _UpgradeUrl = infoDefine.F_diff == 0 ? infoDefine.F_update_uri : infoDefine.F_update_diff_uri;
                // A forced upgrade hides the cancel button, so the user cannot skip the update or
                // write the ignore file.
                if (AppEn.ForcedUpgrade == 1)
                    cancelBtn.Visibility = Visibility.Hidden;
                HonorScrollerView.ScrollToTop();
                // Clearing first keeps the reused `_infoView` from being added to the list twice.
                if (HonorStuContainer.Items.Count > 0)
                    HonorStuContainer.Items.Clear();

                _infoView.setInfo(infoDefine.F_update_description);
                HonorStuContainer.Items.Add(_infoView);
            }
            catch (Exception)
            {
                // `addInfoView` already runs on the UI thread through `HttpGet`'s
                // `Dispatcher.Invoke`, so this call runs synchronously. The main window then
                // closes inside `DoShowSyncUpdateFailView`.
                Dispatcher.Invoke(new ShowUpdateFail(DoShowSyncUpdateFailView));
            }
        }

        /// <summary>
        /// 显示升级失败
        /// </summary>
        private void DoShowSyncUpdateFailView()
        {
            // The null check, together with the `Closed` handler that resets the field, keeps at
            // most one failure window alive at a time.
            if (_updateFailView == null)
            {
                _updateFailView = new UpdateFail();
                _updateFailView.Show();
                _updateFailView.Closed += _updateFailView_Closed;
            }
            else
            {
                if (_updateFailView.IsEnabled)
                    _updateFailView.Activate();
            }

            Close();
        }

        private void _updateFailView_Closed(object sender, EventArgs e)
        {
            _updateFailView = null;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Passes the address chosen in `addInfoView`, so this click only does something useful
            // after a successful parse.
            Dispatcher.Invoke(new ShowStartUpdate(DoShowSyncUpdateView), _UpgradeUrl);
            Close();
        }

        /// <summary>
        /// 显示
        /// </summary>
        private void DoShowSyncUpdateView(string url)
        {
            if (_startUpdateView == null)
            {
                _startUpdateView = new StartUpdate(url);
                _startUpdateView.Show();
                _startUpdateView.Closed += _startUpdateView_Closed;
            }
            else
            {
                if (_startUpdateView.IsEnabled)
                    _startUpdateView.Activate();
            }
        }

        private void _startUpdateView_Closed(object sender, EventArgs e)
        {
            _startUpdateView = null;
        }

        public void HttpGet()
        {
            var resultData = "";
            // `errCount` is raised at the start of each attempt, which caps the loop at three
            // tries. A non-OK status waits 200 ms and retries, an exception retries at once, and a
            // successful read breaks out.
            var errCount = 0;
            var urlBuilder = new StringBuilder();
            urlBuilder.Append(Configuration.UpdateUrl);
            urlBuilder.Append("?");
            urlBuilder.AppendFormat("{0}={1}", "F_version", _VersionInfo.FileVersion);
            urlBuilder.Append("&");
            urlBuilder.AppendFormat("{0}={1}", "F_type", 1);
            while (errCount < 3)
            {
                try
                {
                    errCount++;
                    var request = (HttpWebRequest) WebRequest.Create(urlBuilder.ToString());
                    request.Method = "GET";
                    request.ContentType = "text/html;charset=UTF-8";
                    // Each attempt times out after 3000 ms, so three failures take roughly nine
                    // seconds before the fallback.
                    request.Timeout = 3000;
                    // A null proxy makes the request go straight to the server instead of through
                    // the system proxy.
                    request.Proxy = null;

                    var response = (HttpWebResponse) request.GetResponse();

                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        AppEn.Log("StatusCode =" + response.StatusCode);
                        Thread.Sleep(200);
                        continue;
                    }

                    var myResponseStream = response.GetResponseStream();

                    var myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8);
                    resultData = myStreamReader.ReadToEnd();

                    myStreamReader.Close();
                    myResponseStream.Close();
                }
                catch (Exception e)
                {
                    AppEn.Log(e);
                    continue;
                }

                break;
            }

            // Runs whether or not any attempt succeeded. On total failure it passes an empty
            // string, which `addInfoView` turns into the failure window.
            Dispatcher.Invoke(() => { this.addInfoView(resultData); });
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void minWindow_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Overwrites the ignore file with "true" before starting the main program and closing
            // this window.
            var fs = new StreamWriter(Configuration.IgnorePath);
            var logStr = "true";
            fs.Write(logStr);
            fs.Close();
            CommonUtils.StarteBagProcess();
            this.Close();
        }

        /// <summary>
        ///     提升升级程序管理员权限
        /// </summary>
        private void CheckAdministrator()
        {
            var winIdentity = WindowsIdentity.GetCurrent();
            var windowsPrincipal = new WindowsPrincipal(winIdentity);
            var isAdmin = windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
            // Without the administrator role, the code asks the shell to relaunch this program
            // elevated.
            if (!isAdmin)
            {
                // 重新启动并提示以Administrator身份运行
                var proc = new ProcessStartInfo(Configuration.StartupPath + "AutoUpdate.exe");
                // The "runas" verb only takes effect through shell execution, so this flag must
                // stay true.
                proc.UseShellExecute = true;
                proc.Verb = "runas"; // Indicate this process is requesting administrative privileges
                try
                {
                    // If the elevation prompt is declined or fails, `Process.Start` throws. The
                    // exception is logged and the current process still exits.
                    Process.Start(proc);
                }
                catch(Exception exception) {
                    AppEn.Log(exception);
                }
                // Ends the unelevated instance at once, so only the relaunched elevated copy
                // continues with the update check.
                Environment.Exit(0);
            }
        }
    }
}
