/*
 * Fetches a list of student IP addresses as JSON from a server, then pings randomly chosen ones in
 * the background to warn about slow responses. The constructor downloads the list synchronously
 * and then starts a repeating 5-second timer. Each tick starts a task that takes three random
 * entries from the shared _AllStudentIpList and pings each one three times. Any result above 50 ms
 * is shown in a warning window through that window's Dispatcher. If the download fails, the list
 * stays null and every tick returns without pinging.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using System.Windows;
using System.Net;

using System.Net.NetworkInformation;

using System.Timers;
using System.Threading;

using eBag.Helper;
using eBag.Http;

using Newtonsoft.Json;
using eBag.Sockets;

namespace eBag.NetworkDetection
{
    class DetectionNetBackground
    {
        private object[] _AllStudentIpList;
        /// <summary>
        /// Used both as the timeout in milliseconds for each ping and as the value PingServer
        /// records for a failed or timed-out ping.
        /// </summary>
        private int pingTimeout = 500;
        /// <summary>
        /// Fires every 5000 ms. AutoReset keeps it repeating, and each tick starts a new round of
        /// RandomDetection.
        /// </summary>
        private System.Timers.Timer detectTimer = new System.Timers.Timer(5000);
        /// <summary>
        /// Created on the thread that constructs this object; it is only touched later through its
        /// Dispatcher.
        /// </summary>
        private DetectionWarring decWarring = new DetectionWarring();

        public DetectionNetBackground()
        {
            // The list is fetched here, before the timer is started, so the first tick already
            // sees the result of the fetch.
            GetAllStudentIP();

            detectTimer.AutoReset = true;
            detectTimer.Enabled = true;
            detectTimer.Elapsed += detectTimer_Elapsed;
            detectTimer.Start();

        }

        private void detectTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Task.Run frees the timer thread at once. A round can take about 4.5 s (3 addresses ×
            // 3 pings × 500 ms), so rounds may overlap when replies are slow.
            Task.Run(() => RandomDetection()); 
        }

        public string GetAllStudentIP()
        {
            string error = null;

            try
            {
                using (TimeoutWebClient client = new TimeoutWebClient())
                {
                    var stream = client.OpenRead(new Uri(SeverUrlHelper.GetAllStudentIpInfoServer(AppEn.Port), UriKind.Absolute));
                    if (stream != null)
                    {
                        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                        {
                            // Template for DeserializeAnonymousType. F_list stays a generic object
                            // so its JSON can be turned back into text with ToString and parsed
                            // again as an array.
                            var def = new { F_responseNo = 0, F_responseText = string.Empty, F_list = new object() };
                            var JsonResult = JsonConvert.DeserializeAnonymousType(reader.ReadToEnd(), def);
                            // Only a response number of 10000 replaces the list; any other value
                            // leaves the previous list in place.
                            if (JsonResult.F_responseNo == 10000)
                            {
                                _AllStudentIpList = JsonConvert.DeserializeObject<object[]>(JsonResult.F_list.ToString());
                            }
                        }

                    }                
                }

            }
            catch (Exception exception)
            {
                // Network and JSON errors are logged and swallowed, so the constructor still goes
                // on to start the timer.
                AppEn.Log("local ip info get failed:" + exception?.ToString());          
            }

            return error;

        }

        public void StartBackGroundDetection()
        { 
        }

        private void RandomDetection()
        {
            int count = 0;
            Random random = new Random();

            if (_AllStudentIpList == null || _AllStudentIpList.Length == 0)
            {
                return;
            }

            while (count < 3)
            {
                // Next(Length) returns an index from 0 to Length - 1. Each pick is independent, so
                // the same address can be pinged in more than one of the three passes.
                int listCount = random.Next(_AllStudentIpList.Length);
                // The string form of each entry must parse as an IP address.
                long detectConnectTime = PingServer(IPAddress.Parse(_AllStudentIpList[listCount].ToString()));

                // A failed ping counts as 500 in PingServer, so any failure always triggers the
                // warning.
                if (detectConnectTime > 50)
                {
                    // Show and UpdateStatus run on the window's own thread through its Dispatcher,
                    // because this code runs on a worker thread. This can happen up to three times
                    // per round.
                    decWarring.Dispatcher.Invoke(new Action(() =>
                    {
                        decWarring.Show();
                        decWarring.UpdateStatus(detectConnectTime);
                    }));
                }

                count++;
            }
        }


        /// <summary>
        /// Sends three pings and returns the largest successful round trip. A failure sets the
        /// result to pingTimeout, and later faster replies do not lower it. For example, replies of
        /// 12, 30 and 20 ms give 30, while 12, a failure, then 20 gives 500.
        /// </summary>
        public long PingServer(IPAddress pingIP)
        {
            int flag = 0;
            long pingTime = -1;
            long avgPingTime = -1;

            Console.WriteLine(DateTime.Now);
            
            while (flag < 3)
            {
                try
                {
                    Ping pingSender = new Ping();
                    PingOptions options = new PingOptions();
                    options.DontFragment = true;

                    PingReply reply = pingSender.Send(pingIP, pingTimeout);

                    if (reply.Status == IPStatus.Success)
                    {
                        pingTime = reply.RoundtripTime;

                        if (pingTime > avgPingTime)
                        {
                            avgPingTime = pingTime;
                        }               
                    }
                    else
                    {
                        avgPingTime = pingTimeout;
                    }

                }
                catch (Exception)
                {                   
                    avgPingTime = pingTimeout;
                }

                flag++;
            }

            return avgPingTime;
        }

    }
}
