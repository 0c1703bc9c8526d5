namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销终端
    /// Users: 001_BraveRelBLL/OpenBLL/ZalreRelBll.cs
    /// </summary>
    public enum PromotionTerminal
    {
        All = 0
    }
}
