using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using eBag.RemoteServerWpf;
using Newtonsoft.Json.Linq;
using Xunit;

namespace eBag.Tests
{
    /// <summary>
    /// The pad servers of the 同屏 window over real TCP/UDP on 127.0.0.1. The server classes are
    /// internal, so they are created by name.
    /// </summary>
    public class RemoteServerTests
    {
        private static readonly Assembly EBag = typeof(RemoteServerViewModel).Assembly;

        static RemoteServerTests()
        {
            // Mono here has no WPF. It compiles MainPort's OnDataReveived, which names
            // ImageViewerViewModel, only after a call into that class has failed to load it, which
            // MainPort's Work loop does at a time of its own. Make that call first.
            try
            {
                // Only a throw from inside HandleMessage is swallowed. If the type or method is
                // missing, this constructor throws and every test in the class fails.
                EBag.GetType("eBag.ImageViewer.ImageViewerViewModel").GetMethod("HandleMessage").Invoke(null, new object[] { "" });
            }
            catch (TargetInvocationException)
            {
            }
        }

        private static int[] FreePorts(int n)
        {
            // Returns n distinct ports that can be bound, as the first test checks.
            return (int[])EBag.GetType("eBag.RemoteServerWpf.Util.RandomPorts").GetMethod("GetRandomPorts").Invoke(null, new object[] { n });
        }

        private static IDisposable StartServer(string name, RemoteServerViewModel vm, int port)
        {
            // Each server class takes (view model, address, port) and is IDisposable, so using
            // closes its socket.
            var server = (IDisposable)Activator.CreateInstance(EBag.GetType("eBag.RemoteServerWpf.RemoteSocket." + name), vm, IPAddress.Loopback, port);
            server.GetType().GetMethod("StartSocket").Invoke(server, null);
            return server;
        }

        /// <summary>A pad on the other end: UTF-8 lines ending in \r\n.</summary>
        private sealed class Pad : IDisposable
        {
            private readonly TcpClient _client = new TcpClient();
            private readonly StreamReader _reader;

            public Pad(int port)
            {
                _client.Connect(IPAddress.Loopback, port);
                // With this timeout, a ReadLine that gets no answer throws after 5 s instead of
                // blocking.
                _client.ReceiveTimeout = 5000;
                // One reader serves every read. It buffers ahead, so a second line that came in
                // with the first is still there for Read.
                _reader = new StreamReader(_client.GetStream(), Encoding.UTF8);
            }

            public void Send(byte[] bytes)
            {
                _client.GetStream().Write(bytes, 0, bytes.Length);
            }

            public string Ask(string line)
            {
                // Ask("") sends only the \r\n line end.
                Send(Encoding.UTF8.GetBytes(line + "\r\n"));
                return _reader.ReadLine();
            }

            public string Read()
            {
                return _reader.ReadLine();
            }

            public void Dispose()
            {
                _client.Close();
            }
        }

        private static string Md5(byte[] bytes)
        {
            using (var md5 = MD5.Create())
            {
                // Lowercase hex without dashes, 32 characters, the form the MD5 field is sent in.
                return BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLowerInvariant();
            }
        }

        private static string ReceivedDir(string sub)
        {
            // An empty sub gives the FileReceived folder itself.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "bravadexEbag", "FileReceived", sub);
        }

        [Fact]
        public void RandomPorts_GivesDistinctPortsThatAreFree()
        {
            int[] ports = FreePorts(3);

            Assert.Equal(3, new System.Collections.Generic.HashSet<int>(ports).Count);
            foreach (int port in ports)
            {
                // Start throws if the port is taken, so binding each one proves it was free.
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listener.Stop();
            }
        }

        [Fact]
        public void FileTransferSocket_ReceivesAFileIntoItsSubfolder()
        {
            string sub = Guid.NewGuid().ToString("N");
            // two lines: the first read ends with \r\n, the end mark, before the file is whole
            byte[] content = Encoding.UTF8.GetBytes("pad\r\nfile");
            int port = FreePorts(1)[0];
            var server = StartServer("FileTransferSocket", new RemoteServerViewModel("127.0.0.1"), port);
            using (var pad = new Pad(port))
            using (server)
            {
                try
                {
                    Assert.Equal("pong", pad.Ask("ping"));
                    // fileLength 9 is the byte count of "pad\r\nfile" (3 + 2 + 4); fileDir is
                    // relative to the received-files folder.
                    Assert.Equal("fileReceiveReady_id:0", pad.Ask("fileinfojson:[{\"id\":0,\"fileName\":\"a\",\"fileExtension\":\"txt\",\"fileDir\":\"./" + sub + "/\",\"fileLength\":9,\"MD5\":\"" + Md5(content) + "\"}]"));
                    // The 5 bytes "pad\r\n" go first and the sleep keeps the last 4 for a later
                    // read, so the server sees a chunk ending in \r\n with 4 bytes still to come.
                    pad.Send(new byte[] { content[0], content[1], content[2], content[3], content[4] });
                    Thread.Sleep(500);
                    pad.Send(new byte[] { content[5], content[6], content[7], content[8] });
                    string ok = pad.Ask("");

                    // The reported path always has a backslash before the file name, whatever the
                    // platform.
                    Assert.Equal("ReceiveOK_id:0:" + eBagShare.Configuration.FileReceivedPath + sub + "\\a.txt", ok);
                    Assert.Equal(content, File.ReadAllBytes(Path.Combine(ReceivedDir(sub), "a.txt")));
                    // The all-files mark follows the last OK as a line of its own.
                    Assert.Equal("allFilesReceived", pad.Read());
                }
                finally
                {
                    Directory.Delete(ReceivedDir(sub), true);
                }
            }
        }

