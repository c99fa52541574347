// Stand-in for the lesson browser (BravadexEbag.exe), an outside program that eBag starts when the
// lesson server connects and whose exit closes eBag. It is not rebuilt: this plain stand-in stays
// running and answers eBag's ShowLesson request on the port of the first argument (default 11011,
// the port the lesson server names in WS 622).
using System;
using System.Net;
using WebSocketSharp.Server;

namespace BravadexEbag
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 11011;
            var server = new HttpServer(IPAddress.Loopback, port);
            server.OnGet += (sender, e) =>
            {
                e.Response.StatusCode = e.Request.Url.AbsolutePath == "/ShowLesson" ? 200 : 404;
                e.Response.Close();
                Console.WriteLine(e.Request.Url);
            };
            server.Start();
            Console.WriteLine("lesson browser stand-in on port " + port);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
