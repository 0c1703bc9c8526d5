/*
 * Sends HTTP requests and shapes their bodies. HttpRequest and HttpRequestSync wrap any payload in
 * a JSON envelope through GetHttpRequestParam. They write it as UTF-8 for every method except GET
 * and return the response text. A WebException becomes a JSON string literal holding either the
 * error message or the error response body. HttpClientGet performs a blocking GET, and
 * JsonUrlEncode flattens a JSON object into form pairs with bracketed keys through the recursive
 * GetFormDataContent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Aliyun.OSS;
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TencentCloud.Common;
using BraveRel.Model;
using ThoughtWorks.QRCode.Codec;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json.Converters;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using WebSocket4Net;

namespace BraveRel.Comm
{
    public static class HTTPExtensions
    {
        const string Uri = "http://api.worldbank.org/countries?format=json";

        /// <summary>
        /// 发送http请求数据
        /// </summary>
        /// <param name="jsonData">jsonData字符串或者jsonData对象</param>
        /// <param name="url">请求地址</param>
        /// <param name="method">请求方式 GET POST</param>
        /// <param name="contentType">返回格式 application/x-www-form-urlencoded application/json</param>
        /// <returns></returns>
        public static string HttpRequest(this object jsonData, string url, string token = "", string method = "POST", string contentType = "application/json")
        {
            //对发送的数据的处理
            byte[] bs = Encoding.UTF8.GetBytes(GetHttpRequestParam(jsonData, token));

            // The envelope is built even for GET but is written only for other methods, so a GET
            // sends no body.
            try
            {
                //创建WebRequest请求
                HttpWebRequest request = System.Net.WebRequest.Create(url) as HttpWebRequest;

                //执行指定的请求方式
                request.Method = method;
                //设置数据格式
                request.ContentType = contentType;
                // The comparison ignores case, so "get" also skips the body. ContentLength must be
                // set before GetRequestStream is opened.
                if (!string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase))
                {
                    //获取发送数据的长度
                    request.ContentLength = bs.Length;
                    //获取输出流
                    System.IO.Stream reqStream = request.GetRequestStream();
                    //发送数据
                    reqStream.Write(bs, 0, bs.Length);
                    //关闭流
                    reqStream.Close();
                }
                //获取响应
                var response = (request.GetResponse() as HttpWebResponse).GetResponseStream();
                //获取响应的流
                StreamReader sr = new StreamReader(response, Encoding.UTF8);
                //转化为字符 串
                string result = sr.ReadToEnd();
                return result;
            }
            catch (WebException ex)
            {
                //此异常是发生在执行请求时候的异常
                if (ex.Response == null)
                    return JsonConvert.SerializeObject(ex.Message);
                // The error body is serialized as a JSON string, so an error body {"a":1} comes
                // back as "{\"a\":1}", quoted and escaped. Exceptions other than WebException are
                // not caught.
                return JsonConvert.SerializeObject(new StreamReader(((HttpWebResponse)ex.Response).GetResponseStream(), Encoding.UTF8).ReadToEnd());
            }
        }

        /// <summary>
        /// 发送http任务请求JSON数据
        /// </summary>
        /// <param name="jsonData">jsonData字符串或者jsonData对象</param>
        /// <param name="url">请求地址</param>
        /// <param name="method">请求方式 GET POST</param>
        /// <param name="contentType">返回格式 application/x-www-form-urlencoded application/json</param>
        /// <returns></returns>
        public static async Task<string> HttpRequestSync(this string jsonData, string url, string token, string method = "POST", string contentType = "application/json")
        {
            //对发送的数据的处理
            byte[] bs = Encoding.UTF8.GetBytes(GetHttpRequestParam(jsonData, token));

            // Only the final read is awaited. Creating the request, writing the body and
            // GetResponse all block the calling thread.
            try
            {
                //创建WebRequest请求
                HttpWebRequest request = System.Net.WebRequest.Create(url) as HttpWebRequest;

                //执行指定的请求方式
                request.Method = method;
                //设置数据格式
                request.ContentType = contentType;
                if (!string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase))
                {
                    //获取发送数据的长度
                    request.ContentLength = bs.Length;
                    //获取输出流
                    System.IO.Stream reqStream = request.GetRequestStream();
                    //发送数据
                    reqStream.Write(bs, 0, bs.Length);
                    //关闭流
                    reqStream.Close();
                }
                //获取响应
                var response = (request.GetResponse() as HttpWebResponse).GetResponseStream();
                //获取响应的流
                StreamReader sr = new StreamReader(response, Encoding.UTF8);
                //转化为字符 串
                string result = await sr.ReadToEndAsync();
                return result;
            }
            catch (WebException ex)
            {
                //此异常是发生在执行请求时候的异常
                if (ex.Response == null)
                    return JsonConvert.SerializeObject(ex.Message);
                // The error body here is read synchronously, the same way as in HttpRequest.
                return JsonConvert.SerializeObject(new StreamReader(((HttpWebResponse)ex.Response).GetResponseStream(), Encoding.UTF8).ReadToEnd());
            }
        }

        /// <summary>
        /// HttpClient的Get 请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string HttpClientGet(string url, string ContentType = "application/json")
        {
            HttpClient client = new HttpClient();
            // The parameter named ContentType sets the Accept header, the media type asked for in
            // the reply, not the request's own content type.
            client.DefaultRequestHeaders.Accept.Clear();
            //定义请求头
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(ContentType));

            // Result blocks the calling thread until the response headers arrive.
            HttpResponseMessage result = client.GetAsync(url).Result;
            // Any non-success status returns an empty string, the same as an empty success body,
            // so the two cases look alike to the caller.
            if (result.IsSuccessStatusCode)
            {
                var task = result.Content.ReadAsStringAsync();
                if (task != null)
                    return task.Result;
            }
            return "";
        }
        /// <summary>
        ///安卓客户端-组装Http请求数据
        /// </summary>
        /// <param name="jsonData"></param>
        /// <param name="Token"></param>
        /// <returns></returns>
        public static string GetHttpRequestParam(object jsonData, string Token)
        {
            // A string payload is embedded as a JSON string value, not as a nested object. For
            // example, data "{\"a\":1}" is sent as "data":"{\"a\":1}".
            return JsonConvert.SerializeObject(new Hashtable()
            {
                { "token", Token },
                { "loginMark", "app" },
                { "data",jsonData},
                });
        }
        /// <summary>
        /// json转UrlEncode拼接，
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string JsonUrlEncode(string json)
        {
            // The input must be a JSON object. Keys are written as given, and only values are
            // URL-encoded.
            Dictionary<string, object> ret = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            StringBuilder content = new StringBuilder();
            foreach (KeyValuePair<string, object> item in ret)
            {
                content.Append(GetFormDataContent(item, ""));
            }
            // Every pair ends with '&', and the last one is trimmed. For example,
            // {"a":1,"b":{"c":"x y"}} becomes a=1&b[c]=x+y.
            return content.ToString().TrimEnd('&');
        }
        private static string GetFormDataContent(KeyValuePair<string, object> item, string preStr)
        {
            StringBuilder content = new StringBuilder();
            // Newtonsoft leaves nested values as JObject or JArray and primitives as plain .NET
            // values, which is why the branches test the runtime type name. Null or empty values
            // are written as key=.
            if (string.IsNullOrEmpty(item.Value?.ToString()))
            {
                content.AppendFormat("{0}={1}", string.IsNullOrEmpty(preStr) ? item.Key : preStr + "[" + item.Key + "]", HttpUtility.UrlEncode(item.Value == null ? "" : item.Value.ToString()));
                content.Append("&");
            }
            else if (item.Value.GetType().Name.Equals("JArray"))
            {
                // Each array element is re-serialized and read back as a dictionary, so elements
                // must be objects. For example, {"l":[{"x":1}]} gives l[0][x]=1.
                List<object> jarray = JsonConvert.DeserializeObject<List<object>>(item.Value.ToString());
                for (var arrayIndex = 0; arrayIndex < jarray.Count; arrayIndex++)
                {
                    foreach (KeyValuePair<string, object> item1 in JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(jarray[arrayIndex])))
                    {
                        content.Append(GetFormDataContent(item1, string.IsNullOrEmpty(preStr) ? item.Key + "[" + arrayIndex + "]" : preStr + "[" + item.Key + "][" + arrayIndex + "]"));
                    }
                }
            }
            else if (item.Value.GetType().Name.Equals("JObject"))
            {
                // Nested objects extend the prefix, so {"b":{"c":{"d":2}}} gives b[c][d]=2.
                foreach (KeyValuePair<string, object> item1 in JsonConvert.DeserializeObject<Dictionary<string, object>>(item.Value.ToString()))
                {
                    content.Append(GetFormDataContent(item1, string.IsNullOrEmpty(preStr) ? item.Key : preStr + "[" + item.Key + "]"));
                }
            }
            else
            {
                // Other values use ToString, so a JSON true is sent as True.
                content.AppendFormat("{0}={1}", string.IsNullOrEmpty(preStr) ? item.Key : preStr + "[" + item.Key + "]", HttpUtility.UrlEncode(item.Value == null ? "" : item.Value.ToString()));
                content.Append("&");
            }
            return content.ToString();
        }
    }
}
