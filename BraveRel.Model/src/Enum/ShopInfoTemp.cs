namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 店铺信息模板
    /// Users: BraveRel.WebService/src/FloorService.cs
    /// </summary>
    public enum ShopInfoTemp
    {
        STANDARDTEMP = 0,
        ONLYSTOREINFO = 1
    }
}
