namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 统计分类
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 供应链
        /// </summary>
        SupplyCenter = 1,
        // BLL LogisticsDataBll, StockBll
        Order = 2,
        异常日志 = 3
    }
}
