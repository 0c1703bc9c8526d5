namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 附件目录名（按名称用作路径）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum AttachmentDir
    {
        DisMemberShopLogo
    }
}
