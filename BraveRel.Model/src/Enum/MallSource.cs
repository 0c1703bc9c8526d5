namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商城来源
    /// Users: BraveRel.BLL/src/OpenBLL/ZalreRelBll.cs
    /// </summary>
    public enum MallSource
    {
        NormalMall = 1
    }
}
