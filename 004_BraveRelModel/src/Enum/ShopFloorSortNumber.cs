namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 店铺楼层排序号
    /// Users: 006_BraveRelWebService/FloorService.cs
    /// </summary>
    public enum ShopFloorSortNumber
    {
        自定义店铺 = 1
    }
}
