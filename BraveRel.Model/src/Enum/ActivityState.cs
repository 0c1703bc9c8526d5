namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销活动状态（值同 PromotionState：1进行中 2未开始 4已取消）
    /// Users: BraveRel.BLL/src/CommBll.cs
    /// </summary>
    public enum ActivityState
    {
        Active = 1,
        /// <summary>
        /// 即将开始
        /// </summary>
        Come = 2,
        Close = 4
    }
}
