/*
 * Explicit operation codes for supplier data sync, not contiguous.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商数据同步操作（上/下架同 SupplierDataUpdateOperationTypeEnum 24/25）
    /// Users: BraveRel.DAL/src/ProductDataDal.UpdateAndDelete.cs
    /// </summary>
    public enum SupplierDataUpdateTypeEnum
    {
        ProductPutawayUp = 24,
        ProductPutawayDown = 25,
        ProductPutaway = 26,
        /// <summary>
        /// The names match category members 20 and 21, but these codes differ.
        /// </summary>
        ProductPriceQrCode = 221,
        ProductMiniPicturePrice = 231
    }
}
