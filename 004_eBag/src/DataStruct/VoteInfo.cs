/*
 * Four string fields describing a vote; even the count is kept as text.
 */
namespace eBag.DataStruct
{
    internal class VoteInfo
    {
        public string voteTopic;
        public string voteWay;
        public string selectionCount;
        public string selectionStyle;
    }
}
