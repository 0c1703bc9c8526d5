namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动类型（值同 TypeEnum：1预售 3秒杀）
    /// Users: BraveRel.WebService/src/ProductService.SaveDetailAndSupplierList.cs, BraveRel.WebService/src/ProductService.SettingsAndSupplierDetail.cs
    /// </summary>
    public enum SalesPresellType
    {
        Native = 1,
        SecKill = 3,
        SecondsKill = 3
    }
}
