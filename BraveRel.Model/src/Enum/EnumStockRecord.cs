namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 库存流水相关
    /// Users: BraveRel.DAL/src/SupplierOrderDal.cs
    /// </summary>
    public class EnumStockRecord
    {
        /// <summary>
        /// 流水类型（值同 EnumStockRecordType：1出库 2入库）
        /// </summary>
        public enum RecordType
        {
            出库 = 1,
            入库 = 2
        }

        /// <summary>
        /// 流水来源（同 StockRecordSource：1系统）
        /// </summary>
        public enum RecordSource
        {
            手动操作 = 2
        }
    }
}
