/*
 * Message record carrying an action and courseware data as a string.
 */
namespace eBag.DataStruct
{
    class LaunchAVote
    {
        public string action;
        public string coursewareData;
    }
}
