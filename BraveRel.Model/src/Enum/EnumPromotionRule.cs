namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销规则筛选（0全部）
    /// Users: BraveRel.WebService/src/PromotionService.cs
    /// </summary>
    public enum EnumPromotionRule
    {
        ALLS = 0
    }
}
