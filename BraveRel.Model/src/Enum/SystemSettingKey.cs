namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 系统设置键（按名称存取）
    /// Users: BraveRel.WebService/src/CustomerOrderService.AreasLevelsAndCompany.cs
    /// </summary>
    public enum SystemSettingKey
    {
        AllowUnifiedLinkInfo,
        UnifiedLinkInfo
    }
}
