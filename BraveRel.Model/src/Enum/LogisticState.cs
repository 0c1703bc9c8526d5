/*
 * Drop-ship logistics stages numbered 2 to 7; no member exists for 0 or 1, so those read as
 * unnamed values.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 代发物流状态（DeliverLogisticState，值同 EnumDeliverLogisticState）
    /// Users: BraveRel.DAL/src/OrderPackageDal.cs
    /// </summary>
    public enum LogisticState
    {
        PartInStock = 2,
        InStock = 3,
        PartOutbound = 4,
        HaveOutbound = 5,
        PartSigned = 6,
        CompleteOutbound = 7
    }
}
