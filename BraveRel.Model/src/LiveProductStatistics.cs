namespace BraveRel.Model
{
    /// <summary>
    /// Adds sales totals to a live product. All totals start at zero, so a product with no orders
    /// still reports 0.
    /// </summary>
    public class LiveProductStatistics:LiveProduct
    {
        /// <summary>
        /// 售出数量
        /// </summary>
        public decimal ProductCount { get; set; } = 0;

        /// <summary>
        /// 下单客户数量
        /// </summary>
        public int ProductOrderCount { get; set; } = 0;

        /// <summary>
        /// 销售额
        /// </summary>
        public decimal ProductPrice { get; set; } = 0;

        /// <summary>
        /// 下单转化率
        /// </summary>
        public decimal OrderConverCount { get; set; } = 0;

        /// <summary>
        /// 客户转化率
        /// </summary>
        public decimal CustomerConverCount { get; set; } = 0;
    }
}
