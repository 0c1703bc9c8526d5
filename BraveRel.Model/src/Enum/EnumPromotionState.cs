namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销状态（值同 PromotionState：1进行中）
    /// Users: BraveRel.WebService/src/PromotionService.cs
    /// </summary>
    public enum EnumPromotionState
    {
        Begin = 1
    }
}
