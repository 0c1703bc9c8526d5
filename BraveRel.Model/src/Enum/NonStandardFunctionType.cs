namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号（long 常量，直接作为 NonStandardCheckPower 的 powerNo 传入）
    /// Users: 006 ProductService.DistributionAndPromotionLists.cs
    /// </summary>
    public static class NonStandardFunctionType
    {
        public const long ProductSpecialBrandAndCategory = 2000518;
        public const long SpecialSpecProduct = 2000519;
    }
}
