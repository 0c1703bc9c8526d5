namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 员工权限号（Account.isCheckPower 的 powerNo，值同 PowerNo 中对应的权限）
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderUpdate.cs
    /// </summary>
    public enum AccountPowerType
    {
        /// <summary>
        /// = PowerNo.Order_OrderCheck
        /// </summary>
        OrderApprove = 10102,
        /// <summary>
        /// = PowerNo.Order_Edit
        /// </summary>
        OrderEdit = 10112
    }
}
