/*
 * Exposes the inherited DAL.WeixPayLog_Sys unchanged through a parameterless constructor.
 */
namespace BraveRel.BLL
{
    /// <summary>
    /// 微信支付日志（系统库）
    /// </summary>
    public class WeixPayLog_Sys : DAL.WeixPayLog_Sys
    {
        public WeixPayLog_Sys()
            : base()
        {
        }
    }
}
