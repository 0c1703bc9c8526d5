/*
 * Settlement stages run from 0 to 3, and a field never set reads as WaitSettlement, since that is
 * 0.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    public enum WxSamllPaySettlementState
    {
        [System.ComponentModel.Description("待结算")]
        WaitSettlement = 0,
        [System.ComponentModel.Description("待确认")]
        WaitConfirm = 1,
        [System.ComponentModel.Description("已确认")]
        Confirmed = 2,
        [System.ComponentModel.Description("已收款")]
        Complete = 3
    }
}
