/*
 * Message whose action and type fields start as fixed strings; the rest start empty.
 */
namespace eBag.DataStruct
{
    internal class SnatchRedEnvelopesInfo
    {
        public string action = "338";
        public string type = "1";
        public string coin = string.Empty;
        public string num = string.Empty;
        public string description = string.Empty;
    }
}
