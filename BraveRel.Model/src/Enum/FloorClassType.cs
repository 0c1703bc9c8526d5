namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 楼层分类（Floor.FloorClass）
    /// Users: BraveRel.BLL/src/FloorBLL.cs
    /// </summary>
    public enum FloorClassType
    {
        Shop = 1
    }
}
