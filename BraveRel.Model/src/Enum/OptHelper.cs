namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 操作权限
    /// Users: BraveRel.WebService/src/CustomerOrderService.StockOutAndCustomerDelete.cs
    /// </summary>
    public class OptHelper
    {
        /// <summary>
        /// 员工权限号（Account.isCheckPower 的 powerNo，值同 PowerNo 中对应的权限）
        /// </summary>
        public enum Operation
        {
            /// <summary>
            /// = PowerNo.Order_OutPut
            /// </summary>
            OutputDoNow = 10106,
            /// <summary>
            /// = PowerNo.Customer_Delete
            /// </summary>
            DeleteCustomer = 20102
        }
    }
}
