namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 库存流水来源
    /// Users: BraveRel.DAL/src/LogisticsDataDal.cs
    /// </summary>
    public enum StockRecordSource
    {
        System = 1
    }
}
