/*
 * Measures how reachable one address is, either by timing three HTTP requests or by sending three
 * ICMP pings, and returns the worst time seen in milliseconds. A failed attempt sets the result to
 * a fixed penalty: 3000 for HTTP, and the 500 ms ping timeout for ping. A later, slower success
 * can still raise that result, but a faster one does not lower it. The key only labels the task
 * for callers.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;

namespace eBag.NetworkDetection
{
   internal class DetectionTask
   {
        string _key;
        string _url;
        int pingTimeout = 500;
        public DetectionTask(string key,string url)
        {
            _key = key;
            _url = url;
        }

        public string Key { get => _key; }

        public long HttpDetection()
        {
            // -1 means no attempt has finished yet. Every branch below assigns a value or lets the
            // exception escape, so a value that is actually returned is never -1.
            long timeFirst = -1;
            int timeNext = -1;
            HttpWebResponse httpWebResponse;
            for(int i=0;i<3;i++)
            {
                DateTime http_start = DateTime.Now;
                try
                {
                    HttpWebRequest httpWebRequest;

                    ServicePointManager.SecurityProtocol =  SecurityProtocolType.Tls12;
                    httpWebRequest = (HttpWebRequest)WebRequest.Create(_url);
                    httpWebRequest.Timeout = 3000;
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    // Any status below 500 counts as reachable, so a 404 on the heartbeat path
                    // still yields a time, while a 5xx counts as down.
                    if ((int)httpWebResponse.StatusCode < 500)
                    {
                        timeNext = Convert.ToInt32((DateTime.Now - http_start).TotalMilliseconds);
                        // Example: attempts of 120, 80 and 200 ms give 200. A timeout on the third
                        // attempt, after 120 and 80, gives 3000.
                        if (timeNext > timeFirst)
                        {
                            timeFirst = timeNext;
                        }
                        httpWebResponse.Close();
                    }
                    else
                    {
                        timeFirst = 3000;
                    }
                }
                catch (WebException ex)
                {
                    // GetResponse throws for error statuses; the response carried by the exception
                    // is timed the same way as a normal one. A null response means no server
                    // answer, such as a timeout, and scores 3000.
                    httpWebResponse = (HttpWebResponse)ex.Response;
                    if (httpWebResponse != null)
                    {
                        DateTime http_end = DateTime.Now;
                        if ((int)httpWebResponse.StatusCode < 500)
                        {
                            timeNext = Convert.ToInt32((http_end - http_start).TotalMilliseconds);
                            if (timeNext > timeFirst)
                            {
                                timeFirst = timeNext;
                            }
                        }
                        else
                        {
                            timeFirst = 3000;
                        }
                        httpWebResponse.Close();
                    }
                    else
                    {
                        timeFirst = 3000;
                    }

                }
            }
            Console.WriteLine(_url + "   " + timeFirst);
            return timeFirst;
        }

        public long PingServer()
        {
            long timeNext = -1;
            long timeFinal = -1;
            Console.WriteLine(DateTime.Now);
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    Ping ping = new Ping();
                    PingOptions pingOptions = new PingOptions
                    {
                        DontFragment = true
                    };
                    // Each ping waits at most pingTimeout (500 ms); a non-success reply or any
                    // exception scores that timeout.
                    PingReply reply = ping.Send(_url, pingTimeout);
                    if (reply.Status == IPStatus.Success)
                    {
                        timeNext = reply.RoundtripTime;
                        if (timeNext > timeFinal)
                        {
                            timeFinal = timeNext;
                        }
                    }
                    else
                    {
                        timeFinal = pingTimeout;
                    }
                }
                catch (Exception)
                {
                    timeFinal = pingTimeout;
                }
            }
            return timeFinal;
        }
    }

}
