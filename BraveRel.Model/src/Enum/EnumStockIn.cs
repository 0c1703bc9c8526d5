namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 入库单相关
    /// Users: BraveRel.DAL/src/SupplierOrderDal.cs
    /// </summary>
    public class EnumStockIn
    {
        /// <summary>
        /// 入库单状态（值同 StockInOrderType：2已审核/已入库）
        /// </summary>
        public enum BillStatus
        {
            已入库 = 2
        }
    }
}
