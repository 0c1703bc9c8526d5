/*
 * Wraps the WeChat third-party platform authorization calls, and each static method works the same
 * way. It builds the endpoint URL and puts its arguments into an anonymous object whose property
 * names become the JSON body keys. It then POSTs that object through CommonJsonSend with a timeout
 * argument of 10000 and returns the deserialized reply. The calls depend on one another:
 * Component_token returns the component_access_token that the other three carry in their query
 * string, Query_auth trades an authorization code for authorizer tokens, and
 * Refresh_authorizer_token renews those tokens with the saved refresh token.
 */
using BraveRel.WeixinSDK.Entities;
using BraveRel.WeixinSDK.Helpers;
using BraveRel.WeixinSDK.HttpUtility;

namespace BraveRel.WeixinSDK.Api
{
    /// <summary>
    /// 微信第三方平台的WebApi
    /// </summary>
    public class InterfaceApi
    {
        /// <summary>
        /// 获取第三方平台component_access_token
        /// </summary>
        public static ResponseComponentToken Component_token(string component_appid, string component_appsecret, string component_verify_ticket)
        {
            string url = "https://api.weixin.qq.com/cgi-bin/component/api_component_token";
            object data = new
            {
                component_appid = component_appid,
                component_appsecret = component_appsecret,
                component_verify_ticket = component_verify_ticket
            };
            // Only the AppId is logged, never the secret or the ticket.
            FileLogHelper.LogToTxt(string.Format("获取第三方平台component_access_token AppId={0}", component_appid));
            // The reply's component_access_token is what Create_preauthcode, Query_auth and
            // Refresh_authorizer_token need as their component_access_token argument.
            return CommonJsonSend.Send<ResponseComponentToken>(url, data, CommonJsonSendType.POST, 10000);
        }

        /// <summary>
        /// 获取预授权码pre_auth_code
        /// </summary>
        public static ResponsePreAuthCode Create_preauthcode(string component_appid, string component_access_token)
        {
            // The component token goes in the query string, as in the two calls below, while the
            // body carries only the appid.
            string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_create_preauthcode?component_access_token={0}", component_access_token);
            object data = new
            {
                component_appid = component_appid
            };
            return CommonJsonSend.Send<ResponsePreAuthCode>(url, data, CommonJsonSendType.POST, 10000);
        }

        /// <summary>
        /// 使用授权码换取公众号或小程序的授权信息
        /// </summary>
        public static PublicWechatAuthorizerInfo Query_auth(string component_appid, string component_access_token, string authorization_code)
        {
            string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_query_auth?component_access_token={0}", component_access_token);
            object data = new
            {
                component_appid = component_appid,
                authorization_code = authorization_code
            };
            // The log keeps only the appid, so the authorization code and the token stay out of
            // the log file.
            FileLogHelper.LogToTxt(string.Format("使用授权码换取授权信息 component_appid={0}", component_appid));
            return CommonJsonSend.Send<PublicWechatAuthorizerInfo>(url, data, CommonJsonSendType.POST, 10000);
        }

        /// <summary>
        /// 获取（刷新）授权公众号或小程序的接口调用凭据
        /// </summary>
        public static ResponseAuthorizerToken Refresh_authorizer_token(string component_appid, string component_access_token, string authorizer_appid, string authorizer_refresh_token)
        {
            // authorizer_refresh_token is the value kept from Query_auth's authorization_info, and
            // the reply type also carries an authorizer_refresh_token field.
            string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_authorizer_token?component_access_token={0}", component_access_token);
            object data = new
            {
                component_appid = component_appid,
                authorizer_appid = authorizer_appid,
                authorizer_refresh_token = authorizer_refresh_token
            };
            FileLogHelper.LogToTxt(string.Format("刷新授权方令牌 authorizer_appid={0}", authorizer_appid));
            return CommonJsonSend.Send<ResponseAuthorizerToken>(url, data, CommonJsonSendType.POST, 10000);
        }
    }
}
