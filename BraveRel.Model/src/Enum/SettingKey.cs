/*
 * Keys are handled by member name, and the implicit numbers 0 to 6 follow declaration order, so
 * inserting a member renumbers everything after it.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 系统设置键（按名称存取）
    /// Users: BraveRel.BLL/src/MergeOutputBll.cs
    /// </summary>
    public enum SettingKey
    {
        AllowMergeOutput,
        SMSToCustomerAfterShipments,
        SMSToCustomerOutPutOrderCheck,
        SMSToCustomerReceiveCheck,
        SMSToOneOutPutOrder,
        SMSToOneReceiveOrder,
        SMSToOneShipmentsOrder
    }
}
