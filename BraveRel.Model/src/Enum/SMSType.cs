/*
 * With no explicit values, members get 0 to 4 in declaration order, so inserting one shifts later
 * numbers, while the names themselves identify each SMS scenario.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 短信场景（按名称发送，同 SettingKey 中的短信设置键）
    /// Users: BraveRel.BLL/src/ProceedsDataBll.cs, BraveRel.WebService/src/CustomerOrderService.StockOutAndCustomerDelete.cs, BraveRel.WebService/src/CustomerOrderService.ProceedsAndUpstreamOrder.asmx.cs, BraveRel.WebService/src/CustomerOrderService.AreasLevelsAndCompany.cs
    /// </summary>
    public enum SMSType
    {
        SMSToCustomerAfterProceedsCheck,
        SMSToCustomerOutPutOrderCheck,
        /// <summary>
        /// Same spelling as the SMSMsgSign constant of that name, and name matching needs the exact
        /// text.
        /// </summary>
        SMSToCustomerRechagreCheck,
        SMSToOneAfterCustomerOrder,
        SMSToOneOutPutOrder
    }
}
