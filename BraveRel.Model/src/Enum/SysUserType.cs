namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 系统用户类型（0管理员 1厂商 3员工）
    /// Users: BraveRel.BLL/src/LevelDataBll.cs
    /// </summary>
    public enum SysUserType
    {
        Admin = 0,
        Manufacturers = 1,
        Staff = 3
    }
}
