namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 登录用户类型（1厂商 2客户 3员工 4代理商）
    /// Users: BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public enum UserEnum
    {
        Manufacturers = 1,
        Agency = 4,
        Customer = 2,
        Staff = 3
    }
}
