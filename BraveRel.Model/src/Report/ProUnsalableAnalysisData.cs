using System.Collections.Generic;

namespace BraveRel.Model.Report
{
    /// <summary>
    /// Slow-moving stock summary with its own paging fields. Unlike ProAnalysisBaseData, PageCount
    /// has no initializer, so it starts at 0, not 1.
    /// </summary>
    public class ProUnsalableAnalysisData
    {
        #region 滞销品项
        /// <summary>
        /// 滞销品项销售额合计
        /// </summary>
        public decimal TotalSaleMoneys { get; set; }
        /// <summary>
        /// 滞销品项销售数量合计
        /// </summary>
        public decimal TotalOrderQty { get; set; }
        /// <summary>
        /// 滞销品项库存金额合计
        /// </summary>
        public decimal TotalStockMoneys { get; set; }
        /// <summary>
        /// 滞销品项数量合计
        /// </summary>
        public decimal TotalStockQty { get; set; }
        /// <summary>
        /// 单品最高数量
        /// </summary>
        public decimal MaxStockQty { get; set; }
        /// <summary>
        /// 单品最高库存数量百分比
        /// </summary>
        public decimal MaxStockQtyPercent { get; set; }
        /// <summary>
        /// 单品最高库存金额
        /// </summary>
        public decimal MaxStockMoneys { get; set; }
        /// <summary>
        /// 单品最高库存金额百分比
        /// </summary>
        public decimal MaxStockMoneysPercent { get; set; }
        /// <summary>
        /// 单品最低数量
        /// </summary>
        public decimal MinStockQty { get; set; }
        /// <summary>
        /// 单品最低库存数量百分比
        /// </summary>
        public decimal MinStockQtyPercent { get; set; }
        /// <summary>
        /// 单品最低库存金额
        /// </summary>
        public decimal MinStockMoneys { get; set; }
        /// <summary>
        /// 单品最低库存金额百分比
        /// </summary>
        public decimal MinStockMoneysPercent { get; set; }
        #endregion
        #region 集中度
        /// <summary>
        /// 金额top10
        /// </summary>
        public decimal StockMoneysTop10 { get; set; }
        /// <summary>
        /// 金额占比top10
        /// </summary>
        public decimal StockMoneysPercentTop10 { get; set; }
        /// <summary>
        /// 数量top10
        /// </summary>
        public decimal StockQtyTop10 { get; set; }
        /// <summary>
        /// 数量占比top10
        /// </summary>
        public decimal StockQtyPercentTop10 { get; set; }
        /// <summary>
        /// 金额top20
        /// </summary>
        public decimal StockMoneysTop20 { get; set; }
        /// <summary>
        /// 金额占比top20
        /// </summary>
        public decimal StockMoneysPercentTop20 { get; set; }
        /// <summary>
        /// 数量top20
        /// </summary>
        public decimal StockQtyTop20 { get; set; }
        /// <summary>
        /// 数量占比top20
        /// </summary>
        public decimal StockQtyPercentTop20 { get; set; }
        /// <summary>
        /// 金额top50
        /// </summary>
        public decimal StockMoneysTop50 { get; set; }
        /// <summary>
        /// 金额占比top50
        /// </summary>
        public decimal StockMoneysPercentTop50 { get; set; }
        /// <summary>
        /// 数量top50
        /// </summary>
        public decimal StockQtyTop50 { get; set; }
        /// <summary>
        /// 数量占比top50
        /// </summary>
        public decimal StockQtyPercentTop50 { get; set; }
        #endregion
        /// <summary>
        /// 平均库数
        /// </summary>
        public decimal AvgStockQty { get; set; }
        /// <summary>
        /// 数据信息
        /// </summary>
        public List<object> ListData { get; set; }
        /// <summary>
        /// 列头
        /// </summary>
        public List<ColumnInfo> Columns { get; set; }
        /// <summary>
        /// 页码信息
        /// </summary>
        public int PageCount { get; set; }
    }
}
