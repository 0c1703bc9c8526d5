namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品自定义类型（接 ProductCustomType 0/1）
    /// Users: 003_BraveRelDAL/ProductDataDal.2.cs
    /// </summary>
    public enum ProductCustomTypeEnum
    {
        AllCustom = 2
    }
}
