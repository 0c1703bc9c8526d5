namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 类别分组
    /// Users: BraveRel.WebService/src/AppService.cs
    /// </summary>
    public class Categorys
    {
        /// <summary>
        /// 登录用户类型（2客户 3员工；YGCustomer 员工代客）
        /// </summary>
        public enum StaffType
        {
            Customer = 2,
            Staff = 3,
            YGCustomer = 4
        }
    }
}
