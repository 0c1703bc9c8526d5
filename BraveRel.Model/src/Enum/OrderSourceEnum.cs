namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单来源（OrderData.OrderSource 列；值同 OrderSource 中对应的来源）
    /// Users: BraveRel.WebService/src/CustomerOrderService.AddOrder.cs (order log remark)
    /// </summary>
    public enum OrderSourceEnum
    {
        /// <summary>APP订货端 = OrderSource.APPOrderSide</summary>
        CMobile = 3,
        /// <summary>APP供货端 = OrderSource.APPSupplySide</summary>
        SMobile = 4,
        /// <summary>小程序 = OrderSource.WxSmallSide</summary>
        WxApplet = 8,
        /// <summary>APP经销商版应用商城 = OrderSource.AgencySupplySide（经销商版采购单）</summary>
        AppCustomerMall = 12,
        /// <summary>终端机 = OrderSource.AIOOrderSide</summary>
        Terminal = 13,
        /// <summary>公众号 = OrderSource.Weixin</summary>
        WeChat = 15
    }
}
