/*
 * Lists the attachment kinds of a mini-program application. Each value is cast from the
 * AttachmentCategory member of the same name, so the two enums keep equal numbers.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序资料附件分类（值同 AttachmentCategory 中同名者）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum WxSmallAttachmentCategory
    {
        BusinessLicenseImg = (int)AttachmentCategory.BusinessLicenseImg,
        LegalPersonIDCardImg1 = (int)AttachmentCategory.LegalPersonIDCardImg1,
        LegalPersonIDCardImg2 = (int)AttachmentCategory.LegalPersonIDCardImg2,
        SpecialQualificationsImg = (int)AttachmentCategory.SpecialQualificationsImg
    }
}
