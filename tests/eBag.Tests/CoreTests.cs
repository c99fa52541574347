using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using eBag.Helper;
using eBag.Sockets;
using eBagShare;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

namespace eBag.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Lesson server side of the test: echoes each message with a reply and can close
        /// </summary>
        public class EchoBehavior : WebSocketBehavior
        {
            public static readonly BlockingCollection<string> Received = new BlockingCollection<string>();

            protected override void OnMessage(MessageEventArgs e)
            {
                Received.Add(e.Data);
                Send("{\"action\":\"" + JObject.Parse(e.Data)["action"] + "\",\"responseNo\":10000}");
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void WebSocketInstance_ConnectsSendsReceivesAndReportsClose()
        {
            int port = FreePort();
            var server = new WebSocketServer(IPAddress.Loopback, port, false);
            server.AddWebSocketService<EchoBehavior>("/websocket");
            server.Start();
            var opened = new ManualResetEventSlim();
            var closed = new ManualResetEventSlim();
            var messages = new BlockingCollection<string>();
            EventHandler onOpen = (s, e) => opened.Set();
            EventHandler<MessageEventArgs> onMessage = (s, e) => messages.Add(e.Data);
            EventHandler<CloseEventArgs> onClose = (s, e) => closed.Set();
            WebSocketInstance socket = WebSocketInstance.GetInstance();
            try
            {
                socket.OnOpen += onOpen;
                socket.OnMessage += onMessage;
                socket.OnMessage += onMessage;
                socket.OnClose += onClose;
                socket.Init(SeverUrlHelper.GetWinSocketSever(port));

                Assert.True(opened.Wait(5000));
                socket.Send(JsonHelper.MakeSendAutoConnectJson("321"));
                Assert.True(EchoBehavior.Received.TryTake(out string sent, 5000));
                Assert.Equal("321", (string)JObject.Parse(sent)["action"]);
                Assert.True(messages.TryTake(out string reply, 5000));
                Assert.Equal(10000, (int)JObject.Parse(reply)["responseNo"]);
                // the handler added twice is called once
                Assert.False(messages.TryTake(out _, 300));

                server.Stop();
                Assert.True(closed.Wait(5000));
            }
            finally
            {
                socket.OnOpen -= onOpen;
                socket.OnMessage -= onMessage;
                socket.OnClose -= onClose;
                socket.Release();
                if (server.IsListening)
                {
                    server.Stop();
                }
            }
        }

        [Fact]
        public void LanAnnouncers_SendTheTeacherPcAndOneMessage()
        {
            using (var multicastReceiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (var broadcastReceiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                multicastReceiver.Client.ReceiveTimeout = 5000;
                broadcastReceiver.Client.ReceiveTimeout = 5000;
                // the settings point the group and the broadcast address at this machine
                MulticastSender.GroupAddress = "127.0.0.1";
                MulticastSender.GroupPort = ((IPEndPoint)multicastReceiver.Client.LocalEndPoint).Port;
                UdpBroadCast.BroadcastAddress = "127.0.0.1";
                UdpBroadCast.BroadcastPort = ((IPEndPoint)broadcastReceiver.Client.LocalEndPoint).Port;

                MulticastSender.GetInstance("127.0.0.1").StartUdpServer("127.0.0.1", 2);
                UdpBroadCast.GetInstance("127.0.0.1").StartUdpServer("127.0.0.1", 2);
                var remote = new IPEndPoint(IPAddress.Any, 0);
                foreach (UdpClient receiver in new[] { multicastReceiver, broadcastReceiver })
                {
                    JObject info = JObject.Parse(Encoding.UTF8.GetString(receiver.Receive(ref remote)));
                    Assert.Equal("127.0.0.1", (string)info["ip"]);
                    Assert.Equal(2, (int)info["type"]);
                }
                MulticastSender.GetInstance().StopSend();
                UdpBroadCast.GetInstance().StopSend();

                MulticastSender.GetInstance().SendOneceMsg("hello");
                UdpBroadCast.GetInstance().SendOneceMsg("hello");
                foreach (UdpClient receiver in new[] { multicastReceiver, broadcastReceiver })
                {
                    string text;
                    do
                    {
                        text = Encoding.UTF8.GetString(receiver.Receive(ref remote));
                    }
                    while (text != "hello");
                }
            }
        }

        /// <summary>
        /// Runs body with config.xml and the log folder of the program made by the test, and
        /// removes what the test made afterwards
        /// </summary>
        private static void WithProgramFolders(Action body)
        {
            string[] folders = { Configuration.AutoConnectPath, Configuration.LogPath };
            bool[] made = Array.ConvertAll(folders, f => !Directory.Exists(f));
            string config = Configuration.AutoConnectPath + "config.xml";
            string saved = File.Exists(config) ? File.ReadAllText(config) : null;
            try
            {
                Array.ForEach(folders, f => Directory.CreateDirectory(f));
                File.Delete(config);
                body();
            }
            finally
            {
                File.Delete(config);
                if (saved != null)
                {
                    File.WriteAllText(config, saved);
                }
                for (int i = 0; i < folders.Length; i++)
                {
                    if (made[i])
                    {
                        Directory.Delete(folders[i], true);
                    }
                }
            }
        }

        [Fact]
        public void FileHelper_ConfigDefaultsUpdatesAndRepairs()
        {
            WithProgramFolders(() =>
            {
                Assert.Equal("true", FileHelper.ReadAutoConnectDefConfig());
                Assert.Equal("0", FileHelper.ReadFinishClassSettingsDefConfig());
                Assert.Equal("T100", FileHelper.ReadDefPadMode());

                FileHelper.UpdateConfig("auto", "false");
                FileHelper.UpdateConfig("padmode", "T70");
                FileHelper.UpdateFinishClassConfig("2");
                Assert.Equal("false", FileHelper.ReadAutoConnectDefConfig());
                Assert.Equal("T70", FileHelper.ReadDefPadMode());
                Assert.Equal("2", FileHelper.ReadFinishClassSettingsDefConfig());

                // a broken file is rebuilt with the defaults
                File.WriteAllText(Configuration.AutoConnectPath + "config.xml", "<Config><auto>");
                Assert.Equal("T100", FileHelper.ReadDefPadMode());
                Assert.Equal("true", FileHelper.ReadAutoConnectDefConfig());
            });
        }

        [Fact]
        public void FileHelper_UpdateConfigWithoutAFile_WritesTheKeyAndKeepsTheDefaults()
        {
            WithProgramFolders(() =>
            {
                // 清除缓存 deletes the whole folder; then a screen broadcast resolution is chosen
                Directory.Delete(Configuration.AutoConnectPath, true);
                FileHelper.UpdateConfig("padmode", "T80");
                Assert.Equal("T80", FileHelper.ReadDefPadMode());
                Assert.Equal("true", FileHelper.ReadAutoConnectDefConfig());
            });
        }

        [Fact]
        public void FileHelper_KeepsAndCollectsOnlyTodaysLogs()
        {
            WithProgramFolders(() =>
            {
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                string old = Path.Combine(Configuration.LogPath, "eBag_2000-01-01.log");
                string log = Path.Combine(Configuration.LogPath, "eBag_" + today + ".log");
                string zip = Path.Combine(Configuration.LogPath, today + "LogControl.zip");
                File.WriteAllText(old, "old");
                File.WriteAllText(log, "today");
                File.WriteAllText(zip, "zip");

                Assert.True(FileHelper.ClearLogFiles());
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(log));

                var files = FileHelper.BuildLogFiles();
                Assert.Equal(new[] { "copyeBag_" + today + ".log" }, files.Values);
            });
        }

        [Fact]
        public void JsonHelper_QuestionAndPraiseRules()
        {
            JObject choice = JObject.Parse(JsonHelper.MakeSendQuestionJson("a.jpg", "b.jpg", "3", JsonHelper.MakeQuestionOptionJson(4), 2));
            Assert.Equal("303", (string)choice["action"]);
            Assert.Equal("2", (string)choice["questionNum"]);
            Assert.Equal("{\"optionNum\":4}", (string)choice["ext"]);
            // types 4 and 6 carry no options
            Assert.Equal("", (string)JObject.Parse(JsonHelper.MakeSendQuestionJson("a.jpg", null, "4", "{}"))["ext"]);
            Assert.Equal("", (string)JObject.Parse(JsonHelper.MakeSendQuestionJson("a.jpg", null, "6", "{}"))["ext"]);
            Assert.Null(JsonHelper.MakeSendQuestionJson(null, null, "1", ""));

            JObject praise = JObject.Parse(JsonHelper.PraiseStudent("1", "s1,s2"));
            Assert.Equal("312", (string)praise["action"]);
            Assert.Equal("s1,s2", (string)praise["studentId"]);
            Assert.Null(JsonHelper.PraiseStudent("1", ""));
        }

        /// <summary>
        /// Probes that sleep for the given milliseconds and then count themselves done
        /// </summary>
        private class Probes : eBag.NetworkDetection.ThreadFactory<int>
        {
            public int Done;

            protected override void Process(int milliseconds)
            {
                Thread.Sleep(milliseconds);
                Interlocked.Increment(ref Done);
            }
        }

        [Fact]
        public void ThreadFactory_ReturnsWhenEveryItemIsDone_NotWhenTheLastIndexedOneIs()
        {
            var probes = new Probes();
            probes.Execute(new System.Collections.Generic.List<int> { 500, 0 });

            Assert.Equal(2, probes.Done);
        }
    }
}
