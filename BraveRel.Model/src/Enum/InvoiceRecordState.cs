using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 发票开票状态
    /// </summary>
    public enum InvoiceRecordState
    {
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
        NotCheck = 1,
        /// <summary>
        /// 已寄出
        /// </summary>
        [Description("已寄出")]
        Sended =2,
        /// <summary>
        /// 未通过审核
        /// </summary>
        [Description("不通过")]
        CheckFaild =3 ,
        /// <summary>
        /// 已通过审核
        /// </summary>
        [Description("已审核")]
        Checked = 4
    }
}
