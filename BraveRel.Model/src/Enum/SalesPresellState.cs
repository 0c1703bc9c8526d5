namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动状态（值同 SalesPresellStateEnum：0未开始 1进行中 3关闭）
    /// Users: BraveRel.BLL/src/CommBll.cs, BraveRel.BLL/src/PromotionDataBll.cs
    /// </summary>
    public enum SalesPresellState
    {
        waitStart = 0,
        inEffect = 1,
        Running = 1,
        Close = 3,
        AheadBuy = 5,
        Presell = 6
    }
}
