namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序主体信息类型
    /// Users: 003_BraveRelDAL/WXSmallCompanyInfoDal.cs
    /// </summary>
    public enum WXSamllTypeEnum
    {
        Authenticate = 1
    }
}
