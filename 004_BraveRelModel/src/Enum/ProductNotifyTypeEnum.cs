namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 通知来源端
    /// Users: 003_BraveRelDAL/SupplierProductDal.cs
    /// </summary>
    public enum ProductNotifyTypeEnum
    {
        PC = 1
    }
}
