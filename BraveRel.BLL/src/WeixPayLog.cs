/*
 * Exposes the inherited DAL.WeixPayLog unchanged, with an optional database key passed to it.
 */
namespace BraveRel.BLL
{
    /// <summary>
    /// 微信支付日志
    /// </summary>
    public class WeixPayLog : DAL.WeixPayLog
    {
        public WeixPayLog()
            : base()
        {
        }

        public WeixPayLog(string dbkey)
            : base(dbkey)
        {
        }
    }
}
