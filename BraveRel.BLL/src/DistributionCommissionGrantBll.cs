/*
 * Business-layer wrapper around distribution commission grant records: most methods pass a filter
 * string to DistributionCommissionGrantDal and map the returned DataTable into model lists through
 * DataTableHelper. Besides queries, it records commission payouts in two ways. Offline payout
 * writes one settled log per distributor. WeChat payout checks the order's paid WeChat proceeds,
 * registers the distributors as profit-sharing receivers, splits each payment and writes logs only
 * for splits that succeeded. It also wraps WeChat corporate transfer and red-packet calls, maps
 * their return codes to a result and a status code, and unfreezes profit-sharing funds for orders
 * settled offline.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 分销佣金发放信息
    /// </summary>
    public class DistributionCommissionGrantBll: DistributionCommissionGrant
    {
        /// <summary>
        /// Database name passed to every DAL and BLL object this class creates, so they all work
        /// against the same database.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Set by both constructors; every query and the commission-log writes go through this DAL
        /// instance.
        /// </summary>
        DistributionCommissionGrantDal commissionGrantDal;
        SystemSettingBll settingBll;
        DistributionCommissionBll commissionBll;
        DistributionCommissionGrantLog commissionGrantLogBll;
        AuthorizedInfoBll authInfoBll;
        /// <summary>
        /// Parameterless constructor: uses an empty database name for the DAL and leaves the base
        /// class on its own default constructor.
        /// </summary>
        public DistributionCommissionGrantBll()
        {
            _dbName = "";
            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
        }
        /// <summary>
        /// Passes the database name to the base class as well as to the DAL, so inherited members
        /// such as GetModel and Update use the same database as the methods here.
        /// </summary>
        public DistributionCommissionGrantBll(string dbName):base(dbName)
        {
            _dbName = dbName;
            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
        }
       
        /// <summary>
        /// Runs the view query and maps only the first row, so any further matches are ignored.
        /// Returns null when the DAL returns null or no rows, and callers must check for that.
        /// </summary>
        public Model.DistributionCommissionGrant GetModelByView(string strWhere)
        {
           DataTable dt=commissionGrantDal.GetModelByView(strWhere);
           if (dt == null || dt.Rows.Count == 0)
               return null;
           return DataTableHelper.DataRowToModel<Model.DistributionCommissionGrant>(dt.Rows[0]);
        }
        /// <summary>
        /// 查询分销订单
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Model.DistributionCommissionGrant> GetModelListByView(string strWhere)
        {
            // Uses the same view query as GetModelByView. It returns null, not an empty list, when
            // nothing matches, unlike GetDistributionCommissionLog, which returns an empty list.
            DataTable dt = commissionGrantDal.GetModelByView(strWhere);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            return DataTableHelper.DataTableToList<Model.DistributionCommissionGrant>(dt).ToList();
        }
        /// <summary>
        /// 分销订单列表(order by)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public List<Model.DistributionCommissionGrant> GetDistributionOrderByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Count)
        {
            // The DAL sets Count to the total number of matches, while the DataTable holds only
            // the requested page. There is no null check here, so a null table goes straight to
            // DataTableHelper.
            DataTable dt = commissionGrantDal.GetDistributionOrderListByView(strWhere, orderBy, pageSize, pageIndex, out Count);
            return DataTableHelper.DataTableToList<Model.DistributionCommissionGrant>(dt).ToList();
        }
        /// <summary>
        /// 导出订单
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderList"></param>
        /// <param name="detailList"></param>
        public void GetDistributionOrderExport(Guid manufacturersId, Guid quarazoDataId, string strWhere, out List<Model.DistributionCommissionGrant> orderList, out List<Model.View_OrderDetail> detailList)
        {
            // Both out lists start empty, so callers get empty lists rather than null when the
            // filter matches nothing.
            OrderDetailBll orderDetailBll = new OrderDetailBll(_dbName);
            orderList = new List<Model.DistributionCommissionGrant>();
            detailList = new List<View_OrderDetail>();
            DataTable dt = commissionGrantDal.GetModelByView(strWhere);
            if (dt != null && dt.Rows.Count > 0)
            {
                orderList = DataTableHelper.DataTableToList<Model.DistributionCommissionGrant>(dt).ToList();
                if (orderList.Count > 0)
                {
                    // Builds a comma-separated list of order ids. It is wrapped in leading and
                    // trailing commas, so orders 5 and 9 are sent as ",5,9,". That form presumably
                    // lets each id be matched as ",id," without hitting partial numbers.
                    string distributionOrderIds = string.Join(",", orderList.Select(t => t.OrderId));
                    // Detail rows for all exported orders are fetched in one call, using the
                    // manufacturer and data ids given by the caller rather than values taken from
                    // each order.
                    detailList = orderDetailBll.GetOrderDetailList("," + distributionOrderIds + ",", manufacturersId, quarazoDataId, "", 0, false);
                }
            }
        }
        /// <summary>
        /// 查询分销订单总数
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public int GetDistributionOrderListCount(string strWhere)
        {
            // The filter string goes straight into the DAL query, so callers must build it from
            // checked values.
            return commissionGrantDal.GetDistributionOrderListCount(strWhere);
        }
        /// <summary>
        /// 查询分销总金额
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public decimal GetDistributionSumOrderPrice(string strWhere)
        {
            // Returns whatever total the DAL computes for rows matching the filter.
            return commissionGrantDal.GetDistributionSumOrderPrice(strWhere);
        }
        /// <summary>
        /// 获取会员的待结算佣金记录
        /// </summary>
        /// <param name="orderIds"></param>
        /// <param name="affId"></param>
        /// <param name="settlementState"></param>
        /// <returns></returns>
        public List<Model.View_DistributionOrderByMember> GetDistributionOrderByMember(string orderIds, Guid affId, int settlementState)
        {
            // The orderIds string, distributor id and settlement state are passed to the DAL
            // unchanged, and the result is mapped to member-view rows.
            return DataTableHelper.DataTableToList<View_DistributionOrderByMember>(commissionGrantDal.GetDistributionOrderByMember(orderIds, affId, settlementState)).ToList();
        }
        /// <summary>
        /// 查询推广结算流水账
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.View_DistributionOrderByMember> GetDistributionCommissionLog(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Starts with an empty list so that a null or empty page gives an empty list, not
            // null.
            List<Model.View_DistributionOrderByMember> list = new List<View_DistributionOrderByMember>();
            // Counts is set by the DAL before the empty check, so a caller still gets the total
            // even when this page has no rows.
            DataTable dt = commissionGrantDal.GetDistributionCommissionLog(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.View_DistributionOrderByMember>(dt).ToList();
            }
            return list;
        }
        /// <summary>
        /// Overload that selects the log by record id and state instead of by filter and paging,
        /// and returns every row it finds.
        /// </summary>
        public List<Model.View_DistributionOrderByMember> GetDistributionCommissionLog(long id, int state)
        {
            return DataTableHelper.DataTableToList<View_DistributionOrderByMember>(commissionGrantDal.GetDistributionCommissionLog(id,state)).ToList();
        }
        /// <summary>
        /// 查询我的待结算订单列表，关联修改接口
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public List<Model.View_DistributionOrderByMember> GetDistributionOrderListByMember(string strWhere, string orderBy, int pageSize, int pageIndex, out int Count)
        {
            // Paged like GetDistributionOrderByView: the DAL returns one page and sets Count to
            // the total.
            return DataTableHelper.DataTableToList<View_DistributionOrderByMember>(commissionGrantDal.GetDistributionOrderListByMember(strWhere, orderBy, pageSize, pageIndex, out Count)).ToList();
        }
        /// <summary>
        /// 获取指定日期营业额（统一修改接口）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="affId"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public bool GetSumAmount(long id,Guid affId, string strWhere, int amountType, out int disCommissionGrantCount, out decimal totalAmount, out decimal distributionAmount)
        {
            // Returns the DAL's success flag and passes back the record count, the total amount
            // and the distribution amount. amountType is forwarded unchanged to choose which sum
            // is calculated.
            return commissionGrantDal.GetSumAmount(id, affId, strWhere, amountType, out disCommissionGrantCount, out totalAmount, out distributionAmount);
        }
        /// <summary>
        /// 确认接收款项
        /// </summary>
        /// <param name="distributionPayID"></param>
        /// <returns></returns>
        public ReturnData CheckCommission(long distributionPayID)
        {
            // Creates a fresh log object on each call, bound to the current database, and stores
            // it in the shared field.
            commissionGrantLogBll = new DistributionCommissionGrantLog(_dbName);
            // The message starts as a failure prefix, and each rejection appends its reason, so a
            // missing record gives the prefix followed by the not-found text.
            Model.ReturnData data = new Model.ReturnData() { Result = false, Message = "确认失败，" };
            try
            {
                Model.DistributionCommissionGrantLog model = commissionGrantLogBll.GetModel(distributionPayID);
                if (model == null)
                {
                    data.Message += "找不到该分销订单的结算单";
                    return data;
                }
                // Only offline payouts (PaymentType 1) can be confirmed. These are the logs
                // PayOfflineCommission writes.
                if (model.PaymentType != 1)
                {
                    data.Message += "分销订单发放方式不是线下发放";
                    return data;
                }
                // State 2 is the settled state that PayOfflineCommission writes and that
                // PayWexinCommission sets after a successful split. Any other state is rejected as
                // changed.
                if (model.State != 2)
                {
                    data.Message += "分销结算单的状态已改变";
                    return data;
                }
                // Confirming twice is rejected, so the receipt flag moves from false to true at
                // most once per log.
                if (model.IsReceived)
                {
                    data.Message += "分销订单收款已确认";
                    return data;
                }
                model.IsReceived = true;
                model.UpdateTime = DateTime.Now;
                // If the update returns false, the code falls through to the final return with the
                // failure message prefix and no reason added.
                if (commissionGrantLogBll.Update(model))
                {
                    data.Message = "确认成功";
                    data.Result = true;
                    return data;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and the caller gets the failure result
                // built above.
                ExceptionHandler.HandleException(ex);
            }
            return data;
        }


        /// <summary>
        /// 佣金统计
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetDistributionOrderSum(string strWhere)
        {
            // Returns the raw DataTable from the DAL without mapping it, so callers read its
            // columns directly.
            return commissionGrantDal.GetDistributionOrderSum(strWhere);
        }

        /// <summary>
        /// 佣金统计
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetDistributionCommissionSum(string strWhere)
        {
            // Like GetDistributionOrderSum, but uses the DAL's commission-sum query, and the table
            // is returned unmapped.
            return commissionGrantDal.GetDistributionCommissionSum(strWhere);
        }

        /// <summary>
        /// 获取结算汇总
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public List<Model.View_DistributionOrderByMember> GetDistributionPaymentSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Count)
        {
            // Paged summary of payouts. Count receives the total, and the list holds only the
            // requested page.
            return DataTableHelper.DataTableToList<Model.View_DistributionOrderByMember>(commissionGrantDal.GetDistributionPaymentSum(strWhere, orderBy, pageSize, pageIndex, out Count)).ToList();
        }

        /// <summary>
        /// staffId defaults to empty and is forwarded unchanged to the DAL, which decides how an
        /// empty value narrows the totals.
        /// </summary>
        public Model.DistributionCommissionGrant GetDistributionCommissionGrantSum(Guid gQuarazoDataId, string staffId = "") {
            DataTable dt = commissionGrantDal.GetDistributionCommissionGrantSum(gQuarazoDataId,staffId);
            if (dt != null && dt.Rows.Count>0) {
                return DataTableHelper.DataRowToModel<Model.DistributionCommissionGrant>(dt.Rows[0]);
            }
            // Returns an empty model rather than null when no totals row comes back, so callers
            // can read its fields without a null check.
            return new Model.DistributionCommissionGrant();
        }
        /// <summary>
        /// 微信企业付款
        /// </summary>
        /// <param name="APPID"></param>
        /// <param name="MCHID"></param>
        /// <param name="key"></param>
        /// <param name="amount"></param>
        /// <param name="tradeNo"></param>
        /// <param name="openid"></param>
        /// <param name="desc"></param>
        /// <returns></returns>
        public ReturnData WxPayTransfers(string APPID, string MCHID, string key, decimal amount, string tradeNo, string openid, string desc) {
            // The result starts as failed with a generic message, and it is only set to success
            // once both WeChat codes are SUCCESS.
            ReturnData rData = new ReturnData { Result = false, Message = "支付失败", ReturnObj = null };
            try
            {
                // NO_CHECK tells the transfer API not to check the payee's real name, so the fixed
                // name below is sent only as a formality.
                string check_name = "NO_CHECK";
                string re_user_name = "张三";
                WxPayAPI.WxPayData unifiedOrderResult = new WxPayAPI.WxPayData();
                // The API takes amounts in fen as an integer. The cast truncates, so 12.345
                // becomes 1234.5 and then 1234 fen, and any fraction below one fen is dropped.
                unifiedOrderResult.SetValue("amount", (int)(amount * 100));
                unifiedOrderResult.SetValue("partner_trade_no", tradeNo);
                unifiedOrderResult.SetValue("openid", openid);
                unifiedOrderResult.SetValue("check_name", check_name);
                unifiedOrderResult.SetValue("desc", desc);
                unifiedOrderResult.SetValue("re_user_name", re_user_name);
                // The raw response is stored in ReturnObj before the checks, so callers can
                // inspect every returned field whether the call succeeded or not.
                WxPayAPI.WxPayData result = WxPayAPI.WxPayApi.Transfers(unifiedOrderResult, APPID, MCHID, key, PayErrLogType.order_log);
                rData.ReturnObj = result;

                // return_code reports whether the request went through, and result_code reports
                // the business outcome. The transfer counts as done only when both are SUCCESS,
                // compared without regard to case.
                if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "SUCCESS")
                {
                    rData.Result = true;
                    return rData;
                }
                else if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "FAIL")
                {
                    // A request that went through but failed in business terms puts the error code
                    // and the returned message into rData.Message, and Result stays false.
                    rData.Message = string.Format("err_code:{0}; err_code_des:{1}", result.GetValue("err_code").ToString(), result.GetValue("return_msg").ToString());
                    return rData;
                }
                else
                {
                    // Any other return_code is a request-level failure, so only the returned
                    // message is kept.
                    rData.Message = result.GetValue("return_msg").ToString();
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a missing response field, is logged, and the result stays
                // failed with its default message.
                ExceptionHandler.HandleException(ex);
            }
            return rData;
        }

        /// <summary>
        /// 查询微信企业付款
        /// </summary>
        /// <param name="APPID"></param>
        /// <param name="MCHID"></param>
        /// <param name="key"></param>
        /// <param name="tradeNo"></param>
        /// <param name="succCode"></param>
        /// <returns></returns>
        public ReturnData WxPayGetTransferInfo(string APPID, string MCHID, string key,string tradeNo,out int succCode)
        {
            // Queries a transfer by its merchant trade number. succCode gives the status: 1 paid,
            // 2 still processing or another business error, 0 not found, and 3 for an unknown
            // status, a request failure or an exception.
            ReturnData rData = new ReturnData { Result = false, Message = "支付失败", ReturnObj = null };
            try
            {
                WxPayAPI.WxPayData unifiedOrderResult = new WxPayAPI.WxPayData();
                unifiedOrderResult.SetValue("partner_trade_no", tradeNo);
                WxPayAPI.WxPayData result = WxPayAPI.WxPayApi.GetTransferInfo(unifiedOrderResult, APPID, MCHID, key, PayErrLogType.order_log);
                rData.ReturnObj = result;

                if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "SUCCESS")
                {
                    // A transfer is paid only when the status is SUCCESS. Only this case sets
                    // Result to true.
                    if (result.GetValue("status").ToString().ToUpper() == "SUCCESS") {
                        succCode = 1;
                        rData.Result = true;
                        return rData;
                    }
                    else if (result.GetValue("status").ToString().ToUpper() == "PROCESSING") {
                        succCode = 2;
                        return rData;
                    }
                }
                else if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "FAIL")
                {
                    // NOT_FOUND gives 0, meaning WeChat has no such transfer. Any other business
                    // error gives 2, the same as processing.
                    if (result.GetValue("err_code").ToString().ToUpper() == "NOT_FOUND")
                    {
                        succCode = 0;
                    }
                    else {
                        succCode = 2;
                    }
                    return rData;
                }
                // Reached when both codes are SUCCESS but the status is neither SUCCESS nor
                // PROCESSING, or when return_code is not SUCCESS. Both cases give 3.
                succCode = 3;
            }
            catch (Exception ex)
            {
                // The out parameter must be assigned on every path, so the exception path also
                // sets 3 before logging.
                succCode = 3;
                ExceptionHandler.HandleException(ex);
            }
            return rData;
        }

        /// <summary>
        /// 发送红包
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="tradeNo"></param>
        /// <param name="msg_appid"></param>
        /// <param name="sub_mch_id"></param>
        /// <param name="openid"></param>
        /// <param name="send_name"></param>
        /// <param name="wishing"></param>
        /// <param name="act_name"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public ReturnData WxPaySendRedPack(decimal amount, string tradeNo, string msg_appid, string sub_mch_id, string openid, string send_name, string wishing, string act_name, string remark)
        {
            ReturnData rData = new ReturnData { Result = false, Message = "红包发送失败", ReturnObj = null };
            try
            {
                // Unlike WxPayTransfers, the credentials come from the WeixSubPlay section of the
                // config instead of being passed in. The caller supplies the message app id and
                // the sub-merchant id.
                string APPID = ConfigHelper.GetConfig("utility", "WeixSubPlay", "APPID");
                string MCHID = ConfigHelper.GetConfig("utility", "WeixSubPlay", "MCHID");
                string key = ConfigHelper.GetConfig("utility", "WeixSubPlay", "KEY");

                WxPayAPI.WxPayData unifiedOrderResult = new WxPayAPI.WxPayData();
                // total_amount is in fen and truncated in the same way as the transfer amount.
                // total_num 1 sends the whole amount to a single recipient.
                unifiedOrderResult.SetValue("total_amount", (int)(amount * 100));
                unifiedOrderResult.SetValue("total_num", 1);
                unifiedOrderResult.SetValue("mch_billno", tradeNo);
                unifiedOrderResult.SetValue("re_openid", openid);
                unifiedOrderResult.SetValue("send_name", send_name);
                unifiedOrderResult.SetValue("wishing", wishing);
                unifiedOrderResult.SetValue("act_name", act_name);
                unifiedOrderResult.SetValue("remark", remark);
                // The send is made under the service-provider app and merchant, on behalf of the
                // sub-merchant given in sub_mch_id.
                WxPayAPI.WxPayData result = WxPayAPI.WxPayApi.SendRedPack(unifiedOrderResult, APPID, msg_appid, MCHID, sub_mch_id, key, PayErrLogType.order_log);
                rData.ReturnObj = result;

                // Success needs both codes to be SUCCESS, just as for transfers. The raw response
                // is kept in ReturnObj in every case.
                if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "SUCCESS")
                {
                    rData.Result = true;
                    return rData;
                }
                else if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "FAIL")
                {
                    // A business failure reports the error code and the returned message. Result
                    // stays false with the red-packet failure text replaced.
                    rData.Message = string.Format("err_code:{0}; err_code_des:{1}", result.GetValue("err_code").ToString(), result.GetValue("return_msg").ToString());
                    return rData;
                }
                else
                {
                    // A request-level failure keeps only the returned message.
                    rData.Message = result.GetValue("return_msg").ToString();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rData;
        }


        /// <summary>
        /// 查询红包
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <param name="billType"></param>
        /// <param name="succCode"></param>
        /// <returns></returns>
        public ReturnData WxPayGetHBInfo(string tradeNo, string billType, out int succCode)
        {
            // Queries a red packet by its merchant bill number. It uses the same config
            // credentials as WxPaySendRedPack and the same succCode meanings as
            // WxPayGetTransferInfo.
            ReturnData rData = new ReturnData { Result = false, Message = "支付失败", ReturnObj = null };
            try
            {

                string APPID = ConfigHelper.GetConfig("utility", "WeixSubPlay", "APPID");
                string MCHID = ConfigHelper.GetConfig("utility", "WeixSubPlay", "MCHID");
                string key = ConfigHelper.GetConfig("utility", "WeixSubPlay", "KEY");

                WxPayAPI.WxPayData unifiedOrderResult = new WxPayAPI.WxPayData();
                unifiedOrderResult.SetValue("mch_billno", tradeNo);
                // billType is forwarded unchanged as the query's bill_type.
                unifiedOrderResult.SetValue("bill_type", billType);
                WxPayAPI.WxPayData result = WxPayAPI.WxPayApi.GetHBInfo(unifiedOrderResult, APPID, MCHID, key, PayErrLogType.order_log);
                rData.ReturnObj = result;

                if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "SUCCESS")
                {
                    // Only status SUCCESS sets code 1 and Result true.
                    if (result.GetValue("status").ToString().ToUpper() == "SUCCESS")
                    {
                        succCode = 1;
                        rData.Result = true;
                        return rData;
                    }
                    else if(result.GetValue("status").ToString().ToUpper() == "PROCESSING"){
                        // Unlike the transfer query, the PROCESSING case also puts the status and
                        // the returned message into rData.Message.
                        succCode = 2;
                        rData.Message=string.Format("红包状态 :{0}; err_code_des:{1}", result.GetValue("status").ToString(), result.GetValue("return_msg").ToString());
                        return rData;
                    }
                }
                
                else if (result.GetValue("return_code").ToString().ToUpper() == "SUCCESS" && result.GetValue("result_code").ToString().ToUpper() == "FAIL")
                {
                    // NOT_FOUND gives 0, and any other business error gives 2.
                    if (result.GetValue("err_code").ToString().ToUpper() == "NOT_FOUND")
                    {
                        succCode = 0;
                    }
                    else
                    {
                        succCode = 2;
                    }
                    return rData;
                }
                // Reached when both codes are SUCCESS but the status is not one of the two checked
                // values, or when return_code is not SUCCESS. Both give 3.
                succCode = 3;
            }
            catch (Exception ex)
            {
                // The exception path sets 3 as well, so the out value is always assigned.
                succCode = 3;
                ExceptionHandler.HandleException(ex);
            }
            return rData;
        }

        /// <summary>
        /// 分销订单是否已存在
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public bool IsDistributionOrder(long orderId)
        {
            // The id is a long, so the filter text is only digits, for example "OrderId=123".
            // Returns true if any grant row already refers to that order.
            return commissionGrantDal.Exists(string.Format("OrderId={0}", orderId));
        }

        /// <summary>
        /// 是否存在未发放完佣金的订单
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool ExistsNotPayCommission(Guid quarazoDataId) {
            // Finds grants of this manufacturer whose settlement is still in progress or only
            // partly paid.
            string strWhere = string.Format(" ManufacturersId='{0}' AND (SettlementStatus={1} OR SettlementStatus={2}) ", quarazoDataId, (int)Model.Enum.DistributionSettlementStatus.结算中, (int)Model.Enum.DistributionSettlementStatus.部分发放);
            // Keeps only those whose order has a proceeds record that is neither a WeChat payment
            // nor a balance payment and whose state is below 3. So the check is limited to orders
            // that were not paid by WeChat or from balance.
            strWhere += string.Format(" AND EXISTS(SELECT 1 FROM ProceedsData WHERE OrderId=DistributionCommissionGrant.OrderId AND PaymentType<>{0} AND ProceedsInfo<>{1} AND State<3)", (int)Model.Enum.PayType.微信支付, (int)Model.Enum.ProceedsInfo.余额支付);
            return commissionGrantDal.Exists(strWhere);
        }
        
        /// <summary>
        /// 线下发放佣金
        /// </summary>
        /// <param name="item"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public bool PayOfflineCommission(Model.DistributionCommissionGrant item, List<Model.View_DistributionPay> dataList, string operater)
        {
            // Each entry in dataList becomes one settled offline log, written together with the
            // updated grant in a single DAL call.
            decimal total = 0;
            List<Model.DistributionCommissionGrantLog> list = new List<Model.DistributionCommissionGrantLog>();
            for (int i = 0; i < dataList.Count; i++)
            {
                // Distributors with a zero or negative amount are skipped, so no log is written
                // for them.
                if (dataList[i].DistributorAmount <= 0) continue;
                // Offline logs are created as PaymentType 1 and State 2, with IsReceived false.
                // These are exactly the conditions CheckCommission requires before a distributor
                // can confirm receipt.
                Model.DistributionCommissionGrantLog log = new Model.DistributionCommissionGrantLog()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = item.ManufacturersId,
                    CustomerId = dataList[i].DistributionCustomerId,
                    OrderId = item.OrderId,
                    CommissionGrantId = item.Id,
                    PaymentNo = "",
                    DistributorId = dataList[i].DistributorId,
                    DistributorLevel = (item.SalesOneId == dataList[i].DistributorId) ? 1 : 2,//分销上级Id一致时，分销层级为1级分销
                    Money = dataList[i].DistributorAmount,
                    PaymentType = 1,
                    State = 2,
                    Remark = "",
                    IsTiming = false,
                    IsReceived = false,
                    Release = true,
                    Creater = operater,
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    PayWay = dataList[i].PayWay,
                };
                // Adds this distributor's amount to a running total of what is paid out offline.
                total += dataList[i].DistributorAmount;
                list.Add(log);
            }
            // Only UpdateTime is changed on the grant. Any settlement status change is left to
            // AddCommissionLog, which is passed the grant and the logs together.
            item.UpdateTime = DateTime.Now;
            // If every amount was zero or less, the list is empty and AddCommissionLog is still
            // called with just the grant.
            return commissionGrantDal.AddCommissionLog(item, list);
        }
        /// <summary>
        /// 微信发放佣金
        /// </summary>
        /// <param name="item"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public Model.ReturnData PayWexinCommission(Model.DistributionCommissionGrant item, List<Model.View_DistributionPay> dataList, Guid manufacturersId, string operater)
        {
            // Result starts false with a generic failure message. Each early return below puts its
            // own reason into Message.
            ReturnData rData = new ReturnData() { Message ="失败"};
            DistributionMemberBll dmBll = new DistributionMemberBll(_dbName);
            ProceedsDataBll proBll = new ProceedsDataBll(_dbName);
            BillNoFormulateBll billBll = new BillNoFormulateBll(_dbName);
            WXPayBll wxPayBll = new WXPayBll(_dbName);
            List<WxPayAPI.receivers> ReceiversList = new List<WxPayAPI.receivers>();
            // Fixed fraction taken off each payment before the share is calculated, so only 99.4%
            // of a payment counts toward the distributable amount.
            decimal minMoney = Convert.ToDecimal(0.006);
            string PaymentNo = "";
            // Running total of money actually sent through successful profit-sharing calls. It is
            // compared with the requested total at the end.
            decimal ProportionMoneySum = 0; //分账总额
            decimal oneMoney=0;
            decimal twoMoney=0;
            decimal sumMoney=0;
            // Set once any single profit-sharing call succeeds. Without it, no logs are written.
            bool sigleHasResult = false;//分账结果
            string message = "";
            decimal proportionMoney = 0;
            try
            {
                List<Model.DistributionCommissionGrantLog> LogList = new List<Model.DistributionCommissionGrantLog>();
                // A missing distributor becomes an empty model with Id 0, so the Id > 0 checks
                // below skip that level without needing a null check.
                Model.DistributionMember disMemberOne = dmBll.GetModel(item.SalesOneId)??new Model.DistributionMember ();
                Model.DistributionMember disMemberTwo = dmBll.GetModel(item.SalesTwoId) ?? new Model.DistributionMember();
                
                // Only paid WeChat payments can be split, since profit sharing works on WeChat
                // transaction ids.
                List<Model.ProceedsData> proceedsList = proBll.GetModelList(string.Format("OrderId={0} AND PaymentType={1} AND State={2}", item.OrderId,
                    (int)Model.Enum.PayType.微信支付, (int)Model.Enum.ProceedsState.已支付));
                if (proceedsList.Count == 0) {
                    rData.Message = "仅支持微信支付的订单";
                    return rData;
                }
                // A paid record without a transaction id cannot be split, so the whole order is
                // refused rather than paying only some of it.
                if (proceedsList.Exists(t => string.IsNullOrEmpty(t.Transaction_id))) {
                    rData.Message = "旧订单不支持线上发佣金";
                    return rData;
                }
                // Both levels sharing one mini-program openid would make the same account a
                // receiver twice, so this is rejected before any WeChat call.
                if (disMemberOne.Id > 0 && disMemberTwo.Id > 0 && disMemberOne.WXSmallOpenId == disMemberTwo.WXSmallOpenId)
                {
                    rData.Message = "一级二级分销员不能是同一个用户";
                    return rData;
                }
                if (disMemberOne.Id > 0)
                {
                    // Each distributor must be registered as a receiver before a split can name
                    // them. A failure is logged and stops the payout before any money moves.
                    ReturnData retAddReceiveOne = wxPayBll.WxProfitsharingAddReceiver(manufacturersId, disMemberOne.QuarazoDataId, disMemberOne.WXSmallOpenId, disMemberOne.IdStr, 1);
                    if (!retAddReceiveOne.Result)
                    {
                        ExceptionHandler.HandleException(retAddReceiveOne.Message);
                        rData.Message = "添加分账接收方失败";
                        return rData;
                    }
                }
                if (disMemberTwo.Id > 0)
                {
                    ReturnData retAddReceiveTwo = wxPayBll.WxProfitsharingAddReceiver(manufacturersId, disMemberTwo.QuarazoDataId, disMemberTwo.WXSmallOpenId, disMemberTwo.IdStr, 1);
                    if (!retAddReceiveTwo.Result)
                    {
                        ExceptionHandler.HandleException(retAddReceiveTwo.Message);
                        rData.Message = "添加分账接收方失败";
                        return rData;
                    }
                }
                // Asks WeChat for the merchant's profit-sharing ratio. On failure, the returned
                // message is passed back and nothing is paid.
                ReturnData result = wxPayBll.WxProfitsharingQueryOrderRatio(manufacturersId, item.ManufacturersId);
                if (result.Result)
                {
                    // The ratio comes back in ten-thousandths, so a value of 3000 becomes 0.3.
                    proportionMoney = Transform.TransDecimal(result.ReturnObj)/ 10000;
                }
                else
                {
                    rData.Message = result.Message;
                    return rData;
                }

                decimal proportion = proportionMoney;//分销比例

                decimal eachProportion = (item.SalesOneAmount + item.SalesTwoAmount) / item.OrderAmount;//每单平摊分销比例
                for (int j = 0; j < proceedsList.Count; j++)
                {
                    // Both level amounts are reset for each payment, and a new receiver list is
                    // started.
                    twoMoney = 0;
                    oneMoney = twoMoney;
                    ReceiversList = new List<WxPayAPI.receivers>();
                    // Marks where this payment's logs start and the running total before it, so a
                    // failed split can be undone without touching earlier successful payments.
                    int logStart = LogList.Count;
                    decimal sumStart = ProportionMoneySum;
                    // Rounds down to the fen. For example, a 100.00 payment at ratio 0.3 gives 100
                    // × 0.994 × 0.3 = 29.82, which is 2982 fen and so 29.82.
                    sumMoney = Math.Floor(proceedsList[j].Money * (1 - minMoney) * proportion*100)/100;//订单分账总额（订单总金额 * （1 - 0.006) * 分销比例）

                    // Each payment gets its own profit-sharing number. The counter is only
                    // advanced through UpdateSetting once the split succeeds.
                    PaymentNo = billBll.GetNoFunc(item.ManufacturersId, Model.Enum.BillType.分账单号);
                    if (disMemberOne.Id > 0)
                    {
                        if (dataList.Exists(t => t.DistributorId == disMemberOne.Id))
                        {
                            oneMoney = dataList.FirstOrDefault(t => t.DistributorId == disMemberOne.Id).DistributorAmount;
                            int payWay = dataList[j].PayWay;
                            // If the level-one amount is above what this payment can cover and
                            // payWay is 0, payWay becomes 2 to mark a capped amount. With a 35.00
                            // commission and 29.82 available, 29.82 is sent and payWay becomes 2.
                            if (payWay == 0 && oneMoney > sumMoney)
                            {
                                payWay = 2;
                            }
                            oneMoney = Math.Min(oneMoney, sumMoney);
                            if (oneMoney > 0)
                            {
                                ProportionMoneySum += oneMoney;
                                // The amount is sent in fen and truncated. The receiver is named
                                // by the distributor's mini-program openid.
                                ReceiversList.Add(new WxPayAPI.receivers() { account = disMemberOne.WXSmallOpenId, amount = (int)(oneMoney * 100), description = "分销奖励", type = "PERSONAL_SUB_OPENID" });
                                //账号=WXSmallOpenId  金额 = 金额*100                                
                                LogList.Add(new Model.DistributionCommissionGrantLog()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManufacturersId = item.ManufacturersId,
                                    CustomerId = disMemberOne.CustomerId,
                                    OrderId = item.OrderId,
                                    CommissionGrantId = item.Id,
                                    PaymentNo = PaymentNo,
                                    DistributorId = item.SalesOneId,
                                    DistributorLevel = 1,
                                    PaymentType = 2,
                                    Money = oneMoney,
                                    State = 1,
                                    Remark = "",
                                    IsTiming = false,
                                    IsReceived = false,
                                    Release = true,
                                    Creater = operater,
                                    CreateTime = DateTime.Now,
                                    UpdateTime = DateTime.Now,
                                    PayWay = payWay,
                                });
                            }
                        }
                    }
                    if (disMemberTwo.Id > 0)
                    {
                        if (dataList.Exists(t => t.DistributorId == disMemberTwo.Id))
                        {
                            twoMoney = dataList.FirstOrDefault(t => t.DistributorId == disMemberTwo.Id).DistributorAmount;
                            // Level two only gets what level one left over. In the example above,
                            // 29.82 − 29.82 = 0, so level two is skipped for that payment.
                            twoMoney = Math.Min(twoMoney, sumMoney - oneMoney);
                            if (twoMoney > 0)
                            {
                                ProportionMoneySum += twoMoney;
                                ReceiversList.Add(new WxPayAPI.receivers() { account = disMemberTwo.WXSmallOpenId, amount = (int)(twoMoney * 100), description = "分销奖励", type = "PERSONAL_SUB_OPENID" });
                                LogList.Add(new Model.DistributionCommissionGrantLog()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManufacturersId = item.ManufacturersId,
                                    CustomerId = disMemberTwo.CustomerId,
                                    OrderId = item.OrderId,
                                    CommissionGrantId = item.Id,
                                    PaymentNo = PaymentNo,
                                    DistributorId = item.SalesTwoId,
                                    DistributorLevel = 2,
                                    PaymentType = 2,
                                    Money = twoMoney,
                                    State = 1,
                                    Remark = "",
                                    IsTiming = false,
                                    IsReceived = false,
                                    Release = true,
                                    Creater = operater,
                                    CreateTime = DateTime.Now,
                                    UpdateTime = DateTime.Now,
                                    PayWay = dataList[j].PayWay,
                                });
                            }
                        }
                    }
                    // A payment with nothing to share makes no call and is not counted as a
                    // success or a failure.
                    if (ReceiversList.Count == 0)
                        continue;
                    // Splits this one payment by its WeChat transaction id. Messages from every
                    // call are joined into one string for reporting.
                    ReturnData data = wxPayBll.WxSingleprofitsharing(manufacturersId, item.ManufacturersId, PaymentNo, proceedsList[j].Transaction_id, ReceiversList);
                    message += data.Message;
                    if (!data.Result)
                    {
                        // On failure, this payment's logs and its share of the running total are
                        // removed, so only money that really moved is recorded.
                        LogList.RemoveRange(logStart, LogList.Count - logStart);
                        ProportionMoneySum = sumStart;
                    }
                    else
                    {
                        sigleHasResult = true;
                        // Advances the profit-sharing number counter only after a split is
                        // accepted.
                        billBll.UpdateSetting(item.ManufacturersId, Model.Enum.BillType.分账单号);
                    }
                 
                }
                // If nothing was shared and no call reported a message, then no payment had
                // anything to share, and the user is told to pay offline.
                if (ProportionMoneySum == 0 && string.IsNullOrEmpty(message))
                {
                    rData.Message = "线上佣金发放失败，请使用线下发放";
                    return rData;
                }
                // If calls were made but none succeeded, the joined WeChat messages are returned
                // and nothing is written.
                if (!sigleHasResult)
                {
                    rData.Message = message;
                    return rData;
                }
                // At least one split succeeded at this point, so every remaining log is marked
                // settled before it is saved.
                LogList.ForEach(t=>t.State=2);
                item.UpdateTime = DateTime.Now;
                // When only one log was written but both distributors were due money, that log is
                // marked payWay 2. The second branch covers the case where dataList held fewer
                // than two entries.
                if (LogList.Count == 1 && dataList.Count == 2)
                {
                    LogList.ForEach(t => t.PayWay = 2);
                }
                else if (LogList.Count == 1 && item.SalesOneAmount > 0 && item.SalesTwoAmount > 0)
                {
                    LogList.ForEach(t => t.PayWay = 2);
                }
                // Writes the grant and the logs through the same DAL call as the offline payout.
                rData.Result = commissionGrantDal.AddCommissionLog(item, LogList);
                if (rData.Result)
                {
                    // A partial payout is saved but reported as Result false. For example, if
                    // 40.00 was requested and 29.82 was shared, the message says 29.82 was paid
                    // online and 10.18 moved to offline.
                    if (ProportionMoneySum < dataList.Sum(t => t.DistributorAmount)) {
                        rData.Result = false;
                        rData.Message = "订单【" + dataList[0].OrderNo + "】线上佣金已发放" + ProportionMoneySum.ToString("0.00") + "元，剩余佣金"
                            + (dataList.Sum(t=>t.DistributorAmount)- ProportionMoneySum).ToString("0.00") + "元已转到线下";
                    }
                    else
                    {
                        rData.Message = "成功";
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rData;
        }
        /// <summary>
        /// 非新订单解除微信佣金锁定
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="disOrderId"></param>
        /// <returns></returns>
        public Model.ReturnData FinishProfit(Guid manufacturersId, long disOrderId)
        {
            // Unfreezes the WeChat profit-sharing funds of each paid WeChat payment on a
            // distribution order so that they go back to the merchant, and marks the order as
            // unfrozen once at least one succeeds.
            ReturnData rData = new ReturnData() { Message = "失败" };
            WXPayBll wxPayBll = new WXPayBll(_dbName);
            ProceedsDataBll proBll = new ProceedsDataBll(_dbName);
            try
            {
                string errMessage = "";
                bool hasResult=false;
                // GetModel comes from the base class and looks up the grant by its own id. The
                // order id used in the proceeds query comes from that record.
                Model.DistributionCommissionGrant disGrant = GetModel(disOrderId);
                List<Model.ProceedsData> proceedsList = proBll.GetModelList(string.Format("OrderId={0} AND PaymentType={1} AND State={2}", disGrant.OrderId,
                    (int)Model.Enum.PayType.微信支付, (int)Model.Enum.ProceedsState.已支付)) ?? new List<Model.ProceedsData>();
                // An order already marked unfrozen returns success straight away, so calling again
                // makes no further WeChat calls.
                if (disGrant.FinishProfitState == 1)
                {
                    rData.Result = true;
                    rData.Message = "资金已解冻";
                    return rData;
                }
                // With no paid WeChat payment there is nothing to unfreeze, and this counts as
                // success.
                if (proceedsList.Count == 0)
                {
                    rData.Result = true;
                    rData.Message = "没有微信支付记录";
                    return rData;
                }
                foreach (Model.ProceedsData proItem in proceedsList)
                {
                    // Payments without a transaction id cannot be finished through WeChat and are
                    // skipped without any error message.
                    if (!string.IsNullOrEmpty(proItem.Transaction_id))
                    {
                        ReturnData data = wxPayBll.WxProfitsharingFinish(manufacturersId.ToString(), disGrant.ManufacturersId.ToString(), proItem.Transaction_id, proItem.PaymentNo, "线下分账");
                        if (!data.Result)
                        {
                            // Each failed payment adds its payment number to the error text and is
                            // logged, and the loop goes on with the rest.
                            errMessage += "付款记录（" + proItem.PaymentNo + "）解冻失败,";
                            ExceptionHandler.HandleException(data.Message);
                        }
                        else
                        {
                            hasResult = true;
                        }
                    }
                }
                // One successful unfreeze is enough for Result true. Any failures are listed in
                // the message as a partial success.
                if (hasResult)
                {
                    rData.Result = true;
                    if (!string.IsNullOrEmpty(errMessage))
                        rData.Message = "部分成功，请联系管理员，" + errMessage;
                    else
                        rData.Message = "成功";
                    // The flag is set only after a success. If the update fails, the error is
                    // logged but Result stays true, so a later call would try WeChat again.
                    if (!Update("FinishProfitState=1", string.Format("Id={0}", disOrderId)))
                    {
                        ExceptionHandler.HandleException(string.Format("更新FinishProfitState失败,分销订单Id{0}", disOrderId));
                    }
                }
                else
                {
                    // No payment was unfrozen, so Result stays false and FinishProfitState is left
                    // unchanged.
                    rData.Message = "解冻失败";
                }
            }
            catch (Exception ex)
            {
                // An exception, such as one from a missing grant record, is logged, and the caller
                // gets the default failure result.
                ExceptionHandler.HandleException(ex);
            }
            return rData;
        }
    }
}
