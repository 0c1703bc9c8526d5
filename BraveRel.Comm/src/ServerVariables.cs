/*
 * Works out the client's IPv4 address for the current request, preferring the X-Forwarded-For
 * header and falling back to the connection's remote address.
 */
using System;

namespace BraveRel.Comm
{
    /// <summary>
    /// 服务器变量类
    /// </summary>
    public class ServerVariables
    {
        /// <summary>
        /// 真实IP地址
        /// </summary>
        public static string TrueIP
        {
            get
            {
                string ip = string.Empty;
                // Without a current request the result is an empty string.
                if (WebBase.Request == null)
                    return string.Empty;
                if (WebBase.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ip = WebBase.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] == null ? string.Empty : WebBase.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                }
                else
                {
                    ip = WebBase.Request.ServerVariables["REMOTE_ADDR"] == null ? string.Empty : WebBase.Request.ServerVariables["REMOTE_ADDR"];
                }
                // X-Forwarded-For can list several hops separated by commas, and only the first is
                // kept: "a.b.c.d, e.f.g.h" becomes "a.b.c.d".
                if (ip.IndexOf(",") > -1)
                {
                    ip = ip.Substring(0, ip.IndexOf(","));
                }
                // Anything not made of four dot-separated parts, including IPv6 forms such as
                // "::1", becomes an empty string. The parts themselves are not checked to be
                // numbers.
                if (ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries).Length != 4)
                { ip = string.Empty; }
                return ip;
            }
        }

    }
}
