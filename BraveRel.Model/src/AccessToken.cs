namespace BraveRel.Model
{
    /// <summary>
    /// 接口调用凭证：token 接口回复的 JSON（access_token, expires_in 秒）。
    /// Users: BLL WeixPublicNumBll/WXSmallShopInfoBll (JsonHelper.ParseFromJson), Comm ImageDetect/ImageSearch.
    /// </summary>
    public class AccessToken
    {
        private string _access_token;
        public string access_token
        {
            get { return _access_token; }
            set { _access_token = value; }
        }
        private int _expires_in;
        public int expires_in
        {
            get { return _expires_in; }
            set { _expires_in = value; }
        }
    }
}
