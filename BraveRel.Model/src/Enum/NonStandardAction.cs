namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号（NonStandardCheckPower 的 powerNo）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum NonStandardAction
    {
        WechatExtensionShop = 2000520,
        NotSupportScanOpenShop = 2000521
    }
}
