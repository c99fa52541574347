using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace eBag.RemoteServerWpf.Util
{
    /// <summary>
    /// Process-wide singleton that starts and stops the local nginx server and the
    /// ralsaTor process.
    /// </summary>
    class StartSyncScreenTool
    {
        private string CmdPath = @"C:\Windows\System32\cmd.exe";

        private static readonly object lockHelper = new object();
        private bool remoteServerOn = false;
        public bool RemoteServerOn
        {
            get
            {
                return this.remoteServerOn;
            }
            set
            {
                this.remoteServerOn = value;
            }
        }
        
        Process _rtspServerProcess;

        private StartSyncScreenTool()
        {
        }
        private static volatile StartSyncScreenTool _instance = null;

        /// <summary>
        /// Double-checked locking. Because the field is volatile, other threads see a fully built
        /// instance.
        /// </summary>
        public static StartSyncScreenTool GetInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new StartSyncScreenTool();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 判断是否已经启动了
        /// </summary>
        public void StartNginxProcess()
        {
            if (!Directory.Exists(eBagShare.Configuration.NginxPath))
            {
                // The source path ends in a backslash, so CopyFolder derives an empty folder name
                // and the files land directly in NginxPath.
                CopyFolder(AppDomain.CurrentDomain.BaseDirectory + "\\nginx\\", eBagShare.Configuration.NginxPath);
            }
            // Any process named nginx counts as already running, even one this class did not
            // start.
            int nginxCount = Process.GetProcessesByName("nginx").Count();
            if (nginxCount < 1)
            {
                this.RunCmd();
            }
        }

        /// <summary>
        /// 启动rtsp服务
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="mode"></param>
        public void StartRtspServer(string ip, string mode = "")
        {
            // Passed to the assistant as one "ip:mode" argument.
            String parameter = ip + ":" + mode;
            string path = Path.Combine(eBagShare.Configuration.RtspServerPath, "ralsaTor.exe");
            try
            {
                //获取进程信息
                Process[] processes = Process.GetProcesses();

                //查找是否已存在要启动的进程
                if (!processes.Any(t => string.Equals(t.ProcessName, "ralsaTor", StringComparison.CurrentCultureIgnoreCase)))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(path, parameter);

                    String exe = System.IO.Path.Combine(eBagShare.Configuration.RtspServerPath, "ralsaTor.exe");
                    startInfo.FileName = exe;
                    // UseShellExecute must be false for standard output to be redirected.
                    startInfo.UseShellExecute = false;
                    startInfo.CreateNoWindow = true;
                    startInfo.RedirectStandardOutput = true;
                    _rtspServerProcess = Process.Start(startInfo);
                    _rtspServerProcess.BeginOutputReadLine(); //开始读取输出
                    _rtspServerProcess.OutputDataReceived += new DataReceivedEventHandler((o, e1) =>
                    {//监听当数据输出改变时触发的事情。
                        if (!string.IsNullOrEmpty(e1.Data))
                        {
                            AppEn.Log(e1.Data);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                AppEn.Log(e);
            }
        }

        public void KillRtspServerPro()
        {
            // While RemoteServerOn is true the assistant is kept alive. ExitRtspServerPro stops it
            // regardless of the flag.
            if (!remoteServerOn)
            {
                try
                {
                    if (_rtspServerProcess != null)
                    {
                        this._rtspServerProcess.Kill();
                        this._rtspServerProcess = null;
                    }
                }
                catch (Exception e)
                {
                    AppEn.Log(e);
                }
            }
        }

        /// <summary>
        /// 关闭rtsp程序以及nginx程序，app退出的时候执行
        /// </summary>
        public void ExitRtspServerPro()
        {
            try
            {
                if (_rtspServerProcess != null)
                {
                    this._rtspServerProcess.Kill();
                    this._rtspServerProcess = null;
                }
                //关闭nginx
                Process[] processes = Process.GetProcessesByName("nginx");
                foreach (Process pro in processes)
                {
                    pro.Kill();
                }
            }
            catch (Exception e)
            {
                AppEn.Log(e);
            }
        }

        /// <summary>
        /// 执行cmd命令（启动nginx）
        /// </summary>
        public void RunCmd()
        {

            // Example: NginxPath D:\tools\nginx gives the line D:& cd
            // "D:\tools\nginx"&nginx.exe&exit. The drive is switched first because cd alone does
            // not change drive.
            string driveLetter = eBagShare.Configuration.NginxPath.Split(':')[0] + ":";
            var cmd = driveLetter + "& cd \"" + eBagShare.Configuration.NginxPath.Replace("\"", "") + "\"" + @"&nginx.exe";

            cmd = cmd.Trim().TrimEnd('&') + "&" + "exit";//说明：不管命令是否执行成功均执行exit命令，否则当调用ReadToEnd()方法时，会处于假死状态   
            using (Process p = new Process())
            {
                p.StartInfo.FileName = CmdPath;
                p.StartInfo.UseShellExecute = false; //是否使用操作系统shell启动   
                p.StartInfo.RedirectStandardInput = true;//接受来自调用程序的输入信息   
                p.StartInfo.RedirectStandardOutput = true; //由调用程序获取输出信息   
                p.StartInfo.RedirectStandardError = true;//重定向标准错误输出   
                p.StartInfo.CreateNoWindow = true;//不显示程序窗口  
                p.Start();//启动程序   

                p.StandardInput.WriteLine(cmd);

                // Setting AutoFlush to true also flushes the command line already written to
                // cmd.exe.
                p.StandardInput.AutoFlush = true;
                // Close only releases the handle and does not wait. nginx keeps running in its own
                // process.
                p.Close();
            }
        }
        /// <summary>
        /// 拷贝目录
        /// </summary>
        /// <param name="strFromPath"></param>
        /// <param name="strToPath"></param>
        public void CopyFolder(string strFromPath, string strToPath)
        {
            //如果源文件夹不存在，则创建
            if (!Directory.Exists(strFromPath))
            {
                // A missing source is created empty, so the copy then produces only empty folders.
                Directory.CreateDirectory(strFromPath);
            }
            // This is the text after the last backslash: "C:\app\nginx" gives "nginx", but a
            // trailing backslash gives "".
            string folderName = strFromPath.Substring(strFromPath.LastIndexOf("\\") + 1, strFromPath.Length - strFromPath.LastIndexOf("\\") - 1);
            //如果目标文件夹不存在，则创建
            if (!Directory.Exists(strToPath + "\\" + folderName))
            {
                Directory.CreateDirectory(strToPath + "\\" + folderName);
            }
            //将文件复制到新路径
            string[] strFiles = Directory.GetFiles(strFromPath);
            foreach (string strFile in strFiles)
            {
                string fileName = strFile.Substring(strFile.LastIndexOf("\\") + 1, strFile.Length - strFile.LastIndexOf("\\") - 1);//文件名
                string strToName = strToPath + "\\" + folderName + "\\" + fileName;
                // Existing files are never overwritten, so a rerun only fills in missing files.
                if (!File.Exists(strToName)) //判断是否已存在同名文件
                {
                    File.Copy(strFile, strToName, false);//不是强制copy
                }
            }
            //递归复制子文件夹
            DirectoryInfo theFolder = new DirectoryInfo(strFromPath);//获取源目标文件夹
            DirectoryInfo[] dirInfo = theFolder.GetDirectories();//获取该文件夹下的文件夹
            foreach (DirectoryInfo nextFolder in dirInfo)
            {
                string strs = strFromPath + "\\" + nextFolder.ToString();
                // Recursing into the copied folder places each subfolder under its copied parent.
                CopyFolder(strs, strToPath + "\\" + folderName);
            }
        }
    }
}
