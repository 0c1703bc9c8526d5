using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 退货单当前流程状态
    /// </summary>
    public enum EnumReturnBillFlowState
    {
        /// <summary>
        /// 作废
        /// </summary>
        [Description("作废")]
        Invalid = 0,
        /// <summary>
        /// 已提交
        /// </summary>
        [Description("已提交")]
        Submitted = 10,
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
        WaitCheck = 20,
        /// <summary>
        /// 待发货
        /// </summary>
        [Description("待发货")]
        WaitCargoSend = 25,
        /// <summary>
        /// 待收货
        /// </summary>
        [Description("待收货")]
        WaitCargoAffirm = 30,
        /// <summary>
        /// 待退款
        /// </summary>
        [Description("待退款")]
        WaitRefundAffirm = 40,
        /// <summary>
        /// 已完成
        /// </summary>
        [Description("已完成")]
        Done = 100,
        // BLL ReturnBillBll: = Submitted, WaitCheck, WaitCargoSend, WaitCargoAffirm, WaitRefundAffirm, Done
        [Description("已提交")]
        ADD = 10,
        [Description("待审核")]
        CHECK = 20,
        [Description("待发货")]
        CARGOSEND = 25,
        [Description("待收货")]
        CARGOAFFIRM = 30,
        [Description("待退款")]
        REFUNDAFFIRM = 40,
        [Description("已完成")]
        DONE = 100
    }
}
