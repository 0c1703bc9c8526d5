using System.Collections;

namespace BraveRel.Comm
{
    /// <summary>
    /// WEBApiHelper 用的Http请求（与 HttpHelper 相同的请求方式）
    /// </summary>
    public class HttpMethods
    {
        /// <summary>
        /// POST Json请求，headht：请求header
        /// </summary>
        public static string HttpPost(string url, string param, Hashtable headht)
        {
            return HttpHelper.Request(url, "POST", param ?? "", "application/json", headht);
        }

        /// <summary>
        /// GET请求，headht：请求header
        /// </summary>
        public static string HttpGet(string url, Hashtable headht)
        {
            return HttpHelper.Request(url, "GET", null, null, headht);
        }
    }
}
