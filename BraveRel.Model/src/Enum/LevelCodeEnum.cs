namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 客户级别编码（按名称比较 LevelCode）
    /// Users: BraveRel.WebService/src/ProductService.SettingsAndSupplierDetail.cs
    /// </summary>
    public enum LevelCodeEnum
    {
        distribution
    }
}
