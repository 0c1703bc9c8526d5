namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 利润价格方案类型
    /// Users: BraveRel.DAL/src/SupplierDataUpdateDal.cs
    /// </summary>
    public enum ProfitPricePlanTypeEnum
    {
        AgencyPrice = 1,
        CustomerPrice = 2
    }
}
