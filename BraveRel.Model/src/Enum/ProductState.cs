namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品上下架状态
    /// Users: BraveRel.BLL/src/SupplierDataUpdateBll.cs
    /// </summary>
    public enum ProductState
    {
        Show = 1
    }
}
