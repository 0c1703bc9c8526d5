namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单物流状态（1已发货 2已到仓库 3已发货物）
    /// </summary>
    public enum LogisticsStateEnum
    {
        Shipped = 1,
        InWarehouse = 2,
        Deliveried = 3,
        Receipt = 4
    }
}
