namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款说明（值同 ProceedsInfo：3订单付款；其余接 ProceedsInfo 之后）
    /// Users: BraveRel.WebService/src/CustomerOrderService.cs
    /// </summary>
    public enum ProceedsInfoState
    {
        OrderPay = 3,
        OrderAdd = 1, // a buyer's deposit recharge (GetRechargeDepositRecord: 1 充值)
        OrderNotPay = 27,
        OrderOperatorAdjust = 28,
        AdminAdjustOrder = 29,
        AdminAdjustUp = 30,
        BalanceForbid = 31
    }
}
