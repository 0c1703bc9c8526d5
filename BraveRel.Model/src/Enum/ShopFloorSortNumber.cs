namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 店铺楼层排序号
    /// Users: BraveRel.WebService/src/FloorService.cs
    /// </summary>
    public enum ShopFloorSortNumber
    {
        自定义店铺 = 1
    }
}
