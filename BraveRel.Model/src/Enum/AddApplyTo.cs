namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 装修页面适用端
    /// Users: BraveRel.BLL/src/FloorBLL.cs
    /// </summary>
    public enum AddApplyTo
    {
        Shop = 1
    }
}
