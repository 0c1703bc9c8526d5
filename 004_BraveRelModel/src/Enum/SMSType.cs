namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 短信场景（按名称发送，同 SettingKey 中的短信设置键）
    /// Users: 001_BraveRelBLL/ProceedsDataBll.cs, 006_BraveRelWebService/CustomerOrderService.11.cs, 006_BraveRelWebService/CustomerOrderService.2.asmx.cs, 006_BraveRelWebService/CustomerOrderService.4.cs
    /// </summary>
    public enum SMSType
    {
        SMSToCustomerAfterProceedsCheck,
        SMSToCustomerOutPutOrderCheck,
        SMSToCustomerRechagreCheck,
        SMSToOneAfterCustomerOrder,
        SMSToOneOutPutOrder
    }
}
