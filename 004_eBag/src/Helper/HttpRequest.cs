/*
 * Fetches classroom data over HTTP: it checks whether a URL answers, resolves live-stream and RTC
 * details for a lesson, and reads teacher and lesson-history info from a local server whose
 * address depends on AppEn.Port. The HttpWebRequest-based methods send a GET with a 3 to 5 second
 * timeout and no proxy, then decode a JSON body in which F_responseNo equal to 10000 marks
 * success. Failures are logged and turned into false, empty strings or null instead of exceptions,
 * so callers must test the return value. GetShareLiveAddr chains two calls: it first obtains the
 * lesson-history id and only then queries the share endpoint with it.
 */
using eBag.DataStruct;
using System;
using System.IO;
using System.Management;
using System.Net;
using System.Text;
using System.Windows;
using eBag.Sockets;
using Newtonsoft.Json;
using System.Linq;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using eBagShare;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;//引用远程处理相关的命名空间
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.InteropServices;//用于调用Win API函数
using System.Runtime.Serialization.Formatters;
using eBagShare.CefBrowser;

namespace eBag.Helper
{
    public class HttpRequest
    {
        /// <summary>
        /// Returns true only when the server answers 200 within 3 seconds. Error statuses make
        /// GetResponse throw, and the catch turns that into false, so no exception reaches the
        /// caller.
        /// </summary>
        public static bool HttpResponse(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 3000;
                // A null proxy skips proxy discovery, so the short timeout covers the request
                // itself.
                request.Proxy = null;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                CommonUtils.Log("reponse failed", e);
                return false;
            }
            // Reached by a non-200 success status such as 204, which does not throw.
            return false;
        }
        public static string GetLiveAddr(string F_lessonhistory_id)
        {
            string LiveAddr = "";
            StringBuilder param = new StringBuilder();
            // Builds a URL of the form LiveUrl?F_lessonhistory_id=42 for an id of "42", with the
            // id inserted as given.
            param.Append(Configuration.LiveUrl);
            param.Append("?");
            param.AppendFormat("{0}={1}", "F_lessonhistory_id", F_lessonhistory_id);
            AppEn.Log("TimeoutWebClient url =" + param.ToString());
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(param.ToString());
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                request.Timeout = 3000;
                request.ReadWriteTimeout = 3000;
                request.Proxy = null;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppEn.Log("StatusCode =" + response.StatusCode.ToString());
                    return "";
                }
                var stream = response.GetResponseStream();
                using (StreamReader objReader = new StreamReader(stream, System.Text.Encoding.UTF8))
                {
                    var valuejson = objReader.ReadToEnd();
                    // The anonymous template fixes the expected fields and their types; fields not
                    // in it are ignored.
                    var message = JsonConvert.DeserializeAnonymousType(valuejson, new { F_responseNo = 0, F_logMsg = string.Empty, F_addr = string.Empty });
                    // An address counts only if the code is 10000 and F_addr is non-empty;
                    // otherwise LiveAddr keeps its initial "", which is also the result after any
                    // exception.
                    if (message.F_responseNo == 10000 && !string.IsNullOrEmpty(message.F_addr))
                    {
                        LiveAddr = message.F_addr;
                    }
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
            return LiveAddr;
        }
        public static TeacherInfo GetTeacherInfo()
        {
            try
            {
                using (var wclient = new Http.TimeoutWebClient())
                {
                    // The endpoint address comes from SeverUrlHelper and changes with AppEn.Port,
                    // so the port must be set before this call.
                    Stream strm = wclient.OpenRead(new Uri(SeverUrlHelper.GetTeacherInfoSever(AppEn.Port), UriKind.Absolute));
                    if (strm != null)
                    {
                        using (StreamReader objReader = new StreamReader(strm, System.Text.Encoding.UTF8))
                        {
                            var valuejson = objReader.ReadToEnd();
                            var info = JsonConvert.DeserializeObject<TeacherInfo>(valuejson);
                            // A body that deserializes to null, or any code other than 10000,
                            // gives null, the same as a network failure.
                            if (info != null && info.F_responseNo == 10000)
                            {
                                return info;
                            }
                        }
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("get teacher info failed:" + ex);
                return null;
            }
        }
        /// <summary>
        /// Queries RtcUrl with both ids, e.g. RtcUrl?F_teacher_id=7&amp;F_lessonhistory_id=42, and
        /// returns the F_auth value undecoded, typed as object.
        /// </summary>
        public static object GetRtcAddr(string F_teacher_id,string F_lessonhistory_id)
        {
            StringBuilder param = new StringBuilder();
            param.Append(Configuration.RtcUrl);
            param.Append("?");
            param.AppendFormat("{0}={1}", "F_teacher_id", F_teacher_id);
            param.Append("&");
            param.AppendFormat("{0}={1}", "F_lessonhistory_id", F_lessonhistory_id);
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(param.ToString());
                request.Method = "GET";
                request.ContentType = "text/html;charset=UTF-8";
                request.Timeout = 3000;
                request.ReadWriteTimeout = 3000;
                request.Proxy = null;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppEn.Log("StatusCode =" + response.StatusCode.ToString());
                    return null;
                }
                var stream = response.GetResponseStream();
                using (StreamReader objReader = new StreamReader(stream, System.Text.Encoding.UTF8))
                {
                    var valuejson = objReader.ReadToEnd();
                    // The whole body is already in valuejson, so closing the stream here loses
                    // nothing.
                    stream.Close();
                    var WebMsg = JsonConvert.DeserializeAnonymousType(valuejson, new { F_responseNo = 0, F_logMsg = string.Empty, F_auth = new object() });
                    if (WebMsg.F_responseNo == 10000)
                    {
                        // Because F_auth is declared as object in the template, Json.NET hands
                        // back its raw JSON form, such as a JObject for a JSON object, which the
                        // caller must interpret.
                        return WebMsg.F_auth;
                    }
                }
            }
            catch (Exception ex)
            {
                AppEn.Log(ex);
            }
            return null;
        }

