namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销类型筛选
    /// Users: BraveRel.BLL/src/FacoritesBll.cs, BraveRel.BLL/src/FloorBLL.cs, BraveRel.BLL/src/RecommandMatchBLL.cs
    /// </summary>
    public enum PromotionType
    {
        All = 0,
        Normal = 1,
        AllProduct = 2
    }
}
