namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 数据启用状态（分销员 UseState）
    /// Users: 001_BraveRelBLL/LifeDecorateBll.cs
    /// </summary>
    public enum DataState
    {
        use = 1
    }
}
