namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 包裹状态
    /// Users: BraveRel.DAL/src/OrderPackageDal.cs
    /// </summary>
    public enum PackageState
    {
        NotOutStock = 0,
        InStock = 1,
        OutStock = 2,
        Signed = 3
    }
}
