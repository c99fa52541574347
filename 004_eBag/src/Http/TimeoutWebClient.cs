using System;
using System.Net;

namespace eBag.Http
{
    /// <summary>
    /// A WebClient whose requests time out and go without a proxy
    /// </summary>
    public class TimeoutWebClient : WebClient
    {
        /// <summary>
        /// Request timeout in milliseconds
        /// </summary>
        public int Timeout { get; set; }

        public TimeoutWebClient()
        {
            Timeout = 3000;
            Proxy = null;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            return request;
        }
    }
}
