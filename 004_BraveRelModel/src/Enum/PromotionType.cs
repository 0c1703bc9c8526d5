namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销类型筛选
    /// Users: 001_BraveRelBLL/FacoritesBll.cs, 001_BraveRelBLL/FloorBLL.cs, 001_BraveRelBLL/RecommandMatchBLL.cs
    /// </summary>
    public enum PromotionType
    {
        All = 0,
        Normal = 1,
        AllProduct = 2
    }
}
