namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 菜单索引
    /// </summary>
    public enum MenuTabIndex
    {
        /// <summary>
        /// Explicit values run in order but skip 14, so the count of members is not the highest
        /// value.
        /// </summary>
        Home = 1,
        Order = 2,
        Customer = 3,
        Product = 4,
        Promotion = 5,
        Money = 6,
        Chart = 7,
        Stock = 8,
        Notice = 9,
        Coupon = 10, //优惠券
        Distribution = 11, //分销
        MergeOutput = 12,//合并出库
        LiveBroadcast = 13,//直播
        MemberPoint=15,    //会员积分相关菜单
        Reconciliation=16, //对账信息管理
        LifeHouse = 17,//生活馆
        DropShipping = 18,//代发商管理
        SupplyCenter = 19,//供应链
        WholeHouse=20, //整屋设计
        FloorArticle=21, //楼层文章
    }
}
