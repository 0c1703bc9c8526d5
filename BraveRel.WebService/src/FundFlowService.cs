using System;
using BraveRel.Comm;

namespace BraveRel.WebService
{
    /// <summary>
    /// 资金流水（订单财务审核时登记订单应收账款）。
    /// The project holds no funds-flow table or data access, so no flow is registered: the call is logged and
    /// answers false (not registered).
    /// </summary>
    public class FundFlowService
    {
        public bool UpdateOrderReceivedPaymentFlow(string dbkey, long orderId, Guid sysUserId, string opAccount, string payId)
        {
            ExceptionHandler.HandleException("订单【" + orderId + "】登记应收账款资金流水未执行：未接入资金流水，流水号 " + payId);
            return false;
        }
    }
}
