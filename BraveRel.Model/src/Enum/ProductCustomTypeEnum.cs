namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品自定义类型（接 ProductCustomType 0/1）
    /// Users: BraveRel.DAL/src/ProductDataDal.UpdateAndDelete.cs
    /// </summary>
    public enum ProductCustomTypeEnum
    {
        AllCustom = 2
    }
}
