namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序附件分类（值同 AttachmentCategory.WXSmallShopInfoImg）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum WxSmallAttachmentModel
    {
        WXSmallImgUrl = (int)AttachmentCategory.WXSmallShopInfoImg
    }
}