        [Fact]
        public void FileTransferSocket_RetriesTwiceThenFails_AndRetriesTheNextFileAgain()
        {
            string sub = Guid.NewGuid().ToString("N");
            byte[] content = Encoding.UTF8.GetBytes("good");
            // "baad" is 4 bytes like "good", so it is taken as a whole file whose MD5 does not
            // match.
            string file = "{\"id\":0,\"fileName\":\"f\",\"fileExtension\":\"bin\",\"fileDir\":\"./" + sub + "/\",\"fileLength\":4,\"MD5\":\"" + Md5(content) + "\"}";
            int port = FreePorts(1)[0];
            var server = StartServer("FileTransferSocket", new RemoteServerViewModel("127.0.0.1"), port);
            using (var pad = new Pad(port))
            using (server)
            {
                try
                {
                    Assert.Equal("fileReceiveReady_id:0", pad.Ask("fileinfojson:[" + file + "," + file.Replace("\"f\"", "\"g\"") + "]"));
                    // Each file gets three tries: two retries, then failed. The next file starts
                    // its count afresh.
                    Assert.Equal("ReceiveRetry_id:0", pad.Ask("baad"));
                    Assert.Equal("ReceiveRetry_id:0", pad.Ask("baad"));
                    Assert.Equal("ReceiveFailed_id:0", pad.Ask("baad"));
                    Assert.Equal("ReceiveRetry_id:1", pad.Ask("baad"));
                    Assert.StartsWith("ReceiveOK_id:1:", pad.Ask("good"));
                    Assert.Equal("allFilesReceived", pad.Read());
                }
                finally
                {
                    Directory.Delete(ReceivedDir(sub), true);
                }
            }
        }

        [Fact]
        public void UdpDiscover_AnnouncesThePortsToTheSetAddress()
        {
            var discover = EBag.GetType("eBag.RemoteServerWpf.DevicesDiscover.UdpDiscover");
            // Set before the instance is made, so the announcements go to this receiver.
            discover.GetField("DestIP", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "127.0.0.1");
            // 52352 is the port UdpDiscover sends to; the receiver must hold it before the
            // instance is made.
            using (var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 52352)))
            using ((IDisposable)Activator.CreateInstance(discover, new RemoteServerViewModel("127.0.0.1"), 1111, 2222, "rtmp://127.0.0.1:1935/hls/stream", 3333))
            {
                // Receive throws after 5 s if nothing comes.
                receiver.Client.ReceiveTimeout = 5000;
                IPEndPoint from = null;
                var info = JObject.Parse(Encoding.UTF8.GetString(receiver.Receive(ref from)));

                Assert.Equal("127.0.0.1", (string)info["ip"]);
                Assert.Equal(Environment.MachineName, (string)info["name"]);
                Assert.Equal(1111, (int)info["mainPort"]);
                Assert.Equal(2222, (int)info["filePort"]);
                Assert.Equal(3333, (int)info["rtspPort"]);
                Assert.Equal("rtmp://127.0.0.1:1935/hls/stream", (string)info["rtspUrl"]);
            }
        }

        [Fact]
        public void MainPort_AnswersPingAndTakesThePadName()
        {
            var vm = new RemoteServerViewModel("127.0.0.1");
            int port = FreePorts(1)[0];
            var server = StartServer("MainPort", vm, port);
            using (var pad = new Pad(port))
            using (server)
            {
                // Two lines in one write: padName gets no reply, so the first line read back is
                // the pong.
                Assert.Equal("pong", pad.Ask("padName:T70\r\nping"));
                // Already set when pong is read, because padName came first in the same write.
                Assert.Equal("T70", vm.ShowingPadModel);
            }
        }

        [Fact]
        public void MainPort_ListsDesktopPptsAndReceivedFiles()
        {
            string name = Guid.NewGuid().ToString("N");
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // CreateDirectory does nothing when the folder exists; this only makes sure it is
            // there.
            Directory.CreateDirectory(desktop);
            // This also creates the FileReceived folder the text file is written into, and gives
            // the listing one dir.
            Directory.CreateDirectory(ReceivedDir(name));
            File.WriteAllText(Path.Combine(desktop, name + ".pptx"), "");
            File.WriteAllText(Path.Combine(ReceivedDir(""), name + ".txt"), "abc");
            int port = FreePorts(1)[0];
            try
            {
                var server = StartServer("MainPort", new RemoteServerViewModel("127.0.0.1"), port);
                using (var pad = new Pad(port))
                using (server)
                {
                    string ppts = pad.Ask("pptFiles");
                    // The reply is "filesAndDirs:" followed by JSON.
                    var listing = JObject.Parse(pad.Ask("fileReceivedOpen").Substring("filesAndDirs:".Length));

                    Assert.StartsWith("pptFiles:", ppts);
                    Assert.Contains(name + ".pptx", ppts);
                    int i = Array.FindIndex(listing["files"].ToObject<string[]>(), f => f.EndsWith(name + ".txt"));
                    // files and md5s are parallel arrays, so the index found in files picks the
                    // hash.
                    Assert.Equal(Md5(Encoding.UTF8.GetBytes("abc")), (string)listing["md5s"][i]);
                    Assert.Contains(listing["dirs"].ToObject<string[]>(), d => d.EndsWith(name));
                }
            }
            finally
            {
                File.Delete(Path.Combine(desktop, name + ".pptx"));
                File.Delete(Path.Combine(ReceivedDir(""), name + ".txt"));
                // A non-recursive delete is enough because the folder was left empty.
                Directory.Delete(ReceivedDir(name));
            }
        }
    }
}
