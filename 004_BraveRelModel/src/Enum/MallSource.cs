namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商城来源
    /// Users: 001_BraveRelBLL/OpenBLL/ZalreRelBll.cs
    /// </summary>
    public enum MallSource
    {
        NormalMall = 1
    }
}
