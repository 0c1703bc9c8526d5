/*
 * Sync category codes with explicit, gapped values from 2 to 22.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 数据同步类别（与 SynDataUpdateCategoryEnum 同义者同值）
    /// Users: BraveRel.DAL/src/SynDataUpdateDal.cs, BraveRel.DAL/src/SysNoticeDal.cs
    /// </summary>
    public enum SynCateoryEnum
    {
        SynProductData = 2,
        Notice = 6,
        SynBasePriceLevelId = 11,
        SynSystemSetting = 13,
        SynProductCategoryData = 15,
        SynProductUnitData = 16,
        SynProductBrandData = 17,
        SynProductLableData = 18,
        SynAgentBankAccount = 20,
        /// <summary>
        /// ProductPriceRecord and SynProductPriceRecord are both 21, so they compare equal, and
        /// ToString on 21 may return either name.
        /// </summary>
        ProductPriceRecord = 21,
        SynProductPriceRecord = 21,
        SynLaunchData = 22
    }
}
