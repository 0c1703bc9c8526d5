/*
 * Reply shapes for three third-party platform token calls, filled from the JSON by matching
 * property names, so these lowercase names must stay equal to the reply keys.
 */
namespace BraveRel.WeixinSDK.Entities
{
    /// <summary>
    /// 第三方平台component_access_token（api_component_token的返回）
    /// </summary>
    public class ResponseComponentToken
    {
        public string component_access_token { get; set; }

        /// <summary>
        /// 有效时间（秒），调用方按文本读取
        /// </summary>
        public string expires_in { get; set; }
    }

    /// <summary>
    /// 第三方平台预授权码（api_create_preauthcode的返回）
    /// </summary>
    public class ResponsePreAuthCode
    {
        public string pre_auth_code { get; set; }
    }

    /// <summary>
    /// 刷新授权方的authorizer_access_token（api_authorizer_token的返回）
    /// </summary>
    public class ResponseAuthorizerToken
    {
        public string authorizer_access_token { get; set; }

        /// <summary>
        /// This expires_in is numeric, unlike the text expires_in in ResponseComponentToken.
        /// </summary>
        public int expires_in { get; set; }

        public string authorizer_refresh_token { get; set; }
    }
}
