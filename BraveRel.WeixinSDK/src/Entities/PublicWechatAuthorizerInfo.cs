/*
 * Reply shapes for the authorizer's grant and for its account details. They are deserialized by
 * property name from WeChat's JSON, and the nested classes mirror nested JSON objects.
 */
namespace BraveRel.WeixinSDK.Entities
{
    /// <summary>
    /// 使用授权码换取的授权信息（api_query_auth的返回）
    /// </summary>
    public class PublicWechatAuthorizerInfo
    {
        /// <summary>
        /// This stays null when the JSON has no authorization_info object, so read the tokens only
        /// after a null check.
        /// </summary>
        public AuthorizationInfo authorization_info { get; set; }

        public class AuthorizationInfo
        {
            public string authorizer_appid { get; set; }

            public string authorizer_access_token { get; set; }

            public int expires_in { get; set; }

            /// <summary>
            /// Refresh_authorizer_token takes this value to get a new authorizer_access_token.
            /// </summary>
            public string authorizer_refresh_token { get; set; }

            /// <summary>
            /// 授权给第三方平台的权限集，原样保存为JSON
            /// </summary>
            public object func_info { get; set; }
        }
    }

    /// <summary>
    /// 授权方（公众号）的帐号信息
    /// </summary>
    public class PublicAuthorizerUserInfo
    {
        /// <summary>
        /// The account details sit one level down here, as they do in the JSON.
        /// </summary>
        public AuthorizerInfo authorizer_info { get; set; }

        public class AuthorizerInfo
        {
            public string nick_name { get; set; }

            public string head_img { get; set; }

            /// <summary>
            /// 以下三项原样保存为JSON
            /// </summary>
            public object service_type_info { get; set; }

            public object verify_type_info { get; set; }

            public object business_info { get; set; }

            public string user_name { get; set; }

            public string principal_name { get; set; }

            public string alias { get; set; }

            public string qrcode_url { get; set; }
        }
    }
}
