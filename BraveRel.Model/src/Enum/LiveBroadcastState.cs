namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播状态（值同 LiveBroadcastStateEnum）
    /// Users: BraveRel.DAL/src/LiveBroadcastDal.cs
    /// </summary>
    public enum LiveBroadcastState
    {
        待开播 = 0,
        直播中 = 1,
        已结束 = 2,
        直播暂停 = 3,
        已过期 = 4
    }
}
