namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 单据创建方类型（CreaterType；Agency/Supplier 同 ShopQuarazoType 1/2）
    /// Users: BraveRel.DAL/src/OrderDataDal.cs, BraveRel.DAL/src/OrderPackageDal.cs
    /// </summary>
    public enum AffiliationType
    {
        Agency = 1,
        Supplier = 2,
        Purchaser = 3,
        Shop = 4,
        ShopBillPage = 5,
        ClientBillPage = 6,
        SupplierOrder = 7
    }
}
