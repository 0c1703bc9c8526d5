namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播状态（值同 LiveBroadcastStateEnum：1直播中 2已结束）
    /// Users: BraveRel.WebService/src/ShoppingCartService.svc.cs
    /// </summary>
    public enum LiveState
    {
        Enable = 1,
        End = 2
    }
}
