namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 账号类型（3员工）
    /// Users: 003_BraveRelDAL/StaffDataDal.cs, 006_BraveRelWebService/AppService.cs
    /// </summary>
    public enum StaffType
    {
        staff = 3
    }
}
