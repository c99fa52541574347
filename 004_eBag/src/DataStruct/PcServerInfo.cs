/*
 * Record describing a PC server: address, name, main and file ports, RTSP URL and port, and two
 * integers defaulting to 0.
 */
namespace eBag.DataStruct
{
    class PcServerInfo
    {
        public string ip;
        public string name;
        public int share = 0;
        public int mainPort;
        public int filePort;
        public int report = 0;
        public string rtspUrl;
        public int rtspPort;
    }
}
