/*
 * Aggregated product row extending GroupBaseData: customer and product identity strings sit beside
 * decimal totals for quantity, PenQuantity, CustQuantity, gross profit and gross rate.
 */
namespace BraveRel.Model.Report
{
    public class OrderProductGroup : GroupBaseData
    {
        /// <summary>
        /// 客户主键
        /// </summary>
        public string CustomerId { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        public string AreaName { get; set; }
        public string LevelName { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductId { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 品名
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }

        public string CategoryName { get; set; }
        /// <summary>
        /// Quantity, PenQuantity and CustQuantity are decimals, so fractional quantities are kept.
        /// </summary>
        public decimal Quantity { get; set; }

        public decimal PenQuantity { get; set; }

        public decimal CustQuantity { get; set; }
        /// <summary>
        /// 毛利额
        /// </summary>
        public decimal GrossProfit { get; set; }
        /// <summary>
        /// 毛利率
        /// </summary>
        public decimal GrossRate { get; set; }
        /// <summary>
        /// QuantityPercent is a preformatted string that starts as "--", so a row whose share is
        /// never set still shows a placeholder rather than null or zero.
        /// </summary>
        public string QuantityPercent { get; set; } = "--";
        public string UnitName { get; set; }

        public string SpecNames { get; set; }
        /// <summary>
        /// ProductImg holds the image as a string, as in OrderProductData.
        /// </summary>
        public string ProductImg { get; set; }
    }
}
