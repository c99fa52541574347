using System;
using System.Windows.Forms;

namespace eBagShare
{
    /// <summary>
    /// Folders, files and addresses of eBag and ralsaTor. IgnorePath, UpdateUrl, DownLoadPath and
    /// StartupPath are those of AutoUpdate.Configuration: both programs share the ignore-flag file.
    /// </summary>
    public class Configuration
    {
        private static string DataPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\bravadexEbag\"; } }

        public static string StartupPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public static string IgnorePath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\bravadexEbag\DownLoadFile\Ingore.txt"; } }
        public static string UpdateUrl { get { return @"https://upgrade-api.ebag.example/v1/pc"; } }
        public static string DownLoadPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\bravadexEbag\DownLoadFile\"; } }

        /// <summary>
        /// Folder of the daily log files (log4net, see App.config)
        /// </summary>
        public static string LogPath { get { return DataPath + @"Log\"; } }
        /// <summary>
        /// Folder of config.xml (auto connect, end-lesson setting, pad mode)
        /// </summary>
        public static string AutoConnectPath { get { return DataPath + @"AutoConnect\"; } }
        /// <summary>
        /// Pictures and JSON sent to the lesson server, which reads them from this PC
        /// </summary>
        public static string SaveTmpPath { get { return DataPath + "SaveTmp"; } }
        public static string TemplatesPath { get { return DataPath + "Templates"; } }
        public static string MaterialPath { get { return DataPath + "Material"; } }
        public static string StrokeSoundPath { get { return StartupPath + @"Sound\"; } }
        public static string NginxPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\bravadexEbag\nginx"; } }
        public static string RtspServerPath { get { return StartupPath; } }
        public static string FileReceivedPath { get { return DataPath + @"FileReceived\"; } }
        public static string LessonChoosedFile { get { return DataPath + "LessonChoosed.txt"; } }
        public static string StreamingGuidePassedFile { get { return DataPath + "StreamingGuidePassed"; } }
        public static string BravadexDesPath { get { return StartupPath; } }

        public static string LiveUrl { get { return @"https://live-api.ebag.example/v1/live/address"; } }
        public static string RtcUrl { get { return @"https://live-api.ebag.example/v1/rtc/auth"; } }
        public static string LiveShareUrl { get { return @"https://live-api.ebag.example/v1/live/share"; } }
        public static string DiscussionUrl { get { return @"https://live.ebag.example/discussion"; } }

        /// <summary>
        /// UDP port on which eBag receives the link assistant's messages (EbagLinkAssistaneUdp)
        /// </summary>
        public const int EbagUdpPort = 28087;
        /// <summary>
        /// UDP port on which ralsaTor receives eBag's messages (UDPAssistant)
        /// </summary>
        public const int LinkAssistantUdpPort = 28088;

        /// <summary>
        /// Size of the primary screen in pixels
        /// </summary>
        public static System.Windows.Size getScreenResolutionRect()
        {
            var bounds = Screen.PrimaryScreen.Bounds;
            return new System.Windows.Size(bounds.Width, bounds.Height);
        }

        public static int getScreenResolutionWidth()
        {
            return Screen.PrimaryScreen.Bounds.Width;
        }
    }
}
