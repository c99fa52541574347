/*
 * Builds the JSON command strings the teacher side sends. Most of these messages carry an "action"
 * code as text, which tells the receiver what to do. Each builder fills either a private nested
 * class, whose action is fixed by a field initializer, or a type from eBag.DataStruct. It then
 * hands that object to Newtonsoft's JsonConvert.SerializeObject. The methods share no state and
 * can be called in any order. Several return null instead of a message when their main argument is
 * null, and a few return the unserialized object so callers can embed or serialize it later.
 */
using Newtonsoft.Json;
using eBag.DataStruct;
using eBag.Common.Enums;
using System.Collections.Generic;
using Eden.Http;
using System;

namespace eBag.Helper
{
    public class JsonHelper
    {
        // 教师发送图片
        public static string MakeSendPictureJson(string imgContent)
        {
            // A null image yields null rather than a message, so callers must check the result
            // before sending; an empty string still produces a message.
            if (imgContent == null)
            {
                return null;
            }
            PictureInfo picture = new PictureInfo();
            picture.action = "310";
            picture.img = imgContent;
            // Only this builder passes Formatting.Indented, so its output spans several indented
            // lines, while the other builders use the default compact single-line form.
            string jsonstr = JsonConvert.SerializeObject(picture, Formatting.Indented);
            return jsonstr;
        }

        //发送练习题画图信息
        public static string MakeSendDrawScreenInfoJson(string imagePath)
        {
            if(imagePath == null)
            {
                return null;
            }
            DrawScreenInfo sendinfo = new DrawScreenInfo();
            sendinfo.action = "329";
            sendinfo.exercisesImg = imagePath;
            string jsonstr = JsonConvert.SerializeObject(sendinfo);
            return jsonstr;
        }
        // 教师发送题目图片
        public static string MakeSendQuestionJson(string imagePath1, string imagePath2, string type, string ext, int questionNum = 1)
        {
            // Only imagePath1 is required; imagePath2 may be null and is passed through unchanged.
            if (imagePath1 == null)
            {
                return null;
            }
            QuestionInfo question = new QuestionInfo();
            question.action = "303";
            question.type = type; 
            question.exercisesImg = imagePath1;
            question.exercisesImg2 = imagePath2;
            // questionNum is sent as text, so the default 1 is written as "1" rather than a
            // number.
            question.questionNum = questionNum.ToString();
            // type must be non-null because Equals is called on it. For type "4" or "6", ext is
            // never assigned and keeps QuestionInfo's default; any other type, for example "1",
            // carries the caller's ext.
            if (!type.Equals("4")
                && !type.Equals("6")
                )
            {
                question.ext = ext;
            }
            string jsonstr = JsonConvert.SerializeObject(question);
            return jsonstr;
        }
        public static string PraiseStudent(string praiseType, string studentId)
        {

            // Empty strings are the rejected case here, not nulls; both arguments must be non-null
            // because Equals is called on them.
            if (praiseType.Equals(string.Empty) || studentId.Equals(string.Empty))
            {
                return null;
            }
            PraiseInfo info = new PraiseInfo();
            info.action = "312";
            info.praiseType = praiseType;
            info.studentId = studentId;
            string tempStr = JsonConvert.SerializeObject(info);
            return tempStr;
        }

        /// <summary>
        /// Newtonsoft writes the public fields of these private nested classes, so new
        /// EndLessonInfo() serializes to {"action":"302"} with no other input needed.
        /// </summary>
        private class EndLessonInfo
        {
            public string action = "302";
        }

        // 教师获取学生端浏览器类型
        private class BrowserType
        {
            public string action = "305";
        }
        /// <summary>
        /// GetSyncStudentList is declared further down and fixes action to "315", so this message
        /// takes no argument.
        /// </summary>
        public static String GetSyncStudentListJson()
        {
            GetSyncStudentList info = new GetSyncStudentList();
            String tempStr = JsonConvert.SerializeObject(info);
            return tempStr;
        }
        // 教师请求学生获取学生同步的权限
        public static String GetAakStudentCanSyncScreen(string studentId)
        {
            AskStudentSyncInfo info = new AskStudentSyncInfo();
            info.action = "316";
            info.studentId = studentId;
            String tempStr = JsonConvert.SerializeObject(info);
            return tempStr;
        }

