namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销等级层级（LevelNum）
    /// Users: BraveRel.BLL/src/ProductDataBll.LevelPricesAndImages.cs
    /// </summary>
    public enum DisLevelNumEnum
    {
        LevelOne = 1,
        LevelTwo = 2
    }
}
