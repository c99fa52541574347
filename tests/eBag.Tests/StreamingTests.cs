using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using eBag.DataStruct;
using eBag.Helper;
using eBag.pusher;
using eBag.Sockets;
using eBag.SyncStudentScreen;
using eBagShare;
using Newtonsoft.Json.Linq;
using WebSocketSharp.Server;
using Xunit;

namespace eBag.Tests
{
    public class StreamingTests
    {
        private static ProjectScreenStudentInfo Student(string id, string name)
        {
            return new ProjectScreenStudentInfo { UserId = id, Name = name };
        }

        [Fact]
        public void StudentPlayer_ListsTheReplyAndSearchesByName()
        {
            // A singleton, so state left by other tests stays until initData replaces the list.
            StudentPlayerViewModel vm = StudentPlayerViewModel.GetInstance();
            vm.initData(new List<ProjectScreenStudentInfo> { Student("1", "张三"), Student("2", "李四"), Student("3", "张小明") });
            Assert.Equal(3, vm.Students.Count);

            // Surrounding spaces are ignored; names containing 张 match, in reply order.
            vm.SearchText = " 张 ";
            vm.Search();
            Assert.Equal(new[] { "1", "3" }, vm.Students.Select(s => s.UserId));

            // a new reply clears the search
            vm.initData(new List<ProjectScreenStudentInfo> { Student("2", "李四") });
            Assert.Equal(new[] { "2" }, vm.Students.Select(s => s.UserId));
        }

        [Fact]
        public void StudentPlayer_ChoosingAStudentHasRalsaTorPlayItsCast()
        {
            // The private remoteClass field carries what is sent to ralsaTor; subscribing captures
            // it. The handler is removed in finally because the singleton outlives the test.
            var remote = (RemoteClass)typeof(MessageHelper).GetField("remoteClass", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MessageHelper.GetInstance());
            string sent = null;
            Action<string> ralsaTor = msg => sent = msg;
            remote.SubscribeAtClient += ralsaTor;
            try
            {
                StudentPlayerViewModel.GetInstance().StartCast.Execute(Student("7", "王五"));
            }
            finally
            {
                remote.SubscribeAtClient -= ralsaTor;
            }

            // Read right after Execute returns, so the message must be sent before it returns.
            JObject message = JObject.Parse(sent);
            Assert.Equal("start_info", (string)message["action"]);
            Assert.Equal((int)LinkType.RevCastscreen, (int)message["value"]["Type"]);
            // UrlList carries the student's UserId, not a URL.
            Assert.Equal(new[] { "7" }, message["value"]["UrlList"].Values<string>());
            Assert.Equal(new[] { "王五" }, message["value"]["StudentName"].Values<string>());
        }

        /// <summary>
        /// The lesson server's WebSocket on loopback: keeps what eBag sends
        /// </summary>
        public class LessonServer : WebSocketBehavior
        {
            /// <summary>
            /// Static because WebSocketSharp makes a behavior per session, and concurrent because
            /// OnMessage runs on server threads. It is never emptied, so Got also matches the
            /// form's id.
            /// </summary>
            public static readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();

            protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
            {
                Received.Enqueue(e.Data);
            }
        }

        private static void PumpUntil(Func<bool> done)
        {
            // DoEvents runs the form's pending messages on this thread. After 10 s the last check
            // fails instead of looping on.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private static bool Got(string action)
        {
            return LessonServer.Received.Any(m => m.Contains("\"action\":\"" + action + "\"") && m.Contains("a-b-c-42"));
        }

        private static string Writing(int action, string x, string y)
        {
            // color -16777216 equals Color.Black.ToArgb(); x and y are fractions of the page size.
            string data = $"{{\"action\":{action},\"color\":-16777216,\"width\":12,\"penState\":0,\"x\":{x},\"y\":{y}}}";
            return new JObject { ["action"] = "344", ["xyData"] = data }.ToString();
        }

        [Fact]
        public void StudentScreenForm_AsksForTheWritingDrawsItAndEndsIt()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new WebSocketServer("ws://127.0.0.1:" + port);
            server.AddWebSocketService<LessonServer>("/websocket");
            server.Start();
            var opened = new ManualResetEvent(false);
            EventHandler onOpen = (o, e) => opened.Set();
            WebSocketInstance.GetInstance().OnOpen += onOpen;
            try
            {
                WebSocketInstance.GetInstance().Init(SeverUrlHelper.GetWinSocketSever(port));
                // The form is shown only after the socket is open, so its first request can go
                // out.
                Assert.True(opened.WaitOne(10000));

                var form = new StudentScreenForm("张三", "", "a-b-c-42", 1);
                form.Show();
                PumpUntil(() => Got("317"));

                // The bitmap is taken once, so the strokes must be drawn into this same image.
                var page = (Bitmap)((PictureBox)form.Controls[0]).Image;
                WebSocketServiceHost lesson = server.WebSocketServices["/websocket"];
                // These three give a horizontal stroke at half height from 0.25 to 0.75. The
                // centre is on it; the point at a quarter height is not.
                lesson.Sessions.Broadcast(Writing(0, "0.25", "0.5"));
                lesson.Sessions.Broadcast(Writing(2, "0.75", "0.5"));
                lesson.Sessions.Broadcast(Writing(1, "0.75", "0.5"));
                PumpUntil(() => page.GetPixel(page.Width / 2, page.Height / 2).ToArgb() == Color.Black.ToArgb());
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(page.Width / 2, page.Height / 4).ToArgb());

                form.Close();
                PumpUntil(() => Got("318"));
            }
            finally
            {
                WebSocketInstance.GetInstance().OnOpen -= onOpen;
                WebSocketInstance.GetInstance().Release();
                server.Stop();
            }
        }
    }
}
