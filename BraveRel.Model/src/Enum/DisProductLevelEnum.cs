namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销级数
    /// Users: BraveRel.BLL/src/ProductDataBll.LevelPricesAndImages.cs
    /// </summary>
    public enum DisProductLevelEnum
    {
        LevelTwo = 2
    }
}
