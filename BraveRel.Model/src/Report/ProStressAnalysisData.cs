namespace BraveRel.Model.Report
{
    /// <summary>
    /// Stock pressure summary built on ListBaseData. Quantity and money totals are kept side by
    /// side for stock, usable and actual figures.
    /// </summary>
    public class ProStressAnalysisData : ListBaseData
    {
        #region 库存总计
        /// <summary>
        /// 总库存
        /// </summary>
        public decimal TotalStockMoneys { get; set; }
        /// <summary>
        /// 总可用
        /// </summary>
        public decimal TotalUsableMoneys { get; set; }
        /// <summary>
        /// 总实际
        /// </summary>
        public decimal TotalFactMoneys { get; set; }
        /// <summary>
        /// 总库存
        /// </summary>
        public decimal TotalStockQty { get; set; }
        /// <summary>
        /// 总可用
        /// </summary>
        public decimal TotalUsableQty { get; set; }
        /// <summary>
        /// 总实际
        /// </summary>
        public decimal TotalFactQty { get; set; }
        /// <summary>
        /// 总在途数
        /// </summary>
        public decimal TotalPurchaseInTransitQty { get; set; }
        /// <summary>
        /// 总在途金额
        /// </summary>
        public decimal TotalPurchaseInTransitMoneys { get; set; }
        #endregion

        #region 库存极限
        /// <summary>
        /// 库存数量最高量
        /// </summary>
        public decimal MaxStockQty { get; set; }
        /// <summary>
        /// 库存数量最高量百分比
        /// </summary>
        public decimal MaxStockQtyPercent { get; set; }
        /// <summary>
        /// 库存金额最高量
        /// </summary>
        public decimal MaxStockMoneys { get; set; }
        /// <summary>
        /// 库存金额最高量百分比
        /// </summary>
        public decimal MaxStockMoneysPercent { get; set; }
        /// <summary>
        /// 可用量数量最高量
        /// </summary>
        public decimal MaxUsableQty { get; set; }
        /// <summary>
        /// 可用量数量最高量百分比
        /// </summary>
        public decimal MaxUsableQtyPercent { get; set; }
        /// <summary>
        /// 可用量金额最高量
        /// </summary>
        public decimal MaxUsableMoneys { get; set; }
        /// <summary>
        /// 可用量金额最高量百分比
        /// </summary>
        public decimal MaxUsableMoneysPercent { get; set; }
        /// <summary>
        /// 实际数量最高量
        /// </summary>
        public decimal MaxFactQty { get; set; }
        /// <summary>
        /// 实际数量最高量百分比
        /// </summary>
        public decimal MaxFactQtyPercent { get; set; }
        /// <summary>
        /// 实际金额最高量
        /// </summary>
        public decimal MaxFactMoneys { get; set; }
        /// <summary>
        /// 实际金额最高量百分比
        /// </summary>
        public decimal MaxFactMoneysPercent { get; set; }

        #endregion

        #region 可用量集中度
        /// <summary>
        /// 销库数量Top20
        /// </summary>
        public decimal UsableQtyTop20 { get; set; }
        /// <summary>
        /// 可用量数量占比Top20
        /// </summary>
        public decimal UsableQtyPercentTop20 { get; set; }
        /// <summary>
        /// 销库金额Top20
        /// </summary>
        public decimal UsableMoneysTop20 { get; set; }
        /// <summary>
        /// 可用量金额占比Top20
        /// </summary>
        public decimal UsableMoneysPercentTop20 { get; set; }
        /// <summary>
        /// 销库数量Top50
        /// </summary>
        public decimal UsableQtyTop50 { get; set; }
        /// <summary>
        /// 可用量数量占比Top50
        /// </summary>
        public decimal UsableQtyPercentTop50 { get; set; }
        /// <summary>
        /// 销库金额Top50
        /// </summary>
        public decimal UsableMoneysTop50 { get; set; }
        /// <summary>
        /// 可用量金额占比Top50
        /// </summary>
        public decimal UsableMoneysPercentTop50 { get; set; }
        /// <summary>
        /// 销库金额Top100
        /// </summary>
        public decimal UsableMoneysTop100 { get; set; }
        /// <summary>
        /// 可用量金额占比Top100
        /// </summary>
        public decimal UsableMoneysPercentTop100 { get; set; }
        /// <summary>
        /// 销库数量Top100
        /// </summary>
        public decimal UsableQtyTop100 { get; set; }
        /// <summary>
        /// 可用量数量占比Top100
        /// </summary>
        public decimal UsableQtyPercentTop100 { get; set; }
        #endregion

        /// <summary>
        /// 平均库数
        /// </summary>
        public decimal AvgStockQty { get; set; }
        /// <summary>
        /// 平均库存额
        /// </summary>
        public decimal AvgStockMoneys { get; set; }
    }
}
