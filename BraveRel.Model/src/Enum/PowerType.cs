namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 员工权限号（Account.isCheckPower 的 powerNo，值同 PowerNo 中对应的权限）
    /// Users: BraveRel.WebService/src/CustomerOrderService.ProceedsAndUpstreamOrder.asmx.cs
    /// </summary>
    public enum PowerType
    {
        /// <summary>
        /// = PowerNo.Proceeds_Cancel
        /// </summary>
        OP_PROCEED_INVALID = 40103,
        /// <summary>
        /// = PowerNo.Deposit_Charge
        /// </summary>
        OP_CASH_CHARGE = 40301,
        /// <summary>
        /// = PowerNo.Deposit_Cost
        /// </summary>
        OP_CASH_DEBIT = 40302,
        /// <summary>
        /// = PowerNo.CreateParentOrder
        /// </summary>
        WEB_APP_GET_PARENT_ORDER = 10116
    }
}
