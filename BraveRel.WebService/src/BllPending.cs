using System;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.WebService
{
    /// <summary>
    /// Two BLL members this part calls that exist nowhere in the project (no BLL/DAL code, no table or job says how they
    /// work): the delayed cancel-order SMS and undoing the C5 supplementary installment orders. Each logs that it did
    /// nothing and answers "not done".
    /// </summary>
    public static class BllPending
    {
        /// <summary>
        /// 写短信到短信日志表（用于二级客户取消订单 X 分钟后的延时短信）：未实现，不写入。
        /// </summary>
        public static ReturnData OrderSendSMS_Delay(this SMSBll smsBll, Guid manufacturersId, Guid affidataId, string sendType, Model.OrderData order)
        {
            ExceptionHandler.HandleException("延时短信未实现，未写入：" + sendType + " 订单【" + (order == null ? string.Empty : order.OrderNo) + "】");
            return new ReturnData { Result = false, Message = "延时短信未实现" };
        }

        /// <summary>
        /// 订单作废时撤销 C5 定制商品补充定制项分期订单：未实现，不撤销。
        /// </summary>
        public static bool CancelC5OrderCustomSpecSupp(this OrderDataBll orderDataBll, long orderId, int state, int flag)
        {
            ExceptionHandler.HandleException("订单【" + orderId + "】作废：未接入定制项分期订单（C5），未撤销");
            return false;
        }
    }
}
