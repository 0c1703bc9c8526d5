/*
 * Gives the states of a mini-program WeChat Pay application as the integers 0 through 5, with 0
 * for a new submission.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序微信支付申请状态（值同 WxSamllPaySate）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum WxSmallPayApplyState
    {
        Submit = 0,
        AuditPassed = 1,
        AuditRefused = 2,
        Opened = 3,
        Terminated = 4,
        HasPayment = 5
    }
}
