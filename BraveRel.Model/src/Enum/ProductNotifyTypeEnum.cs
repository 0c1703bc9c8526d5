namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 通知来源端
    /// Users: BraveRel.DAL/src/SupplierProductDal.cs
    /// </summary>
    public enum ProductNotifyTypeEnum
    {
        PC = 1
    }
}
