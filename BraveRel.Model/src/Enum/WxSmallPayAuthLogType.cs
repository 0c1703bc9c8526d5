namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款码配置日志类型
    /// Users: BraveRel.DAL/src/WxSmallPayAuthDal.cs
    /// </summary>
    public enum WxSmallPayAuthLogType
    {
        CreateAuth = 1,
        Modify = 2
    }
}
