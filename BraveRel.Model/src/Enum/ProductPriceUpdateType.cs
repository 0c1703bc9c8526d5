namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格记录变更方式（值同 ProductPriceRecordUpdateTypeEnum：2修改）
    /// Users: BraveRel.BLL/src/SupplierProductBll.cs
    /// </summary>
    public enum ProductPriceUpdateType
    {
        修改 = 2
    }
}
