/*
 * Builds three fixed lookup tables of probe targets keyed by short labels: bare host names for
 * ping, heartbeat URLs on the same hosts for HTTP timing, and three public websites outside those
 * services. The SK keys match one-to-one between the ping and HTTP tables, so both probes of one
 * service can be compared under the same key. The properties expose the live dictionaries, not
 * copies, so callers that change them change this instance.
 */
using System.Collections.Generic;
namespace eBag.NetworkDetection
{
    public class DetectionUrl
    {
        /// <summary>
        /// Appended to every HTTP host in InitHttpUrl, so each HTTP probe hits the same heartbeat
        /// path.
        /// </summary>
        private const string addressEnd = "/v1/lesson/beatheart";
        Dictionary<string, string> PingURL = new Dictionary<string, string>();
        Dictionary<string, string> HttpURL = new Dictionary<string, string>();
        Dictionary<string, string> ThirdHttpURL = new Dictionary<string, string>();

        public DetectionUrl()
        {

            // Each Init method uses Dictionary.Add, which throws on a duplicate key, so the
            // constructor runs each of them exactly once.
            InitPingUrl();
            InitHttpUrl();
            InitThirdHttpUrl();
        }
        /// <summary>
        /// Keys SK1 to SK12 here line up with the same keys in HttpDic.
        /// </summary>
        public Dictionary<string, string> PingDic { get => PingURL; }
        public Dictionary<string, string> HttpDic { get => HttpURL;}
        public Dictionary<string, string> ThirdHttpDic { get => ThirdHttpURL;}

        private void InitThirdHttpUrl()
        {
            // Full URLs rather than host names, so these entries suit HTTP timing, not ping.
            ThirdHttpURL.Add("baidu",  "https://www.baidu.com/");
            ThirdHttpURL.Add("qq", "https://www.qq.com/");
            ThirdHttpURL.Add("wy", "https://www.163.com/");
        }

        private void InitPingUrl()
        {           
            PingURL.Add("SK1","interactive-api.school.example" );
            PingURL.Add("SK2", "prepare-api.school.example");
            PingURL.Add("SK3", "class-api.school.example");
            PingURL.Add("SK4", "fullscope-api.school.example");
            PingURL.Add("SK5", "identity.auth.example");
            PingURL.Add("SK6", "lesson-source.school.example");
            PingURL.Add("SK7", "control-api.school.example");
            PingURL.Add("SK8", "homework-api.school.example");
            PingURL.Add("SK9", "language-api.school.example");
            PingURL.Add("SK10", "material-api.school.example");
            PingURL.Add("SK11", "campus-api.school.example");
            PingURL.Add("SK12", "update-api.school.example");
        }

        private void InitHttpUrl()
        {
            HttpURL.Add("SK1","https://interactive-api.school.example" + addressEnd);
            HttpURL.Add("SK2", "https://prepare-api.school.example" + addressEnd);
            HttpURL.Add("SK3", "https://class-api.school.example" + addressEnd);
            HttpURL.Add("SK4", "https://fullscope-api.school.example" + addressEnd);
            // SK5 alone uses plain http and an explicit port 7010; every other entry is https on
            // the default port.
            HttpURL.Add("SK5", "http://identity.auth.example:7010" + addressEnd);
            HttpURL.Add("SK6", "https://lesson-source.school.example" + addressEnd);
            HttpURL.Add("SK7", "https://control-api.school.example" + addressEnd);
            HttpURL.Add("SK8", "https://homework-api.school.example" + addressEnd);
            HttpURL.Add("SK9", "https://language-api.school.example" + addressEnd);
            HttpURL.Add("SK10", "https://material-api.school.example" + addressEnd);
            HttpURL.Add("SK11", "https://campus-api.school.example" + addressEnd);
            HttpURL.Add("SK12", "https://update-api.school.example" + addressEnd);
        }
    }
}
