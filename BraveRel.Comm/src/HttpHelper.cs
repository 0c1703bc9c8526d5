/*
 * Sends HTTP requests through a single Request method and returns the reply body as text for both
 * success and error statuses. Get and ApiGet send no body. ApiPost always sends one, using an
 * empty string when json is null, so that request carries Content-Length 0 rather than no body.
 */
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

namespace BraveRel.Comm
{
    /// <summary>
    /// Http请求帮助类：返回响应正文（UTF-8）；服务器回错误状态时也返回其正文，连不上时抛出WebException
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// GET请求
        /// </summary>
        public static string Get(string url)
        {
            return Request(url, "GET", null, null, null);
        }

        /// <summary>
        /// GET请求，headers：请求header（可为null）
        /// </summary>
        public static string ApiGet(string url, Hashtable headers)
        {
            return Request(url, "GET", null, null, headers);
        }

        /// <summary>
        /// POST Json请求，headers：请求header（可为null）
        /// </summary>
        public static string ApiPost(string url, string json, Hashtable headers)
        {
            return Request(url, "POST", json ?? "", "application/json", headers);
        }

        internal static string Request(string url, string method, string body, string contentType, Hashtable headers)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            if (headers != null)
            {
                foreach (DictionaryEntry item in headers)
                {
                    // Each header entry overwrites any earlier value with the same name; a null
                    // value is sent as an empty string.
                    request.Headers[item.Key.ToString()] = item.Value == null ? "" : item.Value.ToString();
                }
            }
            // A null body means no content is written, which the GET helpers rely on.
            if (body != null)
            {
                byte[] bs = Encoding.UTF8.GetBytes(body);
                request.ContentType = contentType;
                request.ContentLength = bs.Length;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }
            }
            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    return ReadBody(response);
                }
            }
            catch (WebException ex)
            {
                // No response means the server was not reached (DNS failure, refusal or timeout),
                // so the WebException is rethrown. Otherwise the error response, such as a 404
                // page, is read and returned like a success.
                if (ex.Response == null)
                {
                    throw;
                }
                using (WebResponse response = ex.Response)
                {
                    return ReadBody(response);
                }
            }
        }

        private static string ReadBody(WebResponse response)
        {
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
