/*
 * Message holding an action, a numeric type, an IP string and a port.
 */
namespace eBag.DataStruct
{
    internal class WebLessonInfo
    {
        public string action;
        public int type;
        public string teacherIP;
        public int heartPort;
    }
}
