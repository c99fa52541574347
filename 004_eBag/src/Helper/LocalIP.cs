/*
 * Asks a local HTTP service for this machine's IP address and returns it. The URL comes from
 * SeverUrlHelper for AppEn.Port, and the JSON reply is read into an anonymous shape. The address
 * is returned only when the reply reports success; otherwise, or on any error, the result is null.
 */
using eBag.Http;
using eBag.Sockets;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace eBag.Helper
{
    public class LocalIP
    {
        /// <summary>
        /// 返回本机IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIpInfo()
        {
            String retString = null;
            try
            {
                using (TimeoutWebClient vWebClient = new TimeoutWebClient())
                {
                    Stream vStream = vWebClient.OpenRead(new Uri(SeverUrlHelper.GetLocalIpInfoServer(AppEn.Port), UriKind.Absolute));
                    if (vStream != null)
                    {
                        using (StreamReader vReader = new StreamReader(vStream, Encoding.UTF8))
                        {
                            // The anonymous object serves only as a type template for
                            // DeserializeAnonymousType. A reply without F_responseNo leaves it 0,
                            // so the check below fails and null is returned.
                            var result = new { F_responseNo = 0, F_status = string.Empty, F_local_ip = string.Empty };
                            result = JsonConvert.DeserializeAnonymousType(vReader.ReadToEnd(), result);
                            // The address is accepted only when F_responseNo is 10000 and
                            // F_local_ip is non-empty; any other reply returns null.
                            if (result.F_responseNo == 10000 && !String.IsNullOrEmpty(result.F_local_ip))
                            {
                                retString = result.F_local_ip;
                            }
                        }
                    }
                }
            }
            catch (Exception vEx)
            {
                // Network, timeout and JSON errors are logged and turn into a null result.
                AppEn.Log("local ip info get failed:" + vEx);

            }
            return retString;
        }
    }
}
