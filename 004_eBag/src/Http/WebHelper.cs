/*
 * Exchanges log and user data with servers. It asks the local server to trigger a log upload keyed
 * by this machine's MAC address, downloads avatar images, and posts a zipped log as a hand-built
 * multipart/form-data body. UploadLog joins three byte blocks in order: the file part header, the
 * raw file bytes, and the text fields from GetParameter, which itself calls GetTeacherInfo and
 * GetMacAddress. All three blocks share one boundary string. The log file is deleted whether the
 * post succeeds or throws, and errors are logged and reported as false, null or a placeholder
 * string.
 */
using eBag.DataStruct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Text;
using System.Windows;
using eBag.Sockets;
using eBagShare;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Net.NetworkInformation;

namespace eBag.Http
{
    public class WebHelper
    {
        /// <summary>
        /// 发送上传日志消息到服务器
        /// </summary>
        public bool SendUploadLogMessageToServer()
        {
            try
            {
                using (var wclient = new TimeoutWebClient())
                {
                    // The MAC address goes into the query string as F_mac, so it is "unknow" or
                    // empty when GetMacAddress could not find one.
                    var url = string.Format(SeverUrlHelper.GetUploadLogSever(AppEn.Port)+"?{0}", "F_mac=" + GetMacAddress());

                    Stream strm = wclient.OpenRead(new Uri(url, UriKind.Absolute));
                    if (strm != null)
                    {
                        using (StreamReader objReader = new StreamReader(strm, System.Text.Encoding.UTF8))
                        {
                            var valuejson = objReader.ReadToEnd();
                            var message = JsonConvert.DeserializeAnonymousType(valuejson, new { responseMsg = string.Empty, responseNo = 0 });
                            // This endpoint reports success as responseNo 0, not the 10000 used by
                            // the teacher-info call.
                            if (message.responseNo == 0)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("send uploadMessage failed:" + ex);
                return false;
            }
        }

        /// <summary>
        /// 增加头像
        /// </summary>
        public Image DownloadHead(string url)
        {
            try
            {
                var request = WebRequest.Create(url);
                using (var response = request.GetResponse())
                {
                    // Image.FromStream needs its stream for as long as the image lives, so the
                    // body is copied into a MemoryStream that is left open and stays with the
                    // returned image.
                    var ms = new MemoryStream();
                    response.GetResponseStream().CopyTo(ms);
                    // CopyTo leaves the position at the end; without the rewind the decoder would
                    // see no data.
                    ms.Position = 0;
                    return Image.FromStream(ms);
                }
            }
            catch (Exception e)
            {
                CommonUtils.Log("add head picture failed", e);
                return null;
            }
        }

        /// <summary>
        /// 获得教师信息
        /// </summary>
        TeacherInfo GetTeacherInfo()
        {
            try
            {
                using (var wclient = new TimeoutWebClient())
                {
                    Stream strm = wclient.OpenRead(new Uri(SeverUrlHelper.GetTeacherInfoSever(AppEn.Port), UriKind.Absolute));
                    if (strm != null)
                    {
                        using (StreamReader objReader = new StreamReader(strm, System.Text.Encoding.UTF8))
                        {
                            var valuejson = objReader.ReadToEnd();
                            var info = JsonConvert.DeserializeObject<TeacherInfo>(valuejson);
                            if (info != null && info.F_responseNo == 10000)
                            {
                                return info;
                            }
                            else
                            {
                                return null;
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
        /// 获得mac地址
        /// </summary>
        /// <returns></returns>
        public string GetMacAddress()
        {
            try
            {
                string macAddress = "";
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                // Takes the first IP-enabled adapter in WMI enumeration order. If none is found
                // the result is "", while an exception gives "unknow".
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        macAddress = mo["MacAddress"].ToString();
                        break;
                    }
                }
                return macAddress;
            }
            catch (Exception ex)
            {
                AppEn.Log("get mac address failed " + ex);
                return "unknow";
            }
        }

        byte[] GetParameter(string logType, string boundary)
        {
            StringBuilder sb = new StringBuilder();
            string name = "";
            string F_teacher_id = "";
            // If teacher info cannot be fetched, the name and id fields are still sent, but empty.
            var teacherInfo = GetTeacherInfo();
            if (teacherInfo != null)
            {
                name = teacherInfo.F_teacher_name;
                F_teacher_id = teacherInfo.F_teacher_id;
            }
            //上传日志类型，客户端版本

            sb.Append("\r\n");
            sb.Append("--");
            sb.Append(boundary);
            sb.Append("\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_user_name\"");
            sb.Append("\r\n\r\n");
            sb.Append(name);
            sb.Append("\r\n");

            // Each field is one part: a delimiter line of "--" plus the boundary, a
            // Content-Disposition naming the field, a blank line, then the value.
            sb.Append("--" + boundary + "\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_user_id\"");
            sb.Append("\r\n\r\n");
            sb.Append(F_teacher_id);
            sb.Append("\r\n");

            sb.Append("--" + boundary + "\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_mac\"");
            sb.Append("\r\n\r\n");
            sb.Append(GetMacAddress());
            sb.Append("\r\n");

            sb.Append("--" + boundary + "\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_program_name\"");
            sb.Append("\r\n\r\n");
            sb.Append("bravadexEbag_PC");
            sb.Append("\r\n");

            sb.Append("--" + boundary + "\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_program_version\"");
            sb.Append("\r\n\r\n");
            sb.Append(AppEn.Version);
            sb.Append("\r\n");

            sb.Append("--" + boundary + "\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_log_type\"");
            sb.Append("\r\n\r\n");
            sb.Append(logType);
            sb.Append("\r\n");

            sb.Append("--" + boundary + "\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_env\"");
            sb.Append("\r\n\r\n");
            // F_env and F_client_type are sent as fixed values.
            sb.Append("2");
            sb.Append("\r\n");

            sb.Append("--" + boundary + "\r\n");
            sb.Append("Content-Disposition: form-data; name=\"F_client_type\"");
            sb.Append("\r\n\r\n");
            sb.Append("2");
            sb.Append("\r\n");

            sb.Append("--" + boundary + "\r\n");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        //上传日志
        public bool UploadLog(string file, string logType)
        {
            var uploadUrl = "http://logs.example:7170/v1/clientLog/upload";

            // Making the boundary from the current tick count in hex gives a different boundary on
            // each call, which lowers the chance that it also appears inside the zipped file.
            string boundary = "-----------------------------" + DateTime.Now.Ticks.ToString("x");
            try
            {
                using (var wclient = new TimeoutWebClient())
                {
                    wclient.Credentials = CredentialCache.DefaultCredentials;

                    StringBuilder sb = new StringBuilder();
                    sb.Append("--");
                    sb.Append(boundary);
                    sb.Append("\r\n");
                    // The file is always sent under the field name clientLog and the filename
                    // clientLog.zip, whatever the local file is called.
                    sb.Append("Content-Disposition: form-data; name=\"clientLog\"; filename=\"clientLog.zip\"");
                    sb.Append("\r\n");
                    sb.Append("Content-Type:\"application/octet-stream\" ");
                    sb.Append("\r\n\r\n");
                    //以上是输入文件表单的http请求头文件


                    byte[] bosHeadInfo = Encoding.UTF8.GetBytes(sb.ToString());
                    byte[] jsonPath = GetParameter(logType, boundary);

                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
                    // Convert.ToInt32 throws for files of 2 GB or more, and that exception ends in
                    // the catch, which returns false after deleting the file.
                    int bytefilelong = Convert.ToInt32(fs.Length);
                    Byte[] pByte = new Byte[bytefilelong];
                    BinaryReader br = new BinaryReader(fs);
                    for (int i = 0; i < bytefilelong; i++)
                    {
                        br.Read(pByte, 0, bytefilelong);

                    }
                    fs.Close();
                    //构造一个byte数组把这3部分连接在一起，称data
                    byte[] data = new byte[bosHeadInfo.Length + pByte.Length + jsonPath.Length];

                    bosHeadInfo.CopyTo(data, 0);
                    pByte.CopyTo(data, bosHeadInfo.Length);
                    jsonPath.CopyTo(data, bosHeadInfo.Length + pByte.Length);


                    // The header names the boundary without the "--" prefix that each delimiter
                    // line carries inside the body.
                    wclient.Headers.Add("Content-Type", "multipart/form-data; boundary=" + boundary);

                    var recvByte = wclient.UploadData(new Uri(uploadUrl), "POST", data);

                    var message = JsonConvert.DeserializeAnonymousType(Encoding.UTF8.GetString(recvByte), new { responseMsg = string.Empty, responseNo = 0 });

                    // Deletes the zip before the response is checked, so a rejected upload also
                    // loses the file.
                    DeletZipFile(file);
                    if (message != null)
                    {
                        return message.responseNo == 0;
                    }
                    else
                    {
                        // A body that deserializes to null is counted as success.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("上传日志失败：" + ex);
                DeletZipFile(file);
                return false;
            }
        }

        /// <summary>
        /// Deletion errors are only logged, so a locked file does not change the upload result.
        /// </summary>
        private static void DeletZipFile(string file)
        {
            try
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                AppEn.Log("delete compress file failed: " + ex);
            }
        }
    }
}
