// Stand-in for the local lesson server (dreamEbagLessonServer.exe), an outside program that eBag
// talks to and that drives the student devices. It is not rebuilt: this plain stand-in only lets
// eBag's own code run. One port (the first eBag tries, 11001, or the first argument) serves
// WebSocket on /websocket and the HTTP endpoints eBag reads; lines typed on its standard input
// are sent to every connected eBag.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace dreamEbagLessonServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 11001;
            HttpServer server = Start(port);
            Console.WriteLine("lesson server stand-in on port " + port);
            // A person plays the server's part: each line typed here goes, as it is, to every
            // connected eBag (see the README for the lines that start and end a lesson)
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                server.WebSocketServices["/websocket"].Sessions.Broadcast(line);
            }
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        private static HttpServer Start(int port)
        {
            var server = new HttpServer(IPAddress.Loopback, port);
            server.AddWebSocketService<Lesson>("/websocket");
            server.OnGet += (sender, e) =>
            {
                object reply = Reply(e.Request.Url.AbsolutePath);
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply ?? new { }));
                e.Response.StatusCode = reply == null ? 404 : 200;
                e.Response.ContentType = "application/json";
                e.Response.ContentEncoding = Encoding.UTF8;
                e.Response.ContentLength64 = body.Length;
                e.Response.OutputStream.Write(body, 0, body.Length);
                e.Response.Close();
            };
            server.Start();
            return server;
        }

        /// <summary>
        /// The reply of each HTTP endpoint eBag calls, with the fields it reads
        /// </summary>
        private static object Reply(string path)
        {
            switch (path)
            {
                case "/v1/teacher/info":
                    return new { F_responseNo = 10000, F_teacher_name = "Teacher", F_teacher_id = "1", F_teacher_accessToken = "", F_responseMsg = "" };
                case "/v1/teacher/lessonhistoryid":
                    return new { F_responseNo = 10000, F_logMsg = "", F_lessonhistory_id = "1" };
                case "/v1/teacher/localip":
                    return new { F_responseNo = 10000, F_status = "1", F_local_ip = LocalIp() };
                case "/v1/teacher/studentips":
                    return new { F_responseNo = 10000, F_responseText = "", F_list = new string[0] };
                case "/v1/teacher/uploadlog":
                    return new { responseNo = 0, responseMsg = "" };
                default:
                    return null;
            }
        }

        private static string LocalIp()
        {
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName())
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return (address ?? IPAddress.Loopback).ToString();
        }
    }

    /// <summary>
    /// Answers each action eBag sends with that action and responseNo 10000
    /// </summary>
    public class Lesson : WebSocketBehavior
    {
        protected override void OnMessage(MessageEventArgs e)
        {
            Console.WriteLine(e.Data);
            string action = (string)JObject.Parse(e.Data)["action"];
            Send(JsonConvert.SerializeObject(new { action, responseNo = 10000 }));
        }
    }
}
