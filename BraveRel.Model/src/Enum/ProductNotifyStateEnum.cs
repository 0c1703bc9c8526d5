namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商商品通知状态
    /// Users: BraveRel.DAL/src/SupplierProductDal.cs
    /// </summary>
    public enum ProductNotifyStateEnum
    {
        NotifyNot = 0,
        WaitCheck = 1
    }
}
