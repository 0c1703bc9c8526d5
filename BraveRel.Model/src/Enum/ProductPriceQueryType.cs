namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格记录查询方
    /// Users: BraveRel.BLL/src/SupplierProductBll.cs
    /// </summary>
    public enum ProductPriceQueryType
    {
        厂商 = 1
    }
}
