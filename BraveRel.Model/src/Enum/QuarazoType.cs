namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商城类型（值同 ShopQuarazoType：0厂商 1经销商/非厂商 2供应商）
    /// Users: BraveRel.BLL/src/OrderDataBll.AutoGenerateAndCommission.cs
    /// </summary>
    public enum QuarazoType
    {
        Manufacturer = 0,
        NonManufacturer = 1,
        Supplier = 2
    }
}
