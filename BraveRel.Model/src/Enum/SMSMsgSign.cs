namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 短信场景名（SMSBll.OrderSendSMS_C 的 sendType 字符串）
    /// Users: 006 WxWebPay/WxPayNotiry.ashx.cs
    /// </summary>
    public static class SMSMsgSign
    {
        public const string SMSToCustomerRechagreCheck = "SMSToCustomerRechagreCheck";
        public const string SMSToOneAfterCustomerPayment = "SMSToOneAfterCustomerPayment";
    }
}
