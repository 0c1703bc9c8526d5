namespace BraveRel.WebService
{
    /// <summary>
    /// 功能权限号（Account.isCheckPower 的 powerNo，值同 Model.Enum.PowerNo 中对应的权限）
    /// </summary>
    public static class FunctionId
    {
        /// <summary>订单导出模板设置 = PowerNo.OrderTemplate</summary>
        public const int OrdersSetExportTemplate = 0x68;
        /// <summary>解除多级客户关系 = PowerNo.Customer_MultiLevel</summary>
        public const int CancalMultiLevelRelationShip = 20106;
        /// <summary>潜在客户操作（转正式客户） = PowerNo.Customer_FormalCustomer</summary>
        public const int ProspectCustomerOperation = 20108;
    }
}
