namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 帮助常量
    /// Users: 001_BraveRelBLL/WXComponentAuthorizedBll.cs, 001_BraveRelBLL/WXComponentConfigBll.cs, 001_BraveRelBLL/WXTemplateBll.cs, 006_BraveRelWebService/SystemService.cs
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
