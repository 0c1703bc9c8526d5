namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 版本常量
    /// Users: BraveRel.WebService/src/CustomerOrderService.CartShareAndDistributorState.cs
    /// </summary>
    public class EditionConstant
    {
        /// <summary>
        /// 非标权限号（NonStandardCheckPower 的 powerNo）
        /// </summary>
        public enum SysMenu
        {
            /// <summary>
            /// 非标商品开关
            /// </summary>
            NoStandardProduct = 2000327
        }
    }
}
