/*
 * Static helpers over the ASP.NET request of the calling thread. Server, Request and Response are
 * read through Context, which is HttpContext.Current, and are null outside a request. Cookie
 * helpers read Request.Cookies and write by adding new HttpCookie objects to Response.Cookies,
 * with DateTime.MinValue meaning no expiry; removal overwrites a cookie with one that has already
 * expired. Query helpers pass one QueryString value to the matching Transform method, returning
 * the caller's default when it is missing and, for most types, when it is empty. The cookie and
 * query helpers need a current request.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BraveRel.Comm
{
    /// <summary>
    /// Web请求基类（Cookie、参数请求等操作）
    /// </summary>
    public class WebBase
    {

        /// <summary>
        /// 获取Server
        /// </summary>
        public static HttpServerUtility Server
        {
            // This is null when no HttpContext is current, as on threads that are not serving a
            // request; Request and Response follow the same rule.
            get
            {
                if (Context == null)
                {
                    return null;
                }

                return Context.Server;
            }
        }

        /// <summary>
        /// 获取Request对象
        /// </summary>
        public static HttpRequest Request
        {
            get
            {
                if (Context == null)
                {
                    return null;
                }

                return Context.Request;
            }
        }

        /// <summary>
        /// 获取Response对象
        /// </summary>
        public static HttpResponse Response
        {
            get
            {
                if (Context == null)
                {
                    return null;
                }

                return Context.Response;
            }
        }

        /// <summary>
        /// 获取HttpContext
        /// </summary>
        public static HttpContext Context
        {
            get
            {
                // HttpContext.Current refers to the request being handled on the calling thread,
                // which is why the request-based members here only work during a request.
                return HttpContext.Current;
            }
        }


        public static string GetCookie(string key)
        {
            // Request is used without a null check, so this must run inside a request. A missing
            // cookie yields an empty string rather than null.
            if (WebBase.Request.Cookies[key] != null)
            {
                return WebBase.Request.Cookies[key].Value;
            }
            return string.Empty;
        }

        public static List<string> GetCookie(string key, string[] childrenKey)
        {
            // Returns one value per child key, in the order given. A missing cookie or an empty
            // key array gives an empty list, and a key absent from the cookie adds null.
            HttpCookie cookie = WebBase.Request.Cookies[key];
            List<string> result = new List<string>();
            if (cookie != null && childrenKey.Length > 0)
            {
                for (int i = 0; i < childrenKey.Length; i++)
                {
                    result.Add(cookie[childrenKey[i]]);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据 childrenKey顺序设置Value
        /// </summary>
        public static bool SetCookie(string parentKey, string[] childrenKey, string[] childrenValue)
        {
            // DateTime.MinValue serves as the marker for no expiry, which leaves the cookie as a
            // session cookie.
            return SetCookie(parentKey, childrenKey, childrenValue, DateTime.MinValue);
        }

        /// <summary>
        /// 根据 childrenKey顺序设置Value
        /// </summary>
        public static bool SetCookie(string parentKey, string[] childrenKey, string[] childrenValue, DateTime time)
        {
            // Nothing is written unless the name is non-empty and both arrays are non-empty and of
            // equal length. For example, keys {"a","b"} with values {"1"} return false.
            if (!string.IsNullOrEmpty(parentKey) && childrenKey.Length > 0 && childrenValue.Length > 0 && childrenKey.Length == childrenValue.Length)
            {
                var cookieObj = new HttpCookie(parentKey);
                for (int i = 0; i < childrenKey.Length; i++)
                {
                    // Keys and values are paired by index, and a repeated child key keeps the
                    // later value.
                    cookieObj[childrenKey[i]] = childrenValue[i];
                }
                // Expires is set only for a real date; otherwise the browser drops the cookie when
                // its session ends.
                if (time != DateTime.MinValue)
                {
                    cookieObj.Expires = time;
                }
                // The cookie is added to the outgoing response, so this too needs a current
                // request.
                WebBase.Response.Cookies.Add(cookieObj);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置Cookie,直到关闭外部程序失效
        /// </summary>
        public static bool SetCookie(string key, string value)
        {
            // DateTime.MinValue means no Expires is set, so the browser keeps the cookie only for
            // its session.
            return SetCookie(key, value, DateTime.MinValue);
        }

        /// <summary>
        /// 设置Cookie
        /// </summary>
        public static bool SetCookie(string key, string value, DateTime time)
        {
            // An empty or null key writes nothing and returns false; a null value is accepted.
            if (!string.IsNullOrEmpty(key))
            {
                var cookieObj = new HttpCookie(key);
                cookieObj.Value = value;
                if (time != DateTime.MinValue)
                {
                    cookieObj.Expires = time;
                }
                WebBase.Response.Cookies.Add(cookieObj);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除cookie
        /// </summary>
        /// <param name="cookieName"></param>
        public static void RemoveCookie(string cookieName)
        {
            // Deletion works by overwriting the cookie with an empty value whose expiry is one day
            // before the server's local current time, so the browser discards it.
            WebBase.SetCookie(cookieName, "", DateTime.Now.AddDays(-1));
        }


        /// <summary>
        /// 获取bool类型Query参数
        /// </summary>
        public static bool GetQueryStringBoolean(string param, bool defaultValue)
        {
            // Only a missing parameter returns the default here. An empty value still goes to
            // Transform.TransBool, unlike the numeric and date helpers.
            if (WebBase.Request.QueryString[param] != null)
            {
                return Transform.TransBool(WebBase.Request.QueryString[param], defaultValue);
            }
            return defaultValue;
        }
        /// <summary>
        /// 获取DateTime类型Query参数
        /// </summary>
        public static DateTime GetQueryStringDateTime(string param, DateTime defaultValue)
        {
            // A parameter that is missing, or present but empty, returns defaultValue without
            // calling Transform; any other text is left to Transform.TransDateTime.
            if (WebBase.Request.QueryString[param] != null && WebBase.Request.QueryString[param].Length > 0)
            {
                return Transform.TransDateTime(WebBase.Request.QueryString[param], defaultValue);
            }
            return defaultValue;
        }
        /// <summary>
        /// 获取decimal类型Query参数
        /// </summary>
        public static decimal GetQueryStringDecimal(string param, decimal defaultValue)
        {
            // The same missing-or-empty rule as the DateTime helper applies, with
            // Transform.TransDecimal doing the conversion.
            if (WebBase.Request.QueryString[param] != null && WebBase.Request.QueryString[param].Length > 0)
            {
                return Transform.TransDecimal(WebBase.Request.QueryString[param], defaultValue);
            }
            return defaultValue;
        }
        /// <summary>
        ///获取double类型Query参数
        /// </summary>
        public static double GetQueryStringDouble(string param, double defaultValue)
        {
            if (WebBase.Request.QueryString[param] != null && WebBase.Request.QueryString[param].Length > 0)
            {
                return Transform.TransDouble(WebBase.Request.QueryString[param], defaultValue);
            }
            return defaultValue;
        }
        /// <summary>
        /// 获取int类型Query参数
        /// </summary>
        public static int GetQueryStringInt32(string param, int defaultValue)
        {
            // The same missing-or-empty rule applies, with Transform.TransInt32 doing the
            // conversion.
            if (WebBase.Request.QueryString[param] != null && WebBase.Request.QueryString[param].Length > 0)
            {
                return Transform.TransInt32(WebBase.Request.QueryString[param], defaultValue);
            }
            return defaultValue;
        }
        /// <summary>
        /// 获取long类型Query参数
        /// </summary>
        public static long GetQueryStringInt64(string param, long defaultValue)
        {
            if (WebBase.Request.QueryString[param] != null && WebBase.Request.QueryString[param].Length > 0)
            {
                return Transform.TransInt64(WebBase.Request.QueryString[param], defaultValue);
            }
            return defaultValue;
        }
        /// <summary>
        /// 获取string类型Query参数
        /// </summary>
        public static string GetQueryStringString(string param, string defaultValue)
        {
            // A parameter that is present with an empty value returns the empty string, not
            // defaultValue.
            return WebBase.Request.QueryString[param] != null ? WebBase.Request.QueryString[param] : defaultValue;
        }

        /// <summary>
        /// 获取Guid类型Query参数
        /// </summary>
        public static Guid GetQueryStringGuid(string param, Guid defaultValue)
        {
            // As with the bool helper, an empty value is still handed to Transform.TransGuid.
            if (WebBase.Request.QueryString[param] != null)
            {
                return Transform.TransGuid(WebBase.Request.QueryString[param], defaultValue);
            }
            return defaultValue;
        }
    }//end class
}
