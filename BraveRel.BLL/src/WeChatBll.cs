/*
 * Gets WeChat access tokens for mini-program or official-account use and checks a mini-program's
 * socket domain setting. The appId/appSecret overloads share the static tokenCache. The Guid
 * overload resolves the shop's configuration and leaves token handling to WXSmallShopInfoBll. In
 * the cached path, failures are logged and returned as an empty string rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.WeixinSDK.Api;
using Newtonsoft.Json.Linq;

namespace BraveRel.BLL
{
    /// <summary>
    /// 微信（小程序/公众号）接口凭证及配置检查
    /// access_token is fetched with appid + appsecret and kept in memory per appid until five
    /// minutes before WeChat's expires_in runs out.
    /// </summary>
    public class WeChatBll
    {
        private string _dbName = string.Empty;

        /// <summary>
        /// Shared by all instances and threads and keyed by appId alone. Each entry holds the token
        /// and the time after which it is no longer served.
        /// </summary>
        private static readonly Dictionary<string, Tuple<string, DateTime>> tokenCache = new Dictionary<string, Tuple<string, DateTime>>();

        public WeChatBll()
        {
        }

        public WeChatBll(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 获取AccessToken（有缓存则用缓存）
        /// </summary>
        public static string GetAccessToken(string appId, string appSecret)
        {
            return GetAccessToken(appId, appSecret, false);
        }

        /// <summary>
        /// 获取AccessToken
        /// </summary>
        /// <param name="isRefresh">true: 不用缓存，重新获取</param>
        public static string GetAccessToken(string appId, string appSecret, bool isRefresh)
        {
            if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(appSecret))
                return string.Empty;
            // The lock covers only this dictionary read and the write below; the HTTP fetch runs
            // outside it.
            lock (tokenCache)
            {
                Tuple<string, DateTime> item;
                if (!isRefresh && tokenCache.TryGetValue(appId, out item) && item.Item2 > DateTime.Now)
                    return item.Item1;
            }
            try
            {
                var data = new WXCommonApi().GetAccessToken(appId, appSecret);
                // A response without access_token is not cached, so the next call tries again.
                if (data == null || string.IsNullOrEmpty(data.access_token))
                    return string.Empty;
                lock (tokenCache)
                {
                    // The entry expires 300 seconds early: expires_in 7200 keeps it for 6900
                    // seconds. An expires_in of 300 or less stores a time already past, so the
                    // next call fetches again. isRefresh skips only the read, never this write.
                    tokenCache[appId] = Tuple.Create(data.access_token, DateTime.Now.AddSeconds(data.expires_in - 300));
                }
                return data.access_token;
            }
            catch (Exception ex)
            {
                LogHelper.Write("获取微信AccessToken失败 AppId=" + appId + " " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 以小程序AppId、AppSecret获取AccessToken，取不到返回空（调用方再走第三方授权）
        /// </summary>
        public static string GetWXAccessToken(string appId, string appSecret)
        {
            return GetAccessToken(appId, appSecret, false);
        }

        /// <summary>
        /// 获取客户（逐级往上）配置的小程序AccessToken
        /// </summary>
        public static string GetAccessToken(Guid manufacturersId, Guid affidataId)
        {
            // The database name comes from the manufacturer account, not from _dbName, so this
            // static overload needs no instance.
            string dbName = new AccountBll().GetDbName(manufacturersId);
            WXSmallShopInfoBll shopBll = new WXSmallShopInfoBll(dbName);
            var config = shopBll.GetQuarazoWxSmallConfig(manufacturersId, affidataId);
            if (config == null)
                return string.Empty;
            return shopBll.GetWxSmallToken(config) ?? string.Empty;
        }

        /// <summary>
        /// 检查小程序配置及其socket合法域名
        /// Item1: affidataId 自己配置了小程序; Item2: 该小程序已配置socket合法域名
        /// </summary>
        public Tuple<bool, bool> CheckWXConfig_WebSocketUrl(Guid manufacturersId, Guid affidataId)
        {
            try
            {
                var config = new AccountBll().GetWXSmallShopInfoConfigList(manufacturersId, affidataId).FirstOrDefault();
                if (config == null)
                    return new Tuple<bool, bool>(false, false);
                // A config that exists but yields no token reports (true, false) without calling
                // WeChat.
                string token = new WXSmallShopInfoBll(_dbName).GetWxSmallToken(config);
                if (string.IsNullOrEmpty(token))
                    return new Tuple<bool, bool>(true, false);
                string res = HttpHelper.ApiPost("https://api.weixin.qq.com/wxa/modify_domain?access_token=" + token, "{\"action\":\"get\"}", null);
                JObject json = JObject.Parse(res);
                JArray socket = json["socketdomain"] as JArray;
                // HttpHelper returns error bodies too, so a WeChat error reply without
                // socketdomain reads as (true, false). A non-JSON reply throws in Parse and lands
                // in the catch, which returns null, so callers must check for null.
                return new Tuple<bool, bool>(true, socket != null && socket.Count > 0);
            }
            catch (Exception ex)
            {
                LogHelper.Write("检查小程序WebSocket地址失败 " + ex.Message);
                return null;
            }
        }
    }
}
