/*
 * Commission settlement status: pending (1), settled (2), payout failed (3), voided (4), in
 * progress (5) or partly settled (6).
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum SettlementStatus
    {
        [Description("待结算")]
        NotPay = 1,
        [Description("已结算")]
        Pay = 2,
        [Description("发放失败")]
        Fail = 3,
        [Description("已作废")]
        Cancel = 4,
        /// <summary>
        /// Paying (5) and Part (6) have no aliases. Codes 1 to 4 each get a second name further
        /// down with the same Description.
        /// </summary>
        [Description("结算中")]
        Paying = 5,
        [Description("部分结算")]
        Part = 6,
        // DAL DistributionCommissionGrantDal: = NotPay, Pay, Fail, Cancel
        [Description("待结算")]
        OrderCreated = 1,
        [Description("已结算")]
        SettlementSucceed = 2,
        [Description("发放失败")]
        SettlementFail = 3,
        [Description("已作废")]
        PaymentCancelled = 4
    }

}
