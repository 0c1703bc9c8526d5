namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 楼层装修终端
    /// Users: BraveRel.BLL/src/FloorBLL.cs
    /// </summary>
    public enum AppDeviceType
    {
        Default = 0,
        APP = 1,
        MemberShop = 2,
        Shop = 3,
        WxSmall = 4
    }
}
