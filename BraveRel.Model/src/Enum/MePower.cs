namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号（NonStandardCheckPower 的 powerNo）
    /// Users: BraveRel.WebService/src/ProductService.ClientMergedList.cs
    /// </summary>
    public enum MePower
    {
        非標商品開關 = 2000327,
        可见隔离 = 2000515
    }
}
