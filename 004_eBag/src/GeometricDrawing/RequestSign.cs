using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace eBag.GeometricDrawing
{
    /// <summary>
    /// Addresses and signed GET parameters of the material service (subjects, catalogues, pages of
    /// materials). The sign is the MD5, in lower-case hex, of the parameters sorted by name and
    /// written as name=value joined by '&amp;', so the order they were added in does not matter.
    /// </summary>
    public static class RequestSign
    {
        public static string SubjectItemUrl = @"https://material-api.ebag.example/v1/subjects";
        public static string AllCatalogsUrl = @"https://material-api.ebag.example/v1/catalogs";
        public static string pageMaterialUrl = @"https://material-api.ebag.example/v1/materials";

        public static string ReqSign(Dictionary<string, string> param)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(join(param, false)));
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// The query string: the parameters, URL-escaped, in the same order, then F_sign.
        /// </summary>
        public static string getParamStr(Dictionary<string, string> param, string sign)
        {
            return join(param, true) + "&F_sign=" + sign;
        }

        private static string join(Dictionary<string, string> param, bool escape)
        {
            return string.Join("&", param.OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + (escape ? Uri.EscapeDataString(p.Value) : p.Value)));
        }
    }
}
