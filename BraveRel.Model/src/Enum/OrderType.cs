namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单采购方式（PurchaseType，值同 SupplierProductPurchaseState：2为客户采购/指定供货）
    /// Users: BraveRel.DAL/src/LogisticsDataDal.cs
    /// </summary>
    public enum OrderType
    {
        AppointSupply = 2
    }
}
