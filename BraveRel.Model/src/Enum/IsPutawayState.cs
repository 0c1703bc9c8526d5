namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品上架条件：0全部 1仅上架
    /// Users: BraveRel.BLL/src/FacoritesBll.cs
    /// </summary>
    public enum IsPutawayState
    {
        AllState = 0,
        ByPutaway = 1
    }
}
