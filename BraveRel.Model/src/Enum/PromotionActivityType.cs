namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销活动类别（PromotionData.Category）
    /// Users: BraveRel.BLL/CommBll.cs
    /// </summary>
    public enum PromotionActivityType
    {
        Combine = 4
    }
}
