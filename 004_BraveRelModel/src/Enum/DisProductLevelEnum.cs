namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销级数
    /// Users: 001_BraveRelBLL/ProductDataBll.7.cs
    /// </summary>
    public enum DisProductLevelEnum
    {
        LevelTwo = 2
    }
}
