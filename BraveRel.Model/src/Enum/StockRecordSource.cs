namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 库存流水来源
    /// Users: BraveRel.DAL/LogisticsDataDal.cs
    /// </summary>
    public enum StockRecordSource
    {
        System = 1
    }
}