        //学生和教师同步后,教师通知学生开始发送画图数据,通知
        public static String GetTellStudentStartSyncJson(string studentId)
        {
            // The action "317" comes from the nested class initializer. A null studentId replaces
            // the empty-string default and is written as null.
            TellStudentSendSyncData info = new TellStudentSendSyncData();
            info.studentId = studentId;
            String tempStr = JsonConvert.SerializeObject(info);
            return tempStr;
        }
        //结束同步教师端屏幕
        public static String GetTellStudentEndSyncScreen(string studentId)
        {
            TellStudentEndSyncScreen info = new TellStudentEndSyncScreen();
            info.studentId = studentId;
            String tempStr = JsonConvert.SerializeObject(info);
            return tempStr;
        }
        /// <summary>
        /// studentId defaults to an empty string, so an instance serialized without assignment
        /// still has the key, with "" as its value.
        /// </summary>
        private class TellStudentSendSyncData
        {
            public string action = "317";
            public string studentId = string.Empty;
        }
        private class TellStudentEndSyncScreen
        {
            public string action = "318";
            public string studentId = string.Empty;
        }
        /// <summary>
        /// 生成结束课堂动作
        /// </summary>
        /// <returns></returns>
        public static string MakeEndLessonJson()
        {
            EndLessonInfo info = new EndLessonInfo();
            
            // Produces {"action":"302"}; there is nothing to validate.
            return JsonConvert.SerializeObject(info);
        }
        public static string GetBrowserType()
        {
            BrowserType browserType = new BrowserType();
            return JsonConvert.SerializeObject(browserType);
        }

        // 请求教师机器上的学生列表
        private class StudentInfoList
        {
            public string action = "304";
        }
        public static string GetStudentList()
        {
            StudentInfoList studentList = new StudentInfoList();
            return JsonConvert.SerializeObject(studentList);
        }

        // 发送点赞埋点
        private class PraiseBuried
        {
            public string action = "330";
        }

        public static string SendPraiseBuried()
        {
            PraiseBuried buried = new PraiseBuried();
            return JsonConvert.SerializeObject(buried);
        }
        //开始快速应答
        private class StartAnswer
		{
			/// <summary>
			/// max defaults to "1" both here and in StartQAnswer, so calling StartQAnswer() sends
			/// max "1". The value is text, not a number.
			/// </summary>
			public string max = "1";
			public string action = "306";
		}
		public static string StartQAnswer(string max = "1")
		{
			StartAnswer startAnswer = new StartAnswer();
			startAnswer.max = max;
			return JsonConvert.SerializeObject(startAnswer);
		}
		//发送点赞
		private class Praise
		{
			public string action = "307";
		}
		/// <summary>
		/// This parameterless overload sends action "307" and no ids, unlike the two-argument
		/// PraiseStudent, which sends "312" with praiseType and studentId.
		/// </summary>
		public static string PraiseStudent()
		{
			Praise praise = new Praise();
			return JsonConvert.SerializeObject(praise);
		}
		//检测学生同步屏幕是否可用
		private class SyncScrennAvailable
		{
			/// <summary>
			/// Uses the same action "308" as ScreenBroadcast further down; this one carries no
			/// address or lessonhistoryId.
			/// </summary>
			public string action = "308";
		}
		public static string CheckSyncScrennAvailable()
		{
			SyncScrennAvailable screnn = new SyncScrennAvailable();
			return JsonConvert.SerializeObject(screnn);
		}

		//停止同步屏幕
		private class StopSyncScreenCommand
		{
			/// <summary>
			/// Serializes to the same {"action":"309"} as StopScreenBroadcast.
			/// </summary>
			public string action = "309";
		}
		public static String SendStopSyncScreenComman()
		{
			StopSyncScreenCommand stop = new StopSyncScreenCommand();
			return JsonConvert.SerializeObject(stop);
		}

		//停止快速应答
		private class StopQuickAnswer
		{
			public string action = "311";
		}
		public static String SendStopQuickAnswerCommand()
		{
			StopQuickAnswer stop = new StopQuickAnswer();
			return JsonConvert.SerializeObject(stop);
		}

		//下方布局发送 下拉选项列表
		private class PullDownScreenAction
		{
			public string action = "313";
		}
		public static String SendPullDownScreenAction()
		{
			PullDownScreenAction pull = new PullDownScreenAction();
			return JsonConvert.SerializeObject(pull);

		}

