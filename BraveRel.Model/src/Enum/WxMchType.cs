namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 微信支付商户类型（WxSmallPayConfig.MchType：0普通商户 1服务商特约商户）
    /// Users: BraveRel.BLL/src/WXPayBll.cs
    /// </summary>
    public enum WxMchType
    {
        pt = 0
    }
}
