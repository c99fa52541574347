/*
 * Pings each host string that ThreadFactory hands to Process, with a 150 ms timeout, and
 * increments count, which starts at 1, after each host.
 */
using System.Net.NetworkInformation;

namespace eBag.NetworkDetection
{
   internal class PingThread : ThreadFactory<string>
    {
        int pingTimeout = 150;
        public int count = 1;
        protected override void Process(string t)
        {
            PingServer(t);
            count++;
        }

        private long PingServer(string url)
        {

            Ping ping = new Ping();
            PingOptions pingOptions = new PingOptions
            {
                DontFragment = true
            };
            // A non-success reply scores the 150 ms timeout. An exception from Send is not caught
            // here, so it leaves Process and escapes the task ThreadFactory started.
            PingReply reply = ping.Send(url, pingTimeout);
            if (reply.Status == IPStatus.Success)
            {
               return reply.RoundtripTime;
            }
            else
            {
                return pingTimeout;
            }
        }
    }
}
