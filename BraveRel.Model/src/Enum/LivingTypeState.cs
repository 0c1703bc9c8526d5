namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播方式（值同 LiveBroadcastLivingTypeEnum：0人员主播/小程序直播）
    /// Users: BraveRel.DAL/src/LiveBroadcastDal.cs
    /// </summary>
    public enum LivingTypeState
    {
        人员主播 = 0
    }
}
