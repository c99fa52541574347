using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using eBag.DataStruct;
using eBag.Helper;
using eBag.Sockets;
using Newtonsoft.Json;
using ralsaTor.LinkAssistant;
using Xunit;

namespace eBag.Tests
{
    public class RalsaTorTests
    {
        /// <summary>
        /// Static because xUnit makes a new instance for each test; the lock and flag let
        /// StartServer run only once in the process.
        /// </summary>
        private static readonly object ServerLock = new object();
        private static bool _serverStarted;

        [Fact]
        public void RemotingLink_CarriesStartInfoToRalsaTorAndLineStreamToEbag()
        {
            lock (ServerLock)
            {
                if (!_serverStarted)
                {
                    _serverStarted = true;
                    // the channel on port 28086 can be registered once a process
                    eBag.Helper.MessageHelper.GetInstance().StartServer();
                }
            }
            var played = new BlockingCollection<StartLinkInfo>();
            var toEbag = new BlockingCollection<string>();
            eBag.Helper.MessageHelper.GetInstance().RegistereMsgCallback(toEbag.Add);
            ralsaTor.LinkAssistant.MessageHelper client = ralsaTor.LinkAssistant.MessageHelper.GetInstance();
            // The four callbacks are, in order: open publisher, play, close publisher and stop a
            // type (see the handler test). Only play is watched here.
            client.RegistereMsgCallback(new LinkMessageHandler(i => { }, played.Add, () => { }, t => { }).OnMessage);
            client.Connect();

            Assert.True(eBag.Helper.MessageHelper.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info",
                JsonHelper.GetStartLinkInfo(new List<string> { "rtmp://127.0.0.1/live/t" }, LinkType.TeacherLive, new List<string> { "老师" }))));
            client.SendMessage(JsonHelper.GetLinkAssistantStrcutJson("line_stream", new UDPAssistant.JsonStruct { action = "353" }));

            StartLinkInfo info;
            // TryTake returns false after 5000 ms, so a lost message fails the test instead of
            // hanging it.
            Assert.True(played.TryTake(out info, 5000));
            Assert.Equal("rtmp://127.0.0.1/live/t", info.UrlList[0]);
            Assert.Equal("老师", info.StudentName[0]);
            string line;
            Assert.True(toEbag.TryTake(out line, 5000));
            // Pinned as exact text, so the key order and the nested struct carrying only action
            // are both part of the check.
            Assert.Equal("{\"action\":\"line_stream\",\"value\":{\"action\":\"353\"}}", line);
        }

        [Fact]
        public void Handler_OpensThePublisherForPushTypesPlaysPullTypesAndStopsEach()
        {
            var opened = new List<int>();
            var played = new List<int>();
            var closed = new List<string>();
            var handler = new LinkMessageHandler(i => opened.Add(i.Type), i => played.Add(i.Type), () => closed.Add("publisher"), t => closed.Add(t.ToString()));

            // Enum.GetValues returns the values in ascending order, and the lists below must match
            // exactly, so a new LinkType value changes them.
            foreach (LinkType type in Enum.GetValues(typeof(LinkType)))
            {
                handler.OnMessage(JsonHelper.GetLinkAssistantStrcutJson("start_info", JsonHelper.GetStartLinkInfo(new List<string> { "u" }, type)));
            }
            handler.OnMessage(JsonHelper.GetLinkAssistantStrcutJson("stop_stream", JsonHelper.getGeneralActionStruct("stop_push")));
            handler.OnMessage(JsonHelper.GetLinkAssistantStrcutJson("stop_stream", JsonHelper.getGeneralActionStruct("teacher_cast_stop")));

            Assert.Equal(new[] { 1, 2, 3 }, opened);
            Assert.Equal(new[] { 4, 5, 6 }, played);
            // stop_push reaches the publisher callback with no type; teacher_cast_stop reaches the
            // type callback as TeacherCastscreen.
            Assert.Equal(new[] { "publisher", "TeacherCastscreen" }, closed);
        }

        [Fact]
        public void UdpLink_CarriesMessagesBothWays()
        {
            var toRalsaTor = new BlockingCollection<string>();
            var toEbag = new BlockingCollection<string>();
            // Both receivers start before either side sends, since a UDP datagram that arrives
            // with no listener is dropped.
            UDPAssistant.GetInstance().StartReceiveMessage(toRalsaTor.Add);
            EbagLinkAssistaneUdp.GetInstance().StartReceiveMessage(toEbag.Add);

            EbagLinkAssistaneUdp.GetInstance().SendMessage(JsonHelper.GetLiveJson("801"));
            UDPAssistant.GetInstance().SendMessage(JsonHelper.GetLinkAssistantStrcutJson("line_stream", new UDPAssistant.JsonStruct { action = "802" }));

            string msg;
            Assert.True(toRalsaTor.TryTake(out msg, 5000));
            Assert.Equal("801", JsonConvert.DeserializeObject<UDPAssistant.JsonStruct>(msg).action);
            Assert.True(toEbag.TryTake(out msg, 5000));
            // Only the action is checked on this side; the wrapping of the reply is not pinned.
            Assert.Contains("802", msg);
        }
    }
}
