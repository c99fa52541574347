/*
 * Record of RTC sign-in fields: user, channel and app ids, a nonce, a long timestamp, a token, and
 * a list of Gslb strings.
 */
using System.Collections.Generic;

namespace eBag.DataStruct
{
    public class RtcAuthInfo
    {
        public string UserId { get; set; }
        public string ChannelId { get; set; }
        public string AppId { get; set; }
        public string Nonce { get; set; }
        public long TimeStamp { get; set; }
        public string Token { get; set; }
        public List<string> Gslb { get; set; }
    }
}
