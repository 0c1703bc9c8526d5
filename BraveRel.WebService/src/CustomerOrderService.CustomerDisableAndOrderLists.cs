/*
 * Turns service calls on customers and orders into JSON strings. The two customer methods load a
 * customer through CustomerDataBll and set its ban flag. DisableCustomer also passes the change,
 * and the matching change on a linked "-share" or multi-level account, to TGRCustomerUpdate. The
 * two order-list methods build a SQL WHERE clause in a StringBuilder from optional filters and
 * fetch one page of orders. They then fill display fields on each order and serialize the list
 * with the GetFormatDate settings, or return an empty string. DeleteOrder checks a permission,
 * refuses orders that have a distribution commission record, deletes the order and writes an
 * operation log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using BraveRel.BLL;
using System.Web;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        string ICustomerOrder.DisableCustomer(string dbkey, string customerId, bool isBan, string sysUserId)
        {
            // Message starts as the ban or enable failure text, picked by isBan. Success only sets
            // Result to true and never replaces this message, so callers must read Result.
            ReturnData retData = new ReturnData { Message = isBan ? "禁用失败" : "启用失败" };

            try
            {
                // AccessToken starts as the raw sysUserId. It becomes the account name only when
                // sysUserId converts to a non-empty Guid and an account is found. UpdateCustomer
                // receives this value.
                string AccessToken = sysUserId;
                // The permission check comes first. Without the permission, the method returns the
                // no-permission message with Result still false and nothing loaded.
                if (!new Account().isCheckPower(dbkey, sysUserId, 20103))
                {
                    retData.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(retData);
                }
                if (Comm.Transform.TransGuid(sysUserId) != Guid.Empty)
                {
                    var accountModel = new AccountBll().GetAccountInfo(Comm.Transform.TransGuid(sysUserId));
                    if (accountModel != null)
                        AccessToken = accountModel.Account;
                }
                var customerBLL = new CustomerDataBll(dbkey);
                // Guid.Parse throws on a malformed customerId; the outer catch logs it and the
                // default failure JSON is returned.
                var model = customerBLL.GetModel(Guid.Parse(customerId));
                // The same customer is loaded a second time. model gets the new ban flag below,
                // while tempModel is passed with it to TGRCustomerUpdate, tempModel first.
                var tempModel = customerBLL.GetModel(Guid.Parse(customerId));
                if (model != null)
                {
                    // Only enabling checks the quota, and only for accounts whose AccountType is
                    // not 3. If CheckMultilevelAccount_New gives Result false for the parent and
                    // this customer id, the method stops with the quota message before any update.
                    if (!isBan && model.AccountType != 3)
                    {
                        if (!new CustomerAccountBll(dbkey).CheckMultilevelAccount_New(model.ParentId, new string[] { model.Id.ToString() }, false).Result)
                        {
                            retData.Message = "系统账户数量超出上限量,请联系上一级管理员";
                            return JsonConvert.SerializeObject(retData);
                        }
                    }

                    model.IsBan = isBan;
                    // Result is whatever UpdateCustomer returns. The linked updates below run only
                    // when it is true.
                    retData.Result = customerBLL.UpdateCustomer(model, AccessToken);
                    if (retData.Result)
                    {
                        // Failures in the linked updates are logged here and do not reset Result,
                        // so the response still reports success.
                        try
                        {
                            string where = "";
                            // There are two linked cases. A multi-level customer finds its
                            // AccountType 6 child whose Account ends in "-share". An AccountType 6
                            // "-share" account finds its multi-level parent. For example, banning
                            // a multi-level customer also bans its share child. For any other
                            // customer, where stays empty and no linked update runs.
                            if (model.IsMultiLevel)
                            {
                                where = $"ParentId='{model.Id}' AND AccountType=6 and Account like '%-share'";
                            }
                            else if (model.Account.ToLower().EndsWith("-share") && model.AccountType == 6)
                            {
                                where = $"Id='{model.ParentId}' AND IsMultilevel=1";
                            }
                            if (!string.IsNullOrEmpty(where))
                            {
                                var tgrModel = customerBLL.GetModel(where);
                                // This second load of the linked record gets the new ban flag. The
                                // first load is passed unchanged beside it.
                                var tgrTempModel = customerBLL.GetModel(where);
                                tgrTempModel.IsBan = isBan;
                                customerBLL.TGRCustomerUpdate(tgrModel, tgrTempModel);
                            }

                            // Runs after any linked update and pairs the unmodified load with the
                            // updated customer.
                            customerBLL.TGRCustomerUpdate(tempModel, model);
                        }
                        catch (Exception ex)
                        {
                            Comm.ExceptionHandler.HandleException(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(retData);
        }

        /// <summary>
        /// Bans a customer instead of deleting it. The database key comes from the manufacturer id
        /// through AccountBll.GetDB, not from the caller.
        /// </summary>
        public string CancelCustomer(string manufacturersId, string customerId)
        {
            ReturnData retData = new ReturnData { Message = "注销失败" };

            try
            {
                var dbkey = new AccountBll().GetDB(Comm.Transform.TransGuid(manufacturersId));
                // An empty key means the manufacturer id maps to no database. The method returns
                // the invalid-parameter message without touching any customer.
                if (string.IsNullOrEmpty(dbkey))
                {
                    retData.Message = "参数无效";
                    return JsonConvert.SerializeObject(retData);
                }
                var customerBLL = new CustomerDataBll(dbkey);
                var model = customerBLL.GetModel(Comm.Transform.TransGuid(customerId));
                if (model == null)
                {
                    retData.Message = "客户不存在";
                    return JsonConvert.SerializeObject(retData);
                }

                // UpdateBan receives the customer's account name and id with true. Only a true
                // result replaces the message with the success text.
                retData.Result = customerBLL.UpdateBan(model.Account, model.Id, true);
                if (retData.Result)
                {
                    retData.Message = "注销成功";
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(retData);
        }

        /// <summary>
        /// Needs both ManufacturersId and dbkey; if either is empty, it returns an empty string.
        /// This method has no try/catch, so parse errors (Guid.Parse, long.Parse,
        /// Convert.ToDateTime) reach the caller.
        /// </summary>
        string ICustomerOrder.GetSuOrderReceivablesList(string dbkey, string customerId, string ManufacturersId, string OrderNo, string StaffId, string AttributionAreaId, string Payment, string StartDate, string endDate, int state, int pagesize, int pageIndex)
        {
            if (!string.IsNullOrEmpty(ManufacturersId) && !string.IsNullOrEmpty(dbkey))

            {
                var dbKey = dbkey;
                int paymentState = 0;
                switch (Payment)
                {
                    case "已付款":
                        paymentState = 3;
                        break;
                    case "部分付款":
                        paymentState = 2;
                        break;
                    case "待付款":
                        paymentState = 1;
                        break;
                }
                StringBuilder strWhere = new StringBuilder();
                // Guid.Parse checks the manufacturer id and writes it back in standard form before
                // it goes into the clause.
                strWhere.Append($" ManufacturersId='{Guid.Parse(ManufacturersId)}' ");
                if (!string.IsNullOrEmpty(customerId))
                {
                    // An empty customerId or the Guid.Empty string adds no customer filter. Single
                    // quotes in other ids are doubled before they go into the literal.
                    if (customerId != Guid.Empty.ToString())
                    {
                        strWhere.Append($" and CustomerId='{customerId.Replace("'", "''")}' ");
                    }
                }
                if (!string.IsNullOrEmpty(OrderNo))
                {
                    strWhere.Append($" and OrderNo like '%{OrderNo.Replace("'", "''")}%' ");
                }
                if (!string.IsNullOrEmpty(AttributionAreaId))
                {
                    if (!string.IsNullOrEmpty(AttributionAreaId))
                    {
                        StringBuilder SbAttributionAreaId = new StringBuilder();
                        // The area ids from GetChild are joined with commas. For example, ids 5, 7
                        // and 9 become "AttributionAreaId IN (5,7,9)". An empty result adds no
                        // area filter.
                        var btAttributionAreaId = new AttributionAreaDataBll(dbkey).GetChild(long.Parse(AttributionAreaId), Guid.Parse(ManufacturersId));
                        for (int i = 0; i < btAttributionAreaId.Count(); i++)
                        {
                            SbAttributionAreaId.Append(btAttributionAreaId[i].Id);
                            if (i < btAttributionAreaId.Count() - 1)
                            {
                                SbAttributionAreaId.Append(",");
                            }
                        }
                        if (!string.IsNullOrEmpty(SbAttributionAreaId.ToString()))
                        {
                            strWhere.AppendFormat(" AND [AttributionAreaId] IN ({0})", SbAttributionAreaId);
                        }
                    }

                }
                if (!string.IsNullOrEmpty(Payment))
                {
                    if (paymentState > 0)
                    {
                        strWhere.Append($" and PaymentState={paymentState} ");
                    }
                }
                // With both dates, CreateTime must fall between the start and midnight after the
                // end day, so the whole end day counts. With only an end date, CreateTime
                // converted with style 23 is compared as text against the formatted end value.
                if (!string.IsNullOrEmpty(endDate))
                {
                    if (!string.IsNullOrEmpty(StartDate))
                        strWhere.Append($" and (CreateTime between CONVERT(varchar(100),'{Convert.ToDateTime(StartDate).ToString("yyyy-MM-dd HH:mm:ss")}', 23) and CONVERT(varchar(100),'{Convert.ToDateTime(endDate).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss")}', 23) ) ");
                    else
                        strWhere.Append($" and (CONVERT(varchar(100),CreateTime, 23)<='{Convert.ToDateTime( endDate).ToString("yyyy-MM-dd HH:mm:ss")}')");
                }
                else
                {

                    // With only a start date, the style-23 date text of CreateTime must be at or
                    // after the start date formatted as yyyy-MM-dd.
                    if (!string.IsNullOrEmpty(StartDate))
                        strWhere.Append($" and (CONVERT(varchar(100),CreateTime, 23)>='{Convert.ToDateTime( StartDate).ToString("yyyy-MM-dd")}')");
                    if (!string.IsNullOrEmpty(endDate))
                        strWhere.Append($" and (CONVERT(varchar(100),CreateTime, 23)<='{Convert.ToDateTime( endDate).ToString("yyyy-MM-dd HH:mm:ss")}')");
                }


                // Limits the orders to customers whose CustomerData row meets the clause that
                // GetQuarazoStaffSearchStr returns for this staff id.
                if (!string.IsNullOrEmpty(StaffId))
                {
                    string staffWhere = new CustomerDataBll(dbkey).GetQuarazoStaffSearchStr(Guid.Parse(StaffId), true);
                    strWhere.Append($" and CustomerId in(select Id from CustomerData where {staffWhere}) ");
                }
                // The data-filter list is used inside an IN clause. It is added only when it is
                // non-empty and the manufacturer passes permission check 10114; both values are
                // worked out before the test.
                string dataFilterWhere = new CustomerOrderService().GetDatafilter(dbkey, ManufacturersId);
                bool supplier_check_switch = new Account().isCheckPower(dbkey, ManufacturersId, 10114);
                if (!string.IsNullOrEmpty(dataFilterWhere) & supplier_check_switch)
                {
                    strWhere.AppendFormat(@" and [Release]=1 AND [ParentId] in ({0})", dataFilterWhere);
                }

                // ReCount receives the total number of matching rows from the paged query. It is
                // copied onto every returned order so the client can show paging.
                int ReCount = 0;
                var orderlist = new List<Model.OrderData>();
                // A state of 0 means no order-state filter.
                if (state != 0)
                {
                    strWhere.Append($" and orderState ={state} ");
                }
                // Results come newest first; pagesize and pageIndex go straight to the paged
                // query.
                orderlist = new OrderDataBll(dbKey).GetListByViewForPayment(strWhere.ToString(), " CreateTime desc", pagesize, pageIndex, out ReCount);

                var olBLL = new OrderDataBll(dbKey);

                for (int i = 0; i < orderlist.Count; i++)
                {
                    // The state text comes from Utility.GetState. When CheckPart returns true for
                    // this order id and state, the partial suffix is added, so one state code can
                    // show two different labels.
                    string str = BraveRel.Comm.Utility.GetState(orderlist[i].OrderState);
                    var isPart = olBLL.CheckPart(long.Parse(orderlist[i].Id.ToString()), orderlist[i].OrderState);
                    orderlist[i].OrderStateStr = isPart == false ? str : str + "(部分)";
                    orderlist[i].PaymentStateStr = Comm.Utility.GetPaymentState(orderlist[i].PaymentState);
                    orderlist[i].ReCount = ReCount;
                }

                // An empty page returns an empty string instead of an empty JSON array.
                if (orderlist != null && orderlist.Count > 0)
                {
                    return JsonConvert.SerializeObject(orderlist, Formatting.Indented, GetFormatDate());
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same filters as the receivables list, plus a Release=1 base, order type, a
        /// searched staff member and a deliver-order restriction. It then works out totals, paid
        /// amounts and auto-cancel times for each order. Parse errors are not caught here either.
        /// </summary>
        string ICustomerOrder.GetSuOrderList(string dbkey, string customerId, string manufacturersId, string orderNo, string staffId, string searchStaffId, string attributionAreaId, string payment, string orderType, string startDate, string endDate, int state, int pagesize, int pageIndex)
        {
            if (!string.IsNullOrEmpty(manufacturersId) && !string.IsNullOrEmpty(dbkey))

            {
                var custBll = new CustomerDataBll(dbkey);
                var cusModel = custBll.GetModel(Comm.Transform.TransGuid(customerId));
                // When the customer is not found, an empty CustomerData stands in, so the later
                // reads of ManufacturersId and ParentId get default values and do not throw.
                cusModel = cusModel == null ? new Model.CustomerData() : cusModel;


                var dbKey = dbkey;
                int paymentState = 0;
                switch (payment)
                {
                    case "已付款":
                        paymentState = 3;
                        break;
                    case "部分付款":
                        paymentState = 2;
                        break;
                    case "待付款":
                        paymentState = 1;
                        break;
                }
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append($" Release=1 AND ManufacturersId='{Guid.Parse(manufacturersId)}'  ");
                if (!string.IsNullOrEmpty(customerId))
                {
                    if (customerId != Guid.Empty.ToString())
                    {
                        strWhere.Append($" and CustomerId='{customerId.Replace("'", "''")}' ");
                    }
                }
                if (!string.IsNullOrEmpty(orderNo))
                {
                    strWhere.Append($" and OrderNo like '%{orderNo.Replace("'", "''")}%' ");
                }
                if (!string.IsNullOrEmpty(attributionAreaId))
                {
                    if (!string.IsNullOrEmpty(attributionAreaId))
                    {
                        StringBuilder SbAttributionAreaId = new StringBuilder();
                        var btAttributionAreaId = new AttributionAreaDataBll(dbkey).GetChild(long.Parse(attributionAreaId), Guid.Parse(manufacturersId));
                        for (int i = 0; i < btAttributionAreaId.Count(); i++)
                        {
                            SbAttributionAreaId.Append(btAttributionAreaId[i].Id);
                            if (i < btAttributionAreaId.Count() - 1)
                            {
                                SbAttributionAreaId.Append(",");
                            }
                        }
                        if (!string.IsNullOrEmpty(SbAttributionAreaId.ToString()))
                        {
                            strWhere.AppendFormat(" AND [AttributionAreaId] IN ({0})", SbAttributionAreaId);
                        }
                    }

                }
                if (!string.IsNullOrEmpty(payment))
                {
                    if (paymentState > 0)
                    {
                        strWhere.Append($" and PaymentState={paymentState} ");
                    }
                }
                if (!string.IsNullOrEmpty(endDate))
                {
                    if (!string.IsNullOrEmpty(startDate))
                        strWhere.Append($" and (CreateTime between CONVERT(varchar(100),'{Convert.ToDateTime( startDate).ToString("yyyy-MM-dd HH:mm:ss")}', 23) and CONVERT(varchar(100),'{Convert.ToDateTime( endDate).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss")}', 23) ) ");
                    else
                        strWhere.Append($" and (CONVERT(varchar(100),CreateTime, 23)<='{Convert.ToDateTime( endDate).ToString("yyyy-MM-dd HH:mm:ss")}')");
                }
                else
                {

                    if (!string.IsNullOrEmpty(startDate))
                        strWhere.Append($" and (CONVERT(varchar(100),CreateTime, 23)>='{Convert.ToDateTime( startDate).ToString("yyyy-MM-dd")}')");
                    if (!string.IsNullOrEmpty(endDate))
                        strWhere.Append($" and (CONVERT(varchar(100),CreateTime, 23)<='{Convert.ToDateTime( endDate).ToString("yyyy-MM-dd HH:mm:ss")}')");
                }
                // The order type is matched against six exact labels, and each label adds one flag
                // condition. Any other value, including empty, adds no type filter.
                if (orderType == "预售")
                {
                    strWhere.AppendFormat(" and IsSalesPresell=1");
                }
                if (orderType == "特批")
                {
                    strWhere.AppendFormat(" and IsSpecial=1");
                }
                if (orderType == "普通")
                {
                    strWhere.AppendFormat(" and IsSpecial=0 and IsSalesPresell=0 ");
                }
                if (orderType == "分销")
                {
                    strWhere.AppendFormat("  and DistributionCommissionGrantId>0 ");
                }
                if (orderType == "转单")
                {
                    strWhere.AppendFormat("  and isnull(IsChangeOrder,0)=1 ");
                }
                if (orderType == "定制")
                {
                    strWhere.AppendFormat("  and IsCustomSpec=1 ");
                }

                if (!string.IsNullOrEmpty(staffId))
                {
                    string staffWhere = custBll.GetQuarazoStaffSearchStr(Guid.Parse(staffId), true);
                    strWhere.Append($" and CustomerId in(select Id from CustomerData where {staffWhere}) ");
                }
                // The StaffId filter is added only when a staff record exists for searchStaffId;
                // otherwise the value is ignored.
                if (!string.IsNullOrEmpty(searchStaffId))
                {
                    var model = new StaffDataBll(dbkey).GetModel(Comm.Transform.TransGuid(searchStaffId));
                    if (model != null)
                    {
                        strWhere.Append($"AND [StaffId] = '{searchStaffId.Replace("'", "''")}'");
                    }

                }



                string dataFilterWhere = new CustomerOrderService().GetDatafilter(dbkey, manufacturersId);
                bool supplier_check_switch = new Account().isCheckPower(dbkey, manufacturersId, 10114);
                bool isDeliverOrderAccount = false;
                // When the manufacturer account exists and ManufacturerCheckPower passes for 16,
                // only orders with IsDeliverOrder=1 are returned.
                var accModel = new AccountBll().GetAccountById(Comm.Transform.TransGuid(manufacturersId));
                if (accModel != null)
                {
                    isDeliverOrderAccount = new AccountBll().ManufacturerCheckPower(accModel.ManufacturersId, 16L, null);
                }
                if (isDeliverOrderAccount)
                    strWhere.Append(" AND IsDeliverOrder=1");
                if (!string.IsNullOrEmpty(dataFilterWhere) & supplier_check_switch)
                {
                    strWhere.AppendFormat(@" and [Release]=1 AND [ParentId] in ({0})", dataFilterWhere);
                }

                int ReCount = 0;
                var orderlist = new List<Model.OrderData>();
                if (state != 0)
                {
                    strWhere.Append($" and orderState ={state} ");
                }
                orderlist = new OrderDataBll(dbKey).GetModelListByView(cusModel.ManufacturersId, cusModel.ParentId, Guid.Empty, strWhere.ToString(), " CreateTime desc", pagesize, pageIndex, out ReCount, "");

                List<Model.ProceedsData> ProceedsDataList = null;
                List<Model.ProceedsData> ProceedsDataList2 = null;
                var ssi = new SystemService();
                string OrderIdStr = string.Empty;
                for (int i = 0; i < orderlist.Count; i++)
                {
                    OrderIdStr = OrderIdStr + orderlist[i].Id.ToString() + ",";
                }
                if (!string.IsNullOrEmpty(OrderIdStr))
                {
                    OrderIdStr = OrderIdStr.Substring(0, OrderIdStr.Length - 1);
                    // ProceedsDataList2 is loaded only when the page has orders. With an empty
                    // page it stays null, and the loop that reads it does not run.
                    ProceedsDataList2 = new ProceedsDataBll(dbKey).GetModelList($"  Release=1 and  orderId in({OrderIdStr})");
                }

                string OrderId_productIdStr = string.Empty;
                // Builds the same id list again for the order-product rows.
                for (int i = 0; i < orderlist.Count; i++)
                {
                    OrderId_productIdStr = OrderId_productIdStr + orderlist[i].Id + ",";
                }

                IList<Model.Order_product_mid> currentOrder_Product = null;
                var spsellBll = new SalesPresellBll(dbKey);
                if (!string.IsNullOrEmpty(OrderId_productIdStr))
                {
                    OrderId_productIdStr = OrderId_productIdStr.Substring(0, OrderId_productIdStr.Length - 1);
                    // All product rows for the page come back in one query and are split by
                    // OrderId in memory inside the loop.
                    currentOrder_Product = new BLL.Order_product_mid(dbKey).GetModelList($" OrderId in ({OrderId_productIdStr})");
                }
                for (int i = 0; i < orderlist.Count; i++)
                {
                    orderlist[i].ReCount = ReCount;

                    // A negative NewSumPrice is shown as 0.01.
                    orderlist[i].NewSumPrice = orderlist[i].NewSumPrice < 0 ? Comm.Transform.TransDecimal(0.01) : orderlist[i].NewSumPrice;

                    // Proceeds must match both the order id and the customer id. With no matching
                    // rows, the paid amount is 0.
                    ProceedsDataList = ProceedsDataList2.Where(a => a.OrderId == orderlist[i].Id && a.CustomerId == orderlist[i].CustomerId).ToList();
                    decimal OrderPaidMoney = ProceedsDataList != null && ProceedsDataList.Count > 0 ? GetOrderPaidMoney(ProceedsDataList, true) : 0;

                    bool isSpection = false;
                    Model.SalesPresell Presell = null;
                    //处理还剩多少时间结束

                    if (currentOrder_Product != null && currentOrder_Product.Count > 0)
                    {
                        // TotalNumber adds up UnitCount and TotalPieces counts the rows. For
                        // example, two rows with UnitCount 3 and 5 give 8 and 2.
                        orderlist[i].TotalNumber = currentOrder_Product.Where(a => a.OrderId == orderlist[i].Id).ToList().Sum(b => b.UnitCount);

                        orderlist[i].TotalPieces = currentOrder_Product.Where(a => a.OrderId == orderlist[i].Id).ToList().Count;

                        // Any product row with SalesPresellId above 0 marks the order as presale,
                        // and its presell settings are fetched for the countdown.
                        isSpection = currentOrder_Product.Where(a => a.SalesPresellId > 0 && a.OrderId == orderlist[i].Id).ToList().Count > 0;
                        if (isSpection)
                            Presell = spsellBll.GetSalesPresellForCountDown(cusModel.ManufacturersId, cusModel.ParentId, orderlist[i].Id);
                    }

                    // Only orders with nothing paid get AutoCancelTime and OrderPayEndTime; the
                    // fields of paid orders are left as loaded.
                    if (OrderPaidMoney <= 0)
                    {
                        // The manufacturer setting comes first. A presell with AutoCancelType 1
                        // then forces auto-cancel on and supplies its own AutoCancelTime. Type 0
                        // forces it off but keeps the time from the system setting.
                        bool IsAllowAutoCancel = GetisAllowAutoCancel(dbkey, orderlist[i].ManufacturersId);
                        string AutoCancelTime = isSpection && Presell != null && Presell.AutoCancelType == 1 ?
                                        Presell.AutoCancelTime.ToString() : ssi.GetOrderAutoCancelTime(dbkey, orderlist[i].ManufacturersId.ToString());
                        if (Presell != null && Presell.AutoCancelType == 1) { IsAllowAutoCancel = true; }
                        if (Presell != null && Presell.AutoCancelType == 0) { IsAllowAutoCancel = false; }
                        orderlist[i].AutoCancelTime = AutoCancelTime;
                        orderlist[i].OrderPayEndTime = ssi.GetOrderPayEndTime(dbkey, orderlist[i].ManufacturersId.ToString(), orderlist[i], IsAllowAutoCancel, AutoCancelTime);//取未付款判断过期的时间
                    }

                }

                // As in the receivables list, an empty page gives an empty string.
                if (orderlist != null && orderlist.Count > 0)
                {
                    return JsonConvert.SerializeObject(orderlist, Formatting.Indented, GetFormatDate());
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId">订单Id</param>
        /// <param name="sysUserId">供应商ID--requtest中必填</param>
        /// <returns></returns>
        string ICustomerOrder.DeleteOrder(string dbkey, string orderId, string sysUserId, int userType)
        {
            ReturnData retData = new ReturnData { Message = "删除失败" };
            // The permission check runs outside the try, so an exception here reaches the caller
            // instead of the failure JSON.
            if (!new Account().isCheckPower(dbkey, sysUserId, 10113))
            {
                retData.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(retData);
            }
            try
            {
                var model = new BLL.OrderData(dbkey).GetModel(long.Parse(orderId));
                // An order that has a DistributionCommissionGrant record cannot be deleted, and
                // the method returns the distribution message before any change.
                if (model != null && new DistributionCommissionGrantBll(dbkey).GetModel($" OrderId='{long.Parse(orderId)}'") != null)
                {
                    retData.Message = "分销订单不可删除";
                    return JsonConvert.SerializeObject(retData);
                }
                if (model != null)
                {
                    // If the order is not found, Result stays false and the default failure
                    // message is returned.
                    retData.Result = new OrderDataBll(dbkey).DeleteWithSeries(long.Parse(orderId));
                }
                if (retData.Result)
                {
                    //操作日志
                    var url = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                    // The log records the order's manufacturer, customer and id, the account name
                    // for sysUserId (empty when there is none) and the raw request URL. A failure
                    // here is caught after Result is already true, so the response still reports
                    // success.
                    new BillOperationLogBll(dbkey).AddBillOperationLog(model.ManufacturersId, model.CustomerId, model.Id, Model.Enum.BillType.Order, Model.Enum.BillOpType.Delete, "CustomerOrderService", new AccountBll().GetAccountInfo(Comm.Transform.TransGuid(sysUserId)) == null ? string.Empty : new AccountBll().GetAccountInfo(Comm.Transform.TransGuid(sysUserId)).Account, url, "App操作删除订单");
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(retData);
        }
    }
}
