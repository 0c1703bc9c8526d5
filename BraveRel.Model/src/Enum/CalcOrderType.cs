namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单计算来源
    /// Users: BraveRel.BLL/src/ShoppingCartDataBll.cs
    /// </summary>
    public enum CalcOrderType
    {
        /// <summary>
        /// 购物车
        /// </summary>
        Cart = 0,
        /// <summary>
        /// 直播下单
        /// </summary>
        LiveOrder = 3
    }
}
