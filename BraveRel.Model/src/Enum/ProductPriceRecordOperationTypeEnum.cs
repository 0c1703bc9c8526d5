/*
 * Tags a price-record entry with the screen or process that changed the price, using codes 1 to
 * 15, each with a Chinese Description naming its source. Several names share one code, so they
 * store the same number and compare equal; for example, a stored 14 equals PCCustomerLevel,
 * LevelUpdate and EditLevelPrice alike. Enum.ToString on such a value may return any of its names,
 * so display the Description or compare the number rather than relying on the returned name.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductPriceRecordOperationTypeEnum
    {
        [Description("PC端商品编辑")]
        PCProductUpdate = 1,

        [Description("PC端商品导入")]
        PCProductImport = 2,

        [Description("PC端价格导入")]
        PCPriceImport = 3,

        [Description("PC端公式修改价格")]
        PCFormulaUpdate = 4,

        [Description("PC端商品推送修改价格")]
        PCProductPush = 5,

        [Description("PC端厂家统一修改供货价")]
        PCProductSupply = 6,

        [Description("PC端批量更新成本价格")]
        PCAllUpdateCostPrice = 7,

        [Description("PC端下单修改价格")]
        PCOrderUpdate = 8,

        [Description("PC端修改供应商商品")]
        PCSupplierProductUpdate = 9,

        [Description("PC端调价管理")]
        PCPriceManage = 10,

        [Description("移动端商品编辑")]
        APPProductUpdate = 11,

        [Description("企源帮供应商修改价格")]
        SynProductUpdate = 12,

        [Description("PC端批量价格面议")]
        PCPriceName = 13,

        /// <summary>
        /// Code 14 covers edits to customer level prices; LevelUpdate and EditLevelPrice below
        /// reuse it with the same Description.
        /// </summary>
        [Description("PC端修改客户级别价")]
        PCCustomerLevel = 14,
        // BLL LevelDataBll, ProductPriceRecordBll: = PCFormulaUpdate, PCCustomerLevel
        [Description("PC端公式修改价格")]
        FormulaUpdate = 4,
        [Description("PC端修改客户级别价")]
        LevelUpdate = 14,
        // DAL ProductDataDal/SupplierProductDal: UpdateProduct = PCProductUpdate, ModifyImport = PCProductImport, Add = PCSupplierProductUpdate
        [Description("PC端商品编辑")]
        UpdateProduct = 1,
        [Description("PC端商品导入")]
        ModifyImport = 2,
        [Description("PC端修改供应商商品")]
        Add = 9,
        /// <summary>
        /// Convert is the only member with code 15 and has no Description attribute, so it has no
        /// display text here.
        /// </summary>
        Convert = 15,
        // WebService ProductService.ProductInfoAndIncome: = PCProductUpdate, PCCustomerLevel
        [Description("PC端商品编辑")]
        ProductInfo = 1,
        [Description("PC端修改客户级别价")]
        EditLevelPrice = 14
    }
}
