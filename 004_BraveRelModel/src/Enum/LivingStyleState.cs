namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播样式（接 LiveBroadcastLivingStyleEnum 0/1）
    /// Users: 003_BraveRelDAL/LiveBroadcastDal.cs
    /// </summary>
    public enum LivingStyleState
    {
        图片直播 = 2
    }
}
