/*
 * Record of an IP address string and an integer type.
 */
namespace eBag.DataStruct
{
    class MuitlcastInfo
    {
        public string ip;
        public int type;
    }
}
