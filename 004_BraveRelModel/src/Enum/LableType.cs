namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销标签类型
    /// Users: 001_BraveRelBLL/SecondPageFloorBll.cs
    /// </summary>
    public enum LableType
    {
        AllPromotion = 0
    }
}
