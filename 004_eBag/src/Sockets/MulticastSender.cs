using System.Net;
using System.Net.Sockets;

namespace eBag.Sockets
{
    /// <summary>
    /// Announces the teacher PC to a multicast group
    /// </summary>
    public class MulticastSender : LanAnnouncer
    {
        /// <summary>
        /// The group and port the student devices listen on
        /// </summary>
        public static string GroupAddress = "234.5.6.7";
        public static int GroupPort = 22300;

        private static readonly object lockHelper = new object();
        private static volatile MulticastSender _instance;

        private MulticastSender(string ip) : base(ip)
        {
            Client.Ttl = 1;
        }

        protected override IPEndPoint Target
        {
            get { return new IPEndPoint(IPAddress.Parse(GroupAddress), GroupPort); }
        }

        /// <summary>
        /// The sender, created on the local address ip the first time
        /// </summary>
        public static MulticastSender GetInstance(string ip)
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new MulticastSender(ip);
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// The sender, or null when none was created
        /// </summary>
        public static MulticastSender GetInstance()
        {
            return _instance;
        }
    }
}
