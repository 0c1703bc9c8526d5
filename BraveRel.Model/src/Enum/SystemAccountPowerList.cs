namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 员工权限号（Account.isCheckPower 的 powerNo，值同 PowerNo 中对应的权限）
    /// Users: BraveRel.WebService/src/CustomerOrderService.AddOrder.cs
    /// </summary>
    public enum SystemAccountPowerList
    {
        /// <summary>代客下单 = PowerNo.OrderInsert（订单新增）</summary>
        AgentCreateOrder = 0x66
    }
}
