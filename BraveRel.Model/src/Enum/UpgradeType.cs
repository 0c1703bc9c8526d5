namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销升级方式（值同 DistributionUpgradeType：1条件 2付费）
    /// Users: BraveRel.DAL/src/DistributionCommissionDal.cs
    /// </summary>
    public enum UpgradeType
    {
        UpgradeCondition = 1,
        UpgradePay = 2
    }
}
