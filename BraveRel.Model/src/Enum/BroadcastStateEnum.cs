namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播状态（值同 LiveBroadcastStateEnum：1直播中 2已结束/回放）
    /// Users: BraveRel.BLL/src/ShoppingCartDataBll.cs
    /// </summary>
    public enum BroadcastStateEnum
    {
        Live = 1,
        Replay = 2
    }
}
