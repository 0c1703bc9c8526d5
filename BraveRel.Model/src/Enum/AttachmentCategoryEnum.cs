/*
 * Three supplier product attachment kinds, numbered 1 to 3.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 附件类别（供应商商品）
    /// </summary>
    public enum AttachmentCategoryEnum
    {
        ProductImage = 1,
        ProductHtmlTextUri = 2,
        SpecialImage = 3
    }
}
