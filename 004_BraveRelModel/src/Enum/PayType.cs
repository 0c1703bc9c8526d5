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
        Weixinpay = 1
    }
}
