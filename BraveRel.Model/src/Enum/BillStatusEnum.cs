namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 出入库单状态（BillStatusId，值同 StockInOrderType/StockOutOrderType：2已审核/已出库 3作废）
    /// Users: BraveRel.BLL/src/OrderDataBll.ConfirmAndCancel.cs, BraveRel.BLL/src/SMSBll.cs
    /// </summary>
    public enum BillStatusEnum
    {
        /// <summary>
        /// 已出库
        /// </summary>
        StockOut = 2,
        /// <summary>
        /// 已作废
        /// </summary>
        Cancelled = 3
    }
}
