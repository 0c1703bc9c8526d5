namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 客户级别特殊值（0 = 总店，无级别）
    /// Users: BraveRel.DAL/src/ProductVisibleDal.cs
    /// </summary>
    public enum LevelDataProperty
    {
        总店 = 0
    }
}
