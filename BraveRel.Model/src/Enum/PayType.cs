using System;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// The numbering starts at 0, so a defaulted value reads as Alipay. This is separate from
    /// PaymentType, which uses other numbers.
    /// </summary>
    public enum PayType
    {
        Alipay = 0,
        Weixinpay = 1,
        // BLL WXPayBll/DistributionCommissionGrantBll, WebService AlPay: AliPay = Alipay, 微信支付 = Weixinpay; SPZF = WxSmallPayConfig.Type of the mini-program pay config
        AliPay = 0,
        微信支付 = 1,
        SPZF = 2
    }
}
