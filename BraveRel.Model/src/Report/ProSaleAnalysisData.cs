namespace BraveRel.Model.Report
{
    /// <summary>
    /// Sale analysis: the shared product figures plus gift-quantity extremes and top-10/20/50
    /// concentration.
    /// </summary>
    public class ProSaleAnalysisData : ProAnalysisBaseData
    {
        /// <summary>
        /// 单品最高赠送数量
        /// </summary>
        public decimal MaxPenQuantity { get; set; }
        /// <summary>
        /// 单品最低赠送数量
        /// </summary>
        public decimal MinPenQuantity { get; set; }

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
    }
}
