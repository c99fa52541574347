/*
 * Message record: an action plus a proxy IP and port, both as strings.
 */
namespace eBag.DataStruct
{
    class BoxOpenInfo
    {
        public string action;
        public string boxProxyIp;
        public string boxProxyPort;
    }
}
