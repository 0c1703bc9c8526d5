namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 区域特殊值（0 = 全国）
    /// Users: BraveRel.DAL/src/ProductVisibleDal.cs
    /// </summary>
    public enum AreaDataProperty
    {
        全国 = 0
    }
}
