namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销规则筛选（0全部）
    /// Users: 006_BraveRelWebService/PromotionService.cs
    /// </summary>
    public enum EnumPromotionRule
    {
        ALLS = 0
    }
}
