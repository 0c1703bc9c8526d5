namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格记录查询方
    /// Users: 001_BraveRelBLL/SupplierProductBll.cs
    /// </summary>
    public enum ProductPriceQueryType
    {
        厂商 = 1
    }
}