        //获取课堂ID号
        public static string GetLessonhistoryid()
        {
            // Starts as null, so callers get null, not "", when the id cannot be read.
            string Lessonhistoryid = null;
            try
            {

                using (var wclient = new Http.TimeoutWebClient())
                {
                    Stream strm = wclient.OpenRead(new Uri(SeverUrlHelper.GetLessonhistoryid(AppEn.Port), UriKind.Absolute));
                    if (strm != null)
                    {
                        using (StreamReader objReader = new StreamReader(strm, System.Text.Encoding.UTF8))
                        {
                            var valuejson = objReader.ReadToEnd();
                            var info = JsonConvert.DeserializeAnonymousType(valuejson, new { F_responseNo = 0, F_logMsg = string.Empty, F_lessonhistory_id = string.Empty });
                            // The id is kept only when the code is 10000 and the id is non-empty.
                            if (info.F_responseNo == 10000 && !string.IsNullOrEmpty(info.F_lessonhistory_id))
                            {
                                Lessonhistoryid = info.F_lessonhistory_id;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("local ip info get failed:" + ex);
            }
            return Lessonhistoryid;
        }

        //获取直播流
        public static string GetShareLiveAddr()
        {
            // The share address depends on the lesson-history id, so a missing or blank id ends
            // the method with "" and no second request is sent.
            var Lessonhistoryid = GetLessonhistoryid();
            if (!string.IsNullOrWhiteSpace(Lessonhistoryid))
            {
                StringBuilder param = new StringBuilder();
                param.Append(Configuration.LiveShareUrl);
                param.Append("?");
                param.AppendFormat("{0}={1}", "F_lessonhistory_id", Lessonhistoryid);
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(param.ToString());
                    request.Method = "GET";
                    request.ContentType = "text/html;charset=UTF-8";
                    // A longer 5 second limit than the other calls in this class.
                    request.Timeout = 5000;
                    request.ReadWriteTimeout = 5000;
                    request.Proxy = null;
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        AppEn.Log("StatusCode =" + response.StatusCode.ToString());
                        return "";
                    }
                    var stream = response.GetResponseStream();
                    using (StreamReader objReader = new StreamReader(stream, System.Text.Encoding.UTF8))
                    {
                        var valuejson = objReader.ReadToEnd();
                        stream.Close();
                        var message = JsonConvert.DeserializeAnonymousType(valuejson, new { F_responseNo = 0, F_logMsg = string.Empty, F_addr = string.Empty });
                        // Unlike GetLiveAddr, F_addr is not checked for emptiness, so an empty
                        // address can come back with a 10000 code.
                        if (message.F_responseNo == 10000)
                        {
                            return message.F_addr;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppEn.Log(ex);
                }
            }
            return "";
        }



    }

    /// <summary>
    /// Plain data pair of a subject id and its name.
    /// </summary>
    public class SubjectItemInfo
    {
        public int F_subject_id;

        public string F_subject_name;
    }
}
