// Stands in for WeChat web OAuth2 (code -> openid/unionid/access_token). No WeChat server is reached: every code
// is answered with a WeChat-style error and no openid, so no one is signed in through it.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BraveRel.WebService
{
    public class Oauth2Api
    {
        /// <summary>
        /// 用授权码换取用户信息（openid、unionid、access_token）
        /// </summary>
        public string GetUserInfo(string appid, string appSecret, string code)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            result.Add("errcode", -1);
            result.Add("errmsg", "未接入微信服务");
            return JsonConvert.SerializeObject(result);
        }
    }
}
