/*
 * Wraps JSON-over-HTTP calls: the public GET and POST methods route to one of two private
 * ApiHttpResponse overloads, which differ only in that one writes an Authorization header. Each
 * overload builds a query string from the name/value pairs that ObjectHelper.GetPropertyNameValue
 * returns for urlParamObj. For POST it serializes paramObj to JSON with Json.NET. It then sends
 * through HttpMethods and deserializes the response text into T. Exceptions raised inside the
 * request are handed to ExceptionHandler.HandleException and turned into default(T), so callers
 * receive a value rather than an exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Web;

namespace BraveRel.Comm
{
    public class WEBApiHelper
    {
        /// <summary>
        /// WEB服务API接口请求POST
        /// authorization：鉴权值
        /// apiUrl：请求url
        /// urlParamObj：URL的Get参数
        /// paramObj：Post对象参数
        /// headht：请求header
        /// </summary>
        public static T ServiceApiHttpPost<T>(string authorization, string apiUrl, object urlParamObj, object paramObj, Hashtable headht)
        {
            // Passes the authorization value on so that it is written into the Authorization
            // header; headht may be null.
            return ApiHttpResponse<T>(authorization, apiUrl, RequestMethod.POST, urlParamObj, paramObj, headht);
        }

        /// <summary>
        /// WEB服务API接口请求GET
        /// authorization：鉴权值
        /// apiUrl：请求url
        /// urlParamObj：URL的Get参数
        /// headht：请求header
        /// </summary>
        public static T ServiceApiHttpGet<T>(string authorization, string apiUrl, object urlParamObj, Hashtable headht)
        {
            // GET passes null as paramObj, so no JSON body is built and only the query string from
            // urlParamObj is sent.
            return ApiHttpResponse<T>(authorization, apiUrl, RequestMethod.GET, urlParamObj, null, headht);
        }


        /// <summary>
        /// WEB服务API接口请求POST
        /// apiUrl：请求url
        /// urlParamObj：URL的Get参数
        /// paramObj：Post对象参数
        /// headht：请求header
        /// </summary>
        public static T ServiceApiHttpPost<T>(string apiUrl, object urlParamObj, object paramObj, Hashtable headht)
        {
            // Uses the overload without authorization, so the headers in headht go out exactly as
            // given.
            return ApiHttpResponse<T>(apiUrl, RequestMethod.POST, urlParamObj, paramObj, headht);
        }

        /// <summary>
        /// WEB服务API接口请求GET
        /// apiUrl：请求url
        /// urlParamObj：URL的Get参数
        /// headht：请求header
        /// </summary>
        public static T ServiceApiHttpGet<T>(string apiUrl, object urlParamObj, Hashtable headht)
        {
            return ApiHttpResponse<T>(apiUrl, RequestMethod.GET, urlParamObj, null, headht);
        }



        /// <summary>
        /// 带鉴权的API请求返回
        /// authorization：鉴权值
        /// apiUrl：请求url
        /// urlParamObj：URL的Get参数
        /// paramObj：Post对象参数
        /// headht：请求header
        /// </summary>
        private static T ApiHttpResponse<T>(string authorization, string apiUrl, RequestMethod method, object urlParamObj, object paramObj, Hashtable headht)
        {
            // T needs a public parameterless constructor or must be a value type. This line runs
            // before the try, so a type without such a constructor throws straight to the caller.
            // The instance is always replaced later, either by the deserialized result or by
            // default(T).
            T resultObj = Activator.CreateInstance<T>();
            try
            {
                // A null table is replaced by a new one. A table the caller passed in is written
                // to directly, so it still holds the Authorization entry after the call.
                if (headht == null)
                {
                    headht = new Hashtable();
                }
                // An "Authorization" entry already in the caller's header table is replaced.
                headht["Authorization"] = authorization;
                string geturl = "";
                if (urlParamObj != null)
                {
                    try
                    {
                        // Any failure while reading or formatting the parameters is swallowed. The
                        // request still goes out with whatever query text was built so far, which
                        // may be none or only part of it.
                        Dictionary<string, object> pOList = ObjectHelper.GetPropertyNameValue<object>(urlParamObj);
                        // An object that yields no pairs adds no '?' at all, so apiUrl is used
                        // unchanged.
                        if (pOList != null && pOList.Count > 0)
                        {
                            geturl = "?";
                            foreach (var item in pOList)
                            {
                                // Values are URL-escaped, and a trailing '&' is left. For
                                // example, { a = 1, b = 2 } becomes "?a=1&b=2&".
                                geturl += string.Format("{0}={1}&", item.Key, Uri.EscapeDataString(Convert.ToString(item.Value)));
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                // The body is the JSON text of paramObj, or an empty string when it is null; only
                // the POST branch sends it.
                string paramStr = paramObj == null ? "" : JsonConvert.SerializeObject(paramObj);
                //发出请求
                string resultStr = "";
                // Only POST and GET are handled. For any other RequestMethod value no request is
                // made, and resultStr stays empty when it reaches deserialization.
                if (method == RequestMethod.POST)
                {
                    // The query text is appended as-is to apiUrl.
                    resultStr = HttpMethods.HttpPost(apiUrl + geturl, paramStr, headht);
                }
                else if (method == RequestMethod.GET)
                {
                    resultStr = HttpMethods.HttpGet(apiUrl + geturl, headht);
                }
                // A malformed or mismatched response body throws here and ends in the catch below.
                resultObj = JsonConvert.DeserializeObject<T>(resultStr);
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, and default(T) is returned, which is null for
                // reference types. A null result can therefore mean either a failed call or a JSON
                // null body.
                ExceptionHandler.HandleException(ex);
                resultObj = default(T);
            }
            return resultObj;
        }



        /// <summary>
        /// 不带鉴权的API请求返回
        /// apiUrl：请求url
        /// method：请求方式
        /// urlParamObj：URL的Get参数
        /// paramObj：Post对象参数
        /// headht：请求header
        /// </summary>
        private static T ApiHttpResponse<T>(string apiUrl, RequestMethod method, object urlParamObj, object paramObj, Hashtable headht)
        {
            // The same constructor requirement as in the authorized overload applies, since this
            // line is also outside the try.
            T resultObj = Activator.CreateInstance<T>();
            try
            {
                // No Authorization entry is added here; a table the caller supplied is passed on
                // unchanged.
                if (headht == null)
                {
                    headht = new Hashtable();
                }
                string geturl = "";
                if (urlParamObj != null)
                {
                    // Failures while reading or formatting the parameters are ignored here as
                    // well, so the query text may be empty or only partly built.
                    try
                    {
                        Dictionary<string, object> pOList = ObjectHelper.GetPropertyNameValue<object>(urlParamObj);
                        if (pOList != null && pOList.Count > 0)
                        {
                            geturl = "?";
                            foreach (var item in pOList)
                            {
                                // Same query building as the authorized overload. Values are
                                // escaped, and a trailing '&' remains.
                                geturl += string.Format("{0}={1}&", item.Key, Uri.EscapeDataString(Convert.ToString(item.Value)));
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                string paramStr = paramObj == null ? "" : JsonConvert.SerializeObject(paramObj);
                //发出请求
                string resultStr = "";
                // As above, only POST and GET lead to a request; any other method leaves resultStr
                // empty.
                if (method == RequestMethod.POST)
                {
                    resultStr = HttpMethods.HttpPost(apiUrl + geturl, paramStr, headht);
                }
                else if (method == RequestMethod.GET)
                {
                    resultStr = HttpMethods.HttpGet(apiUrl + geturl, headht);
                }
                resultObj = JsonConvert.DeserializeObject<T>(resultStr);
            }
            catch (Exception ex)
            {
                // The outcome is the same as in the authorized overload: the error is reported and
                // default(T) is returned.
                ExceptionHandler.HandleException(ex);
                resultObj = default(T);
            }
            return resultObj;
        }
    }
}
