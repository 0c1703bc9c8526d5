namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品规格图片类型
    /// Users: BraveRel.DAL/src/ProductDataDal.UpdateAndDelete.cs
    /// </summary>
    public enum ProductAttachementTypeEnum
    {
        /// <summary>
        /// 详情图
        /// </summary>
        Detail = 2
    }
}
