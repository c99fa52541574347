using System.Net;

namespace eBag.Sockets
{
    /// <summary>
    /// Announces the teacher PC by UDP broadcast
    /// </summary>
    public class UdpBroadCast : LanAnnouncer
    {
        /// <summary>
        /// The address and port the student devices listen on
        /// </summary>
        public static string BroadcastAddress = "255.255.255.255";
        public static int BroadcastPort = 22301;

        private static readonly object lockHelper = new object();
        private static volatile UdpBroadCast _instance;

        private UdpBroadCast(string ip) : base(ip)
        {
            Client.EnableBroadcast = true;
        }

        protected override IPEndPoint Target
        {
            get { return new IPEndPoint(IPAddress.Parse(BroadcastAddress), BroadcastPort); }
        }

        /// <summary>
        /// The sender, created on the local address ip the first time
        /// </summary>
        public static UdpBroadCast GetInstance(string ip)
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new UdpBroadCast(ip);
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// The sender, or null when none was created
        /// </summary>
        public static UdpBroadCast GetInstance()
        {
            return _instance;
        }
    }
}
