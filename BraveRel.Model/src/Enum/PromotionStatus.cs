namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销状态（值同 PromotionState：1进行中）
    /// Users: BraveRel.BLL/src/FacoritesBll.cs
    /// </summary>
    public enum PromotionStatus
    {
        Open = 1
    }
}
