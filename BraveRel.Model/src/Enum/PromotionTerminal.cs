namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销终端
    /// Users: BraveRel.BLL/src/OpenBLL/ZalreRelBll.cs
    /// </summary>
    public enum PromotionTerminal
    {
        All = 0
    }
}
