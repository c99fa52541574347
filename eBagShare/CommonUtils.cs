using System;

namespace eBagShare
{
    public static class CommonUtils
    {
        private static readonly log4net.ILog Logger;
        static CommonUtils()
        {
            // App.config names the log file through this property
            log4net.GlobalContext.Properties["LogPath"] = Configuration.LogPath;
            // Configure must follow the property above, because the file appender reads LogPath
            // while it is being configured.
            log4net.Config.XmlConfigurator.Configure();
            Logger = log4net.LogManager.GetLogger("default");
        }

        /// <summary>
        /// 输出日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        public static void Log(object msg)
        {
            if (msg is Exception)
            {
                // An exception passed alone is logged with an empty message, so its stack trace is
                // still written.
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
    }
}
