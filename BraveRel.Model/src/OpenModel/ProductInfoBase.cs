namespace BraveRel.Model.OpenModel
{
    /// <summary>
    /// 商品基础信息
    /// </summary>
    public class ProductInfoBase
    {
        /// <summary>
        /// 品牌的ID
        /// </summary>
        public string AffiliationId { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string ModelNum { get; set; }
        /// <summary>
        /// 商品分类
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 标准价格
        /// </summary>
        public decimal MarketPrice { get; set; }
        /// <summary>
        /// 采购成本 商城原价
        /// </summary>
        public decimal CostPrice { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string Keyword { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public string LabelName { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// 是否上架
        /// </summary>
        public bool IsPutaway { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string Barcode { get; set; }

    }
}
