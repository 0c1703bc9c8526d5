using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 此枚举同讯代码,新增要同步,操作中需要有中文描述  内使用SupplierDataUpdateOperationTypeEnum
    /// </summary>
    public enum SynDataUpdateOperationTypeEnum
    {
        /// <summary>
        /// 供应商公司信息修改
        /// </summary>
        [Description("供应商公司信息修改")]
        CompanyInfo_Update = 11,


        /// <summary>
        /// 商品新增
        /// </summary>
        [Description("商品新增")]
        ProductInfo_Add = 21,

        /// <summary>
        /// 商品修改
        /// </summary>
        [Description("商品修改")]
        ProductInfo_Update = 22,

        /// <summary>
        /// 商品删除
        /// </summary>
        [Description("商品删除")]
        ProductInfo_Delete = 23,

        /// <summary>
        /// 商品上架
        /// </summary>
        [Description("商品上架")]
        ProductInfo_Putaway = 24,

        /// <summary>
        /// 商品下架
        /// </summary>
        [Description("商品下架")]
        ProductInfo_Outaway = 25,

        /// <summary>
        /// 商品经营屏蔽
        /// </summary>
        [Description("商品经营屏蔽")]
        ProductInfo_Permission = 27,

        /// <summary>
        /// 商品取消经营屏蔽
        /// </summary>
        [Description("商品取消经营屏蔽")]
        ProductInfo_PermissionCancel = 28,

        /// <summary>
        /// 商品启用超卖
        /// </summary>
        [Description("商品启用超卖")]
        ProductInfo_SurpassSale = 29,

        /// <summary>
        /// 商品取消超卖
        /// </summary>
        [Description("商品取消超卖")]
        ProductInfo_SurpassSaleCancel = 30,

        /// <summary>
        /// 批量修改商品类别
        /// </summary>
        [Description("批量修改商品类别")]
        ProductInfo_BathCategory = 26,


        /// <summary>
        /// 订单修改
        /// </summary>
        [Description("订单修改")]
        OrderInfo_Update = 31,

        /// <summary>
        /// 订单状态修改
        /// </summary>
        [Description("订单状态修改")]
        OrderInfo_StateUpdate = 32,

        /// <summary>
        /// 订单删除
        /// </summary>
        [Description("订单删除")]
        OrderInfo_Delete = 33,

        /// <summary>
        /// 订单新增
        /// </summary>
        [Description("订单新增")]
        OrderInfo_Add = 34,

        /// <summary>
        /// 订单发货
        /// </summary>
        [Description("订单发货")]
        OrderInfo_Shipments = 35,

        /// <summary>
        /// 订单收货
        /// </summary>
        [Description("订单收货")]
        OrderInfo_Receive = 36,

        /// <summary>
        /// 订单收款
        /// </summary>
        [Description("订单确认收款")]
        OrderInfo_Proceeds = 37,

        /// <summary>
        /// 供应商注册
        /// </summary>
        SupplierInfo_Register = 41,

        /// <summary>
        /// 促销活动创建
        /// </summary>
        PromotionActivityInfo_Add = 51,

        /// <summary>
        /// 订单促销
        /// </summary>
        PromotionActivityInfo_AddOrder = 52,

        /// <summary>
        /// 单品促销
        /// </summary>
        PromotionActivityInfo_AddProduct = 53,

        /// <summary>
        /// 组合促销
        /// </summary>
        PromotionActivityInfo_AddCombined = 54,

        /// <summary>
        /// 通知
        /// </summary>
        NoticeInfo_Add = 61,

        /// <summary>
        /// 客户级别 - 新增
        /// </summary>
        CustomerLevel_Add = 71,

        /// <summary>
        /// 客户级别 - 修改
        /// </summary>
        CustomerLevel_Update = 72,

        /// <summary>
        /// 客户级别 - 删除
        /// </summary>
        CustomerLevel_Delete = 73,

        /// <summary>
        /// 客户级别 - 调整级别
        /// </summary>
        CustomerLevel_Change = 74,

        /// <summary>
        /// 客户指定价 - 添加/修改
        /// </summary>
        CustomerProductPrice_Update = 81,


        /// <summary>
        /// 库存变动
        /// </summary>
        StockInfo_Update = 91,

        /// <summary>
        /// 经销商 - 新增
        /// </summary>
        AgencyInfo_Add = 101,

        /// <summary>
        /// 经销商 - 修改
        /// </summary>
        AgencyInfo_Update = 102,

        /// <summary>
        /// 经销商 - 删除
        /// </summary>
        AgencyInfo_Delete = 103,

        /// <summary>
        /// 商品级别价 - 修改
        /// </summary>
        ProductLevelPrice_Update = 111,

        /// <summary>
        /// 退货单发货
        /// </summary>
        ReturnBill_CargoSend = 121,

        /// <summary>
        /// 退货单取消发货
        /// </summary>
        ReturnBill_CancelCargoSend = 122,


        /// <summary>
        /// 是否开启在单据中允许录入超过厂家库存数
        /// </summary>
        SystemSetting_AllowSurpass = 131,

        /// <summary>
        /// 场景图设置价格体系
        /// </summary>
        SystemSetting_ProductLevelPrice = 132,


        /// <summary>
        /// 场景图 - 新增类别
        /// </summary>
        Scene_AddCategory = 141,

        /// <summary>
        /// 场景图 - 修改类别
        /// </summary>
        Scene_UpdateCategory = 142,

        /// <summary>
        /// 场景图 - 删除类别
        /// </summary>
        Scene_DeleteCategory = 143,

        /// <summary>
        /// 场景图 - 新增场景图信息
        /// </summary>
        Scene_AddCategoryPic = 144,

        /// <summary>
        /// 场景图 - 修改场景图信息
        /// </summary>
        Scene_UpdateCategoryPic = 145,

        /// <summary>
        /// 场景图 - 删除场景图信息
        /// </summary>
        Scene_DeleteCategoryPic = 146,

        /// <summary>
        /// 场景图 - 设置默认场景
        /// </summary>
        Scene_DefaultCategoryPic = 147,

        /// <summary>
        /// 商品分类 - 新增或修改
        /// </summary>
        ProductCategory_AddUpdate = 151,

        /// <summary>
        /// 商品分类 - 删除
        /// </summary>
        ProductCategory_Delete = 152,

        /// <summary>
        /// 商品单位 - 新增或修改
        /// </summary>
        ProductUnit_AddUpdate = 161,

        /// <summary>
        /// 商品单位 - 删除
        /// </summary>
        ProductUnit_Delete = 162,

        /// <summary>
        /// 商品品牌 - 新增或修改
        /// </summary>
        [Description("商品品牌")]
        ProductBrand_AddUpdate = 171,

        /// <summary>
        /// 商品品牌 - 删除
        /// </summary>
        [Description("商品品牌")]
        ProductBrand_Delete = 172,

        /// <summary>
        /// 商品标签 - 新增或修改
        /// </summary>
        [Description("商品标签")]
        ProductLabel_AddUpdate = 181,

        /// <summary>
        /// 商品标签 - 删除
        /// </summary>
        [Description("商品标签")]
        ProductLabel_Delete = 182,


        /// <summary>
        /// 商品附件 - 新增或修改
        /// </summary>
        [Description("商品附件")]
        ProductAttachment_AddUpdate = 191,

        /// <summary>
        /// 商品附件 - 删除
        /// </summary>
        [Description("商品附件")]
        ProductAttachment_Delete = 192,
        /// <summary>
        /// 收款账号 - 新增或修改
        /// </summary>
        [Description("收款账号")]
        BankAccount_AddUpdate = 201,

        /// <summary>
        /// 收款账号 - 删除
        /// </summary>
        [Description("删除收款账号")]
        BankAccount_Delete = 202,
        /// <summary>
        /// Price record operations use category 21 times ten, giving 211 and 212.
        /// </summary>
        ProductPriceRecord_Add = 211,
        /// <summary>
        /// 商品价格记录删除
        /// </summary>
        ProductPriceRecord_Delete = 212,
        // BLL ProductDataBll: = ProductInfo_Putaway/Outaway
        [Description("商品上架")]
        商品上架 = 24,
        [Description("商品下架")]
        商品下架 = 25,
        // DAL SynDataUpdateDal/ProductPriceRecordDal
        Delete = 221,
        DeleteSyn = 222,
        DeleteSynAll = 223,
        OrderChangeRecordConvertInsert = 224,
        ProductPriceRecordConvertInsert = 225,
        // WebService ProductService.ProductInfoAndIncome: = ProductInfo_Update
        [Description("商品修改")]
        ManuProductUpdateInfo = 22
    }
}
