/*
 * Sends a single HTTP request and returns the reply body read as UTF-8.
 */
using System.IO;
using System.Net;
using System.Text;

namespace BraveRel.Comm
{
    public static class CommonMethod
    {
        /// <summary>
        /// 有 data 时以 POST 发送（application/json, UTF-8），否则 GET；返回应答正文
        /// </summary>
        public static string WebRequestPostOrGet(string url, string data)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Null or empty data means a GET with no body; anything else is POSTed as JSON with an
            // explicit Content-Length.
            if (!string.IsNullOrEmpty(data))
            {
                byte[] body = Encoding.UTF8.GetBytes(data);
                request.Method = "POST";
                request.ContentType = "application/json;charset=UTF-8";
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            else
            {
                request.Method = "GET";
            }
            // Unlike HttpHelper, nothing is caught here: a non-success status or a connection
            // failure surfaces as a WebException from GetResponse.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
