namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销类型筛选
    /// Users: BraveRel.BLL/FacoritesBll.cs, BraveRel.BLL/FloorBLL.cs, BraveRel.BLL/RecommandMatchBLL.cs
    /// </summary>
    public enum PromotionType
    {
        All = 0,
        Normal = 1,
        AllProduct = 2
    }
}
