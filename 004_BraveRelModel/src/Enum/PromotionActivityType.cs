namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销活动类别（PromotionData.Category）
    /// Users: 001_BraveRelBLL/CommBll.cs
    /// </summary>
    public enum PromotionActivityType
    {
        Combine = 4
    }
}
