namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 员工权限号（Account.isCheckPower 的 powerNo，值同 PowerNo 中对应的权限）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum SecondMenu
    {
        /// <summary>
        /// = PowerNo.DistributionManage_ViewList
        /// </summary>
        DistributionList = 5130301
    }
}
