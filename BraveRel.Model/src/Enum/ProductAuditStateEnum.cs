namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商商品审核状态（值同 SupplierAuditState：1待审核）
    /// Users: BraveRel.DAL/src/SupplierProductDal.cs
    /// </summary>
    public enum ProductAuditStateEnum
    {
        NoAudit = 1
    }
}
