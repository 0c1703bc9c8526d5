namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 库存流水来源
    /// Users: 003_BraveRelDAL/LogisticsDataDal.cs
    /// </summary>
    public enum StockRecordSource
    {
        System = 1
    }
}
