namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 数据启用状态（分销员 UseState）
    /// Users: BraveRel.BLL/src/LifeDecorateBll.cs
    /// </summary>
    public enum DataState
    {
        use = 1
    }
}