		//获取同步权限
		private class GetSyncStudentList
		{
			public string action = "315";
		}


		// 给盒子发送开始的命令
		private class CloseBox
		{
			/// <summary>
			/// CloseBox is serialized by SendCloseBox below with action "320". The start message
			/// itself uses BoxOpenInfo with action "319".
			/// </summary>
			public string action = "320";
		}
		public static string MakeSendStartBoxJson(string boxProxyIp, string boxProxyPort)
		{
			// Only the IP is checked; a null port is passed on unchanged.
			if (boxProxyIp == null)
			{
				return null;
			}
			BoxOpenInfo boxInfo = new BoxOpenInfo();
			boxInfo.action = "319";
			boxInfo.boxProxyIp = boxProxyIp;
			boxInfo.boxProxyPort = boxProxyPort;
			return JsonConvert.SerializeObject(boxInfo);
		}

		public static string SendCloseBox()
		{
			CloseBox box = new CloseBox();
			return JsonConvert.SerializeObject(box);
		}

		//雨课堂微课发送信息
		public static string MakeSendWebLessonJson(string action, int type, string teacherIP, int heartPort)
		{
			// The action code comes from the caller rather than being fixed, so one method can
			// produce several messages of the same shape.
			WebLessonInfo weblesson = new WebLessonInfo();
			weblesson.action = action;
			weblesson.type = type;
			weblesson.teacherIP = teacherIP;
			weblesson.heartPort = heartPort;
			return JsonConvert.SerializeObject(weblesson);
		}
		public static string MakeSendAutoConnectJson(string action)
		{
			AutoConnectInfo conInfo = new AutoConnectInfo();
			// As above, the caller supplies the action, and nothing else is set on AutoConnectInfo
			// here.
			conInfo.action = action;
			return JsonConvert.SerializeObject(conInfo);
		}
		// 请求解锁学生
		private class RequestUnlockStatus
		{
			public string action = "326";
		}
		public static string SendRequestUnlockJson()
		{
			RequestUnlockStatus sendinfo = new RequestUnlockStatus();
			return JsonConvert.SerializeObject(sendinfo);
		}

		//教师发送黑屏动作
		private class SendBlackScreen
		{
			public string action = "346";
		}
		public static string SendBlackScreenJson()
		{
			SendBlackScreen sendinfo = new SendBlackScreen();
			return JsonConvert.SerializeObject(sendinfo);
		}

		//发送唯一ID动作
		public static string SendStudentIdInfoJson(string studentId)
		{
			// studentId is not checked; a null id is serialized as given.
			StudentIdInfo studentIdinfo = new StudentIdInfo();
			studentIdinfo.action = "327";
			studentIdinfo.studentId = studentId;
			return JsonConvert.SerializeObject(studentIdinfo);
		}
		
		// 获取荣誉数据信息
		private class HonorInfo
		{
			public string action = "328";
		}

		public static string MakeHonorJson()
		{
			HonorInfo hinfo = new HonorInfo();
			return JsonConvert.SerializeObject(hinfo);
		}

		// 发送客户端升级提醒广播
		public class ClientUpdateAction
		{
			public string classId;
			public string action = "337";
		}

		// 发送客户端升级提醒广播
		public static string SendClientUpdateAction(string classId)
		{
			// The initializer sets action to "337", which is also the field's default. classId may
			// be null and is then written as null.
			var s = new ClientUpdateAction
			{
				action = "337",
				classId = classId

			};
			return JsonConvert.SerializeObject(s);
		}

		private class QuestionCheckOption
		{
			/// <summary>
			/// This message has no action field. MakeQuestionOptionJson(3) produces
			/// {"optionNum":3}, with the number unquoted because the field is an int.
			/// </summary>
			public int optionNum;

			public QuestionCheckOption(int option)
			{
				optionNum = option;
			}
		}

		public static string MakeQuestionOptionJson(int option)
		{
			QuestionCheckOption jsonData = new QuestionCheckOption(option);
			return JsonConvert.SerializeObject(jsonData);
		}

