using eBag.Helper;
using eBag.TimerTool;
using Newtonsoft.Json.Linq;
using Xunit;

namespace eBag.Tests
{
    public class WindowsTests
    {
        [Fact]
        public void TimerCounter_CountsDownPastZeroInTwoDigitMinutesAndSeconds()
        {
            // 61 seconds minus one tick is 60, shown as "01" and "00".
            var down = new ProcessCount(61);
            Assert.True(down.ProcessCountDown());
            Assert.Equal("01", down.GetMinute());
            Assert.Equal("00", down.GetSecond());
            // 63 more ticks take 60 to -3, each still returning true.
            for (int i = 0; i < 63; i++)
            {
                Assert.True(down.ProcessCountDown());
            }
            // TimerWindow resets only when the count reaches -3.
            Assert.Equal(-3, down.TotalSecond);

            // 599 plus one is 600 seconds, shown as "10" and "00".
            var up = new ProcessCount(599);
            Assert.True(up.ProcessCountUp());
            Assert.Equal("10", up.GetMinute());
            Assert.Equal("00", up.GetSecond());
        }

        [Fact]
        public void VoteWindowMessage_CarriesTheVoteAsAJsonString()
        {
            JObject message = JObject.Parse(JsonHelper.MakeLaunchAVoteJson(new[] { "A", "B" }, 2, "topic"));
            // coursewareData holds the vote as a JSON string, so it is parsed again.
            JObject vote = JObject.Parse((string)message["coursewareData"]);

            Assert.Equal("336", (string)message["action"]);
            Assert.Equal(new[] { "A", "B" }, vote["options"].ToObject<string[]>());
            Assert.Equal(2, (int)vote["type"]);
            Assert.Equal("topic", (string)vote["des"]);
        }
    }
}
