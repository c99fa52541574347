using System.Diagnostics;
using eBagShare;

namespace eBag
{
    /// <summary>
    /// Program-wide state and logging of eBag
    /// </summary>
    public static class AppEn
    {
        /// <summary>
        /// Port of the local lesson server that the socket is connected to (11001 … 15001)
        /// </summary>
        public static int Port = 11001;

        /// <summary>
        /// liveBoth of WS 360: -1 unknown, 1 live and broadcast together
        /// </summary>
        public static int IsInternetStatus = -1;

        /// <summary>
        /// True while a quick answer runs
        /// </summary>
        public static bool InAnswerStatus = false;

        /// <summary>
        /// Type of the question last sent (1 blackboard, 2 board, others from the capture form)
        /// </summary>
        public static int CurrentQuestionType = 0;

        /// <summary>
        /// True while the live RTC window is open
        /// </summary>
        public static bool LiveOpen = false;

        /// <summary>
        /// File version of eBag.exe, as AutoUpdate reads it
        /// </summary>
        public static string Version
        {
            get { return FileVersionInfo.GetVersionInfo(typeof(AppEn).Assembly.Location).FileVersion; }
        }

        public static void Log(object msg)
        {
            CommonUtils.Log(msg);
        }
    }
}
