/*
 * Handles the synchronous App-payment return, which passes dbkey, ManufacturersId, out_trade_no,
 * trade_no, total_amount and orderId as request parameters. When no payment-success log exists yet
 * for the trade, it creates a proceeds record and applies it to the order. It then writes that
 * log, records the bill operation and sends the payment SMS and notice. The reply is a plain-text
 * status, and both Alipay handlers check and write the same log code.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Text;
using System.Web;
using System.Web.SessionState;
using Aop.Util;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using ZendaRel.Alipay;
using OrderData = BraveRel.Model.OrderData;
using CustomerData = BraveRel.Model.CustomerData;
using AlipayLog = BraveRel.Model.AlipayLog;

namespace BraveRel.WebService.AlPay
{
    /// <summary>
    /// APPreturn_url 的摘要说明
    /// </summary>
    public class Appreturn_url : IHttpHandler
    {
        /// <summary>
        /// Request.Params is used, so each value can come from the query string, the form, cookies
        /// or server variables.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;
            string dbkey= context.Request.Params["dbkey"];
            string ManufacturersId = context.Request.Params["ManufacturersId"];
            string out_trade_no = context.Request.Params["out_trade_no"];

            String trade_no = context.Request.Params["trade_no"];
            String total_amount = context.Request.Params["total_amount"];
            string orderId = context.Request.Params["orderId"];
            String resultCode = orderAppPay(dbkey, ManufacturersId, out_trade_no, total_amount, trade_no, orderId);
            context.Response.Write(resultCode);

        }
        /// <summary>
        /// 支付宝App回调向系统插入订单，主要针对web于第三方开发的商城，充值流程
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        /// <param name="out_trade_no"></param>
        /// <param name="total_amount"></param>
        /// <param name="trade_no"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public string orderAppPay(string dbkey,string ManufacturersId,string out_trade_no,string total_amount,string trade_no,string orderId)
        {
            string ProceedsId = string.Empty;
            // The handler waits 500 ms and then looks for a payment-success log for this trade_no
            // and out_trade_no. If one exists, the notification handler is taken to have finished
            // and the asynchronous-success text is returned.
            Utility.SleepTime(500);
            AlipayLog logoModel = new BraveRel.BLL.AlipayLog(dbkey).GetModel(string.Format(" trade_no='{0}' and Code='支付成功' and Out_trade_no='{1}'", EscapeSql(trade_no), EscapeSql(out_trade_no)));
            Model.ProceedsData model = new Model.ProceedsData();
            try
            {
            if (logoModel == null)
            {
               
                // The order is looked up by the escaped orderId. A missing order fails on the next
                // dereference and ends in the catch below.
                OrderData orderModel = new BraveRel.BLL.OrderData(dbkey).GetModel(string.Format("id='{0}'", EscapeSql(orderId)));
                // Unlike the notification path, the proceeds id here is generated locally.
                model.Id = BraveRel.Comm.GetRandomId.CreateModelId();
                // ManufacturersId must be a valid Guid string; Guid.Parse throws otherwise, which
                // also leads to the failure text.
                model.ManufacturersId =Guid.Parse( ManufacturersId);
                model.ProceedsType = (int)ProceedsType.LoanEntry;
                model.Balance = new BraveRel.BLL.CustomerData(dbkey).GetModel(orderModel.CustomerId).Deposit;
                model.OrderId = orderModel.Id;
                model.Money = Transform.TransDecimal(total_amount);
                model.OrderNo = orderModel.OrderNo;
                model.CustomerId = orderModel.CustomerId;
                model.PaymentNo = out_trade_no;
                model.CreateTime = System.DateTime.Now;
                model.CheckTime = System.DateTime.Now;
                model.LogTime = Transform.TransDateTime(System.DateTime.Now.ToString(), SqlDateTime.MinValue.Value);
                model.State = (int)ProceedsState.Payment;
                model.PaymentType = (int)PayType.AliPay;
                model.ProceedsInfo = (int)ProceedsInfoType.paidIn;
                model.Release = true;
                model.Remark = "支付宝App支付";
                // The order's already paid total is computed before the new payment is added, and
                // UpdateOrderState receives it together with the record.
                decimal OPaidMoney = GetOrderPaidMoney(dbkey,model.OrderId);
                if (new ProceedsDataBll(dbkey).UpdateOrderState(dbkey, model, OPaidMoney, "add"))
                {
                    // This log uses the payment-success code, so a later notification for the same
                    // trade finds it and skips crediting.
                    SaveAliPayLog(orderModel, "同步执行支付成功", "支付成功", "",trade_no, out_trade_no, model.Id.ToString(),model.Money.ToString(), dbkey);
                    try
                    {
                        string ip = string.Format("支付宝App付款，流水号：{0}，金额：{1}", model.PaymentNo, model.Money);
                        string filepath = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                        new BillOperationLogBll(dbkey).AddBillOperationLog(orderModel.ManufacturersId, orderModel.CustomerId, orderModel.Id, BillType.OrderBill, BillOpType.PaymentIn, "CustomerOrderService", new SystemService().GetAccount(dbkey, orderModel.CustomerId, 2), filepath, ip);
                        // The pending request is deleted using the ManufacturersId parameter,
                        // escaped because it is placed in a SQL literal.
                        new BraveRel.BLL.TransactionRequestRecord(dbkey).DeleteByWhere(" QuarazoDataId='" + EscapeSql(ManufacturersId) + "' and PayMemtNo='" + EscapeSql(out_trade_no) + "' and PayType=0 ");
                        CustomerData customerModel = new BraveRel.BLL.CustomerData(dbkey).GetModel(orderModel.CustomerId);
                        Dictionary<string, string> replaceDic = new Dictionary<string, string>();
                        replaceDic.Add("PaymentNo", out_trade_no);
                        new SMSBll(dbkey).OrderSendSMS_C(customerModel.ManufacturersId, customerModel.ParentId, "SMSToOneAfterCustomerPayment", orderModel, replaceDic);
                        new BillNoticeBll(dbkey).OrderAddNotice_C(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, "SMSToOneAfterCustomerPayment", orderModel, replaceDic);
                    }
                    catch (Exception ex)
                    {
                        // Failures in the bill log, in the cleanup or in the notices are only
                        // recorded and do not change the returned status.
                        ExceptionHandler.HandleException(ex);
                    }
                }
                // The synchronous-success text is set whether or not UpdateOrderState returned
                // true.
                ProceedsId = "同步成功";
            }
            else {
                ProceedsId = "异步成功";
            }
             
        }
            catch (Exception)
            { ProceedsId = "插入订单失败，请联系管理员";}
            // The ProceedsId variable holds the status text returned to the caller, not an id.
            return ProceedsId;
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// 插入支付宝日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="msg"></param>
        /// <param name="trade_state"></param>
        /// <param name="buyer_email"></param>
        /// <param name="Trade_no"></param>
        /// <param name="out_trage_no"></param>
        /// <param name="proeccid"></param>
        /// <param name="moeny"></param>
        public void SaveAliPayLog(OrderData model, string msg, string trade_state, string buyer_email, string Trade_no, string out_trage_no, string proeccid,string moeny, string dbkey)
        {
            // Unlike the notification handler's version, this one has no catch, so its errors pass
            // to the caller. long.Parse needs a numeric proceeds id.
            AlipayLog logModel = new AlipayLog();
            logModel.AlipayLogId = System.Guid.NewGuid();
            if (model != null)
            {
                logModel.CustomerId = model.CustomerId;
                logModel.OrderId = model.Id;
            }
            logModel.Out_trade_no = out_trage_no;
            logModel.Buyer_email = buyer_email;
            logModel.Total_amount = Transform.TransDecimal(moeny);
            logModel.Buyer_pay_amount = Transform.TransDecimal(moeny);
            logModel.ProceedsId = long.Parse(proeccid);
            logModel.LogDate = System.DateTime.Now;
            logModel.Code = trade_state;
            logModel.Msg = msg;
            logModel.Trade_no = Trade_no;
            new BraveRel.BLL.AlipayLog(dbkey).Add(logModel);
        }

        /// <summary>
        /// 获取订单已支付金额
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public decimal GetOrderPaidMoney(string dbkey,long orderId)
        {
            // Sums Money over all proceeds rows of the order; a null or empty list gives 0.
            ProceedsDataBll proceedsDataBll = new ProceedsDataBll(dbkey);
            System.Collections.Generic.List<Model.ProceedsData> listProceedsData = proceedsDataBll.GetMoneyData(" orderId='" + orderId + "'");

            decimal money =0;

            if (listProceedsData != null && listProceedsData.Count > 0)
            {
                for (int i = 0; i < listProceedsData.Count; i++)
                {
                    money += listProceedsData[i].Money;
                }
            }
            return money;
        }

        /// <summary>
        /// Returning false means each request gets its own handler instance.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
