using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 流程分类
    /// </summary>
    public enum EnumReturnBillCategoryDesc
    {
        /// <summary>
        /// 撤销发货
        /// </summary>
        [Description("退货单撤销发货，撤销原因：")]
        BackCargoSend = -10,
        /// <summary>
        /// 撤销审核
        /// </summary>
        [Description("退货单撤销审核，撤销原因：")]
        BackCheck = -5,
        /// <summary>
        /// 作废
        /// </summary>
        [Description("作废退货单，作废原因：")]
        Invalid = 0,
        /// <summary>
        /// 创建
        /// </summary>
        [Description("已提交退货单")]
        Create = 1,
        /// <summary>
        /// 修改
        /// </summary>
        [Description("修改退货单内容：")]
        Update = 2,
         /// <summary>
        /// 删除
        /// </summary>
        [Description("已删除退货单")]
        Deletd = 4,
        /// <summary>
        /// 检核
        /// </summary>
        [Description("退货单已通过审核")]
        Check = 10,
        /// <summary>
        /// 发货
        /// </summary>
        [Description("退货单已确认发货")]
        CargoSend = 20,
        /// <summary>
        /// 收货
        /// </summary>
        [Description("退货单已确认收货")]
        CargoAffirm = 30,
        /// <summary>
        /// 退款
        /// </summary>
        [Description("退货单已确认退款")]
        RefundAffirm = 40,
        /// <summary>
        /// 完成
        /// </summary>
        [Description("已完成")]
        Done = 100,
        /// <summary>
        /// 退款记录
        /// </summary>
        [Description("退款记录")]
        RefundRecord = 110
    }
}
