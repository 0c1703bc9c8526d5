namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播样式（接 LiveBroadcastLivingStyleEnum 0/1）
    /// Users: BraveRel.DAL/src/LiveBroadcastDal.cs
    /// </summary>
    public enum LivingStyleState
    {
        图片直播 = 2
    }
}
