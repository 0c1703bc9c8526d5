namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 包裹状态
    /// Users: 003_BraveRelDAL/OrderPackageDal.cs
    /// </summary>
    public enum PackageState
    {
        NotOutStock = 0,
        InStock = 1,
        OutStock = 2,
        Signed = 3
    }
}
