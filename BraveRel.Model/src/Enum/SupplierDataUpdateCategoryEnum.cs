using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Category of a supplier data update. Each operation type code starts with the category number
    /// times ten, for example ProductInfo 2 gives 21 to 30.
    /// </summary>
    public enum  SupplierDataUpdateCategoryEnum
    {
        /// <summary>
        /// 供应商公司信息
        /// </summary>
        [Description("供应商公司信息")]
        CompanyInfo = 1,

        /// <summary>
        /// 商品信息
        /// </summary>
        [Description("商品信息")]
        ProductInfo = 2,

        /// <summary>
        /// 订单信息
        /// </summary>
        [Description("订单信息")]
        OrderInfo = 3,

        /// <summary>
        /// 供应商信息
        /// </summary>
        [Description("供应商信息")]
        SupplierInfo = 4,

        /// <summary>
        /// 促销活动相关信息
        /// </summary>
        [Description("促销活动信息")]
        PromotionActivityInfo = 5,

        /// <summary>
        /// 通知
        /// </summary>
        [Description("通知公告信息")]
        NoticeInfo = 6,

        /// <summary>
        /// 客户级别
        /// </summary>
        [Description("客户级别信息")]
        CustomerLevel = 7,

        /// <summary>
        /// 客户指定价
        /// </summary>
        [Description("客户指定价")]
        CustomerProductPrice = 8,

        /// <summary>
        /// 库存
        /// </summary>
        [Description("库存变动")]
        StockInfo = 9,

        /// <summary>
        /// 经销商信息
        /// </summary>
        [Description("经销商信息")]
        AgencyInfo = 10,

        /// <summary>
        /// 商品级别价
        /// </summary>
        [Description("商品指定级别价")]
        ProductLevelPrice = 11,

        /// <summary>
        /// 退货单
        /// </summary>
        [Description("退货单信息")]
        ReturnBill = 12,

        /// <summary>
        /// 系统设置
        /// </summary>
        [Description("系统设置信息")]
        SystemSetting = 13,

        /// <summary>
        /// 场景手机智配图
        /// </summary>
        [Description("智配设置信息")]
        Scene = 14,

        /// <summary>
        /// 商品分类
        /// </summary>
        [Description("商品分类")]
        ProductCategory = 15,

        /// <summary>
        /// 商品单位
        /// </summary>
        [Description("商品单位")]
        ProductUnit = 16,

        /// <summary>
        /// 商品品牌
        /// </summary>
        [Description("商品品牌")]
        ProductBrand = 17,

        /// <summary>
        /// 商品标签
        /// </summary>
        [Description("商品标签")]
        ProductLabel = 18,
        // BLL SupplierDataUpdateBll: Company = CompanyInfo, Product = ProductInfo, Agency = AgencyInfo; ProductHistCategory has no counterpart above
        [Description("供应商公司信息")]
        Company = 1,
        [Description("商品信息")]
        Product = 2,
        [Description("经销商信息")]
        Agency = 10,
        ProductHistCategory = 19
    }

}
