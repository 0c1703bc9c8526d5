/*
 * Calls the receipt cloud-printing service to build the OAuth authorize URL, exchange or refresh
 * tokens, print text and read printer status. Every call except GetAuthorizeUrl goes through Post,
 * which signs the form with client id, timestamp and secret, posts it and parses the JSON into
 * YilianyunBaseOutputModel. Post never throws or returns null; failures become a model with Error
 * "-1" and a Chinese description, so callers test IsSuccess. Settings are read anew from
 * YilianyunConfig on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using BraveRel.Comm;
using BraveRel.Yilianyun.Models;
using Newtonsoft.Json;

namespace BraveRel.Yilianyun
{
    /// <summary>
    /// 小票云打印服务接口（表单 POST，返回 JSON；服务地址取自 YilianyunConfig.ApiUrl）
    /// </summary>
    public static class YilianyunApi
    {
        /// <summary>
        /// 生成授权网址
        /// </summary>
        public static string GetAuthorizeUrl(string redirectUrl)
        {
            YilianyunConfig config = new YilianyunConfig();
            // state is a fresh 32-character GUID on each call and is not kept here; a null
            // redirectUrl becomes an empty redirect_uri.
            return string.Format("{0}/oauth/authorize?response_type=code&client_id={1}&redirect_uri={2}&state={3}",
                config.ApiUrl, Uri.EscapeDataString(config.ClientId), Uri.EscapeDataString(redirectUrl ?? ""), Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// 用授权码换取AccessToken
        /// </summary>
        public static YilianyunBaseOutputModel<AccessTokenOutputModel> GetAccessToken(string code)
        {
            var result = Post<AccessTokenOutputModel>("/oauth/oauth", new Dictionary<string, string> { { "grant_type", "authorization_code" }, { "code", code }, { "scope", "all" } });
            SetEndTime(result);
            return result;
        }

        /// <summary>
        /// 刷新AccessToken
        /// </summary>
        public static YilianyunBaseOutputModel<AccessTokenOutputModel> RefreshToken(string machine_code, string refresh_token)
        {
            var result = Post<AccessTokenOutputModel>("/oauth/oauth", new Dictionary<string, string> { { "grant_type", "refresh_token" }, { "refresh_token", refresh_token }, { "machine_code", machine_code }, { "scope", "all" } });
            SetEndTime(result);
            return result;
        }

        /// <summary>
        /// 打印文本
        /// </summary>
        public static YilianyunBaseOutputModel<PrintTextResult> PrintText(string access_token, string machine_code, string content, string order_id = null)
        {
            // Without order_id, a new GUID is sent as origin_id, so every print request carries
            // one.
            return Post<PrintTextResult>("/print/index", new Dictionary<string, string> { { "access_token", access_token }, { "machine_code", machine_code }, { "content", content }, { "origin_id", string.IsNullOrEmpty(order_id) ? Guid.NewGuid().ToString("N") : order_id } });
        }

        /// <summary>
        /// 获取打印机状态
        /// </summary>
        public static YilianyunBaseOutputModel<PrinterStatusOutputModel> PrinterGetStatus(string access_token, string machine_code)
        {
            return Post<PrinterStatusOutputModel>("/printer/getprintstatus", new Dictionary<string, string> { { "access_token", access_token }, { "machine_code", machine_code } });
        }

        private static void SetEndTime(YilianyunBaseOutputModel<AccessTokenOutputModel> result)
        {
            // Error models from Post have a null Body and are left untouched, and an Expires_In of
            // 0 also leaves ExpiressEndTime null. With Expires_In 3600, the end time is one hour
            // from now.
            if (result.Body != null && result.Body.Expires_In > 0)
            {
                result.Body.ExpiressEndTime = DateTime.Now.AddSeconds(result.Body.Expires_In);
            }
        }

        /// <summary>
        /// 带签名（md5(client_id + timestamp + client_secret)）的表单请求
        /// </summary>
        private static YilianyunBaseOutputModel<T> Post<T>(string path, Dictionary<string, string> param)
        {
            YilianyunConfig config = new YilianyunConfig();
            if (string.IsNullOrEmpty(config.ApiUrl))
            {
                // No request is made when the service address is missing.
                return new YilianyunBaseOutputModel<T>("未配置打印服务地址", "-1");
            }
            // Unix time in whole seconds; the same value goes into both the timestamp field and
            // the signature.
            string timestamp = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // These keys are written into the caller's dictionary and overwrite any entries with
            // the same name.
            param["client_id"] = config.ClientId;
            param["timestamp"] = timestamp;
            param["sign"] = MD5encryption.MD5(config.ClientId + timestamp + config.ClientSecret).ToLower();
            param["id"] = Guid.NewGuid().ToString();
            // Only values are percent-encoded; keys go in as written, and a null value is sent as
            // empty.
            string body = string.Join("&", param.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")));
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(config.ApiUrl + path);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The timeout is 15000 ms. Exceeding it, or getting a non-success HTTP status,
                // throws and is turned into a "-1" model below.
                request.Timeout = 15000;
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    var result = JsonConvert.DeserializeObject<YilianyunBaseOutputModel<T>>(reader.ReadToEnd());
                    // An empty or JSON null body deserializes to null and is replaced by a "-1"
                    // model.
                    return result ?? new YilianyunBaseOutputModel<T>("打印服务无返回", "-1");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new YilianyunBaseOutputModel<T>("打印服务调用异常：" + ex.Message, "-1");
            }
        }
    }
}
