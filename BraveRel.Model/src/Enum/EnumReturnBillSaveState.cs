using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>  
    /// 返回记录所有异常情况
    /// </summary>  
    public enum EnumReturnBillSaveState
    {
        /// <summary>
        /// -1：数据存在问题的时候必须抛出异常
        /// </summary>
        [Description("保存异常，请联系管理员！")]
        Abnormal = -1,
        /// <summary>
        /// 0：保存退货单失败
        /// </summary>
        [Description("保存失败，请联系管理员！")]
        MasterFail = 0,
        /// <summary>
        /// 1：保存成功
        /// </summary>
        [Description("保存成功！")]
        Succeed = 1,
        /// <summary>
        /// 4：作废退货单失败
        /// </summary>
        [Description("作废退货单失败，请联系管理员！")]
        Cancel = 4,
        /// <summary>
        /// 7：删除退货单失败
        /// </summary>
        [Description("删除退货单失败，请联系管理员！")]
        Delete=7,
        /// <summary>
        /// 10：保存退货单商品详情失败
        /// </summary>
        [Description("保存失败，请联系管理员！")]
        DetailFail=10,
        /// <summary>
        /// 20：生成入库单失败
        /// </summary>
        [Description("生成入库单失败，请联系管理员！")]
        StockInFail =20,
        /// <summary>
        /// 25：生成出库单失败
        /// </summary>
        [Description("生成出库单失败，请联系管理员！")]
        StockOutFail =25,
        /// <summary>
        /// 30：退货审核失败
        /// </summary>
        [Description("退货审核失败，请联系管理员！")]
        AuditFail =30,
        /// <summary>
        /// 40：作废退单失败
        /// </summary>
        [Description("作废退单失败，请联系管理员！")]
        InvalidFail =40,
        /// <summary>
        /// 50：添加退货库存量失败
        /// </summary>
        [Description("添加库存失败，请联系管理员！")]
        AddStockFail =50,
        /// <summary>
        /// 60：添加操作日志失败
        /// </summary>
        [Description("添加操作日志失败，请联系管理员！")]
        AddLogFail =60,
        /// <summary>
        /// 70：操作失败
        /// </summary>
        [Description("操作失败，是否流程已不在该环节或联系管理员！")]
        OperateFail=70,
        /// <summary>
        /// 80：更新详情失败
        /// </summary>
        [Description("更新商品详情失败，请联系管理员！")]
        UpDetailFail = 80,
        /// <summary>
        /// 90：撤销审核失败
        /// </summary>
        [Description("撤销审核失败，请联系管理员！")]
        CheckFail = 90,
        /// <summary>
        /// 100：撤销发货失败
        /// </summary>
        [Description("撤销发货失败，请联系管理员！")]
        CargoSendFail = 100,
        /// <summary>
        /// 110：更新预存款失败
        /// </summary>
        [Description("更新预存款失败，请联系管理员！")]
        UpDepositFail = 110,
        /// <summary>
        /// 120：添加收支明细失败
        /// </summary>
        [Description("添加收支明细失败，请联系管理员！")]
        UpProceedsFail= 120,
        /// <summary>
        /// 130：添加退款记录失败
        /// </summary>
        [Description("添加退款记录失败，请联系管理员！")]
        RefundRecordFail= 130,
        /// <summary>
        /// 140：退款金额大于可退金额
        /// </summary>
        [Description("退款金额大于可退金额！")]
        RetiredTotal = 140,
        /// <summary>
        /// 150：作废退款记录失败
        /// </summary>
        [Description("作废退款记录失败！")]
        InvalidRefundFail = 150,
        /// <summary>
        /// 160：更新退款状态失败
        /// </summary>
        [Description("更新退款状态失败！")]
        UpRefundStateFail = 160,
        /// <summary>
        /// 170：作废退款记录失败,退款抵扣金额大于可抵扣金额
        /// </summary>
        [Description("作废退款记录失败，预存款不足，无法扣除！")]
        InvalidRefundBalanceFail = 170
    }
}
