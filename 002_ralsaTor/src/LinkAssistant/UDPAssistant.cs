using eBagShare;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ralsaTor.LinkAssistant
{
    /// <summary>
    /// ralsaTor's end of the UDP link to eBag (eBag.Sockets.EbagLinkAssistaneUdp) on loopback:
    /// receives on Configuration.LinkAssistantUdpPort, sends to Configuration.EbagUdpPort
    /// </summary>
    public class UDPAssistant
    {
        /// <summary>
        /// A message with only an action, e.g. {"action":"801"}
        /// </summary>
        public class JsonStruct
        {
            public string action;
        }

        private static readonly object lockHelper = new object();
        private static volatile UDPAssistant _instance;

        private UdpClient _receiver;

        public static UDPAssistant GetInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new UDPAssistant();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Hands each datagram, as UTF-8 text, to callback on a pool thread
        /// </summary>
        public void StartReceiveMessage(Action<string> callback)
        {
            _receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, Configuration.LinkAssistantUdpPort));
            Task.Run(() =>
            {
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                while (true)
                {
                    try
                    {
                        callback(Encoding.UTF8.GetString(_receiver.Receive(ref remote)));
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            });
        }

        public void SendMessage(string msg)
        {
            byte[] data = Encoding.UTF8.GetBytes(msg);
            using (UdpClient sender = new UdpClient())
            {
                sender.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, Configuration.EbagUdpPort));
            }
        }
    }
}
