using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using eBagShare;

namespace eBag.Sockets
{
    /// <summary>
    /// UDP link to ralsaTor on loopback, beside the remoting link of MessageHelper: eBag receives
    /// on Configuration.EbagUdpPort and sends to Configuration.LinkAssistantUdpPort
    /// </summary>
    public class EbagLinkAssistaneUdp
    {
        private static readonly object lockHelper = new object();
        private static volatile EbagLinkAssistaneUdp _instance;

        /// <summary>
        /// The sender binds to an ephemeral loopback port. The receiver uses its own client on the
        /// configured port.
        /// </summary>
        private readonly UdpClient _sender = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private UdpClient _receiver;

        private EbagLinkAssistaneUdp()
        {
        }

        public static EbagLinkAssistaneUdp GetInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new EbagLinkAssistaneUdp();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Hands each datagram received, as UTF-8 text, to callback on a pool thread
        /// </summary>
        public void StartReceiveMessage(Action<string> callback)
        {
            try
            {
                // The bind fails when the port is already taken, including by a second call. The
                // error is then logged and no receive loop starts.
                _receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, Configuration.EbagUdpPort));
            }
            catch (SocketException e)
            {
                AppEn.Log(e);
                return;
            }
            Task.Run(() =>
            {
                var remote = new IPEndPoint(IPAddress.Any, 0);
                // The loop ends only when the receiver is disposed. Any other error is logged and
                // receiving goes on.
                while (true)
                {
                    try
                    {
                        byte[] data = _receiver.Receive(ref remote);
                        // The callback runs on the receive thread, so a slow callback delays the
                        // next datagram. An exception it throws is logged like a receive error.
                        callback(Encoding.UTF8.GetString(data));
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    catch (Exception e)
                    {
                        AppEn.Log(e);
                    }
                }
            });
        }

        public void SendMessage(string msg)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(msg);
                // Failures are logged and never reach the caller.
                _sender.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, Configuration.LinkAssistantUdpPort));
            }
            catch (Exception e)
            {
                AppEn.Log(e);
            }
        }
    }
}
