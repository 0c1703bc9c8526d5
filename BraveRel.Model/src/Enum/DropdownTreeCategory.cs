namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 下拉树分类
    /// </summary>
    public enum DropdownTreeCategory
    {
        /// <summary>
        /// 归属区域
        /// </summary>
        AttributionArea = 1,

        /// <summary>
        /// 商品分类
        /// </summary>
        ProductCategory = 2,

        /// <summary>
        /// 员工
        /// </summary>
        Staff = 3,

        /// <summary>
        /// 物流公司
        /// </summary>
        LogisticsCompany = 4,

        /// <summary>
        /// 部门
        /// </summary>
        Department = 5,

        /// <summary>
        /// 客户级别
        /// </summary>
        CustomerLevel = 6,

        /// <summary>
        ///当前分类以下的分类
        /// </summary>
        SceneCategory = 7,

        /// <summary>
        /// 商品品牌
        /// </summary>
        ProductBrand =8,

        /// <summary>
        /// 商品标签
        /// </summary>
        ProductLabel =9,

        /// <summary>
        /// 生活馆装修的商品分类
        /// </summary>
        MultipleProductCategory = 10,

        /// <summary>
        /// 地面材料
        /// </summary>
        FloorMaterial = 11,

        /// <summary>
        /// 积分商品标签
        /// </summary>
        PointProductLabel = 12,
       
        /// <summary>
        /// 供应商
        /// </summary>
        Supplier = 13,

        /// <summary>
        /// 竞品分析商品分类管理
        /// </summary>
        CompetingGoodsCategory = 14,

        /// <summary>
        /// 竞品分析商品分类管理Spec
        /// </summary>
        CompetingGoodsSpec = 15,
        /// <summary>
        /// 供应链类目
        /// </summary>
        SupplyCategory = 16,
        /// <summary>
        /// 供应链风格管理
        /// </summary>
        SupplyStyle = 17,
        /// <summary>
        /// 整屋设计
        /// </summary>
        WholeHouse = 18,
        /// <summary>
        /// 楼层文章
        /// </summary>
        FloorArticle = 19,
        /// <summary>
        /// 店铺商品单品分类管理
        /// </summary>
        ProductCategoryShop = 20,
        /// <summary>
        ///店铺生活馆装修的商品分类
        /// </summary>
        MultipleProductCategoryShop = 21,
    }
}
