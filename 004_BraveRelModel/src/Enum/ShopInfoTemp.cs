namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 店铺信息模板
    /// Users: 006_BraveRelWebService/FloorService.cs
    /// </summary>
    public enum ShopInfoTemp
    {
        STANDARDTEMP = 0,
        ONLYSTOREINFO = 1
    }
}
