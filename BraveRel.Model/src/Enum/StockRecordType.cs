namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 库存流水类型（值同 EnumStockRecordType）
    /// Users: BraveRel.DAL/src/LogisticsDataDal.cs, BraveRel.DAL/src/MergeOutputDal.cs
    /// </summary>
    public enum StockRecordType
    {
        订单入库 = 2,
        PurchaseIn = 5,
        取消出库 = 10
    }
}
