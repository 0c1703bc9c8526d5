namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销客户保护方式
    /// Users: BraveRel.DAL/src/OrderDataDal.cs
    /// </summary>
    public enum DistributionProtectionType
    {
        ClientOrder = 1
    }
}
