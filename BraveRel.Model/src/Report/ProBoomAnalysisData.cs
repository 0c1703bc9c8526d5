namespace BraveRel.Model.Report
{
    /// <summary>
    /// Best-seller analysis: the shared product figures plus growth rates and top-10/20/50
    /// concentration.
    /// </summary>
    public class ProBoomAnalysisData : ProAnalysisBaseData
    {
        /// <summary>
        /// 单品最高销售量是相对增长率
        /// </summary>
        /// <remarks>
        /// 单品最高销售量是相对于它最高销售量的月份上一个月的增长量
        /// </remarks>
        public decimal MaxQuantityGrowRate { get; set; }
        /// <summary>
        /// 单品最高销售额是相对增长率
        /// </summary>
        /// <remarks>
        /// 单品最高销售额是相对于它最高销售额的月份上一个月的增长量
        /// </remarks>
        public decimal MaxSaleMoneysGrowRate { get; set; }
        #region 集中度
        /// <summary>
        /// 销售额top10
        /// </summary>
        public decimal SaleMoneysTop10 { get; set; }
        /// <summary>
        /// 销售额占比top10
        /// </summary>
        public decimal SaleMoneysPercentTop10 { get; set; }
        /// <summary>
        /// 数量top10
        /// </summary>
        public decimal QuantityTop10 { get; set; }
        /// <summary>
        /// 数量占比top10
        /// </summary>
        public decimal QuantityPercentTop10 { get; set; }
        /// <summary>
        /// 销售额top20
        /// </summary>
        public decimal SaleMoneysTop20 { get; set; }
        /// <summary>
        /// 销售额占比top20
        /// </summary>
        public decimal SaleMoneysPercentTop20 { get; set; }
        /// <summary>
        /// 数量top20
        /// </summary>
        public decimal QuantityTop20 { get; set; }
        /// <summary>
        /// 数量占比top20
        /// </summary>
        public decimal QuantityPercentTop20 { get; set; }
        /// <summary>
        /// 销售额top50
        /// </summary>
        public decimal SaleMoneysTop50 { get; set; }
        /// <summary>
        /// 销售额占比top50
        /// </summary>
        public decimal SaleMoneysPercentTop50 { get; set; }
        /// <summary>
        /// 数量top50
        /// </summary>
        public decimal QuantityTop50 { get; set; }
        /// <summary>
        /// 数量占比top50
        /// </summary>
        public decimal QuantityPercentTop50 { get; set; }

        #endregion

        /// <summary>
        /// UsableStockQty is a single decimal for the whole result, not per product.
        /// </summary>
        public decimal UsableStockQty { get; set; }
    }
}
