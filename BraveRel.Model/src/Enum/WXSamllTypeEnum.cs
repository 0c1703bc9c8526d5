namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序主体信息类型
    /// Users: BraveRel.DAL/src/WXSmallCompanyInfoDal.cs
    /// </summary>
    public enum WXSamllTypeEnum
    {
        Authenticate = 1
    }
}