		/// <summary>
		/// The three overloads fill PcServerInfo with progressively fewer ports. This one also sets
		/// share and mainPort, the next drops share, and the last drops mainPort too. Any field
		/// left unset keeps PcServerInfo's default.
		/// </summary>
		public static string MakeSendPcInfoJson(string ip, string name, int imgSharePort, int mainMousePort, int filePort, int rePort, string url, int rtspport)
		{
			PcServerInfo info = new PcServerInfo();
			info.ip = ip;
			info.name = name;
			info.share = imgSharePort;
			info.mainPort = mainMousePort;
			info.filePort = filePort;
			info.report = rePort;
			info.rtspUrl = url;
			info.rtspPort = rtspport;
			return JsonConvert.SerializeObject(info);
		}

		/// <summary>
		/// Same as the overload above, except share is not assigned.
		/// </summary>
		public static string MakeSendPcInfoJson(string ip, string name, int mainPort, int filePort, int rePort, string url, int rtspport)
		{
			PcServerInfo info = new PcServerInfo();
			info.ip = ip;
			info.name = name;
			info.mainPort = mainPort;
			info.filePort = filePort;
			info.report = rePort;
			info.rtspUrl = url;
			info.rtspPort = rtspport;
			return JsonConvert.SerializeObject(info);
		}

		/// <summary>
		/// Neither share nor mainPort is assigned; only the file, report and RTSP values are sent.
		/// </summary>
		public static string MakeSendPcInfoJson(string ip, string name, int filePort, int rePort, string url, int rtspport)
		{
			PcServerInfo info = new PcServerInfo();
			info.ip = ip;
			info.name = name;
			info.filePort = filePort;
			info.report = rePort;
			info.rtspUrl = url;
			info.rtspPort = rtspport;
			return JsonConvert.SerializeObject(info);
		}

		// 发起投票
		public static string MakeLaunchAVoteJson(string[] options, int type, string des)
		{
			LaunchAVote vote = new LaunchAVote();
			vote.action = "336";
			// coursewareData is serialized on its own first, so it travels as a JSON string inside
			// the outer message, with its quotes escaped, and the receiver must parse it a second
			// time. For example, options {"A","B"} appear as "{\"options\":[\"A\",\"B\"],...}".
			vote.coursewareData = JsonConvert.SerializeObject(new CoursewareData()
			{
				options = options,
				type = type,
				des = des,
			});
			return JsonConvert.SerializeObject(vote);
		}

		// 获取组播地址
		public static string GetMulticastJson(string ip, int type)
		{
			// No action code is set here. The message holds ip and type plus whatever else
			// MuitlcastInfo defines.
			return JsonConvert.SerializeObject(new MuitlcastInfo()
			{
				ip = ip,
				type = type
			});
		}

		// 发送开始抢红包动作
		public static string MakeStartSnatchRedEnvelopesJson(string type, string coin, string num, string description)
		{
			// All four values are passed as strings, including coin and num, and none of them is
			// checked.
			SnatchRedEnvelopesInfo sendinfo = new SnatchRedEnvelopesInfo();
			sendinfo.action = "338";
			sendinfo.type = type;
			sendinfo.coin = coin;
			sendinfo.num = num;
			sendinfo.description = description;
			return JsonConvert.SerializeObject(sendinfo);
		}

		// 抢红包结果
		private class SnatchRedEnvelopesResult
		{
			public string action = "339";
		}

		// 发送抢红包结果
		public static string MakeSnatchRedEnvelopesResultJson()
		{
			SnatchRedEnvelopesResult result = new SnatchRedEnvelopesResult();
			return JsonConvert.SerializeObject(result);
		}


		//发送停止抢红包动作
		private class SnatchRedEnvelopesClose
		{
			public string action = "340";
		}
		// 发送红包关闭消息
		public static string MakeSnatchRedEnvelopesCloseJson()
		{
			SnatchRedEnvelopesClose keyOP = new SnatchRedEnvelopesClose();
			return JsonConvert.SerializeObject(keyOP);
		}


		// 抢红包功能激活
		private class SnatchRedEnvelopesFuctionEnable
		{
			public string action = "341";
		}

		// 抢红包功能激活
		public static string MakeSnatchRedEnvelopesFuctionEnableJson()
		{
			SnatchRedEnvelopesFuctionEnable redEnvelopesFuctionEnable = new SnatchRedEnvelopesFuctionEnable();
			return JsonConvert.SerializeObject(redEnvelopesFuctionEnable);
		}

