namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 常量分组
    /// Users: BraveRel.BLL/src/ProductDataBll.SkuSpuLists.cs
    /// </summary>
    public class StaticParameters
    {
        /// <summary>
        /// 非标权限号
        /// </summary>
        public enum NonStandardPower
        {
            P_16 = 2000016
        }

        /// <summary>
        /// 权限设置模块号
        /// </summary>
        public enum PrivilegeSetModule
        {
            P_S_C_ProSupplyChainVisible = 2000511
        }
    }
}
