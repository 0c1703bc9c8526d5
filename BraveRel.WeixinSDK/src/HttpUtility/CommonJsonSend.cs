/*
 * Posts or gets JSON from the WeChat API over HTTP and returns the response as text or a typed
 * object. Both Send<T> overloads and WebRequestPostOrGet go through Request, which picks GET when
 * the body is null and POST otherwise. Send<T> serializes data only for POST and deserializes the
 * reply into T.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace BraveRel.WeixinSDK.HttpUtility
{
    /// <summary>
    /// 向微信接口提交JSON数据，并读取返回的JSON
    /// </summary>
    public class CommonJsonSend
    {
        /// <summary>
        /// 提交数据并把返回的JSON转为T；GET时data不提交
        /// </summary>
        public static T Send<T>(string url, object data, CommonJsonSendType sendType, int timeOut)
        {
            // For GET, data is ignored and postData stays null, which is what makes Request issue
            // a GET.
            string postData = sendType == CommonJsonSendType.POST ? new JavaScriptSerializer().Serialize(data) : null;
            string result = Request(url, postData, timeOut);
            return new JavaScriptSerializer().Deserialize<T>(result);
        }

        /// <summary>
        /// 同上，url中没有access_token时补上accessToken
        /// </summary>
        public static T Send<T>(string accessToken, string url, object data, CommonJsonSendType sendType, int timeOut)
        {
            if (!url.Contains("access_token="))
            {
                // For example, ".../get_list" becomes ".../get_list?access_token=T" and
                // ".../x?a=1" becomes ".../x?a=1&access_token=T".
                url += (url.Contains("?") ? "&" : "?") + "access_token=" + accessToken;
            }
            return Send<T>(url, data, sendType, timeOut);
        }

        /// <summary>
        /// data不为空时POST，否则GET；返回接口的原文
        /// </summary>
        public static string WebRequestPostOrGet(string url, string data)
        {
            // An empty string is turned into null so it sends a GET rather than a POST with an
            // empty body.
            return Request(url, string.IsNullOrEmpty(data) ? null : data, 10000);
        }

        private static string Request(string url, string postData, int timeOut)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Timeout is in milliseconds, so 10000 means ten seconds.
            request.Timeout = timeOut;
            if (postData == null)
            {
                request.Method = "GET";
            }
            else
            {
                byte[] bytes = Encoding.UTF8.GetBytes(postData);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                // ContentLength is the UTF-8 byte count, not the string length, since Chinese text
                // takes several bytes per character.
                request.ContentLength = bytes.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                }
            }
            // The response body is decoded as UTF-8 whatever charset the server reports.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