		//发送教师端同步屏幕数据推送
		public static string MakeSendFullSreenJson(string imagePath)
		{
			// A null path yields null; an empty path still produces a "343" message.
			if (imagePath == null)
			{
				return null;
			}
			FullScreenInfo fullinfo = new FullScreenInfo();
			fullinfo.action = "343";
			fullinfo.exercisesImg = imagePath;
			return JsonConvert.SerializeObject(fullinfo);
		}

		public static string MakeSyncScreenInfoJson(string data)
		{
			// data goes into xyData exactly as given. A null value yields no message.
			if (data == null)
			{
				return null;
			}
			SyncScreenInfo kbInfo = new SyncScreenInfo();
			kbInfo.action = "344";
			kbInfo.xyData = data;
			return JsonConvert.SerializeObject(kbInfo);
		}

		public static string MakeSyncScreenDataJson(string Event, string value)
		{
			// Only Event is checked. A null value is kept and serialized as null, and no action
			// code is assigned here.
			if (Event == null)
			{
				return null;
			}
			SyncScreenData dataInfo = new SyncScreenData();
			dataInfo.Event = Event;
			dataInfo.Value = value;
			return JsonConvert.SerializeObject(dataInfo);
		}

		//发送完成教师端同步屏幕
		private class FinishSyncScreen
		{
			public string action = "345";
		}
		public static string MakeFinishSyncScreenJson()
		{
			FinishSyncScreen kill = new FinishSyncScreen();
			return JsonConvert.SerializeObject(kill);
		}

		private class ScreenBroadcast
		{
			public string action = "308";
			public string address = string.Empty;
			public string lessonhistoryId = string.Empty;
		}
		//发送开始屏幕广播
		public static string GetScreenBroadcastAction(string address, string lessonhistoryid = null)
		{
			// The address is not checked. With lessonhistoryid omitted,
			// GetScreenBroadcastAction("x") gives
			// {"action":"308","address":"x","lessonhistoryId":""}.
			ScreenBroadcast broadcast = new ScreenBroadcast();
			broadcast.address = address;
			// Null, empty or whitespace-only ids leave the empty-string default, so the key is
			// always present with at least "".
			if (!string.IsNullOrWhiteSpace(lessonhistoryid))
				broadcast.lessonhistoryId = lessonhistoryid;
			return JsonConvert.SerializeObject(broadcast);
		}
		private class StopScreenBroadcast
		{
			public string action = "309";
		}
		//发送停止屏幕广播
		public static string StopScreenBroadcastAction()
		{
			StopScreenBroadcast stop = new StopScreenBroadcast();
			return JsonConvert.SerializeObject(stop);
		}

		private class LessonRecording
		{
			public string action = "349";
			public string lessonAction = string.Empty;
		}
		// 发送拍摄命令给mac双屏软件
		public static string GetLessonRecordingJson(string action)
		{
			// The argument goes into lessonAction, not action, which stays "349". The parameter
			// name only looks like the message's action.
			LessonRecording lessonRecording = new LessonRecording();
			lessonRecording.lessonAction = action;
			return JsonConvert.SerializeObject(lessonRecording);
		}

		private class OpenSearchAction
		{
			public string action = "350";
			public string uri = string.Empty;
		}
		public static string GetOpenSearchJson()
		{
			OpenSearchAction openSearchAction = new OpenSearchAction();
			// The uri is a fixed constant, so every open-search message points to the same page
			// whatever the caller wants.
			openSearchAction.uri = "https://m.baidu.com/?from=1013843a&pu=sz%401321_480&wpo=btmfast";
			return JsonConvert.SerializeObject(openSearchAction);
		}

		private class CloseSearchAction
		{
			public string action = "351";
		}
		public static string GetCloseSearchJson()
		{
			CloseSearchAction openSearchAction = new CloseSearchAction();
			return JsonConvert.SerializeObject(openSearchAction);
		}

		private class GetMaterialUri
		{
			public string action = "348";
		}
		public static string GetMaterialUriJson()
		{
			// Serializes to {"action":"348"}; the empty initializer sets nothing.
			GetMaterialUri info = new GetMaterialUri() { };
			return JsonConvert.SerializeObject(info);
		}

		private class FinishExercise
		{
			public string action = "352";
		}
		public static string FinishExerciseAction()
		{
			FinishExercise finish = new FinishExercise() { };
			return JsonConvert.SerializeObject(finish);
		}

