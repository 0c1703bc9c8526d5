namespace BraveRel.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// 产品规格
    /// </summary>
    public class ProductSpec
    {
        /// <summary>
        /// The constructor creates only the recommendation list. Every other IList member stays
        /// null until assigned, so callers must check it.
        /// </summary>
        public ProductSpec()
        {
            recommandMatchList = new List<RecommandMatch>();
        }
        /// <summary>
        /// ID
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string modelNum { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 条形码
        /// </summary>
        public string productBarCode { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal costPrice { get; set; }
        /// <summary>
        /// 标价
        /// </summary>
        public decimal markPrice { get; set; }
        /// <summary>
        /// 是否自动计算价格
        /// </summary>
        public bool isCustomerPrice { get; set; }
        /// <summary>
        /// 拆零系数
        /// </summary>
        public long PackingId { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public IList<ProductSpecInfo> productSpecInfoList { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public IList<ProductSpecPhoto> productSpecPhotoList { get; set; }
        /// <summary>
        /// 等级类型
        /// </summary>
        public IList<LevelData> levelList { get; set; }
        /// <summary>
        /// 型号、组件、图片关联
        /// </summary>
        public IList<Product_level_mid> proLevelList { get; set; }
        /// <summary>
        /// 价格、等级和订货关系
        /// </summary>
        public IList<Product_customer_mid> pricingList { get; set; }
        /// <summary>
        /// 客户信息
        /// </summary>
        public IList<CustomerData> customerList { get; set; }
        /// <summary>
        /// 型号显示
        /// </summary>
        public int seq { get; set; }
        /// <summary>
        /// 图片显示
        /// </summary>
        public int seqImg { get; set; }
        /// <summary>
        /// 供应链库存
        /// </summary>
        public decimal supplierStockQty { get; set; }
        /// <summary>
        /// 是否修改
        /// </summary>
        public bool isProductChange { get; set; }
        /// <summary>
        /// 产品描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 标价核算方式
        /// </summary>
        public int marketPriceCalType { get; set; }
        /// <summary>
        /// 利润百分比
        /// </summary>
        public decimal priceProfit { get; set; }
        /// <summary>
        /// 加价倍数
        /// </summary>
        public decimal priceMultiple { get; set; }

        /// <summary>
        /// 推荐搭配信息
        /// </summary>
        public IList<RecommandMatch> recommandMatchList { get; set; }
    }
}
