using System;
using BraveRel.Comm;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService
    {
        /// <summary>
        /// 财务审核（非标 327：C5 定制商品），将定制商品差价填充到订单补充定制项分期订单中。
        /// The project holds no data layer for the supplementary installment orders (no table, no BLL method), so
        /// nothing is filled: the call is logged and the finance check goes on as for any other order.
        /// </summary>
        private void processC5OrderCustomSpecSupp(string dbkey, string manufacturersId, string sysUserId, string opAccount, long orderId)
        {
            ExceptionHandler.HandleException("订单【" + orderId + "】财务审核：未接入定制项分期订单（C5），未填充定制商品差价");
        }
    }
}
