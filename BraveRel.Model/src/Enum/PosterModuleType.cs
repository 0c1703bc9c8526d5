namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销海报模块
    /// Users: BraveRel.BLL/src/DistributionLibraryBll.cs
    /// </summary>
    public enum PosterModuleType
    {
        DistributionOne = 1,
        DistributionTwo = 2
    }
}
