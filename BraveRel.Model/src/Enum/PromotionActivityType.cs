namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销活动类别（PromotionData.Category）
    /// Users: BraveRel.BLL/src/CommBll.cs
    /// </summary>
    public enum PromotionActivityType
    {
        Combine = 4
    }
}
