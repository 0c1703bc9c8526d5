/*
 * Calls two general WeChat endpoints through CommonJsonSend.Send with a last argument of 10000.
 * One fetches an access token from app credentials by GET; the other clears an app's API call
 * quota by POST. The AppId is logged before each request.
 */
using BraveRel.WeixinSDK.Entities;
using BraveRel.WeixinSDK.Helpers;
using BraveRel.WeixinSDK.HttpUtility;

namespace BraveRel.WeixinSDK.Api
{
    /// <summary>
    /// 微信公用的WebApi
    /// </summary>
    public class WXCommonApi
    {
        /// <summary>
        /// 获取微信凭证
        /// </summary>
        /// <returns></returns>
        public AccessTokenData GetAccessToken(string appId, string appSecret)
        {
            string url = string.Format("https://api.weixin.qq.com/cgi-bin/token?grant_type=client_credential&appid={0}&secret={1}", appId, appSecret);
            FileLogHelper.LogToTxt(string.Format("获取微信凭证 AppId={0}", appId));
            return CommonJsonSend.Send<AccessTokenData>(url, new object(), CommonJsonSendType.GET, 10000);
        }

        public WxReturnData ClearQuota(string appId, string access_token)
        {
            string url = string.Format("https://api.weixin.qq.com/cgi-bin/clear_quota?access_token={0}",access_token);
            object data = new
            {
                appid= appId
            };
            FileLogHelper.LogToTxt(string.Format("清空api的调用quota; appId={0}", appId));
            // Unlike GetAccessToken, the app ID travels in the JSON body as appid, while the token
            // goes in the URL.
            return CommonJsonSend.Send<WxReturnData>(url, data, CommonJsonSendType.POST, 10000);
        }
    }
}
