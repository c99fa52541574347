using eBag.DataStruct;
using Newtonsoft.Json.Linq;
using System;

namespace ralsaTor.LinkAssistant
{
    /// <summary>
    /// Reads eBag's messages ({"action":…,"value":…}, JsonHelper.GetLinkAssistantStrcutJson) and
    /// hands them on: start_info opens the publisher for the push types and plays the pull types;
    /// stop_stream "stop_push" ends the push, "teacher_cast_stop" the pad's cast.
    /// </summary>
    public class LinkMessageHandler
    {
        private readonly Action<StartLinkInfo> _openPublisher;
        private readonly Action<StartLinkInfo> _play;
        private readonly Action _closePublisher;
        private readonly Action<LinkType> _closePlayer;

        public LinkMessageHandler(Action<StartLinkInfo> openPublisher, Action<StartLinkInfo> play, Action closePublisher, Action<LinkType> closePlayer)
        {
            _openPublisher = openPublisher;
            _play = play;
            _closePublisher = closePublisher;
            _closePlayer = closePlayer;
        }

        public void OnMessage(string msg)
        {
            // Parse throws on text that is not JSON. An unknown action matches no case and the
            // message is dropped.
            JObject message = JObject.Parse(msg);
            JToken value = message["value"];
            switch ((string)message["action"])
            {
                case "start_info":
                    // value is read as a JSON object into StartLinkInfo.
                    StartLinkInfo info = value.ToObject<StartLinkInfo>();
                    // Types other than the six listed are ignored.
                    switch ((LinkType)info.Type)
                    {
                        case LinkType.OnlyBroadCast:
                        case LinkType.OnlyLive:
                        case LinkType.BothLive:
                            _openPublisher(info);
                            break;
                        case LinkType.TeacherLive:
                        case LinkType.RevCastscreen:
                        case LinkType.TeacherCastscreen:
                            _play(info);
                            break;
                    }
                    break;
                case "stop_stream":
                    // stop_stream carries its own nested action inside value.
                    switch ((string)value["action"])
                    {
                        case "stop_push":
                            _closePublisher();
                            break;
                        case "teacher_cast_stop":
                            // eBag closes only the pad's cast this way. Other player windows close
                            // when the user closes them or when a new one of their type opens.
                            _closePlayer(LinkType.TeacherCastscreen);
                            break;
                    }
                    break;
            }
        }
    }
}
