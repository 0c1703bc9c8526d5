namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 员工权限号（Account.isCheckPower 的 powerNo，值同 PowerNo 中对应的权限）
    /// Users: BraveRel.WebService/src/ProductService.SpecValuesAndLevels.asmx.cs
    /// </summary>
    public enum UserSystemPower
    {
        /// <summary>
        /// = PowerNo.ProductList
        /// </summary>
        ProductDataPower = 301
    }
}
