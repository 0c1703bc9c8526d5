namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 短信场景（按名称发送，同 SettingKey 中的短信设置键）
    /// Users: BraveRel.BLL/ProceedsDataBll.cs, BraveRel.WebService/CustomerOrderService.11.cs, BraveRel.WebService/CustomerOrderService.2.asmx.cs, BraveRel.WebService/CustomerOrderService.4.cs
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
