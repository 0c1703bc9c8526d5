namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售订单取消方式
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderPayAndList.cs
    /// </summary>
    public enum SalesCancelTimeType
    {
        Notcancel = 0,
        SallTimeCancel = 1
    }
}
