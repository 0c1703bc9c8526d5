namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销标签类型
    /// Users: BraveRel.BLL/src/SecondPageFloorBll.cs
    /// </summary>
    public enum LableType
    {
        AllPromotion = 0
    }
}
