/*
 * Handles the main command connection from the pad client. Each received chunk is split into CRLF
 * lines and dispatched by text to do one of several things: list .ppt/.pptx files on the desktop,
 * list or open received files and folders, start or stop screen sync through MessageHelper, or
 * forward a code to AutoBot. Lines that match no command are queued under a lock and handled one
 * at a time by a loop started in the constructor, which passes them to ImageViewerViewModel.
 * MessageHelper callbacks can push a stop command to the connected client, and a disconnect
 * announces a stop of the stream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using eBag.DataStruct;
using eBag.Helper;
using eBag.ImageViewer;
using eBag.RemoteServerWpf.DevicesDiscover;
using eBag.RemoteServerWpf.Util;
using Newtonsoft.Json;

namespace eBag.RemoteServerWpf.RemoteSocket
{
    class MainPort:SocketBase
    {
        private List< Point> pointList=new List<Point>();
        /// <summary>
        /// Paired by index with userNameList and sent in the start_info message when screen sync
        /// starts.
        /// </summary>
        private List<string> userIdList = new List<string>() { "teacher" };
        private List<string> userNameList = new List<string>(){"老师投屏"};
        private readonly object _locker = new object();
        /// <summary>
        /// Holds lines that match no command; shared by the receive thread and Work and only
        /// touched under _locker.
        /// </summary>
        private Queue<string> _tasks = new Queue<string>();
        class FilesAndDirsList
        {
            public List<string> files;
            public List<string> dirs;
            public List<string> md5s;
        }

        public MainPort(RemoteServerViewModel viewModel, IPAddress ipAddress, int port) : base(viewModel, ipAddress, port)
        {

            MessageHelper.GetInstance().RegistereMsgCallback(MessageEvent);
            // Work never returns, so this task keeps running independently of the socket's
            // connections.
            Task.Run(() =>
            {
                Work();
            });
          
        }

        /// <summary>
        /// Expects JSON with action and value. Only a teacher_event whose inner action is close has
        /// an effect: it sends publisher_stop to the current client, if one is connected.
        /// </summary>
        public void MessageEvent(string msg)
        {
            var anony = new
            {
                action = string.Empty,
                value = new object()
            };
            var jsonData = JsonConvert.DeserializeAnonymousType(msg, anony);
            if (jsonData.action.Equals("teacher_event"))
            {
                var anon = new
                {
                    action = String.Empty
                };
                var teacher_event = JsonConvert.DeserializeAnonymousType(jsonData.value.ToString(), anon);
                if (teacher_event.action == "close")
                {
                    _clientSocket?.Send(StopPusher, StopPusher.Length, SocketFlags.None);
                }
           
            }

           
        }

        protected override void OnDataReveived(Socket clientSocket, byte[] buffer, int receiveNumber)
        {
            // Branches are tested in order, the first match wins, and most use Contains. A line
            // that includes an earlier keyword anywhere, such as a path containing padName, is
            // handled by that earlier branch.
            foreach (string str in Encoding.UTF8.GetString(buffer, 0, receiveNumber)
                .Split(new[] {"\r\n"}, StringSplitOptions.None).Where(s => !String.IsNullOrEmpty(s)))
            {
                if (str.Equals("ping"))
                {
                    clientSocket.Send(Pong, Pong.Length, SocketFlags.None);
                }

                else if (str.Contains("padName"))
                {
                    // Takes the text between the first and second colon, so "padName:Pad 1" shows
                    // "Pad 1".
                    var list = str.Split(':');
                    string padName = list[1];
                    _viewModel.ShowingPadModel = padName;
                }

                else if (str.Equals("pptFiles"))
                {
                    // Lists only the top level of the desktop, skipping names that start with ~$.
                    var desktopDir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                    var files = from file in desktopDir.GetFiles()
                            .Where(file => (file.Extension.ToLower()==".ppt"||file.Extension.ToLower()==".pptx")&& !file.Name.StartsWith("~$")) select file;
                    var list=new List<string>();

                    foreach (var fileInfo in files)
                    {
                        list.Add(fileInfo.FullName);
                    }

                    var jsonMessage = "pptFiles:" + JsonConvert.SerializeObject(list)+ "\r\n";
                    var pptFilesJson = Encoding.UTF8.GetBytes(jsonMessage);
                    clientSocket.Send(pptFilesJson, pptFilesJson.Length, SocketFlags.None);
                }

                else if (str.Contains("pptOpen"))
                {
                    // The path is the second '/'-separated part, so it cannot itself contain '/'.
                    // It is opened only if it exists, has a .ppt or .pptx extension and resolves
                    // inside the desktop folder.
                    var strings = str.Split('/');
                    if (strings.Length >= 2 && File.Exists(strings[1]))
                    {
                        var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                        var pptFile = new FileInfo(strings[1]);
                        if ((pptFile.Extension.ToLower() == ".ppt" || pptFile.Extension.ToLower() == ".pptx")
                            && IsInsideDirectory(pptFile.FullName, desktopPath))
                        {
                            Process.Start(pptFile.FullName);
                        }
                    }
                }

                else if (str.Equals("fileReceivedOpen"))
                {
                    //windows 平板接收文件默认的目录
                    var rootDir = new DirectoryInfo(eBagShare.Configuration.FileReceivedPath);
                    // Creates the folder if needed. rootDir was built before this, but
                    // DirectoryInfo reads the disk only when GetFiles is called.
                    Directory.CreateDirectory(eBagShare.Configuration.FileReceivedPath);
                    //包括文件夹
                    var fileInfos = from file in rootDir.GetFiles().Where(file=>!file.Name.StartsWith("~$"))
                        select file;
                    List<string> files=  new List<string>();
                    foreach (var fileInfo in fileInfos)
                    {
                        files.Add(fileInfo.FullName);
                    }

                    // fileInfos is a deferred query, so this second pass calls GetFiles again;
                    // files and md5s line up by index only while the folder does not change
                    // between the passes.
                    var md5s = new List<string>();
                    foreach (var fileInfo in fileInfos)
                    {
                        md5s.Add(GetMd5(fileInfo.FullName));
                        }

                    var dirInfos = from dir in rootDir.GetDirectories().Where(dir => !dir.Name.StartsWith("~$")) select dir;
                    var dirs = new List<string>();
                    foreach (var dirInfo in dirInfos)
                    {
                        dirs.Add(dirInfo.FullName);
                    }
                    var filesAndDirs=new FilesAndDirsList(){ files= files, dirs = dirs , md5s= md5s};
                    var jsonMessage = "filesAndDirs:" + JsonConvert.SerializeObject(filesAndDirs)+"\r\n";
                    var bb = Encoding.UTF8.GetBytes(jsonMessage);
                    clientSocket.Send(bb, bb.Length, SocketFlags.None);
                }
                else if (str.Contains("fileOpen"))
                {
                    var strings = str.Split('/');
                    if (strings.Length >= 2 && File.Exists(strings[1]))
                    {
                        var file=new FileInfo(strings[1]);
                        // The path must resolve inside FileReceivedPath, or the line is ignored.
                        // JPG and PNG files go to the image viewer, and any other file is started
                        // with its associated program.
                        if (!IsInsideDirectory(file.FullName, eBagShare.Configuration.FileReceivedPath))
                        {
                            continue;
                        }
                        if (file.Extension.ToLower() == ".jpg" || file.Extension.ToLower() == ".png")
                        {
                            ImageViewerViewModel.OpenImage(file.FullName);
                        }
                        else
                        {
                            Process.Start(file.FullName);
                        }
                    }
                }

                else if (str.Contains("dirOpen"))
                {
                    var strings = str.Split('/');
                    if (strings.Length >= 2 && Directory.Exists(strings[1]))
                    {
                        var rootDir = new DirectoryInfo(strings[1]);
                        // A separator is appended so the received folder itself passes the check.
                        // For base D:\Recv, the path D:\Recv becomes D:\Recv\ and matches the
                        // prefix D:\Recv\.
                        if (!IsInsideDirectory(rootDir.FullName + Path.DirectorySeparatorChar, eBagShare.Configuration.FileReceivedPath))
                        {
                            continue;
                        }
                        var fileInfos = from file in rootDir.GetFiles().Where(file => !file.Name.StartsWith("~$"))
                                        select file;
                        List<string> files = new List<string>();
                        foreach (var fileInfo in fileInfos)
                        {
                            files.Add(fileInfo.FullName);
                        }

                        var dirInfos = from dir in rootDir.GetDirectories().Where(dir => !dir.Name.StartsWith("~$")) select dir;
                        var dirs = new List<string>();
                        foreach (var dirInfo in dirInfos)
                        {
                            dirs.Add(dirInfo.FullName);
                        }
                        // Replies with the prefix filesAndDir: and leaves md5s null, unlike the
                        // fileReceivedOpen reply.
                        var filesAndDirs = new FilesAndDirsList() { files = files, dirs = dirs };
                        var jsonMessage = "filesAndDir:" + JsonConvert.SerializeObject(filesAndDirs)+"\r\n";
                        var bb = Encoding.UTF8.GetBytes(jsonMessage);
                        clientSocket.Send(bb, bb.Length, SocketFlags.None);
                    }
                }

                else if (str.Contains("start_sync_screen"))
                {
                    // The client is told the start succeeded before the start_info message goes
                    // out through MessageHelper.
                    clientSocket.Send(StartSuccess, StartSuccess.Length, SocketFlags.None);
                    //发送可以连接
                    MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info",
                        JsonHelper.GetStartLinkInfo(userIdList, LinkType.TeacherCastscreen, userNameList,
                            1d)));
                }
                else if (str.Contains("stop_sync_screen"))
                {
                    MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("stop_stream",
                        JsonHelper.getGeneralActionStruct("teacher_cast_stop")));
                }
                else if (str.Contains("start_broadcast"))
                {
                    // Passes the same code as Constants.CONTROL_XSTP.
                    AutoBot.getInstance().HandleMessage("209");
                }
                else
                {
                    // Any other line is queued for Work. Work holds this same lock while it
                    // handles a message, so this Enqueue can wait until that handler returns.
                    lock (_locker)
                    {
                        _tasks.Enqueue(str);
                    }
                }
            }
        }

        /// <summary>
        /// Loops forever, dequeuing at most one line per pass and handling it inside the lock, so
        /// queued lines are processed one at a time in arrival order.
        /// </summary>
        private void Work()
        {
            while (true)
            {
                lock (_locker)
                {
                    if (_tasks.Count > 0)
                    {
                        var str=_tasks.Dequeue();

                        if (str != null)
                        {
                            ImageViewerViewModel.HandleMessage(str);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the shown pad name and sends the same stop_stream message as stop_sync_screen, so
        /// a dropped connection also ends the cast.
        /// </summary>
        protected override void OnDisconnected()
        {
            _viewModel.ShowingPadModel = "";

            MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("stop_stream",
                JsonHelper.getGeneralActionStruct("teacher_cast_stop")));
        }

        /// <summary>
        /// Tells the client to close before SocketBase shuts the connection down.
        /// </summary>
        protected override void OnStopSocket(Socket clientSocket)
        {
            clientSocket?.Send(CloseClient, CloseClient.Length, SocketFlags.None);
        }

        /// <summary>
        /// Resolves both paths, gives the base exactly one trailing separator, then checks the
        /// prefix while ignoring case. Example: base C:\Recv becomes C:\Recv\, so C:\Recv\a.txt is
        /// inside, while C:\Recv2\a.txt and C:\Recv itself are not.
        /// </summary>
        internal static bool IsInsideDirectory(string path, string baseDir)
        {
            var fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                           + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the lowercase hex MD5 of the file, or an empty string when the file does not
        /// exist.
        /// </summary>
        private string GetMd5(string path)
        {
            if (File.Exists(path))
            {
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
                    byte[] hash = md5CryptoServiceProvider.ComputeHash(fileStream);
                    StringBuilder stringBuilder = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        stringBuilder.Append(hash[i].ToString("x2"));
                    }

                    return stringBuilder.ToString();
                }

            }
            return "";
        }
    }


}
