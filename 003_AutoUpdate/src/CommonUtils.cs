/*
 * Writes messages through three named log4net loggers, checks the registry for the .NET Framework
 * 4 full install, packs an int into four bytes, and starts eBag.exe from the program's base
 * directory when no eBag process is running. Each single-argument log method sends an Exception to
 * its two-argument overload with an empty message, and sends anything else with a null exception.
 * The two-argument overloads pass the exception to Info only when it is non-null. The static
 * constructor loads the log4net XML configuration before the loggers are fetched, and the logging
 * methods use those three loggers.
 */
using System;
using System.Linq;
using Microsoft.Win32;

namespace AutoUpdate
{
    public static class CommonUtils
    {
        /// <summary>
        /// Fetched by the names "default", "webServer" and "start"; where each one writes is set by
        /// the log4net configuration, not here.
        /// </summary>
        private static readonly log4net.ILog Logger;
        private static readonly log4net.ILog WebServerLogger;
        private static readonly log4net.ILog StartLogger;
        static CommonUtils()
        {
            log4net.Config.XmlConfigurator.Configure();
            Logger = log4net.LogManager.GetLogger("default");
            WebServerLogger = log4net.LogManager.GetLogger("webServer");
            StartLogger = log4net.LogManager.GetLogger("start");
        }

        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        public static void Log(object msg)
        {
            // An Exception is logged with an empty message so log4net records it as exception
            // details; for example, Log(ioEx) becomes Logger.Info("", ioEx).
            if (msg is Exception)
            {
                Log("", msg as Exception);
            }
            else
            {
                Log(msg, null);
            }
        }

        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        public static void StartLog(object msg)
        {
            if (msg is Exception)
            {
                StartLog("", msg as Exception);
            }
            else
            {
                StartLog(msg, null);
            }
        }
        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="e">异常信息</param>
        public static void StartLog(object msg, Exception e)
        {
            if (e != null)
            {
                StartLogger.Info(msg, e);
            }
            else
            {
                StartLogger.Info(msg);
            }
        }
        /// <summary>
        /// Web服务器输出日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        public static void WebLog(object msg)
        {
            if (msg is Exception)
            {
                WebLog("", msg as Exception);
            }
            else
            {
                WebLog(msg, null);
            }
        }
        /// <summary>
        /// Web服务器输出日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="e">异常信息</param>
        public static void WebLog(object msg, Exception e)
        {
            if (e != null)
            {
                WebServerLogger.Info(msg, e);
            }
            else
            {
                WebServerLogger.Info(msg);
            }
        }

        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="e">异常信息</param>
        public static void Log(object msg, Exception e)
        {
            if (e != null)
            {
                Logger.Info(msg, e);
            }
            else
            {
                Logger.Info(msg);
            }
        }

        /// <summary>
        /// Returns true only when the v4\Full key exists and its Install value converts to exactly
        /// "1"; a missing key or a missing value gives false. The out parameter is set to the
        /// installer address on every call, whatever the result.
        /// </summary>
        public static bool IsNetFrameWorkInstalled(out string downloadUrl)
        {
            downloadUrl = "https://download.microsoft.com/download/B/A/4/BA4A7E71-2906-4B2D-A0E1-80CF16844F5F/dotNetFx45_Full_setup.exe";
            RegistryKey frameKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
            if (frameKey != null)
            {
                object isInstalled = frameKey.GetValue("Install");
                if (isInstalled != null)
                {
                    return (isInstalled.ToString().Equals("1"));
                }

            }
            return false;
        }

        /// <summary>
        /// 转换byte
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static byte[] int2Byte(int a)
        {
            // Big-endian order, highest byte first: 0x01020304 gives {0x01, 0x02, 0x03, 0x04}.
            // Each cast keeps only the low 8 bits, so -1 gives four 0xFF bytes.
            return new byte[] { (byte)(a >> 24), (byte)(a >> 16), (byte)(a >> 8), (byte)a };
        }
        /// <summary>
        /// 开启eBag进程
        /// </summary>
        public static void StarteBagProcess()
        {
            try
            {
                // Process names have no extension and are compared without regard to case; if any
                // eBag process exists, nothing is started.
                bool isEbagOpen = System.Diagnostics.Process.GetProcesses().Any(t=>t.ProcessName.Equals("eBag",StringComparison.CurrentCultureIgnoreCase));
                if (!isEbagOpen)
                {
                    // Redirecting standard output requires UseShellExecute to be false. The path
                    // is resolved against the updater's own base directory, so eBag.exe must sit
                    // beside it.
                    System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = System.IO.Path.Combine(Configuration.StartupPath, "eBag.exe"),
                        UseShellExecute = false,        //不使用操作系统外壳程序启动进程
                        CreateNoWindow = true,         //不创建窗口 (使用 shell 程序启动时此属性无效，如设为不使用 shell 启动，同时此属性置为 true 时，将重定向输出到 StandardOutput 流)
                        RedirectStandardOutput = true,  //启用重定向输出
                    });
                    process.BeginOutputReadLine();
                    // Each non-empty line that eBag writes to standard output goes to the default
                    // logger; empty lines and the null that marks end of stream are skipped.
                    process.OutputDataReceived += (o, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.Data))
                        {
                            CommonUtils.Log(e.Data);
                        }
                    };
                }
                

            }
            catch (Exception exc)
            {
                // A launch or process-listing failure is logged here rather than thrown, so the
                // calling windows still go on to close.
                AppEn.Log(exc);
            }
        }
    }
}
