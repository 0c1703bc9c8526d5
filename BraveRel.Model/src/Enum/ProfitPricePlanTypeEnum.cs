namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 利润价格方案类型
    /// Users: BraveRel.DAL/SupplierDataUpdateDal.cs
    /// </summary>
    public enum ProfitPricePlanTypeEnum
    {
        AgencyPrice = 1,
        CustomerPrice = 2
    }
}
