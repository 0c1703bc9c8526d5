namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 付款方式（接 PaymentType 1-5）
    /// Users: BraveRel.WebService/src/Wxpay/WxSmallorAppNotiry.ashx.cs
    /// </summary>
    public enum PaymentTypeEnum
    {
        WXBarCode = 7
    }
}
