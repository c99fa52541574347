using System.Net;
using System.Net.Sockets;
using System.Text;
using eBag.DataStruct;
using eBag.Helper;
using WebSocketSharp.Server;
using Xunit;

namespace eBag.Tests
{
    /// <summary>
    /// What MainWindow reads from the local lesson server over HTTP, on the port it is connected to
    /// </summary>
    public class StartTests
    {
        private static HttpServer LessonServer(int responseNo)
        {
            // Binding port 0 lets the OS pick a free port, which is released for HttpServer to
            // take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new HttpServer(IPAddress.Loopback, port);
            server.OnGet += (sender, e) =>
            {
                string path = e.Request.Url.AbsolutePath;
                // Every reply echoes responseNo; the tests read 10000 as success and 10001 as
                // failure.
                string json = path.EndsWith("/info") ? "{\"F_responseNo\":" + responseNo + ",\"F_teacher_name\":\"T\",\"F_teacher_id\":\"7\"}"
                    : path.EndsWith("/localip") ? "{\"F_responseNo\":" + responseNo + ",\"F_local_ip\":\"192.0.2.5\"}"
                    : path.EndsWith("/lessonhistoryid") ? "{\"F_responseNo\":" + responseNo + ",\"F_lessonhistory_id\":\"42\"}"
                    : "{}";
                byte[] body = Encoding.UTF8.GetBytes(json);
                // The length is the UTF-8 byte count, not the string length.
                e.Response.ContentLength64 = body.Length;
                e.Response.OutputStream.Write(body, 0, body.Length);
                e.Response.Close();
            };
            server.Start();
            // AppEn.Port is static, and the calls under test reach the server on that port.
            AppEn.Port = port;
            return server;
        }

        [Fact]
        public void LessonServerReplies_AreReadOnTheConnectedPort()
        {
            HttpServer server = LessonServer(10000);
            try
            {
                TeacherInfo teacher = HttpRequest.GetTeacherInfo();
                Assert.Equal("7", teacher.F_teacher_id);
                Assert.Equal("192.0.2.5", LocalIP.GetLocalIpInfo());
                Assert.Equal("42", HttpRequest.GetLessonhistoryid());
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void LessonServerFailures_GiveNothing()
        {
            HttpServer server = LessonServer(10001);
            try
            {
                Assert.Null(HttpRequest.GetTeacherInfo());
                Assert.Null(LocalIP.GetLocalIpInfo());
                Assert.Null(HttpRequest.GetLessonhistoryid());
            }
            finally
            {
                server.Stop();
            }
            // nothing listens any more
            Assert.Null(LocalIP.GetLocalIpInfo());
        }
    }
}