		private class StartLive
		{
			public string action = "353";
			public string lessonhistoryId = String.Empty;
		}
		public static string GetStartLiveJson(string lessonhistoryId)
		{
			// A null lessonhistoryId replaces the empty default and is written as null.
			var live = new StartLive() { lessonhistoryId = lessonhistoryId };
			return JsonConvert.SerializeObject(live);
		}

		private class LiveAction
		{
			public string action;
		}
		public static string GetLiveJson(string action)
		{
			// LiveAction has no default action, so the caller's value is the whole message. A null
			// action gives {"action":null}.
			var live = new LiveAction { action = action };
			return JsonConvert.SerializeObject(live);
		}

		private class MicroStruct
		{
			public string action;
			public string studentId;
		}
		public static string GetMicroStructJson(string action, string studentId)
		{ 
			// Both fields come from the caller and neither is checked.
			var micro = new MicroStruct { action = action, studentId = studentId };
			return JsonConvert.SerializeObject(micro);
		}

		private class CanStreaming
		{
			public string action = "358";
		}
		public static string GetCanStreamingJson()
		{
			var canStreamingJson = new CanStreaming();
			return JsonConvert.SerializeObject(canStreamingJson);
		}

		private class LiveBothStruct
		{
			public string action;
			public string lessonhistoryId;
		}
		public static string GetLiveBothStructJson(string id)
		{
			// LiveBothStruct has no defaults, so action "360" is set here together with the id.
			var liveBothStruct = new LiveBothStruct() { action = "360", lessonhistoryId = id };
			return JsonConvert.SerializeObject(liveBothStruct);
		}

		private class ChooseRecordStruct
		{
			public string action;
			public string studentIds;
		}
		public static string GetChooseRecordStructJson(string id)
		{
			// The single id string is placed in studentIds, and action "359" is set here.
			var chooseRecordStruct = new ChooseRecordStruct() { action = "359", studentIds = id };
			return JsonConvert.SerializeObject(chooseRecordStruct);
		}

		public static StartLinkInfo GetStartLinkInfo(List<string> urlList, LinkType type,List<string> studentName = null, double scale = 1)
		{
			// A null studentName becomes an empty list, so consumers receive an empty list rather
			// than null. Type holds the enum's integer value, and scale defaults to 1.
			return new StartLinkInfo()
			{
				UrlList = urlList,
				Type = (int)type,
				Scale = scale,
				StudentName = studentName ?? new List<string>()
			};
		}
		public class GeneralAction
		{
			public string action;
		}
		/// <summary>
		/// Returns the object without serializing it, for callers that embed it in a larger
		/// structure. getGeneralActionString gives the serialized form of the same shape.
		/// </summary>
		public static GeneralAction getGeneralActionStruct(string action)
		{
			GeneralAction generalAction = new GeneralAction() { action = action };
			return generalAction;
		}
		public static string getGeneralActionString(string action)
		{
			GeneralAction generalAction = new GeneralAction() { action = action };
			return JsonConvert.SerializeObject(generalAction);
		}
		private class PlayerStudentAction
		{
			public string action;
			public string studentIds;
		}
		public static string getPlayerStudentActionString(string action, string studentIds)
		{
			// studentIds is passed as one string and goes into the message unchanged.
			PlayerStudentAction studentAction = new PlayerStudentAction() { action = action, studentIds = studentIds };
			return JsonConvert.SerializeObject(studentAction);
		}

		/// <summary>
		/// name defaults to an empty string, so an omitted name is sent as "" rather than null.
		/// </summary>
		public static PlayerStruct GetPlayerStruct(string action, string id, string name = "")
		{
			var playerStruct = new PlayerStruct()
			{
				action = action,
				studentId = id,
				name = name
			};
			return playerStruct;
		}

        public static string GetLinkAssistantStrcutJson(string action, object obj)
        {
            // value is typed object, so Newtonsoft serializes obj by its runtime type: a string
            // becomes a JSON string, a list becomes an array, and a class becomes a nested object.
            var LinkStruct = new LinkAssistantStrcut()
            {
                action = action,
                value = obj
            };
            return JsonConvert.SerializeObject(LinkStruct);
        }

		private class CanSearch 
		{
			/// <summary>
			/// Serializes to {"action":"364"}; there are no other fields.
			/// </summary>
			public string action = "364";
		}
		public static string GetCanSearchJson()
		{
			var search = new CanSearch();
			return JsonConvert.SerializeObject(search);
		}
	}
}
