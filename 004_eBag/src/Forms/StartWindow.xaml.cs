/*
 * Splash window that decides at startup whether to check for an update, then either opens
 * MainWindow or closes. On Loaded it reads and clears a one-shot ignore flag. If the flag isn't
 * set, a pool thread asks the update URL whether an update is needed and launches AutoUpdate.exe
 * when it is. Either way, control returns to the UI thread through DoShowMainWindow, which opens
 * MainWindow only if no update was flagged. This window closes when MainWindow closes.
 */
using eBag.Extensions;
using eBagShare;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace eBag.Forms
{
    /// <summary>
    /// StartWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StartWindow : Window
    {
        private const string processName = "eBag";
        private MainWindow _mainWindow;
        private delegate void StartMainWindow();

        string _version = AppEn.Version;
        string resultData;

        /// <summary>
        /// Set to 1 by HttpGet when the server reports an update; read on the UI thread to skip
        /// opening MainWindow.
        /// </summary>
        int _F_update;
        public StartWindow()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.Loaded += onLoaded;
            this.AutoResizeAndCenter();
        }

        void onLoaded(object sender, RoutedEventArgs e)
        {
            CheckUpdate();
        }

        private void CheckUpdate()
        {
            var ignored = IsIgnoreUpdate();
            if (!ignored)
            {
                // The request can block for two attempts of up to 2 seconds each, so it runs off
                // the UI thread.
                Task.Run(() =>
                {
                    this.HttpGet();
                });
            }
            else
            {
                DoShowMainWindow();
            }
        }

        private bool IsIgnoreUpdate()
        {
            var res = false;
            // Any line exactly equal to "true" in the ignore file skips the update check for this
            // start.
            if(File.Exists(Path.Combine(eBagShare.Configuration.IgnorePath)))
            {
                StreamReader sr = new StreamReader(eBagShare.Configuration.IgnorePath, Encoding.Default);
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Equals("true"))
                    {
                        res = true;
                        break;
                    }
                }
                sr.Close();

                // The file is emptied after reading, so the skip applies to one launch only and
                // the next start checks again.
                StreamWriter sw = new StreamWriter(eBagShare.Configuration.IgnorePath);
                sw.Write("");
                sw.Close();
            }
            return res;
        }

        /// <summary>
        /// HTTP GET方式请求数据.
        /// </summary> 
        public void HttpGet()
        {
            // Builds UpdateUrl?F_version=<current version>&F_type=1 and tries at most twice. A
            // non-OK status waits 200 ms before the next try; an exception is logged and retried.
            int count = 0;
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(eBagShare.Configuration.UpdateUrl);
            stringBuilder.Append("?");
            stringBuilder.AppendFormat("{0}={1}", "F_version", _version);
            stringBuilder.Append("&");
            stringBuilder.AppendFormat("{0}={1}", "F_type", 1);

            while (count < 2)
            {
                try
                {
                    count++;
                    var request = (HttpWebRequest)WebRequest.Create(stringBuilder.ToString());
                    request.Method = "GET";
                    request.ContentType = "text/html;charset=UTF-8";
                    request.Timeout = 2000;
                    request.Proxy = null;
                    var response = (HttpWebResponse)request.GetResponse();
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        AppEn.Log("StatusCode =" + response.StatusCode.ToString());
                        Thread.Sleep(200);
                        continue;
                    }
                    var myResponseStream = response.GetResponseStream();
                    var myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8);

                    resultData = myStreamReader.ReadToEnd();
                    myStreamReader.Close();
                    myResponseStream.Close();

                    if (resultData != null)
                    {
                        // Only F_update is read from the reply, and a reply without it leaves the
                        // default 0, meaning no update. Any reply that is read ends the loop,
                        // whether or not an update is needed.
                        var updateData = JsonConvert.DeserializeAnonymousType(resultData, new { F_update = 0 });
                        if (updateData != null && updateData.F_update == 1)
                        {
                            _F_update = 1;
                            StartUpdateProcess();
                        }
                    }
                    break;
                }
                catch (Exception ex)
                {
                    AppEn.Log(ex);
                    continue;
                }
            }

            // Reached after a success and after two failed attempts alike, so a failed check still
            // leads to MainWindow.
            DoShowMainWindow();
        }


        private void DoShowSyncMainWindowView()
        {
            // MainWindow is created only while none exists and no update was flagged; otherwise
            // this window closes instead.
            if (_mainWindow == null && _F_update == 0)
            {
                _mainWindow = new MainWindow(this);
                _mainWindow.Closed += _mainWindow_Closed;
            }
            else
            {
                this.Close();
            }
        }

        private void DoShowMainWindow()
        {
            // Invoke blocks the calling pool thread until the UI thread has run the delegate,
            // because windows must be created and closed on the UI thread.
            Dispatcher.Invoke(new StartMainWindow(DoShowSyncMainWindowView));
        }

        private void _mainWindow_Closed(object sender, EventArgs e)
        {
            _mainWindow = null;
            this.Close();
        }

        private void StartUpdateProcess()
        {
            try
            {
                // Skips the launch when a process named AutoUpdate is already running, compared
                // without regard to case.
                if (!System.Diagnostics.Process.GetProcesses().Any(t => t.ProcessName.Equals("AutoUpdate", StringComparison.CurrentCultureIgnoreCase)))
                {
                    var p = Process.Start(new ProcessStartInfo()
                    {
                        FileName = Path.Combine(Configuration.StartupPath, "AutoUpdate.exe"),
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true
                    });
                    p.BeginOutputReadLine();
                    // Each non-empty line AutoUpdate writes to standard output is passed to
                    // CommonUtils.Log.
                    p.OutputDataReceived += (o, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.Data))
                        {
                            CommonUtils.Log(e.Data);
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
        }

        private void CallWithTimeout(Action action, int timeoutMilliseconds)
        {
            Thread threadToKill = null;
            // Records which thread runs the action so that this thread can be aborted if the wait
            // times out.
            Action wrappedAction = () =>
            {
                threadToKill = Thread.CurrentThread;
                action();
            };

            try
            {
                var result = wrappedAction.BeginInvoke(null, null);
                // If the action finishes within the timeout, EndInvoke rethrows any exception it
                // raised into the catch below.
                if (result.AsyncWaitHandle.WaitOne(timeoutMilliseconds))
                {
                    wrappedAction.EndInvoke(result);
                }
                else
                {
                    threadToKill.Abort();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
