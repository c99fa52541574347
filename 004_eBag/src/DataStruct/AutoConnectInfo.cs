/*
 * Message record carrying only an action string.
 */
namespace eBag.DataStruct
{
    class AutoConnectInfo
    {
        public string action;
    }
}
