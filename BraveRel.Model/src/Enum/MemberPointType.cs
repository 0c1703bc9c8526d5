using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 会员积分类型
    /// </summary>
    public enum MemberPointType
    {
        /// <summary>
        /// 充值预存款 100
        /// </summary>
        [Description("充值预存款")]
        Deposit = 100,

        /// <summary>
        /// 商城购物 101
        /// </summary>
        [Description("商城购物")]
        Shopping = 101,

        /// <summary>
        /// 成功推荐 102
        /// </summary>
        [Description("拓客拉新")]
        PullNew = 102,

        /// <summary>
        /// 注册有礼 103
        /// </summary>
        [Description("注册有礼")]
        Register = 103,

        /// <summary>
        /// 分销订单奖励 104
        /// </summary>
        [Description("分销订单奖励")]
        Distribution = 104,

        /// <summary>
        /// 取消积分订单 105
        /// </summary>
        [Description("废单退回积分")]
        CancelPointOrder = 105,

        /// <summary>
        /// 幸运抽奖 106
        /// </summary>
        [Description("幸运抽奖")]
        Lottery = 106,

        /// <summary>
        /// 分销推荐奖励 107
        /// </summary>
        [Description("分销推荐奖励")]
        DistributionRecommend = 107,
        /// <summary>
        /// 退货单退回积分 108
        /// </summary>
        [Description("废单退回积分")]
        CancelReturnBill = 108,
        /// <summary>
        /// 积分兑换 200
        /// </summary>
        [Description("积分兑换")]
        PointExchange = 200,

        /// <summary>
        /// 积分过期 201
        /// </summary>
        [Description("积分过期")]
        Expired = 201,

        /// <summary>
        /// 取消订单 所使用积分全部取消 因为该积分记录状态扣除状态 202
        /// </summary>
        [Description("废单扣减积分")]
        CancelOrder = 202,

        /// <summary>
        /// 订单修改 所使用积分全部取消 因为该积分记录状态扣除状态 205
        /// </summary>
        [Description("改单扣减积分")]
        ModifyOrder = 205
    }
}
