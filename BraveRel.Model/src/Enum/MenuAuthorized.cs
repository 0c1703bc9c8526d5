namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号（菜单授权）
    /// Users: BraveRel.BLL/src/WholeHouseBll.cs
    /// </summary>
    public enum MenuAuthorized
    {
        CustomerEditOrder = 2000505
    }
}
