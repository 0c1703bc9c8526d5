namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 短信场景（按名称发送，同 SettingKey 中的短信设置键）
    /// Users: BraveRel.BLL/ProceedsDataBll.cs, BraveRel.WebService/CustomerOrderService.StockOutAndCustomerDelete.cs, BraveRel.WebService/CustomerOrderService.ProceedsAndUpstreamOrder.asmx.cs, BraveRel.WebService/CustomerOrderService.AreasLevelsAndCompany.cs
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
