using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using eBag.Helper;

namespace eBag.Sockets
{
    /// <summary>
    /// Announces the teacher PC on the LAN: sends the MuitlcastInfo payload {ip, type} to one
    /// address every Interval ms from StartUdpServer until StopSend
    /// </summary>
    public abstract class LanAnnouncer
    {
        /// <summary>
        /// Milliseconds between two announcements
        /// </summary>
        public const int Interval = 2000;

        private readonly UdpClient _client;
        private readonly Timer _timer = new Timer(Interval);
        private byte[] _payload;

        /// <param name="ip">local address to send from</param>
        protected LanAnnouncer(string ip)
        {
            _client = new UdpClient(new IPEndPoint(IPAddress.Parse(ip), 0));
            _timer.Elapsed += (sender, e) => Send(_payload);
        }

        protected UdpClient Client
        {
            get { return _client; }
        }

        /// <summary>
        /// Where the datagrams go
        /// </summary>
        protected abstract IPEndPoint Target { get; }

        public void StartUdpServer(string ip, int type)
        {
            _payload = Encoding.UTF8.GetBytes(JsonHelper.GetMulticastJson(ip, type));
            Send(_payload);
            _timer.Start();
        }

        public void StopSend()
        {
            _timer.Stop();
        }

        public void SendOneceMsg(string msg)
        {
            Send(Encoding.UTF8.GetBytes(msg));
        }

        public void Close()
        {
            _timer.Stop();
            _timer.Dispose();
            _client.Close();
        }

        private void Send(byte[] data)
        {
            try
            {
                _client.Send(data, data.Length, Target);
            }
            catch (Exception e)
            {
                AppEn.Log(e);
            }
        }
    }
}
