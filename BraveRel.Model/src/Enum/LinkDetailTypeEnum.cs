/*
 * Codes telling what a mini-program image link points at: product, product type, coupon, brand or
 * label.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序图片链接明细类型（WXSmallAttachment.DetailType）
    /// Users: BraveRel.BLL/src/WXSmallAttachmentBll.cs
    /// </summary>
    public enum LinkDetailTypeEnum
    {
        Product = 1,
        ProductType = 2,
        Coupon = 3,
        Brand = 4,
        ProductLabel = 5
    }
}
