namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单包裹日志类型
    /// Users: BraveRel.DAL/src/OrderPackageDal.cs
    /// </summary>
    public enum OrderLogType
    {
        AddPackage = 1,
        EditPackage = 2,
        StockIn = 3,
        Sign = 4
    }
}
