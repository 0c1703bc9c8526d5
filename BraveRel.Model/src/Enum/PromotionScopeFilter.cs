namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销适用端筛选
    /// Users: BraveRel.BLL/src/LiveBroadcastBll.cs
    /// </summary>
    public enum PromotionScopeFilter
    {
        TheAppOnly = 2
    }
}
