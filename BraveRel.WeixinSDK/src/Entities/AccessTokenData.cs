namespace BraveRel.WeixinSDK.Entities
{
    /// <summary>
    /// 微信凭证（cgi-bin/token的返回）
    /// </summary>
    public class AccessTokenData
    {
        public string access_token { get; set; }

        /// <summary>
        /// 凭证有效时间，单位：秒
        /// </summary>
        public int expires_in { get; set; }
    }
}
