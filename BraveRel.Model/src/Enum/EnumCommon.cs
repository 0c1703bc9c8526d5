namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 通用
    /// Users: BraveRel.DAL/src/SupplierOrderDal.cs
    /// </summary>
    public class EnumCommon
    {
        /// <summary>
        /// 附件分类（接 AttachmentCategory 之后；同 AttachmentDataCategory）
        /// </summary>
        public enum I_AttachmentCategory
        {
            供应商订单 = 60
        }
    }
}
