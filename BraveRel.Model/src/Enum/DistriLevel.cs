namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销级数
    /// Users: BraveRel.BLL/src/LifeDecorateBll.cs
    /// </summary>
    public enum DistriLevel
    {
        level1 = 1,
        level2 = 2
    }
}
