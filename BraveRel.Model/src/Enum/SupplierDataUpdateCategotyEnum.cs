/*
 * Category codes for supplier data sync are explicit and not in declaration order, with gaps at 1,
 * 4, 8 and 10, so reordering members has no effect but changing a number changes the category
 * written.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商数据同步类别（与 SupplierDataUpdateCategoryEnum 同名者同值）
    /// Users: BraveRel.DAL/src/ProductDataDal.UpdateAndDelete.cs, BraveRel.DAL/src/SupplierDataUpdateDal.cs
    /// </summary>
    public enum SupplierDataUpdateCategotyEnum
    {
        /// <summary>
        /// Listed before SupProd although its code is higher, and only the assigned number counts.
        /// </summary>
        SupOrderTrans = 3,
        SupProd = 2,
        SupPromotion = 5,
        SupNotice = 6,
        CustomerLevel = 7,
        StockInfo = 9,
        SupProdPrice = 11,
        ReturnBillTrans = 12,
        SystemSetting = 13,
        SceneCategory = 14,
        ProductCategory = 15,
        ProductUnit = 16,
        ProductBrand = 17,
        ProductLable = 18,
        ProductPutaway = 19,
        ProductPriceQrCode = 20,
        ProductMiniPicturePrice = 21
    }
}
