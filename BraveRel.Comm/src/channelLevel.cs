namespace BraveRel.Comm
{
    /// <summary>
    /// 提现渠道等级
    /// </summary>
    public enum channelLevel
    {
        /// <summary>
        /// 零级 人民币rmb，
        /// </summary>
        零级=0,
        /// <summary>
        /// 一级 现金币，（现金币 可兑换人民币）
        /// </summary>
        一级 = 1,
        /// <summary>
        /// 二级 奖卡，（奖卡 可兑换彩播宝）
        /// </summary>
        二级 = 2,
        /// <summary>
        /// 三级 彩播宝， 
        /// </summary>
        三级 = 3,
        /// <summary>
        /// 四级 备用
        /// </summary>
        四级 = 4,
    }
}
