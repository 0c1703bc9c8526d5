namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格记录操作来源（接 ProductPriceRecordOperationTypeEnum 1-14）
    /// Users: BraveRel.BLL/src/SupplierProductBll.cs
    /// </summary>
    public enum ProductPriceOperationType
    {
        厂商商品转厂家健 = 15
    }
}
