namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销级数
    /// Users: BraveRel.BLL/ProductDataBll.7.cs
    /// </summary>
    public enum DisProductLevelEnum
    {
        LevelTwo = 2
    }
}
