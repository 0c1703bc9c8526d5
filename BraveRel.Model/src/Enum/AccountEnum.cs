namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 账号相关常量：非标权限号（Power.PowerNos 中的号，NonStandardCheckPower 检查）
    /// Users: BraveRel.BLL/src/ProductDataBll.SkuLimitsAndCustomProducts.cs
    /// </summary>
    public class AccountEnum
    {
        /// <summary>
        /// 非标权限号
        /// </summary>
        public enum PermissionId
        {
            /// <summary>
            /// 供应商配置
            /// </summary>
            SupplierConfiguration = 2000501
        }
    }
}
