namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 员工权限号（Account.isCheckPower 的 powerNo，值同 PowerNo 中对应的权限）
    /// Users: BraveRel.WebService/src/CustomerOrderService.asmx.cs
    /// </summary>
    public enum ShowPageStatus
    {
        /// <summary>
        /// = PowerNo.CustomerInsert
        /// </summary>
        CustomerAdd = 202,
        /// <summary>
        /// = PowerNo.MulCustomerList
        /// </summary>
        MultilevelAccountOpen = 210,
        /// <summary>
        /// = PowerNo.StaffAccount
        /// </summary>
        Staff = 702,
        /// <summary>
        /// = PowerNo.Customer_Update
        /// </summary>
        CustomerEdit = 20101,
        /// <summary>
        /// = PowerNo.Customer_MultiLevel
        /// </summary>
        MultilevelAccount = 20106
    }
}
