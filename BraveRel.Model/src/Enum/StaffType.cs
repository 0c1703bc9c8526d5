namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 账号类型（3员工）
    /// Users: BraveRel.DAL/src/StaffDataDal.cs, BraveRel.WebService/src/AppService.cs
    /// </summary>
    public enum StaffType
    {
        staff = 3
    }
}
