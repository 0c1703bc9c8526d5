namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 单据创建方（0厂商 1客户，同 ShopQuarazoType/AffiliationType）
    /// Users: BraveRel.DAL/src/OrderDataDal.cs
    /// </summary>
    public enum BillCreaterType
    {
        Manufacturers = 0,
        Customer = 1
    }
}
