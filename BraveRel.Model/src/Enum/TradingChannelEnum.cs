namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 下单渠道，作为 OrderDataBll.OrderDataConfimSubmit 的 RecalculationType 传入（1 = 含直播商品的混合订单，需按直播价重算）
    /// Users: BraveRel.WebService/src/CustomerOrderService.AddOrder.cs
    /// </summary>
    public enum TradingChannelEnum
    {
        None = 0,
        MixLiveSale = 1
    }
}
