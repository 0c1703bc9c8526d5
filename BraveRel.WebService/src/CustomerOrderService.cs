/*
 * Exposes customer and order operations that each resolve a database key, call business-layer
 * objects and return results, mostly as JSON strings, with an empty string when nothing is found.
 * Several methods build filter strings by concatenation and hand them to GetModelList-style calls.
 * GetOrderPayList uses the quoted Id list from GetDatafilter to narrow its query. GetProcessDetail
 * and OrderPreDataLog both go through GetProceedsData, which adds bank accounts, settled totals
 * and attachment counts to payment records. CheckQRcodePay decrypts a pipe-delimited parameter and
 * then calls Check_OrderPay; most methods with a try block log exceptions through ExceptionHandler
 * and return a default or failure result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using AttachmentData = BraveRel.Model.AttachmentData;
using AttachmentDataTemp = BraveRel.Model.AttachmentDataTemp;
using BankAccountData = BraveRel.Model.BankAccountData;
using CustomerData = BraveRel.Model.CustomerData;
using OrderData = BraveRel.Model.OrderData;
using ProceedsData = BraveRel.Model.ProceedsData;
using ReceiveAddressData = BraveRel.Model.ReceiveAddressData;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {

        /// <summary>
        /// 获取代理商权限
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public string GetAgencyPower(string mid, string quarazoDataId)
        {
            // Each branch below adds exactly two keys, IsUpdateMarkPrice and IsAddProductData, so
            // the JSON always has both, e.g. {"IsUpdateMarkPrice":true,"IsAddProductData":false}.
            Dictionary<string, bool> iswoodDic = new Dictionary<string, bool>();
            // There is no try block here, so a malformed mid or quarazoDataId makes Guid.Parse
            // throw FormatException straight to the caller.
            string dbkey = new AccountBll().GetDbName(Guid.Parse(mid));
            CustomerData mampa = new CustomerDataBll(dbkey).GetModel(Guid.Parse(quarazoDataId));
            SystemSettingBll systemSetting = new SystemSettingBll(dbkey);
            // Defaults to true, so a customer that is not found falls into the non-multilevel
            // branch and gets both permissions.
            var pDbkey = true;
            if (mampa != null) {
                // Runs the permission check with code 324 against the customer's manufacturer. The
                // result only gates whether products may be added.
                pDbkey = new AccountBll().ManufacturerCheckPower(mampa.ManufacturersId, 324L, null);
            }
            // 是多级分销
            if (mampa != null && mampa.IsMultiLevel) {
                // When the AIWood setting is enabled and mid equals the configured AIWood id, both
                // flags are forced to false whatever the system settings say.
                if (AIWoodConfig.AIWoodSetting_IsAIWoodSetting && AIWoodConfig.AIWoodSetting_AIWoodMId == Guid.Parse(mid)) {
                    iswoodDic.Add("IsUpdateMarkPrice", false);
                    iswoodDic.Add("IsAddProductData", false);
                } else {
                    // The market-price flag comes straight from the system setting for this
                    // manufacturer and customer. Adding products also needs pDbkey to be true.
                    iswoodDic.Add("IsUpdateMarkPrice", systemSetting.IsAllowUpdateProductMarketPrice(mampa.ManufacturersId, mampa.Id));
                    if (pDbkey)
                        iswoodDic.Add("IsAddProductData", systemSetting.IsAllowAgencyAddProduct(mampa.ParentId, mampa.ManufacturersId, mampa.Id));
                    else
                        iswoodDic.Add("IsAddProductData", false);
                }
            } else {
                // Customers that are not multi-level, or not found, may always update the market
                // price. Adding products follows only the permission check.
                iswoodDic.Add("IsUpdateMarkPrice", true);
                iswoodDic.Add("IsAddProductData", pDbkey);
            }

            return Newtonsoft.Json.JsonConvert.SerializeObject(iswoodDic);
        }

        #region 重置密码

        /// <summary>
        /// 微信重置密码
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="systemUserId"></param>
        /// <param name="newPwd"></param>
        /// <returns></returns>
        string ICustomerOrder.ResetCustomerPwd(string mid, string systemUserId, string newPwd)
        {
            // If newPwd is empty or an exception is caught, the serialized ReturnData keeps its
            // default values.
            ReturnData result = new ReturnData();
            try {
                string dbkey = new AccountBll().GetDbName(Transform.TransGuid(mid));               
                if (!string.IsNullOrEmpty(newPwd)) {
                    var newCustomerData = new CustomerData();
                    // Stores the MD5encryption.MD5 digest, the same format RePassword writes, so
                    // both paths produce comparable stored passwords.
                    newCustomerData.Password = MD5encryption.MD5(newPwd);
                    result.Result = new CustomerDataBll(dbkey).UpdatePassword(Guid.Parse(systemUserId), newCustomerData.Password);
                }
            } catch (Exception ex) {
                // The exception is logged and swallowed. The caller still receives the serialized
                // result.
                ExceptionHandler.HandleException(ex);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 微信重置密码
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="systemUserId"></param>
        /// <param name="newPwd"></param>
        /// <param name="systemUserType"></param>
        /// <returns></returns>
        ReturnData ICustomerOrder.RePassword(string dbkey, string systemUserId, string newPwd, int systemUserType)
        {
            ReturnData dataResult = new ReturnData();
            // The message is preset to the failure text, so an empty newPwd or an exception
            // returns it unless a later step overwrites it.
            dataResult.Message ="重置密码失败";
            bool isResult = false;
            try {
                if (!string.IsNullOrEmpty(newPwd)) {
                    CustomerData newCustomerData = new CustomerData();
                    newCustomerData.Password = MD5encryption.MD5(newPwd);
                    // systemUserType chooses the store: 1 updates the manufacturer account, 3 a
                    // staff record, and 2 or 4 the customer table after a permission check. Any
                    // other value leaves isResult false but still fills ReturnObj and the failure
                    // message.
                    switch (systemUserType) {
                        //主账号
                        case 1:
                            isResult = new AccountBll().UpdatePassworManufacturersData(Guid.Parse(systemUserId), newCustomerData.Password);
                            break;
                        //员工
                        case 3:
                            isResult = new StaffDataBll(dbkey).UpdatePassword(Guid.Parse(systemUserId), newCustomerData.Password);
                            break;
                        //客户
                        case 2:
                        //采设人
                        case 4:
                            // Starts as false, so a customer that cannot be loaded ends in the
                            // early return below without any update.
                            bool isAllow = false;
                            CustomerData customer = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(systemUserId));
                            if (customer != null) {
                                // IndexOf returning 0 means Account starts with "guest". Such
                                // accounts are always refused.
                                if (customer.Account.IndexOf("guest") == 0) {
                                    isAllow = false;
                                }
                                else {
                                    // For other customers, GetAllowCustomerPassWord decides
                                    // whether they may change their own password.
                                    isAllow = GetAllowCustomerPassWord(dbkey, customer);
                                }
                            }
                            // Returns before any update, with Result false and the no-permission
                            // message.
                            if (!isAllow) {
                                dataResult.Result = false;
                                dataResult.Message = "该用户无修改密码的权限";
                                return dataResult;
                            }
                            isResult = new CustomerDataBll(dbkey).UpdatePassword(Guid.Parse(systemUserId), newCustomerData.Password);
                            break;
                    }
                    dataResult.Result = isResult;
                    // ReturnObj carries the new hash even when the update returned false.
                    dataResult.ReturnObj = newCustomerData.Password;
                    // Only type 2 reloads the customer model into ReturnObj2. Type 4 and all other
                    // types get null.
                    dataResult.ReturnObj2 = systemUserType == 2 ? new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(systemUserId)) : null;
                    dataResult.Message = isResult ? "重置密码成功" : "重置密码失败";
                }
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                // On exception, dataResult is returned with whatever had been set before the
                // throw, normally the preset failure message.
                return dataResult;
            }
            return dataResult;
        }
        #endregion

        #region 数据权限
        /// <summary>
        /// 获取数据权限
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public string GetDatafilter(string dbkey, string manufacturersId)
        {
            // The customer name is appended to sb, but only custIdSb is returned.
            StringBuilder sb = new StringBuilder();
            StringBuilder custIdSb = new StringBuilder();
            // manufacturersId is used both as the record to load and as the second argument to
            // GetAgencyChild.
            CustomerData manufacturersData = new CustomerDataBll(dbkey).GetModel(Guid.Parse(manufacturersId));
            if (manufacturersData != null) {
                sb.Append(manufacturersData.CustomerName);
                // The list starts with the record's own Id, and each child is appended with a
                // leading comma, e.g. 'A','B','C'. If the record is missing, the result is an
                // empty string.
                custIdSb.AppendFormat(@"'{0}'", manufacturersData.Id);
                var c = new CustomerDataBll(dbkey).GetAgencyChild(manufacturersData.Id, Guid.Parse(manufacturersId));

                // Count() is evaluated on every pass. Children are added in the order
                // GetAgencyChild returns them.
                for (var i = 0; i < c.Count(); i++) {
                    custIdSb.AppendFormat(@",'{0}'", c[i].Id);
                }
            }
            // The result is shaped for use inside an IN (...) clause, as GetOrderPayList does.
            return custIdSb.ToString();
        }
        #endregion

        #region 预存款明细页面
        /// <summary>
        /// 获取订单付款信息
        /// </summary>
        /// <returns></returns>
        string ICustomerOrder.GetOrderPayList(string dbkey, string customerId, string manufacturersId, string staffId, string payType, string selectFiler, int statePara, string StartDate, string endDate, bool isSupplier, int type, string payMentNo, string orderNo, int Pagesize, int pageIndex)
        {
            int count = 0;
            List<ProceedsData> list = new List<ProceedsData>();
            // With neither a customer nor a manufacturer there is nothing to scope the query by,
            // so an empty string is returned.
            if (string.IsNullOrEmpty(customerId) && string.IsNullOrEmpty(manufacturersId))
                return string.Empty;
            // Any payType label not listed below leaves this at 0, and the check further down then
            // adds no payment-type condition.
            var paymentType = 0;
            switch (payType) {
                // The four labels map to balance, bank transfer, WeChat Pay and Alipay.
                case "预存款":
                    paymentType = (int)PaymentType.Balance;
                    break;
                case "线下转账":
                    paymentType = (int)PaymentType.BankAccount;
                    break;
                case "微信":
                    paymentType = (int)PaymentType.WeiXinPay;
                    break;
                case "支付宝":
                    paymentType = (int)PaymentType.AlipayPay;
                    break;
            }

            String filter = "";
            // Suppliers filter by manufacturer and may also narrow by customer, payment number,
            // order number and descendant list. Other callers see only released records of their
            // own customer.
            if (isSupplier) {
                // Single quotes are doubled so the value can sit inside a quoted literal.
                filter = $@" ManufacturersId='{manufacturersId.Replace("'", "''")}' ";
                if (!String.IsNullOrEmpty(customerId)) {
                    // Guid.Parse normalizes the id and throws FormatException when it is
                    // malformed.
                    filter += $@" and customerId='{Guid.Parse(customerId)}' ";
                }
                if (!String.IsNullOrEmpty(payMentNo)) {
                    // The payment number is matched as a trimmed substring with LIKE, e.g. "123"
                    // matches "PR1234".
                    filter += $@" and PayMentNo like '%{payMentNo.Trim().Replace("'", "''")}%' ";
                }
                if (!String.IsNullOrEmpty(orderNo)) {
                    filter += $@" and OrderNo like '%{orderNo.Trim().Replace("'", "''")}%' ";
                }
                string datafilter = GetDatafilter(dbkey, manufacturersId).ToString();
                // The ParentId restriction is added only when the descendant list is non-empty and
                // the permission check with code 40203 passes.
                if (!string.IsNullOrEmpty(datafilter) && new Account().isCheckPower(dbkey, manufacturersId, 40203)) {
                    filter += $@" and [Release]=1 AND [ParentId] in ({datafilter})";
                }
            } else {
                filter = $@" Release=1 and customerId='{Guid.Parse(customerId)}' ";
            }
            if (!String.IsNullOrEmpty(payType) && paymentType > 0) {
                filter += $@" and PaymentType={paymentType} ";
            }
            // A date is applied only when TransDateTime yields something other than
            // DateTime.MinValue. Both bounds are inclusive and formatted to the second.
            if (!String.IsNullOrEmpty(StartDate) && Transform.TransDateTime(StartDate) != DateTime.MinValue) {
                filter += $@" and  CreateTime >='{Convert.ToDateTime(StartDate).ToString("yyyy-MM-dd HH:mm:ss")}' ";
            }

            if (!String.IsNullOrEmpty(endDate) && Transform.TransDateTime(endDate) != DateTime.MinValue) {
                filter += $@" and CreateTime <='{Convert.ToDateTime(endDate).ToString("yyyy-MM-dd HH:mm:ss")}' ";
            }

            // Example: statePara 0 with selectFiler "State" adds no state condition; statePara 0
            // with any other selectFiler limits to Violate or RefuseToProcess; statePara 3 with
            // "State" gives State=3; statePara 3 otherwise gives those two states plus
            // ProceedsInfo=3.
            if (statePara == 0) {
                if (selectFiler != "State") {
                    filter += $@" and State in({(int)ProceeState.Violate},{(int)ProceeState.RefuseToProcess}) ";
                }
            }
            else {
                if (selectFiler == "State") {
                    filter += $@" and   State={statePara} ";
                }
                else {
                    filter += $@" and   State in({(int)ProceeState.Violate},{(int)ProceeState.RefuseToProcess}) and ProceedsInfo ={statePara}";
                }

            }
            if (type == 0) {
                // With type 0, OrderPayUp rows are dropped only when their info is OrderPay. Rows
                // whose info is OrderNotPay, AdminAdjustOrder, AdminAdjustUp or
                // OrderOperatorAdjust are also excluded.
                filter += $@" and ([PaymentType]!={(int)PaymentType.OrderPayUp} or ([PaymentType]={(int)PaymentType.OrderPayUp} and ProceedsInfo!={(int)ProceedsInfoState.OrderPay})  ) and ([ProceedsInfo]!={(int)ProceedsInfoState.OrderNotPay}  AND [ProceedsInfo]!={(int)ProceedsInfoState.AdminAdjustOrder}  AND [ProceedsInfo]!={(int)ProceedsInfoState.AdminAdjustUp}  AND [ProceedsInfo]!={(int)ProceedsInfoState.OrderOperatorAdjust}) ";
            }
            if (!String.IsNullOrEmpty(staffId)) {
                // The staff restriction becomes a subquery over CustomerData, using the clause
                // returned by GetQuarazoStaffSearchStr.
                string quarazoStaffSql = new CustomerDataBll(dbkey).GetQuarazoStaffSearchStr(Guid.Parse(staffId), true);
                filter += $@" and CustomerId in(select Id from CustomerData where {quarazoStaffSql}) ";
            }
            // Every query excludes BalanceForbid records, whatever the other parameters are.
            filter += $@" and ProceedsInfo <>{(int)ProceedsInfoState.BalanceForbid} ";
            CustomerData pmodel = null;
            // Returns one page, newest first. count receives the total number of matches across
            // all pages.
            list = new ProceedsDataBll(dbkey).GetModelListByView(filter, "CreateTime desc", Pagesize, pageIndex, out count);
            BLL.CustomerData customerData = new BLL.CustomerData(dbkey);
            // Without a manufacturer, the customer's ParentId is used for the setting lookup. A
            // missing customer falls back to Guid.Empty.
            if (String.IsNullOrEmpty(manufacturersId)) {
                pmodel = customerData.GetModel(Transform.TransGuid(customerId));
                manufacturersId = (pmodel is null) ? Guid.Empty.ToString() : pmodel.ParentId.ToString();
            }
            // GetAllowOrderPriceOverSave returns a string, so only the exact text "True" turns the
            // flag on.
            var isAllowOrderPriceOverSave = new SystemService().GetAllowOrderPriceOverSave(dbkey, Guid.Parse(manufacturersId)) == "True" ? true : false;
            if ((list != null) && (list.Count > 0)) {
                for (var i = 0; i < list.Count; i++) {
                    list[i].ProceedsInfoStr = Utility.GetProceedsInfo(list[i].ProceedsInfo);
                    list[i].ProceeState = Utility.GetProceeState(list[i].State);
                    list[i].PropaymentType = Utility.GetPaymentType(list[i].PaymentType);
                    // Every row carries the same total count, so the caller can page from any row.
                    list[i].RecCount = count;
                    // Release on each returned row is overwritten with the price-over-save setting
                    // rather than the stored value.
                    list[i].Release = isAllowOrderPriceOverSave;
                }
            }
            if (list != null && (list.Count > 0)) {
                // Serialized indented, with the date settings returned by GetFormatDate.
                return Newtonsoft.Json.JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented, GetFormatDate());
            }
            return String.Empty;
        }

        /// <summary>
        /// 获取预存款流水记录
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="proceedsDataId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetProcessDetail(string dbkey, string proceedsDataId)
        {
            // Passes an empty orderId, so GetProceedsData looks up by record Id only. Its null
            // result becomes an empty string here.
            List<ProceedsData> proceedList = GetProceedsData(dbkey, string.Empty, proceedsDataId);
            if (proceedList != null && (proceedList.Count > 0)) {
                return Newtonsoft.Json.JsonConvert.SerializeObject(proceedList);
            }
            return String.Empty;
        }

        #endregion

        #region 二维码支付成功 更新明细为已处理
        /// <summary>
        /// 二维码支付后更新
        /// </summary>
        /// <returns></returns>

        string ICustomerOrder.CheckQRcodePay(string para,string total_fee)
        {
            try {
                // The parameter arrives URL-escaped and is unescaped before decryption.
                para = Uri.UnescapeDataString(para);
                string str =  MD5encryption.GetDecryptStr(para);
                // The decrypted text is split on '|' into fields: [0] is the account Guid used to
                // find the database, [1] a manager type and [2] the order id. Fewer than three
                // fields throws, is caught, and an empty string is returned.
                string[] qrArr = str.Split('|');
                string dbkey = new BraveRel.BLL.AccountBll().GetDbName( Guid.Parse(qrArr[0]));
                string managerType = qrArr[1];
                string orderId = qrArr[2];
                // TransDecimal converts total_fee before the order's remaining balance is
                // validated.
                return Check_OrderPay(dbkey, Transform.TransDecimal(total_fee), orderId);
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        #endregion

        #region 验证订单信息

        /// <summary>
        /// 验证订单信息
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="amount"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public string Check_OrderPay(string dbkey, decimal amount,string orderId)
        {
            ReturnData ret = new ReturnData();
            try {
                // Starts as true. Only the failure branches below set it to false.
                ret.Result = true;
                if (!string.IsNullOrWhiteSpace(dbkey) && (!string.IsNullOrWhiteSpace(orderId))) {
                    // Int64.Parse throws on a non-numeric orderId. The exception is caught below
                    // and reported with the validation-failure message.
                    OrderData order = new OrderDataBll(dbkey).GetModel(Int64.Parse(orderId));
                    if (order != null) {
                        //已支付金额    支付、支付调单     
                        var hasPayTotalPaidMoney = GetOrderPaidMoney(dbkey, order.Id, true, false);
                        //已结算金额 不含支付到单户、支付到单户调单
                        var hasPaidMountMoney = GetOrderPaidMoney(dbkey, order.Id ,false,false);

                        // The checks run in order, and only the first that matches sets the
                        // message: already paid, then overpayment, then invalid order.
                        if (order.PaymentState == (int)PaymentState.AlreadyPaid) {
                            ret.Message = "订单已付款";
                            ret.Result = false;
                        }
                        else if (amount > order.NewSumPrice - hasPayTotalPaidMoney) {
                            ret.Result = false;
                            ret.Message = "支付金额不能大于订单剩余应付金额";
                        }
                        else if (order.OrderState == (int)OrderState.Invalid) {
                            ret.Result = false;
                            ret.Message = "订单已作废";
                        }
                        // The expression reduces to settled minus paid. Example: paid 60 and
                        // settled 80 gives 20 > 0, so State is 1. It is set even when Result is
                        // already false.
                        ret.State = (order.NewSumPrice - hasPayTotalPaidMoney - (order.NewSumPrice - hasPaidMountMoney)) > 0 ? 1 : 0;
                    }
                    else {
                        ret.Result = false;
                        ret.Message = "获取订单数据失败";
                    }
                }
                else {
                    ret.Result = false;
                    ret.Message = "获取订单数据失败";
                }
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                ret.Message = "验证订单数据失败";
                ret.Result = false;
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ret);
        }

        #endregion

        #region 订单修改支付方式

        /// <summary>
        /// 获取订单数据
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        string ICustomerOrder.OrderPreDataLog(string dbkey, string orderId)
        {
            // Guards against the literal string "undefined" as well as an empty key.
            if (!string.IsNullOrEmpty(dbkey) && dbkey != "undefined") {
                List<OrderData> orderList = new List<OrderData>();
                // A null orderId produces Id='' instead of throwing, thanks to the
                // null-conditional operator.
                orderList = new BLL.OrderData(dbkey).GetModelList($@" Release=1 and Id='{orderId?.Replace("'", "''")}'");
                // Because this starts non-null, the check below always passes. When no order
                // matches, a default OrderData is serialized instead of an empty string.
                OrderData OrderData = new OrderData();
                if (orderList != null && orderList.Count > 0) {
                    // The first row is reused as the result object. The loop copies each row's
                    // fields onto it, so with several rows the last one wins.
                    OrderData = orderList[0];
                    var isAllowOrderPriceOverSave = new SystemService().GetAllowOrderPriceOverSave(dbkey, OrderData.ManufacturersId) == "True" ? true : false;
                    Account account = new Account();
                    for (var i = 0; i < orderList.Count; i++) {
                        OrderData.Id = orderList[i].Id;
                        string OrderStateStr = Utility.GetState(orderList[i].OrderState);
                        OrderData.OrderStateStr = OrderStateStr;
                        OrderData.NewSumPrice = orderList[i].NewSumPrice;
                        OrderData.Remark = orderList[i].Remark;
                        // Payment records for the order. This can be null when none are found,
                        // since GetProceedsData returns null for no results.
                        OrderData.ProceedsData = GetProceedsData(dbkey, orderList[i].Id.ToString(), String.Empty);
                        // FileCount counts only attachments in the UploadFile category.
                        OrderData.FileCount = account.getAttachModelList(dbkey, orderList[i].IdStr, ((int)FileCategory.UploadFile).ToString(), orderList[i].ManufacturersId.ToString(), false).Count;
                        OrderData.IsAllowOrderPriceOverSave = isAllowOrderPriceOverSave;
                    }
                }
                if (OrderData != null) {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(OrderData);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Loads records by proceedsDataId and then by orderId. If both are given, the orderId
        /// query replaces the first result.
        /// </summary>
        private List<ProceedsData> GetProceedsData(string dbkey, string orderId, string proceedsDataId)
        {
            List<ProceedsData> proceedList = new List<ProceedsData>();
            if (!String.IsNullOrEmpty(proceedsDataId)) {
                proceedList = new BLL.ProceedsData(dbkey).GetModelList($@" Id='{Transform.TransInt64(proceedsDataId)}'");
            }
            if (!String.IsNullOrEmpty(orderId)) {
                // Rows whose ProceedsInfo is 8 are left out of the per-order listing.
                proceedList = new BLL.ProceedsData(dbkey).GetModelList($@" ProceedsInfo<> 8 and orderId='{Transform.TransInt64(orderId)}'");
            }

            List<ProceedsData> psdata = new List<ProceedsData>();
            List<BankAccountData> bankaccountList = null;
            string bankaccountIds = string.Empty;
            BLL.BankAccountData bankdata = new BLL.BankAccountData(dbkey);

            if ((proceedList != null) && (proceedList.Count > 0)) {
                for (var i = 0; i < proceedList.Count; i++) {
                    // Collects positive bank-account ids as "5,9,"; the trailing comma is trimmed
                    // below to give "5,9" for a single IN query.
                    if (proceedList[i].BankAccountId > 0) {
                        bankaccountIds = bankaccountIds + proceedList[i].BankAccountId.ToString() + ",";
                    }
                }
                if (!string.IsNullOrEmpty(bankaccountIds)) {
                    bankaccountIds = bankaccountIds.Substring(0, bankaccountIds.Length - 1);
                    // One query loads all referenced bank accounts, newest first, instead of one
                    // query per row.
                    bankaccountList = bankdata.GetModelList($@" Id in ({bankaccountIds})").OrderByDescending(t => t.CreateTime).ToList();//按照创建时间降序
                }
                Account countAccount = new Account();
                foreach (var udata in proceedList)
                {
                    var templist = proceedList.Where(a => a.OrderId == udata.OrderId).ToList();
                    ProceedsData data = new ProceedsData();
                    data.Id = udata.Id;
                    data.CustomerId = udata.CustomerId;
                    data.PropaymentType = Utility.GetPaymentType(udata.PaymentType);
                    data.ProceeState = Utility.GetProceeState(udata.State);
                    data.ProceedsInfo = udata.ProceedsInfo;
                    data.Money = udata.Money;
                    // PayAmount is the order's settled total, so rows of the same order repeat the
                    // same value. It is recomputed for each row.
                    data.PayAmount = GetOrderPaidMoney(dbkey, udata.OrderId, false, false);
                    data.PaymentNo = udata.PaymentNo;
                    data.CreateTime = udata.CreateTime;
                    data.CheckTime = udata.CheckTime;
                    data.LogTime = udata.LogTime;
                    // For refused or violated records, Remark shows the cancellation remark
                    // instead of the original one.
                    data.Remark = (udata.State == (int)ProceeState.RefuseToProcess || udata.State == (int)ProceeState.Violate) ? udata.CancelRemark : udata.Remark;
                    data.CancelRemark = udata.CancelRemark;
                    //水单开票信息
                    data.BankAccountData = bankaccountList != null && bankaccountList.Count > 0 ? bankaccountList.Where(a => a.Id == udata.BankAccountId).ToList() : null;
                    // Counts attachments in the Proceeds category filed under this record's IdStr.
                    data.FileCount = countAccount.getAttachModelList(dbkey, udata.IdStr, ((int)FileCategory.Proceeds).ToString(), udata.ManufacturersId.ToString(), false).Count;
                    psdata.Add(data);
                }
            }


            // Returns null rather than an empty list, so callers must check for null.
            if ((psdata != null) && (psdata.Count > 0)) {
                return psdata;
            }

            return null;
        }

        #endregion

        #region 客户增加水单记录
        /// <summary>
        /// 客户增加水单
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="bankaccountId"></param>
        /// <param name="LogTime"></param>
        /// <param name="money"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="payId"></param>
        /// <param name="remak"></param>
        /// <returns></returns>
        string ICustomerOrder.addProceedsData(string dbkey, string customerId, string bankaccountId, string LogTime, string money, string manufacturersId, string payId, string remak)
        {
            string remarkStr = string.Empty;
            try {
                // Returns an empty string if the key, customer or manufacturer is missing.
                if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(manufacturersId)
                    || string.IsNullOrEmpty(manufacturersId)) {
                    return string.Empty;
                }
                CustomerData customerData = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
                // Guest customers, banned customers and customers that are both valid and IsMulite
                // all get an empty string, and no record is created.
                if (customerData is null || customerData.CustomerName.Contains("guest-"))
                    return remarkStr;
                if (customerData.IsBan)
                    return remarkStr;
                // SetCustomerValid updates the flags on customerData, so it must run before the
                // Isvalid check below.
                new Account().SetCustomerValid(dbkey,customerData);
                if(customerData.Isvalid && customerData.IsMulite)
                    return remarkStr; 
                // The record Id comes from payId, and temporary attachments are looked up by that
                // Id below. A non-numeric payId or money value throws and returns empty.
                ProceedsData model = new ProceedsData()
                {
                    Id = long.Parse( payId),
                    //非订单支付
                    OrderNo = "",
                    OrderId = 0,
                    ManufacturersId = Guid.Parse(manufacturersId),
                    CustomerId = Guid.Parse(customerId),
                    BankAccountId = Transform.TransInt64(bankaccountId),
                    PaymentNo = new BillNoFormulateBll(dbkey).GetNoFunc(Guid.Parse(manufacturersId), BillType.PRecharge),
                    Money =System.Convert.ToDecimal(money.ToString()),
                    PaymentType = (byte)PaymentType.OfflineCharge,
                    ProceedsType = (byte)ProceedsType.Recharge,
                    LogTime = string.IsNullOrEmpty(LogTime) ? DateTime.Now : Transform.TransDateTime(LogTime),
                    CheckTime = DateTime.Now,
                    CreateTime = DateTime.Now,
                    State = (byte)ProceeState.NotProcessed,
                    ProceedsInfo = (byte)ProceedsInfoState.OrderAdd,
                    CreaterId = customerData.Id,
                    CreaterName = customerData.CustomerName,
                    Remark = remak,
                    Balance = customerData != null ? customerData.Deposit : 0M,
                    Release = true
                };
                // Inserts an unprocessed offline recharge. Everything after this runs only if
                // OrderAddProceed reports success.
                if ((model != null) && new ProceedsDataBll(dbkey).OrderAddProceed(customerData.ManufacturersId, model).Result) {
                    remarkStr = model.PaymentNo;
                    new BillNoFormulateBll(dbkey).UpdateSetting(Guid.Parse(manufacturersId), BillType.PRecharge);
                    //attach
                    List<AttachmentDataTemp> templist = new BLL.AttachmentDataTemp(dbkey).GetModelList($@" ItemId='{model.Id}'");
                    BLL.AttachmentData db = new BLL.AttachmentData(dbkey);
                    BLL.AttachmentDataTemp db2 = new BLL.AttachmentDataTemp(dbkey);
                    // Each temporary attachment is copied to the permanent table under a new Id.
                    // The temp rows for that ItemId are then deleted, which is safe here because
                    // the list is already in memory.
                    for (var i = 0; i < templist.Count; i++) {
                        AttachmentData data = new AttachmentData();
                        data.Id = GetRandomId.CreateModelId();
                        data.ItemId = long.Parse(templist[i].ItemId);
                        data.SaveName = templist[i].SaveName;
                        data.ManufacturersId = templist[i].ManufacturersId;
                        data.OldName = templist[i].OldName;
                        data.Size = templist[i].Size;
                        data.Release = true;
                        data.Category = Convert.ToInt32(templist[i].Category);
                        db.Add(data);
                        db2.DeleteByWhere($@"[ItemId]='{templist[i].ItemId}'");
                    }
                    //发送充值的短信和通知

                    try {
                        SMSBll sMSBll = new SMSBll(dbkey);
                        BillNoticeBll billNoticeBll = new BillNoticeBll(dbkey); ;
                        WXTemplateBll wXTemplateBll = new WXTemplateBll(dbkey);
                        Dictionary<string, string> otherParaDic = new Dictionary<string, string>();
                        otherParaDic.Add("PaymentNo", remarkStr);
                        sMSBll.RechargeSendSMS_C(customerData.ManufacturersId, customerData.ParentId, customerData.Id, otherParaDic);
                        billNoticeBll.RechargeAddNotice_C(customerData.ManufacturersId, customerData.ParentId, customerData.Id, model.Id, otherParaDic);
                        wXTemplateBll.RechargeSendTemplateMsg_Staff(customerData.ManufacturersId, customerData.ParentId, customerData.Id, model);
                    }
                    catch (Exception) {
                        // If a notification fails, an empty string is returned even though the
                        // record and attachments were already saved.
                        remarkStr = string.Empty;
                    }

                }
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
                remarkStr = string.Empty;
            }
            return remarkStr;
        }
        #endregion

        #region 获取银行账号列表
        /// <summary>
        /// 获取银行账号列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetBankAccountDataList(string dbkey, string customerId, string manufacturersId)
        {
            CustomerData customerDt = null;
            // An empty customerId skips the lookup and uses the manufacturer branch below.
            if (!string.IsNullOrEmpty(customerId)) {
                customerDt = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
            }
            List<BankAccountData> bankaccountList = new List<BankAccountData>();
            if (customerDt != null) {
                // For a known customer, lists the parent's accounts and excludes banned ones
                // (isBan=0).
                bankaccountList = new BankAccountDataBll(dbkey).GetModelList($@" release=1 and isBan=0 and manufacturersId='{customerDt.ParentId.ToString()}'").OrderByDescending(t => t.CreateTime).ToList();//按照创建时间降序
            }
            else {
                // Without a customer, lists the manufacturer's released accounts, banned ones
                // included, newest first.
                bankaccountList = new BankAccountDataBll(dbkey).GetModelList($@" release=1 and manufacturersId='{ manufacturersId?.Replace("'", "''")}'").OrderByDescending(t => t.CreateTime).ToList();//按照创建时间降序
            }
            if ((bankaccountList != null) && (bankaccountList.Count > 0)) {
                return Newtonsoft.Json.JsonConvert.SerializeObject(bankaccountList);
            }
            return string.Empty;
        }
        #endregion

        #region 获取用户的预存款余额
        /// <summary>
        /// 获取用户的预存款余额
        /// </summary>
        /// <returns></returns>
        string ICustomerOrder.Getdeposit(string dbkey, string customerId)
        {
            try {
                // A malformed customerId throws here, is caught, and yields an empty string, as
                // does a missing customer.
                CustomerData customer = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
                if (customer != null) {
                    decimal deposit = customer.Deposit;
                    // The deposit is formatted with the current culture's decimal format.
                    return deposit.ToString();
                }
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }

            return string.Empty;
        }

        #endregion

        #region 地址管理
        #region 获取客户地址列表

        /// <summary>
        /// Lists the customer's released addresses, oldest first. Guid.Parse is outside any try, so
        /// a bad customerId throws to the caller.
        /// </summary>
        string ICustomerOrder.GetAddressList(string dbkey, string customerId)
        {
            List<ReceiveAddressData> list = new List<ReceiveAddressData>();
            list = new BLL.ReceiveAddressData(dbkey).GetModelList($@" release=1 and customerId='{Guid.Parse(customerId)}'").OrderBy(a => a.CreateTime).ToList();
            if (list != null) {
                for (var i = 0; i < list.Count; i++) {
                    // Pca joins the province, city and area names with no separator.
                    list[i].Pca = GetXmlRegion.GetRegionName("province",list[i].Province.ToString()) + GetXmlRegion.GetRegionName("city", list[i].City.ToString()) + GetXmlRegion.GetRegionName("area", list[i].Area.ToString());
                }
            }
            if ((list != null) && (list.Count > 0)) {
                return Newtonsoft.Json.JsonConvert.SerializeObject(list);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取收货地址赋值
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public ReceiveAddressData GetReceiveAddress(ReceiveAddressData address)
        {
            // A null address is returned unchanged. Otherwise Pca and the three separate region
            // names are filled in place.
            if (address != null) {
                address.Pca = GetXmlRegion.GetRegionName("province", address.Province.ToString()) + GetXmlRegion.GetRegionName("city", address.City.ToString()) + GetXmlRegion.GetRegionName("area", address.Area.ToString());
                address.CityName = GetXmlRegion.GetRegionName("city", address.City.ToString());
                address.AreaName = GetXmlRegion.GetRegionName("area", address.Area.ToString());
                address.ProvinceName = GetXmlRegion.GetRegionName("province", address.Province.ToString());
            }
            return address;
        }

        /// <summary>
        /// 获取地址
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="addressId"></param>
        /// <returns></returns>
        string ICustomerOrder.Getaddress(string dbkey, string addressId)
        {
            List<ReceiveAddressData> list = GetReceiveAddressData(dbkey, addressId);
            if ((list != null) && (list.Count > 0)) {
                return Newtonsoft.Json.JsonConvert.SerializeObject(list);
            }
            return string.Empty;
        }


        /// <summary>
        /// 获取收货地址数据
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public List<ReceiveAddressData> GetReceiveAddressData(string dbkey, string addressId)
        {
            // TransInt64 converts addressId, and the number goes into the filter without quotes.
            List<ReceiveAddressData> list = new BLL.ReceiveAddressData(dbkey).GetModelList($@" release=1 and Id={Transform.TransInt64(addressId)}");
            if (list != null) {
                for (var i = 0; i < list.Count; i++) {
                    list[i].Pca = GetXmlRegion.GetRegionName("province", list[i].Province.ToString()) + GetXmlRegion.GetRegionName("city", list[i].City.ToString()) + GetXmlRegion.GetRegionName("area", list[i].Area.ToString());                    
                }
            }
            // Returns the list even when empty. Getaddress turns that into an empty string.
            return list;
        }

        #endregion


        #region 修改收货地址
        /// <summary>
        /// 更新收货地址
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <param name="addressId"></param>
        /// <returns></returns>
        bool ICustomerOrder.UpdateOrderReceAddress(string dbkey, string orderId, string addressId)
        {
            try {
                if (!string.IsNullOrEmpty(orderId) && !string.IsNullOrEmpty(addressId)) {
                    OrderData orderDt = new OrderData();
                    // long.Parse throws on non-numeric ids. The exception is caught below and
                    // false is returned.
                    orderDt = new OrderDataBll(dbkey).GetModel(long.Parse(orderId));
                    if (orderDt != null) {
                        orderDt.ReceiveAddressId = long.Parse(addressId);
                        // CompleteTime is raised to TimeHelper.SqlMinTime, so a default DateTime
                        // is not written below the SQL minimum date when the order is saved.
                        if (orderDt.CompleteTime < TimeHelper.SqlMinTime)
                            orderDt.CompleteTime = TimeHelper.SqlMinTime;
                        // Returns the result of the update. A missing order or empty arguments
                        // fall through to false.
                        return new OrderDataBll(dbkey).Update(orderDt);
                    }
                }
            }
            catch (Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        #endregion
        #endregion
    }
}
