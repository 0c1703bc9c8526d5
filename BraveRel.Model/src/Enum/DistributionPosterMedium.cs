namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销海报图片来源
    /// Users: BraveRel.BLL/src/DistributionLibraryBll.cs
    /// </summary>
    public enum DistributionPosterMedium
    {
        WeixinPlatform = 1
    }
}
