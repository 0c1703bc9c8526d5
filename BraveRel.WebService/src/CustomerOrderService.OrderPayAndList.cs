/*
 * Handles order payment confirmation and order lookups for the customer order service.
 * OrderConfimPay checks permission and input, then builds one ProceedsData receipt. It routes the
 * receipt to one of three ProceedsDataBll save calls, chosen by whether it is a prepaid-deposit
 * payment and whether the order has a delivered child order. On success it moves temporary
 * attachments, writes the operation log and sends SMS, notice and WeChat messages. GetOrderList,
 * GetOrderPayAmount and GetOrder each load orders and report the unpaid balance (NewSumPrice minus
 * GetOrderPaidMoney) in PaidMoney; the list and single-order calls also fill in auto-cancel times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Services;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.BLL;
using BraveRel.Comm;
using System.Text;

using Newtonsoft.Json;
using System.Timers;
using Newtonsoft.Json.Converters;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {  
        #region 订单确认付款(12.2)
        /// <summary>
        /// 订单确认付款
        /// </summary>
        /// <param name="dbkey">数据库key</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="paymentType">付款类型</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="procceId">账户ID</param>
        /// <param name="money">付款金额</param>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="remark">备注</param>
        /// <param name="logTime">付款时间</param>
        /// <param name="payId">付款ID</param>
        /// <returns>付款结果</returns>
        public ReturnData OrderConfimPay(string dbkey, string customerId, string paymentType, string orderId, string procceId, string money, string manufacturersId, string remark, string logTime, string payId, string sysUserId, int userType,bool isSupplier)
        {
            // The failure message is set first, so every early return below reports failure unless
            // a success path overwrites Message.
            ReturnData data = new ReturnData();
            data.Message = "支付失败";

            // The permission check runs only when a system user id is supplied; calls with an
            // empty sysUserId skip it entirely.
            if (!string.IsNullOrEmpty(sysUserId))
            {
                bool result = new Account().isCheckPower(dbkey, sysUserId, 10111);
                if (result == false)
                {
                    data.Message = "没有该操作权限";
                    return data;
                }
            }


            // Money must convert to a positive decimal; an empty value, "0", or anything
            // TransDecimal turns into zero or less returns the preset failure message.
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(orderId) || string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(manufacturersId) || string.IsNullOrEmpty(money) || money == "0" || Transform.TransDecimal(money) <= 0)
            {
                return data;
            }
            // Only the two exact literals map to 1 (offline transfer) and 2 (prepaid); any other
            // text, including empty, leaves 0. Later steps for State, Balance and the log text
            // test the paymentType string itself, not paytype.
            int paytype = 0;
            if (!string.IsNullOrEmpty(paymentType))
            {
                if (paymentType == "线下转账")
                {
                    paytype = 1;
                }
                if (paymentType == "预存支付")
                {
                    paytype = 2;
                }
            }
            // new Guid throws on a malformed customerId, and this runs before the try block, so
            // such an exception reaches the caller instead of being logged.
            Model.CustomerData cud = new BraveRel.BLL.CustomerData(dbkey).GetModel(new Guid(customerId));
            var odd = new BLL.OrderData(dbkey).GetModel(Transform.TransInt64(orderId));

            if (odd == null)
            {
                data.Message = "订单不存在";
                return data;
            }
            // Defaults to the current time; a supplied string is converted with
            // SqlDateTime.MinValue passed to TransDateTime as the fallback value.
            var logTm = DateTime.Now;
            if (!string.IsNullOrEmpty(logTime))
            {
                logTm = logTime.TransDateTime((DateTime)SqlDateTime.MinValue);
            }


            // The login record is loaded only for supplier calls that carry a sysUserId; it
            // supplies CreaterName, and the customer name is used when it is null.
            Model.LoginData ld = (isSupplier==true &&!string.IsNullOrWhiteSpace(sysUserId))? new AccountBll().GetAccountInfo(Guid.Parse(sysUserId)):null;
            // The caller-supplied payId becomes the receipt Id and is later the key for finding
            // temporary attachments. State is CHECK for prepaid and UNCHECK otherwise. Balance is
            // the deposit after the payment for prepaid, e.g. deposit 500 and money 120 gives 380;
            // for other types it is the unchanged deposit of 500.
            var modelp = new Model.ProceedsData
            {
                Id = long.Parse(payId),
                OrderNo = odd.OrderNo,
                ManufacturersId = manufacturersId.TransGuid(),
                OrderId = orderId.TransInt64(),
                CustomerId = customerId.TransGuid(),
                BankAccountId = procceId.TransInt64(),
                PaymentNo = new BillNoFormulateBll(dbkey).GetNoFunc(manufacturersId.TransGuid(), BillType.收款),
                Money = Convert.ToDecimal(money),
                PaymentType = paytype,  //付款类型：1线下转账，2预存支付
                ProceedsType = (int)ProceedsTypeEnum.OrderReceipt, //1订单收款 2 回款
                LogTime = logTm,
                CheckTime = DateTime.Now,
                CreateTime = DateTime.Now,
                CreaterId = (isSupplier == true ? new Guid(sysUserId) : cud.Id),
                CreaterName = isSupplier == true && ld != null ? ld.Account : cud.CustomerName,
                State = paymentType == "预存支付" ? (int)ProceedsState.CHECK : (int)ProceedsState.UNCHECK,
                ProceedsInfo = 3,
                Remark = remark,
                Balance = (paymentType == "预存支付") ? cud.Deposit - Transform.TransDecimal(money) : cud.Deposit,  //预存余额
                Release = true
            };

            try
            {
                // An order counts as a delivered order only when its Release flag is false and
                // some other order has this order as ParentOrderId with IsDeliverOrder=1.
                bool isDeliverOrder = false;

                //1、是否为下发订单
                if (!odd.Release)
                {
                    //验证订单是否为下发款
                    isDeliverOrder = new BLL.OrderData(dbkey).Exists(string.Format("ParentOrderId={0} AND IsDeliverOrder=1", odd.Id));
                }

                if (modelp != null)
                {
                    // This branch is taken when paytype is 2, meaning the payment comes from the
                    // customer's prepaid deposit.
                    if (modelp.PaymentType == 2)//预存支付
                    {
                        // An insufficient deposit returns before anything is saved, e.g. deposit
                        // 100 against money 150 ends with the failure message.
                        if (cud.Deposit < Convert.ToDecimal(money))//支付的款小于定金
                        {
                            return data;
                        }
                        GetOrderPaidMoney(dbkey, modelp.OrderId, false, false); //计算订单已收金额
                        if (!isDeliverOrder)
                        {
                            // Normal orders save through SavePayment with a one-item list, and
                            // delivered orders through DeliverSavePayment with the order. In this
                            // branch ReturnObj, ReturnObj2 and Message are filled even if the save
                            // returns false, so callers must read Result.
                            data.Result = new ProceedsDataBll(dbkey).SavePayment(new List<Model.ProceedsData>() { modelp },cud.ManufacturersId, modelp.CreaterId, modelp.CreaterName);
                        }
                        else //下发款预存转账收款
                        {
                            data.Result = new ProceedsDataBll(dbkey).DeliverSavePayment(modelp, odd,cud.ManufacturersId, modelp.CreaterId, modelp.CreaterName);
                        }
                        data.ReturnObj = modelp.PaymentNo;
                        data.ReturnObj2 = modelp.OrderNo;
                        data.Message = modelp.OrderNo;
                    }
                    else//非预存支付
                    {
                        // For non-prepaid payments, the payment numbers and order number are
                        // copied into the response only when the save reports success.
                        var result2 =false;
                        if (!isDeliverOrder)
                        {
                            result2 = new ProceedsDataBll(dbkey).OrderAddProceed(cud.ManufacturersId, modelp).Result;
                        }
                        else //非预存，下发款，调用正常收款逻辑
                        {
                            result2 = new ProceedsDataBll(dbkey).DeliverSavePayment(modelp, odd, cud.ManufacturersId, modelp.CreaterId, modelp.CreaterName);
                        }
                        if (result2)
                        {
                            data.Result = result2;
                            data.ReturnObj = modelp.PaymentNo;
                            data.ReturnObj2 = modelp.OrderNo;
                            data.Message = modelp.OrderNo;
                        }
                    }
                    // Attachment moves and the bill-number setting update happen only after a
                    // successful save, so a failed payment leaves temporary attachments in place.
                    if (data.Result)
                    {
                        // Temporary attachments are matched by ItemId equal to the receipt Id,
                        // i.e. the caller's payId.
                        List<Model.AttachmentDataTemp> templist = new BLL.AttachmentDataTemp(dbkey).GetModelList(string.Format(" ItemId='{0}'", modelp.Id));
                        BLL.AttachmentData adb = new BLL.AttachmentData(dbkey);
                        BLL.AttachmentDataTemp adtb = new BLL.AttachmentDataTemp(dbkey);
                        for (int i = 0; i < templist.Count; i++)
                        {
                            BraveRel.Model.AttachmentData attac = new Model.AttachmentData();
                            // Each permanent copy gets a newly generated Id; the remaining fields
                            // are copied from the temporary row.
                            attac.Id = Comm.GetRandomId.CreateModelId();
                            // ItemId is stored as text in the temporary table and parsed back to
                            // Int64 here; a non-numeric value throws into the outer catch after
                            // Result is already true.
                            attac.ItemId = Int64.Parse(templist[i].ItemId);
                            attac.SaveName = templist[i].SaveName;
                            attac.ManufacturersId = templist[i].ManufacturersId;
                            attac.OldName = templist[i].OldName;
                            attac.Size = templist[i].Size;
                            attac.Release = true;
                            attac.Category = Convert.ToInt32(templist[i].Category);
                            adb.Add(attac);
                            // Every row in templist shares the same ItemId, so the first pass
                            // deletes all of them and later passes delete nothing; the in-memory
                            // list is unaffected.
                            adtb.DeleteByWhere(string.Format("[ItemId]='{0}'", templist[i].ItemId));
                        }
                        // Called with the same manufacturer and receipt bill type that produced
                        // PaymentNo above.
                        new BillNoFormulateBll(dbkey).UpdateSetting(Guid.Parse(manufacturersId), Model.Enum.BillType.收款);
                    }
                }
                // Logging and notifications run in their own try block, so a failure there is
                // logged and does not turn a successful payment into a failure.
                if (data.Result)
                {
                    try
                    {
                        // The prepaid text also includes the remaining balance; amounts are
                        // rounded to two decimals, e.g. 120.456 becomes 120.46.
                        string msgc = paymentType == "预存支付" ? string.Format("APP添加{0}收款流水号：{1},金额：{2},余额：{3}", paymentType, modelp.PaymentNo, Math.Round(modelp.Money, 2), Math.Round(modelp.Balance, 2)) : string.Format("App添加{0}收款流水号：{1},金额：{2}", paymentType, modelp.PaymentNo, Math.Round(modelp.Money, 2));
                        // Reads the raw URL of the current HTTP request, so this step needs an
                        // active HttpContext.
                        string linkUrl = HttpContext.Current.Request.RawUrl.ToString();

                        // Without a system user the log entry is attributed to the customer id,
                        // and userType tells GetAccount which kind of account to resolve.
                        if (string.IsNullOrEmpty(sysUserId))
                        {
                            sysUserId = customerId;
                        }
                        new BillOperationLogBll(dbkey).AddBillOperationLog(Guid.Parse(manufacturersId), odd.CustomerId, odd.Id, Model.Enum.BillType.订单, Model.Enum.BillOpType.添加付款记录, "CustomerOrderService", new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), linkUrl, msgc);

                        // PaymentNo is the only parameter passed to the SMS and notice templates.
                        Dictionary<string, string> msgParams = new Dictionary<string, string>();
                        msgParams.Add("PaymentNo", modelp.PaymentNo);

                        //发送短信提醒-客户付款提醒
                        new SMSBll(dbkey).OrderSendSMS_C(cud.ManufacturersId, cud.ParentId, "SMSToOneAfterCustomerPayment", odd, msgParams);

                        //添加通知
                        new BillNoticeBll(dbkey).OrderAddNotice_C(cud.ManufacturersId, cud.ParentId, cud.Id, "SMSToOneAfterCustomerPayment", odd, msgParams);

                        //发送微信提醒
                        WXTemplateBll wxTemplateBll = new WXTemplateBll(dbkey);
                        // The staff WeChat template receives the whole receipt model, not just the
                        // payment number.
                        wxTemplateBll.OrderSendTemplateMsg_Staff(cud.ManufacturersId, cud.ParentId, odd, WXTemplateMsgType.MB_KeHuZhiFuTiXing, modelp);
                    }
                    catch (Exception ex)
                    {
                        // The exception text and its stack trace string are joined into one
                        // message.
                        ExceptionHandler.HandleException(ex + ex.StackTrace.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the save path are logged and swallowed; data is returned with
                // whatever fields were set before the exception.
                ExceptionHandler.HandleException(ex);
            }

            return data;
        }
        #endregion

      

        #region  获取订单(12.7)

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="dbkey">dbkey</param>
        /// <param name="payment">已付款,未付款, 部分付款 当全部时，传空</param>
        /// <param name="pagesize">页容量</param>
        /// <param name="pageIndex">页面</param>
        /// <returns></returns>
        string ICustomerOrder.GetOrderList(string dbkey, string customerId, string payment, string startDate, string endDate, int state, int pagesize, int pageIndex)
        {
            // Both the customer id and dbkey are required; otherwise the method returns an empty
            // string without touching the database.
            if (!string.IsNullOrEmpty(customerId) && !string.IsNullOrEmpty(dbkey))
            {
                var orderlist = new List<Model.OrderData>();
                var orderBll = new OrderDataBll(dbkey);
                var ccd = new CustomerDataBll(dbkey).GetModel(new Guid(customerId));
                var orderVmList = new List<object>();

                // The code matches only "已付款", "部分付款" and "待付款"; any other value, including empty,
                // leaves 0 and adds no payment filter.
                int paymentType = 0; //付款方式 1未付款，2部分付款，3已付款
                switch (payment)
                {
                    case "已付款":
                        paymentType = 3;
                        break;
                    case "部分付款":
                        paymentType = 2;
                        break;
                    case "待付款":
                        paymentType = 1;
                        break;
                }

                StringBuilder sbWhere = new StringBuilder();
                // Every query is limited to released orders of this customer; the filters below
                // are appended with " and ".
                sbWhere.Append(string.Format(" Release=1 and customerId='{0}' ", new Guid(customerId)));
                if (!string.IsNullOrEmpty(payment) && paymentType > 0)
                {
                    sbWhere.Append(string.Format(" and PaymentState={0} ", paymentType));
                }

                // A date filter is added only when TransDateTime gives something other than
                // DateTime.MinValue, and the value is reformatted to seconds precision.
                if (!string.IsNullOrEmpty(startDate) && startDate.TransDateTime() != DateTime.MinValue)
                {
                    sbWhere.Append(string.Format(" and  CreateTime >='{0}' ", Convert.ToDateTime(startDate).ToString("yyyy-MM-dd HH:mm:ss")));
                }
                if (!string.IsNullOrEmpty(endDate) && endDate.TransDateTime() != DateTime.MinValue)
                {
                    sbWhere.Append(string.Format(" and CreateTime <='{0}' ", Convert.ToDateTime(endDate).ToString("yyyy-MM-dd HH:mm:ss")));
                }
                int reCount = 0;
                orderlist = new List<Model.OrderData>();
                // A state of 0 means all order states.
                if (state != 0)
                {
                    sbWhere.Append(string.Format(" and orderState ={0} ", state));
                }
                // reCount receives the total match count across all pages and is copied onto every
                // returned order.
                orderlist = new OrderDataBll(dbkey).GetModelListByView(ccd.ManufacturersId, ccd.ParentId, Guid.Empty, sbWhere.ToString(), " CreateTime desc", pagesize, pageIndex, out reCount, "");

                new ProductDataBll(dbkey).SetShopInfo(orderlist, ccd.ManufacturersId);

                #region 组装返回数据
                //1、 订单付款
                List<Model.ProceedsData> orderProceed = null;
                List<Model.ProceedsData> orderProceedPage = null;
                string orderIdStr = string.Empty;
                // The order ids are collected into an IN list, e.g. ids 5 and 9 give "5,9,", and
                // the trailing comma is trimmed below.
                for (int i = 0; i < orderlist.Count; i++)
                {
                    orderIdStr += orderlist[i].Id + ",";
                }

                IList<Model.Order_product_mid> prodList = null;

                var pSalesPresellBll = new SalesPresellBll(dbkey); //预售

                // With no orders, prodList and orderProceed stay null, so the per-order loop skips
                // product and receipt processing.
                if (!string.IsNullOrEmpty(orderIdStr))
                {
                    orderIdStr = orderIdStr.Substring(0, orderIdStr.Length - 1);
                    prodList = new BLL.Order_product_mid(dbkey).GetModelList(string.Format(" OrderId in ({0})", orderIdStr));
                    orderProceed = new ProceedsDataBll(dbkey).GetModelList(string.Format(" orderId in({0}) ", orderIdStr));
                }

                //查看时间修改
                SystemService sService = new SystemService();
                // The global auto-cancel flag and time are read once per call; each order copies
                // the flag into AllowAutoCanceln so a presale override does not carry over to
                // later orders.
                Boolean AllowAutoCancel = GetisAllowAutoCancel(dbkey, ccd.ParentId);
                string orderAutoCancelTime = sService.GetOrderAutoCancelTime(dbkey, ccd.ParentId.ToString());

                for (int i = 0; i < orderlist.Count; i++)
                {
                    if (orderProceed != null && orderProceed.Count > 0)
                    {

                        // orderProceedPage is declared outside the loop and reassigned here for
                        // each order when any receipts were loaded.
                        orderProceedPage = (orderProceed).Where(x => x.OrderId == orderlist[i].Id).ToList();
                    }
                    orderlist[i].OrderId = orderlist[i].Id.ToString();
                    orderlist[i].ReCount = reCount;
                    bool isMoreProducts = false;
                    Model.SalesPresell salefs = null;
                    var AllowAutoCanceln = AllowAutoCancel;
                    if (prodList != null && prodList.Count > 0)
                    {
                        // An order's lines are ordered by line Id before the details are built.
                        var order_mid_list = (prodList).Where(l => l.OrderId == orderlist[i].Id).OrderBy(l => l.Id).ToList();
                        orderlist[i].ProductDetailList = new List<Model.Order_product_mid>();
                        if (order_mid_list != null && order_mid_list.Count > 0)
                        {
                            var products = new ProductDataBll(dbkey);
                            Model.ProductData model = null;
                            // A single-line order loads its product individually and also fills
                            // SpeName with the spec text after the 【 and 】 brackets are removed.
                            // Multi-line orders skip specs and use one batched product query.
                            if (order_mid_list.Count == 1)
                            {
                                model = products.GetModel(order_mid_list[0].ProductId);
                                if (model != null)
                                {
                                    order_mid_list[0].PName = model.Name;
                                    order_mid_list[0].ImgName = model.ImgName;
                                    order_mid_list[0].ProductCustomerId = model.CustomerId;
                                    order_mid_list[0].ImgLink = !string.IsNullOrEmpty(model.ImgName) ? string.Format("{0}/{1}/ProductImg/{2}/{3}", ccd.ManufacturersId, model.CustomerId, order_mid_list[0].ProductId, model.ImgName) : string.Empty;
                                    order_mid_list[0].ImgNameUrl = products.SetProductImgPath(model.ManufacturersId, model);
                                }
                                // The spec lookup key wraps the product id in commas, e.g. product
                                // 42 becomes ",42,".
                                var specifications = products.GetProductSpecNameValueList("," + order_mid_list[0].ProductId + ",").FirstOrDefault();
                                if (specifications != null)
                                {
                                    products.ConnectionProSpec(specifications, order_mid_list[0].CustomSpecs);
                                }
                                string combinSpecs = specifications != null ? specifications.SpecNameValue.Replace("【", "").Replace("】", "") : string.Empty;
                                order_mid_list[0].SpeName = combinSpecs;
                                orderlist[i].ProductDetailList = order_mid_list.ToList();
                            }
                            else
                            {
                                int num = 0;
                                string ids = string.Empty;
                                // At most ten lines are detailed, e.g. an order with 13 lines gets
                                // 10 entries in ProductDetailList.
                                if (order_mid_list.Count > 10)
                                {
                                    num = 10;
                                    ids = string.Join(",", (order_mid_list.Select(l => l.ProductId)).Take(10).ToList());
                                }
                                else
                                {
                                    num = order_mid_list.Count;
                                    ids = string.Join(",", (order_mid_list.Select(l => l.ProductId)).ToList());
                                }
                                IList<Model.ProductData> productList = products.GetModelList(string.Format(" Id in ({0})", ids));
                                // A line whose product is missing from the batch is still added,
                                // just without name or image fields.
                                for (int j = 0; j < num; j++)
                                {
                                    model = productList.Where(x => x.Id == order_mid_list[j].ProductId).FirstOrDefault();
                                    if (model != null)
                                    {
                                        order_mid_list[j].PName = model.Name;
                                        order_mid_list[j].ImgName = model.ImgName;
                                        order_mid_list[j].ProductCustomerId = model.CustomerId;
                                        order_mid_list[j].ImgLink = !string.IsNullOrEmpty(model.ImgName) ? string.Format("{0}/{1}/ProductImg/{2}/{3}", ccd.ManufacturersId, model.CustomerId, order_mid_list[j].ProductId, model.ImgName) : string.Empty;
                                        order_mid_list[j].ImgNameUrl = products.SetProductImgPath(model.ManufacturersId, model);
                                    }
                                    orderlist[i].ProductDetailList.Add(order_mid_list[j]);

                                }
                            }

                        }
                        // The totals count every line of the order, so in the 13-line example
                        // TotalPieces is 13 even though only 10 lines are detailed.
                        orderlist[i].TotalNumber = (order_mid_list.Where(x => x.OrderId == orderlist[i].Id)).Sum(x => x.OrderCount);
                        orderlist[i].TotalPieces = (order_mid_list.Where(x => x.OrderId == orderlist[i].Id)).Count();

                        //1.创建订单后多长时间取消订单 优先级依次为 商品 预售商品 全局设置
                        isMoreProducts = (order_mid_list.Where(x => x.OrderId == orderlist[i].Id)).Where(x => x.IsSalesPresell == true && x.SalesPresellId > 0).Count() > 0;

                        if (isMoreProducts)
                        {
                            salefs = pSalesPresellBll.GetSalesPresellForCountDown(ccd.ManufacturersId,ccd.ParentId, orderlist[i].Id);
                        }                      

                    }


                    // PaidMoney actually holds the unpaid remainder, e.g. NewSumPrice 300 with 120
                    // received gives 180.
                    decimal hadPayMount = orderProceedPage != null && orderProceedPage.Count > 0 ? GetOrderPaidMoney(orderProceedPage, true) : 0;
                    orderlist[i].PaidMoney = orderlist[i].NewSumPrice - hadPayMount;
                    // The cancel time and payment deadline are computed only for orders with
                    // nothing paid yet.
                    if (hadPayMount <= 0)
                    {
                        //1.创建订单后多长时间取消订单 优先级依次为 商品 预售商品 全局设置
                        if (salefs != null)
                        {
                            // SallTimeCancel forces auto-cancel on and Notcancel forces it off;
                            // any other type keeps the global setting.
                            if (salefs.AutoCancelType == (int)SalesCancelTimeType.SallTimeCancel)//有代售订单时，查看取消时间
                            {
                                AllowAutoCanceln = true;
                            }
                            else if (salefs.AutoCancelType == (int)SalesCancelTimeType.Notcancel)
                            {
                                AllowAutoCanceln = false;
                            }
                        }
                        // The presale cancel time replaces the global one only when the presale
                        // type is SallTimeCancel.
                        orderlist[i].AutoCancelTime = isMoreProducts && salefs != null && salefs.AutoCancelType == (int)SalesCancelTimeType.SallTimeCancel ? salefs.AutoCancelTime.ToString() : orderAutoCancelTime;
                        orderlist[i].OrderPayEndTime = sService.GetOrderPayEndTime(dbkey, ccd.ParentId.ToString(), orderlist[i], AllowAutoCanceln, orderlist[i].AutoCancelTime);
                    }
                }

                #endregion
                // An empty page yields an empty string rather than a JSON empty array.
                if (orderlist != null && orderlist.Count > 0)
                {
                    // Dates are serialized to the second using GetFormatDate.
                    return JsonConvert.SerializeObject(orderlist, Formatting.Indented, GetFormatDate());
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 格式化JSON时间格式(精确时间)
        /// </summary>
        /// <returns>IsoDateTimeConverter</returns>
        public IsoDateTimeConverter GetFormatDate()
        {
            // The quoted separators are literal, so dates come out as yyyy-MM-dd HH:mm:ss whatever
            // the culture.
            return new IsoDateTimeConverter { DateTimeFormat = "yyyy'-'MM'-'dd HH:mm:ss" };
        }

        /// <summary>
        /// 格式化JSON时间格式(时间分钟 到分钟)
        /// </summary>
        /// <returns>IsoDateTimeConverter</returns>
        public IsoDateTimeConverter GetFormatDate2()
        {
            // Quoting the slash keeps it literal; an unquoted '/' would take the culture's date
            // separator.
            return new IsoDateTimeConverter { DateTimeFormat = "yyyy'/'MM'/'dd HH:mm" };
        }

        /// <summary>
        /// 格式化JSON时间格式(时间日期 2016-01-04)
        /// </summary>
        /// <returns>IsoDateTimeConverter</returns>
        public IsoDateTimeConverter GetFormatDateForm()
        {
            // The format ends with a space, so every serialized date carries a trailing blank.
            return new IsoDateTimeConverter { DateTimeFormat = "yyyy'-'MM'-'dd " };
        }


        /// <summary>
        ///是否允许自动取消订单
        /// </summary>
        /// <param name="dbkey">库名</param>
        /// <param name="quarazoDataId">默认为厂家Id</param>
        /// <returns></returns>
        public Boolean GetisAllowAutoCancel(string dbkey, Guid quarazoDataId)
        {
            SystemSettingBll syss = new SystemSettingBll(dbkey);
            // Reads the "AllowAutoCancel" setting for the given id and converts it with TransBool.
            return Transform.TransBool(syss.GetModelByCode("AllowAutoCancel", quarazoDataId));
        }

        #endregion

        #region APP 根据加密参数获取订单支付详情(2.1)
        /// <summary>
        /// 根据加密参数获取订单支付详情
        /// </summary>
        /// <param name="para">加密参数</param>
        /// <returns>支付金额</returns>
        string ICustomerOrder.GetOrderPayAmount(string para)
        {
            // Every path returns this model serialized to JSON; Result starts false.
            ReturnData reModel = new ReturnData();
            reModel.Result = false;
            try
            {
                if (!string.IsNullOrWhiteSpace(para))
                {
                    // The parameter is URL-unescaped, decrypted and split on '|'. Index 0 is an
                    // account Guid, index 2 the order id and index 3 the amount.
                    para = Uri.UnescapeDataString(para);
                    string[] parary = MD5encryption.GetDecryptStr(para).Split('|');
                    string sumPrice = parary[3].ToString();
                    // A positive amount in the parameter is returned as-is, with no database
                    // lookup.
                    if (Transform.TransDecimal(sumPrice)>0)
                    {
                        reModel.Result = true;
                    }
                    else
                    {
                        // The database name is resolved from the account Guid in the parameter.
                        string dbKey = new AccountBll().GetDbName(Guid.Parse(parary[0]));
                        Model.OrderData od = new OrderDataBll(dbKey).GetModel(Transform.TransInt64(parary[2]));
                        // Void or fully paid orders are refused. Otherwise the amount is the
                        // unpaid remainder, e.g. NewSumPrice 300 with 100 received returns 200.
                        if (od.OrderState!=(int)BraveRel.Model.Enum.OrderState.已作废 && od.PaymentState != (int)BillPayState.已付款)
                        {
                            od.PaidMoney = od.NewSumPrice - GetOrderPaidMoney(dbKey, od.Id, true, false);
                            sumPrice = od.PaidMoney.ToString();
                            reModel.Result = true;
                        }
                        else
                        {
                            reModel.Message = "订单已作废或已完成支付";
                        }
                    }
                    // Also set on the refused path, where it carries the amount from the
                    // parameter.
                    reModel.ReturnObj = sumPrice.ToString();
                }
                else
                {
                    reModel.Message = "获取订单参数错误";
                }
            }
            catch (Exception ex)
            {
                reModel.Message = "获取支付金额错误";
                // A short parameter (fewer than four parts) or a missing order throws here and is
                // reported with this generic message.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(reModel);
        }
        #endregion       

        #region app获取订单详情(支付用)(22.18)

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetOrder(string dbkey, string orderId)
        {
            
            try
            {
                // Returns empty when dbkey is empty, or when orderId is empty and dbkey is
                // anything other than the literal "undefined".
                if (string.IsNullOrEmpty(dbkey) || (string.IsNullOrEmpty(orderId) && dbkey != "undefined"))
                {
                    return string.Empty;
                }
                var model = new BLL.OrderData(dbkey).GetModel(Transform.TransInt64(orderId));
                if (model != null)
                {
                    Model.CustomerData cd = new BLL.CustomerData(dbkey).GetModel(model.CustomerId);

                    SystemService sService = new SystemService();
                    // The default cancel time comes from the customer's ParentId.
                    string orderAutoCancelTime = sService.GetOrderAutoCancelTime(dbkey, cd.ParentId.ToString());
                    var prodList = new BLL.Order_product_mid(dbkey).GetModelList(string.Format(" OrderId={0}", model.Id));
                    bool AllowAutoCancel = false;

                    // For orders with presale lines, AutoCancelType 1 enables auto-cancel with the
                    // presale time, 2 uses the manufacturer flag with the default time, and
                    // anything else leaves it off. The presale payment fields are cleared on the
                    // returned model.
                    if (prodList != null && prodList.Count > 0 && prodList.Any(x => x.SalesPresellId > 0))
                    {
                        var sales = new BraveRel.BLL.SalesPresellBll(dbkey).GetSalesPresellForCountDown(cd.ManufacturersId,cd.ParentId, model.Id);
                        if (sales != null && sales.AutoCancelType == 1)
                        {
                            AllowAutoCancel = true;
                            orderAutoCancelTime = sales.AutoCancelTime.ToString();
                        }
                        if (sales != null && sales.AutoCancelType == 2)
                        {
                            AllowAutoCancel = GetisAllowAutoCancel(dbkey, model.ManufacturersId);
                        }
                        model.PaymentMethod = 0;
                        model.EarnestMoney = 0;
                        model.IsSalesPresell = false;
                    }
                    else
                    {
                        // Non-presale orders use the manufacturer-level setting, looked up by
                        // model.ManufacturersId.
                        AllowAutoCancel = GetisAllowAutoCancel(dbkey, model.ManufacturersId);
                    }
                    model.AutoCancelTime = orderAutoCancelTime;
                    model.OrderPayEndTime = sService.GetOrderPayEndTime(dbkey, cd.ParentId.ToString(), model, AllowAutoCancel, orderAutoCancelTime);
                    // PaidMoney is the unpaid remainder, forced to 0 for invalid orders.
                    model.PaidMoney = model.NewSumPrice - GetOrderPaidMoney(dbkey, model.Id, true, false);
                    if (model.OrderState == (int)OrderState.INVALID)
                    {
                        model.PaidMoney = 0;
                    }
                    return JsonConvert.SerializeObject(model);
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            // Returned when the order is not found or an exception was logged.
            return string.Empty;
        }
        #endregion
    }
}
