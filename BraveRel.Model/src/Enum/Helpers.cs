namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 帮助常量
    /// Users: BraveRel.BLL/src/WXComponentAuthorizedBll.cs, BraveRel.BLL/src/WXComponentConfigBll.cs, BraveRel.BLL/src/WXTemplateBll.cs, BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public class Helpers
    {
        /// <summary>
        /// 登录账号类型（1厂商 2客户 3员工 4代理商）
        /// </summary>
        public enum AccountTypeEnum
        {
            manufacturer = 1,
            customer = 2,
            agency = 4,
            staff = 3
        }
    }
}
