namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 附件分类（同 EnumCommon.I_AttachmentCategory）
    /// Users: BraveRel.DAL/src/SupplyOrderDal.cs
    /// </summary>
    public enum AttachmentDataCategory
    {
        SupplierOrder = 60
    }
}
