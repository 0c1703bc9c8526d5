namespace BraveRel.Model
{
    /// <summary>
    /// jsapi_ticket 接口回复的 JSON（ticket, expires_in 秒）；错误回复时两者都为 null。
    /// User: BLL WeixPublicNumBll.GetExistJSTicket.
    /// </summary>
    public class JsTicket
    {
        private string _ticket;
        public string ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }
        private string _expires_in;
        public string expires_in
        {
            get { return _expires_in; }
            set { _expires_in = value; }
        }
    }
}
