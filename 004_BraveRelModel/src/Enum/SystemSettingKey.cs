namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 系统设置键（按名称存取）
    /// Users: 006_BraveRelWebService/CustomerOrderService.4.cs
    /// </summary>
    public enum SystemSettingKey
    {
        AllowUnifiedLinkInfo,
        UnifiedLinkInfo
    }
}
