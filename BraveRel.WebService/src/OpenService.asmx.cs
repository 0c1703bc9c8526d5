/*
 * Receives stock-out and shipping requests from external ERP systems and from several partner
 * integrations, and answers each one with JSON or plain text. The OutStock entry points check
 * their arguments and hand off to OutOrder. OutOrder finds the tenant database from the
 * manufacturer id, checks the signature, and resolves warehouses, order headers and order lines.
 * It can move orders from state 2 to 3. Then, for each order, it checks remaining quantities and
 * optional deposit limits before calling CustomerOrderService to output stock, ship it, and cancel
 * the output if shipping fails. OutStorage runs a similar flow for a different request model,
 * using the manufacturer's default warehouse. Orders moved to state 3 during one request are
 * recorded in an updateOrderState list, so UpdateOrderState can return them to state 2 when output
 * stops. The WB and LZ methods compare a decrypted key with configuration before reading orders or
 * delegating to other business classes.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using BraveRel.Comm;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
using BraveRel.Model;
using BraveRel.BLL;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using BraveRel.BLL.OpenBLL;
using BraveRel.Model.Json;
using BraveRel.Model.OpenModel.ZalreRel;

namespace BraveRel.WebService
{
	/// <summary>
    /// OpenService 的摘要说明
	/// </summary>
    public class OpenService
	{
        /// <summary>
        /// 测试出库接口
        /// </summary>
        public string test(string dbkey, string orderid, bool isMintStock)
        {
            // Builds a millisecond timestamp counted from the Unix epoch. The epoch is first
            // converted to local time so it can be subtracted from DateTime.Now, and the elapsed
            // span is then read in ticks of 100 nanoseconds.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            TimeSpan t = DateTime.Now.Subtract(startTime);
            long timestamp = t.Ticks;
            // Dropping the last four digits of the tick count divides it by 10,000, turning ticks
            // into milliseconds. For example, 17000000001234567 ticks becomes 1700000000123. The
            // result must not be zero, because every OutStock overload rejects a zero timestamp.
            timestamp = long.Parse(timestamp.ToString().Substring(0, timestamp.ToString().Length - 4));

            BLL.OrderData bll_orderdata = new BLL.OrderData(dbkey);
            // orderid must parse as a long here. The order's ManufacturersId later serves as the
            // mid that OutOrder uses to find the tenant database and that the signature covers.
            Model.OrderData orderData = bll_orderdata.GetModel(long.Parse(orderid));
            List<BraveRel.Model.OpenModel.InvoiceOrder> arr_InvoiceItem = new List<BraveRel.Model.OpenModel.InvoiceOrder>();
            // Every line of the order is loaded and its ordered count is copied unchanged. The
            // test request therefore asks to ship each line's full quantity, and OutOrder rejects
            // a line whose output record no longer has that much remaining.
            List<Model.Order_product_mid> invoiceDetailList = new BLL.Order_product_mid(dbkey).GetModelList(" OrderId='" + orderid + "'");
            BraveRel.Model.OpenModel.InvoiceOrder item = new BraveRel.Model.OpenModel.InvoiceOrder();
            BraveRel.Model.OpenModel.InvoiceOrder item_detail = new BraveRel.Model.OpenModel.InvoiceOrder();
            BraveRel.Model.OpenModel.Invoice invoicemodel = new BraveRel.Model.OpenModel.Invoice();
            List<BraveRel.Model.OpenModel.InvoiceDetail> InvoiceDetailList = new List<BraveRel.Model.OpenModel.InvoiceDetail>();
            invoicemodel.SalesName = "测试";
            invoicemodel.StockNo = "001";
            // The current second and millisecond are appended to a fixed prefix so that repeated
            // test calls usually get different outbound numbers. OutOrder refuses an order that
            // already has a stock-out with the same ErpOutOrderNo.
            invoicemodel.ErpOutOrderNo = "2220098888" + DateTime.Now.Second + DateTime.Now.Millisecond;

            for (int i = 0; i < invoiceDetailList.Count; i++)
            {
                BraveRel.Model.OpenModel.InvoiceDetail invoicedetail = new BraveRel.Model.OpenModel.InvoiceDetail();
                invoicedetail.OrderDetailId = invoiceDetailList[i].Id.ToString();
                invoicedetail.OrderCount = invoiceDetailList[i].OrderCount;
                invoicedetail.OrderId = invoiceDetailList[i].OrderId.ToString();
                // With isMintStock set, lines alternate between two warehouses: index 0 goes to
                // "002", index 1 to "003", index 2 to "002" again. Without it, each line's StockNo
                // stays empty, and OutOrder fills it from the invoice-level "001".
                if (isMintStock)
                {
                    if (i % 2 == 0)
                    {
                        invoicedetail.StockNo = "002";
                    }
                    else
                    {
                        invoicedetail.StockNo = "003";
                    }
                }
                InvoiceDetailList.Add(invoicedetail);
            }

            item_detail.invoice = invoicemodel;
            item_detail.invoiceDetail = InvoiceDetailList;
            item.invoice = invoicemodel;
            item.invoiceDetail = InvoiceDetailList;
            arr_InvoiceItem.Add(item);

            // The serialized text is used both as a signature input and as the request body, so
            // the signature and OutOrder see identical content.
            string jsonData = JsonConvert.SerializeObject(item);

            Dictionary<string, string> value = new Dictionary<string, string>();
            // These three entries are the values OutOrder's signature check receives as mid,
            // timestamp and jsonData.
            value.Add("mid", orderData.ManufacturersId.ToString());
            value.Add("timestamp", timestamp.ToString());
            value.Add("jsonData", jsonData);

            SignHelper signhelper = new SignHelper();
            string mysign = signhelper.SignRequest(value, string.Empty, false);

            // Calls the eight-flag overload with inventory reduction on, order-state change and
            // payment recording off, and signature checking off.
            string results = OutStock(orderData.ManufacturersId.ToString(), jsonData, mysign, timestamp, true, false, false, false);

            return results;
        }

        /// <summary>
        /// 外部业务 erp系统请求订货帮出库接口
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="jsonData"></param>
        /// <param name="sign"></param>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public string OutStock(string mid, string jsonData, string sign, long timestamp)
        {
            // A null or empty mid, jsonData or sign, or a zero timestamp, returns a plain-text
            // message rather than the JSON list OutOrder returns.
            if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(jsonData) || string.IsNullOrEmpty(sign) || timestamp == 0L)
            {
                return "存在为空参数";
            }
            try
            {
                // This public entry fixes the flags: no inventory reduction, no order-state
                // change, no payment record, and the signature is checked.
                return OutOrder(mid, jsonData, sign, timestamp, false, false, false, true);
            }
            catch (Exception ex)
            {
                // After the exception is handled, the caller receives an empty string instead of a
                // JSON result.
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same argument guard as the four-argument overload, but the caller chooses every OutOrder
        /// flag, including whether the signature is checked.
        /// </summary>
        public string OutStock(string mid, string jsonData, string sign, long timestamp, bool isReducInventory, bool isChangeOrderState, bool isAddProceedsData, bool isChekSign)
        {
            if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(jsonData) || string.IsNullOrEmpty(sign) || timestamp == 0L)
            {
                return "存在为空参数";
            }
            try
            {
                return OutOrder(mid, jsonData, sign, timestamp, isReducInventory, isChangeOrderState, isAddProceedsData, isChekSign);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        public string OutStock_OrderDetailPayment(string mid, string jsonData, string sign, long timestamp)
        {
            if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(jsonData) || string.IsNullOrEmpty(sign) || timestamp == 0L)
            {
                return "存在为空参数";
            }
            // This entry turns on payment recording with signature checking and leaves inventory
            // and order state alone. It has no try/catch, so an exception from OutOrder reaches
            // the caller.
            return OutOrder(mid, jsonData, sign, timestamp, false, false, true, true);
        }

        /// <summary>
        /// 订货帮响应外部业务erp系统出库发货请求
        /// </summary>
        /// <param name="mid">厂家id</param>
        public string OutOrder(string mid, string jsonData, string sign, long timestamp, bool isReducInventory, bool isUpdateOrderState, bool isAddProceedsData, bool isChekSign)
        {
            // OutOrder returns a JSON array of ReturnData. Early failures return a single entry.
            // Otherwise there is one entry per distinct order id in the invoice lines, except
            // orders in state 6, which are skipped silently. The flags decide whether orders in
            // state 2 are first moved to 3, whether stock is deducted, whether deposit payments
            // are recorded, and whether the signature is checked.
            string orderNo = string.Empty;
            string stockNo = string.Empty;
            string salesName = string.Empty;
            string erpOutOrderNo = string.Empty;
            string dbName = string.Empty;
            string orderId = string.Empty;
            string stockRoomId = string.Empty;
            string remark = string.Empty;
            string logisticsNo = string.Empty;
            string logisticsCompanyName = string.Empty;
            Model.StockRoom stockRoom = null;
            Model.OrderData orderItem = null;
            Model.OutputData outItem = null;
            List<Model.OutputData> outputList = null;
            List<updateOrderState> updateOrderStateList = null;
            CustomerOrderService customerOrderService = new CustomerOrderService();
            // resultList is the only response body. Each failure path adds to it and returns it
            // serialized.
            List<Model.ReturnData> resultList = new List<Model.ReturnData>();
            Model.ReturnData returnData = new Model.ReturnData();

            // OutOrder is public, so it repeats the mid check even when reached through OutStock.
            if (string.IsNullOrEmpty(mid))
            {
                returnData.Result = false;
                returnData.Message = "mid参数不能为空";
                resultList.Add(returnData);
                return JsonConvert.SerializeObject(resultList);
            }

            // ckSign receives the manufacturer id, raw JSON, timestamp and caller signature. Its
            // ReturnData becomes the response when it reports failure.
            if (isChekSign)
            {
                SignHelper signHelper = new SignHelper();
                returnData = signHelper.ckSign(mid, jsonData, timestamp, sign);
                if (!returnData.Result)
                {
                    resultList.Add(returnData);
                    return JsonConvert.SerializeObject(resultList);
                }
            }

            // The tenant database name comes from GetDbName, with GetDB as a fallback when the
            // first lookup is blank. Only when both are blank is the request refused.
            dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
            if (string.IsNullOrEmpty(dbName.Trim()))
            {
                dbName = new AccountBll().GetDB(Transform.TransGuid(mid));
            }
            if (string.IsNullOrEmpty(dbName.Trim()))
            {
                returnData.Result = false;
                returnData.Message = "请求数据所访问的数据库不存在";
                resultList.Add(returnData);
                return JsonConvert.SerializeObject(resultList);
            }

            BLL.OrderData orderBll = new BLL.OrderData(dbName);
            BLL.StockRoom stockRoomBll = new BLL.StockRoom(dbName);
            BLL.OutputData outputBll = new OutputDataBll(dbName);
            BLL.Order_product_mid orderProductBll = new BLL.Order_product_mid(dbName);
            BLL.StockOut stockOutBll = new BLL.StockOut(dbName);
            BLL.CustomerData customerBll = new CustomerDataBll(dbName);
            BillOperationLogBll billLogBll = new BillOperationLogBll(dbName);
            BraveRel.Model.OpenModel.InvoiceOrder invoiceOrder = new BraveRel.Model.OpenModel.InvoiceOrder();

            // Malformed JSON returns the parser's own exception text appended to the message.
            try
            {
                invoiceOrder = JsonConvert.DeserializeObject<BraveRel.Model.OpenModel.InvoiceOrder>(jsonData);
            }
            catch (Exception ex)
            {
                returnData.Message = "数据格式不正确" + ex.Message;
                resultList.Add(returnData);
                return JsonConvert.SerializeObject(resultList);
            }

            List<BraveRel.Model.OpenModel.InvoiceDetail> invoiceDetailList = invoiceOrder.invoiceDetail;
            BraveRel.Model.OpenModel.Invoice invoice = invoiceOrder.invoice;
            stockNo = invoice.StockNo;
            salesName = invoice.SalesName;
            erpOutOrderNo = invoice.ErpOutOrderNo;
            logisticsNo = invoice.LogisticsNo;
            logisticsCompanyName = invoice.LogisticsCompanyName;
            remark = invoice.Remark;

            // Resolves which warehouses the request touches. Lines without their own StockNo
            // inherit the invoice-level StockNo before the list is built.
            bool isMultiStock = false;
            string stockNos = string.Empty;
            List<Model.StockRoom> stockRoomList = new List<Model.StockRoom>();
            if (invoiceDetailList != null && invoiceDetailList.Count > 0)
            {
                for (int i = 0; i < invoiceDetailList.Count; i++)
                {
                    if (string.IsNullOrEmpty(invoiceDetailList[i].StockNo))
                    {
                        invoiceDetailList[i].StockNo = stockNo;
                    }
                    // Each number is quote-escaped and wrapped in quotes. For example, lines
                    // "002", "003", "002" build "'002','003','002',". Because every iteration
                    // appends at least "''," the string is never empty once a line exists.
                    stockNos = stockNos + "'" + SqlSafe(invoiceDetailList[i].StockNo) + "',";
                }
                if (!string.IsNullOrEmpty(stockNos))
                {
                    stockNos = stockNos.Substring(0, stockNos.Length - 1);
                    // Only warehouses belonging to this manufacturer are returned, so a room
                    // number owned by another customer is not found.
                    stockRoomList = stockRoomBll.GetModelList(string.Format(" CustomerId='{0}' and RoomNo in ({1})", SqlSafe(mid), stockNos));
                    // The request counts as multi-warehouse only when more than one distinct
                    // RoomNo actually exists. With lines naming "002" and "003" where only "002"
                    // exists, isMultiStock stays false.
                    isMultiStock = stockRoomList.GroupBy(x => x.RoomNo).ToList().Count > 1;
                }
            }

            if (!isMultiStock)
            {
                // In the single-warehouse case, the room found above is used, or the invoice
                // StockNo when none was found. A missing warehouse stops the whole request with
                // its code in the message.
                stockNo = stockRoomList != null && stockRoomList.Count > 0 ? stockRoomList.FirstOrDefault().RoomNo : stockNo;
                stockRoom = stockRoomBll.GetModel(string.Format(" RoomNo='{0}' and CustomerId='{1}'", SqlSafe(stockNo), SqlSafe(mid)));
                if (stockRoom != null)
                {
                    stockRoomId = stockRoom.Id.ToString();
                }
                else
                {
                    returnData.Result = false;
                    returnData.Message = string.Format("仓库编码是{0}出库仓库不存在", stockNo);
                    resultList.Add(returnData);
                    return JsonConvert.SerializeObject(resultList);
                }
            }

            string orderIds = string.Empty;
            // Order ids are de-duplicated. This same sequence drives both the state-change loop
            // and the per-order output loop, so results follow the order in which ids first appear
            // in the lines.
            IEnumerable<string> orderIdList = invoiceDetailList.Select(s => s.OrderId).Distinct();
            foreach (string id in orderIdList)
            {
                // Each id is converted with Transform.TransInt64 before it goes into the numeric
                // IN list, and the trailing comma is cut below.
                orderIds = orderIds + Transform.TransInt64(id) + ",";
            }
            List<Model.OrderData> orderList = new List<Model.OrderData>();
            if (!string.IsNullOrEmpty(orderIds))
            {
                orderIds = orderIds.Substring(0, orderIds.Length - 1);
                orderList = orderBll.GetModelList(string.Format(" Id in ({0})", orderIds));
            }

            string orderDetailIds = string.Empty;
            List<Model.Order_product_mid> orderProductList = new List<Model.Order_product_mid>();
            for (int i = 0; i < invoiceDetailList.Count; i++)
            {
                // Detail ids are not de-duplicated. A repeated detail id only repeats a value
                // inside the IN list.
                orderDetailIds = orderDetailIds + Transform.TransInt64(invoiceDetailList[i].OrderDetailId) + ",";
            }
            if (!string.IsNullOrEmpty(orderDetailIds))
            {
                orderDetailIds = orderDetailIds.Substring(0, orderDetailIds.Length - 1);
                orderProductList = orderProductBll.GetModelList(string.Format(" id in ({0}) ", orderDetailIds));
            }

            // The request stops if none of the referenced orders or none of the referenced order
            // lines exist.
            if (orderList == null || orderList.Count == 0 || orderProductList == null || orderProductList.Count == 0)
            {
                returnData.Result = false;
                returnData.Message = "不存在订单数据";
                resultList.Add(returnData);
                return JsonConvert.SerializeObject(resultList);
            }

            // Optional first phase: every referenced order still in state 2 is moved to state 3
            // before any stock is output. Ids changed here are remembered so UpdateOrderState can
            // move them back to 2 if output later stops.
            if (isUpdateOrderState)
            {
                updateOrderStateList = new List<updateOrderState>();
                foreach (string orderid in orderIdList)
                {
                    string updateOrderNo = string.Empty;
                    try
                    {
                        orderItem = orderList.Where(a => a.Id == Transform.TransInt64(orderid)).FirstOrDefault();
                        // Missing orders and orders in state 6 are passed over here. The output
                        // loop also skips state 6 without adding a result.
                        if (orderItem == null || orderItem.OrderState == 6)
                        {
                            continue;
                        }
                        updateOrderNo = orderItem != null ? orderItem.OrderNo : string.Empty;
                        if (string.IsNullOrEmpty(updateOrderNo))
                        {
                            returnData.Result = false;
                            returnData.Message = string.Format("订单id是{0}的订单数据不存在", orderid);
                            resultList.Add(returnData);
                        }
                        // An order below state 2 cannot be advanced. The error is collected and
                        // the loop continues with the next order.
                        if (orderItem != null && orderItem.OrderState < 2)
                        {
                            returnData.Result = false;
                            returnData.Message = string.Format("订单号是{0}的订单，订单状态不符合状态变更，订单状态必须是待财务审核状态才能满足状态变更,变更为待出库状态失败，请先审核订单", updateOrderNo);
                            resultList.Add(returnData);
                        }
                        if (orderItem != null && orderItem.OrderState == 2)
                        {
                            orderItem.OrderState = 3;
                            // The completion time is raised to TimeHelper.SqlMinTime when it is
                            // earlier, so the update does not write a time below that bound.
                            if (orderItem.CompleteTime < TimeHelper.SqlMinTime)
                            {
                                orderItem.CompleteTime = TimeHelper.SqlMinTime;
                            }
                            string rawUrl = HttpContext.Current.Request.RawUrl.ToString();
                            string logContent = string.Empty;
                            // Only a successful update records the id in updateOrderStateList. An
                            // order whose update failed is never reverted later.
                            if (orderBll.Update(orderItem))
                            {
                                orderList.Where(a => a.Id == Transform.TransInt64(orderid)).FirstOrDefault().OrderState = orderItem.OrderState;
                                updateOrderStateList.Add(new updateOrderState { orderId = Transform.TransInt64(orderid) });
                                logContent = "外部erp调用接口，更改订单状态为待出库状态成功,发生时间:" + DateTime.Now;
                            }
                            else
                            {
                                logContent = "外部erp调用接口，更改订单状态为待出库状态失败,发生时间:" + DateTime.Now;
                                returnData.Result = false;
                                returnData.Message = string.Format("订单号是{0}改为待出库状态时，状态修改失败", updateOrderNo);
                                resultList.Add(returnData);
                            }
                            // Writing the operation log is wrapped separately so a logging failure
                            // neither interrupts the loop nor adds an error entry.
                            try
                            {
                                billLogBll.AddBillOperationLog(Guid.Parse(mid), orderItem.CustomerId, orderItem.Id, BraveRel.Model.Enum.BillType.Order, BraveRel.Model.Enum.BillOpType.FinancialAudit, "OpenService", salesName, rawUrl, logContent);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        returnData.Result = false;
                        returnData.Message = string.Format("订单号是{0}改为待出库状态时，状态修改失败,请检查该订单数据", updateOrderNo);
                        resultList.Add(returnData);
                    }
                }
                // Any error from this phase ends the request before any stock is output.
                if (resultList != null && resultList.Count > 0)
                {
                    return JsonConvert.SerializeObject(resultList);
                }
            }

            isOpenMuitStockType(dbName, Guid.Parse(mid));

            List<Model.Order_product_mid> orderDetailList = null;
            Model.Order_product_mid orderProduct = null;
            Model.CustomerData customer = null;
            foreach (string orderid in orderIdList)
            {
                // Each order starts as a success carrying a default failure message. The checks
                // below switch Result off and replace the message. Most paths add the entry once
                // after the try block; paths that add it earlier then skip ahead with continue.
                Model.ReturnData itemResult = new Model.ReturnData();
                itemResult.Message = "出库发货失败";
                itemResult.Result = true;
                // Selects the loaded order lines that belong to this order. Only these lines are
                // output for it.
                orderDetailList = orderProductList.Where(g => g.OrderId == Transform.TransInt64(orderid)).ToList();
                orderItem = orderList.Where(a => a.Id == Transform.TransInt64(orderid)).FirstOrDefault();
                if (orderItem == null)
                {
                    itemResult.ReturnObj = false;
                    itemResult.Result = false;
                    itemResult.Message = string.Format("订单id是{0}的不存在", orderid);
                    resultList.Add(itemResult);
                }
                else if (orderItem.OrderState != 6)
                {
                    // State is used here only as a flag: 1 when a stock-out with this ERP outbound
                    // number already exists for this same order. The same outbound number on a
                    // different order is allowed.
                    returnData.State = stockOutBll.Exists(string.Format(" ErpOutOrderNo='{0}' and OrderId='{1}' ", SqlSafe(erpOutOrderNo), orderItem.Id)) ? 1 : 0;
                    if (returnData.State == 1)
                    {
                        itemResult.ReturnObj = false;
                        itemResult.Result = false;
                        itemResult.Message = string.Format("订单号是{0}的已存在出库单号{1}", orderItem.OrderNo, erpOutOrderNo);
                        resultList.Add(itemResult);
                    }
                    else
                    {
                        // The customer is needed for the deposit checks and the payment record. A
                        // missing customer marks the order as failed.
                        customer = customerBll.GetModel(orderItem.CustomerId);
                        decimal outMoney = 0m;
                        decimal alreadyOutAmount = 0m;
                        if (customer == null)
                        {
                            itemResult.ReturnObj = false;
                            itemResult.Result = false;
                            itemResult.Message = string.Format("订单id是{0}的客户信息不存在", orderid);
                        }
                        if (orderItem == null)
                        {
                            itemResult.ReturnObj = false;
                            itemResult.Result = false;
                            itemResult.Message = string.Format("订单id是{0}的不存在", orderid);
                        }
                        else
                        {
                            orderNo = orderItem.OrderNo;
                        }
                        // Only orders in states 3, 4 or 5 may be output. With the state-change
                        // phase on, an order that was in state 2 is already 3 by this point.
                        if (orderItem != null && orderItem.OrderState > 2 && orderItem.OrderState < 6)
                        {
                            orderId = orderItem.Id.ToString();
                        }
                        else
                        {
                            itemResult.ReturnObj = false;
                            itemResult.Result = false;
                            itemResult.Message = string.Format("订单号{0}的不是待出库状态。", orderNo);
                        }

                        // When warehouses were found, every line of this order must name one of
                        // them. The first unknown room number is reported. An order with no lines
                        // in the request is also rejected.
                        if (stockRoomList != null && stockRoomList.Count > 0)
                        {
                            bool isStockError = false;
                            string stockError = string.Empty;
                            List<BraveRel.Model.OpenModel.InvoiceDetail> stockList = invoiceDetailList.Where(s => s.OrderId == orderid).ToList();
                            if (stockList != null && stockList.Count > 0)
                            {
                                for (int i = 0; i < stockList.Count; i++)
                                {
                                    isStockError = stockRoomList.Where(s => s.RoomNo == stockList[i].StockNo).ToList().Count == 0;
                                    if (isStockError)
                                    {
                                        stockError = string.Format(",仓库{0}不存在", stockList[i].StockNo);
                                        break;
                                    }
                                }
                            }
                            if (isStockError || stockList == null || stockList.Count == 0)
                            {
                                itemResult.ReturnObj = false;
                                itemResult.Result = false;
                                itemResult.Message = string.Format("订单{0}的出仓仓库数据异常{1}", orderItem.OrderNo, stockError);
                                resultList.Add(itemResult);
                                continue;
                            }
                        }

                        try
                        {
                            // The output steps run only if the customer, order and state checks
                            // above all passed.
                            if (itemResult.Result)
                            {
                                List<Model.OutputData> outputDataList = new List<Model.OutputData>();
                                // Existing output records for the order hold, per product and gift
                                // flag, the ordered count and the count already output. They are
                                // the basis of the remaining-quantity check.
                                outputList = outputBll.GetModelList(string.Format(" OrderId='{0}'", orderId));
                                for (int j = 0; j < orderDetailList.Count; j++)
                                {
                                    // Each line's warehouse id comes from the room named on the
                                    // invoice line whose OrderDetailId matches this line's IdStr.
                                    // The ids are compared as strings.
                                    stockRoomId = stockRoomList.Where(a => a.RoomNo == invoiceDetailList.Where(s => s.OrderDetailId == orderDetailList[j].IdStr).FirstOrDefault().StockNo).FirstOrDefault().Id.ToString();
                                    // The quantity to output is the count sent on the invoice
                                    // line, not the count stored on the order line.
                                    decimal outCount = invoiceDetailList.Where(d => d.OrderDetailId == orderDetailList[j].IdStr).FirstOrDefault().OrderCount;
                                    // A line is matched to its output record by ProductId and
                                    // IsGift. A line with no matching record is skipped without an
                                    // error.
                                    outItem = outputList.Where(a => a.ProductId == orderDetailList[j].ProductId && a.IsGift == orderDetailList[j].IsGift).FirstOrDefault();
                                    if (outItem != null)
                                    {
                                        decimal remainCount = outItem.OrderCount - outItem.OutputCount;
                                        // A record that is fully output, or whose remainder is
                                        // below the requested count, fails the order. For example,
                                        // ordered 10 with 6 already out leaves 4: a request for 3
                                        // passes, a request for 5 fails naming 5 and 4.
                                        if (outItem.OrderCount != outItem.OutputCount && remainCount >= outCount)
                                        {
                                            // In payment mode the totals are built from line
                                            // prices. For example, price 20 with 6 already out and
                                            // 3 now requested adds 120 to alreadyOutAmount and 60
                                            // to outMoney.
                                            if (isAddProceedsData)
                                            {
                                                orderProduct = orderProductList.Where(a => a.ProductId == outItem.ProductId && a.IsGift == orderDetailList[j].IsGift).FirstOrDefault();
                                                alreadyOutAmount += orderProduct != null ? orderProduct.Price * outItem.OutputCount : 0m;
                                                outMoney += orderProduct != null ? orderProduct.Price * outCount : 0m;
                                            }
                                            outputDataList.Add(new Model.OutputData
                                            {
                                                Id = outItem.Id,
                                                ProductId = orderDetailList[j].ProductId,
                                                IsGift = orderDetailList[j].IsGift,
                                                OutputCount = outCount,
                                                StockRoomId = stockRoomId
                                            });
                                        }
                                        else
                                        {
                                            itemResult.ReturnObj = false;
                                            itemResult.Result = false;
                                            itemResult.Message = string.Format("订单{0}存在出库数量{1}大于剩余未出库数量{2}的商品，出库失败;", orderItem.OrderNo, outCount, remainCount);
                                            resultList.Add(itemResult);
                                            break;
                                        }
                                    }
                                }

                                // An order that failed in the line loop already has its entry in
                                // resultList, so it moves on without adding another.
                                if (resultList != null && resultList.Count > 0)
                                {
                                    if (!itemResult.Result)
                                    {
                                        continue;
                                    }
                                }

                                bool isCanOut = true;
                                if (isAddProceedsData)
                                {
                                    // The order must still cover this shipment. With NewSumPrice
                                    // 200, alreadyOutAmount 120 and outMoney 100, the remaining 80
                                    // is less than 100, so output is refused.
                                    if (orderItem.NewSumPrice - alreadyOutAmount < outMoney)
                                    {
                                        isCanOut = false;
                                        itemResult.Result = false;
                                        string privilegeInfo = string.Empty;
                                        if (orderItem.PrivilegePrice > 0m)
                                        {
                                            privilegeInfo = ",订单存在优惠金额，不能进行出库按出库明细添加付款记录";
                                        }
                                        itemResult.Message = string.Format("订单{0}出库金额累计已超订单总额{1}，出库不执行", orderNo, privilegeInfo);
                                    }
                                    // The customer's deposit must be non-zero and at least the
                                    // shipment value. When several checks fail, the message of the
                                    // last failing one is returned.
                                    if (customer.Deposit == 0m || customer.Deposit < outMoney)
                                    {
                                        isCanOut = false;
                                        itemResult.Result = false;
                                        itemResult.Message = string.Format("订单{0}出库预存金额验证失败，预存金额不足出库不执行", orderNo);
                                    }
                                    if (outMoney <= 0m)
                                    {
                                        isCanOut = false;
                                        itemResult.Result = false;
                                        itemResult.Message = string.Format("订单{0}出库金额不能为0,出库商品明细数据错误，出库不执行", orderNo);
                                    }
                                    // When an order this request had moved to state 3 cannot be
                                    // output, it is returned to state 2.
                                    if (isUpdateOrderState && !isCanOut)
                                    {
                                        UpdateOrderState(orderBll, orderItem, updateOrderStateList);
                                    }
                                }

                                if (isCanOut)
                                {
                                    // OutPut_Stock_Erp outputs the collected lines and passes
                                    // back, through logisticsList, the logistics records it
                                    // created. Each record is then shipped in turn.
                                    if (outputDataList != null && outputDataList.Count > 0)
                                    {
                                        string proceedsMessage = string.Empty;
                                        IList<Model.LogisticsData> logisticsList = new List<Model.LogisticsData>();
                                        itemResult = customerOrderService.OutPut_Stock_Erp(dbName, orderId, JsonConvert.SerializeObject(outputDataList), string.Empty, 0, salesName, erpOutOrderNo, true, BraveRel.Model.Enum.OrderSource.ErpApi, isReducInventory, out logisticsList, logisticsNo, logisticsCompanyName, remark);
                                        if (itemResult.Result)
                                        {
                                            int index = 0;
                                            foreach (Model.LogisticsData logistics in logisticsList)
                                            {
                                                index++;
                                                if (logistics != null)
                                                {
                                                    string logisticsId = logistics.Id.ToString();
                                                    // Shipping stops at the first logistics record that
                                                    // fails.
                                                    itemResult = customerOrderService.Shipments_Stock(dbName, logisticsId, orderId, string.Empty, true, salesName);
                                                    if (!itemResult.Result)
                                                    {
                                                        break;
                                                    }
                                                    // The payment record is added once, after the last
                                                    // entry in the list has shipped. index also counts
                                                    // null entries, so the payment is added only when
                                                    // that last entry is non-null.
                                                    if (isAddProceedsData && itemResult.Result && logisticsList.Count == index)
                                                    {
                                                        itemResult = AddProceedsData(dbName, orderItem, customer, outMoney, alreadyOutAmount, salesName);
                                                        proceedsMessage = "," + itemResult.Message;
                                                    }
                                                }
                                            }

                                            // A failed payment record leaves Result false as well,
                                            // so it leads to the same cancellation as a failed
                                            // shipment.
                                            if (itemResult.Result)
                                            {
                                                itemResult.Message = !isAddProceedsData ? string.Format("订单号{0}出库发货成功", orderNo) : string.Format("订单号{0}出库发货成功，并成功添加付款记录", orderNo);
                                            }
                                            else
                                            {
                                                // Every non-null logistics record from this output
                                                // is cancelled with Chance_OutStock, and inventory
                                                // is restored according to isReducInventory.
                                                // itemResult is overwritten on each pass, so the
                                                // final message reflects the last cancellation.
                                                index = 0;
                                                foreach (Model.LogisticsData logistics in logisticsList)
                                                {
                                                    index++;
                                                    if (logistics != null)
                                                    {
                                                        string logisticsId = logistics.Id.ToString();
                                                        itemResult = customerOrderService.Chance_OutStock(dbName, logisticsId, orderId, string.Empty, true, isReducInventory, salesName);
                                                        if (!itemResult.Result)
                                                        {
                                                            string proceedsError = isAddProceedsData ? "添加付款记录失败" : string.Empty;
                                                            itemResult.Message = string.Format("订单号{0}业务进行到发货时,发货失败{1}，外部接口发生异常，导致取消出库失败，请检查两边系统订单或联系接口提供商", orderNo, proceedsError);
                                                        }
                                                        else
                                                        {
                                                            itemResult.Message = string.Format("订单号{0}发货失败，外部接口取消出库成功{1}", orderNo, proceedsMessage);
                                                        }
                                                        // Once the last record has been handled, an order
                                                        // this request moved to state 3 is returned to state
                                                        // 2.
                                                        if (isUpdateOrderState && logisticsList.Count == index)
                                                        {
                                                            UpdateOrderState(orderBll, orderItem, updateOrderStateList);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No line produced an output entry, for example because no
                                        // output records matched, so nothing is output.
                                        itemResult.ReturnObj = false;
                                        itemResult.Result = false;
                                        itemResult.Message = string.Format("订单{0}出库数量验证失败，出库不执行", orderNo);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception in the output steps becomes this order's failure, with
                            // the exception text as its message. Other orders still run.
                            ExceptionHandler.HandleException(ex);
                            itemResult.Result = false;
                            itemResult.Message = ex.Message;
                        }
                        // ReturnObj is cleared to an empty string before the entry is added, so
                        // whatever object the services returned is not serialized.
                        itemResult.ReturnObj = "";
                        resultList.Add(itemResult);
                    }
                }
            }

            // Orders skipped because they are in state 6 have no entry in this array.
            return JsonConvert.SerializeObject(resultList);
        }

        public bool isOpenMuitStockType(string dbkey, Guid mid)
        {
            // Reads the manufacturer's "AllowMergeOutput" setting. A blank value or exactly "True"
            // yields false; any other text, including "true" in lower case, yields true.
            string setting = new SystemSettingBll(dbkey).GetModelByCode("AllowMergeOutput", mid);
            if (string.IsNullOrEmpty(setting.Trim()) || setting == "True")
            {
                return false;
            }
            return true;
        }

        public string OutStorage(string mid, bool isReducInventory, bool isUpdateOrderState, bool isAddProceedsData, BraveRel.Model.OpenModel.OutStorage outStorage)
        {
            // OutStorage takes a request with its own shape: an outbound number, items keyed by
            // order number and product code, and logistics data. It returns plain text, one
            // message per line. A run where every order succeeds returns an empty string, because
            // success messages are not collected.
            string orderNo = string.Empty;
            string dbName = string.Empty;
            string orderId = string.Empty;
            string stockRoomId = string.Empty;
            Model.StockRoom stockRoom = null;
            Model.OutputData outItem = null;
            List<Model.OutputData> outputList = null;
            List<updateOrderState> updateOrderStateList = null;
            CustomerOrderService customerOrderService = new CustomerOrderService();
            List<string> messageList = new List<string>();

            // Unlike OutOrder, there is no GetDB fallback here, and no signature check.
            dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
            if (string.IsNullOrEmpty(dbName.Trim()))
            {
                return "请求数据所访问的数据库不存在";
            }

            BLL.OrderData orderBll = new BLL.OrderData(dbName);
            BLL.StockRoom stockRoomBll = new BLL.StockRoom(dbName);
            BLL.OutputData outputBll = new OutputDataBll(dbName);
            BLL.Order_product_mid orderProductBll = new BLL.Order_product_mid(dbName);
            BLL.StockOut stockOutBll = new BLL.StockOut(dbName);
            BLL.CustomerData customerBll = new CustomerDataBll(dbName);
            BillOperationLogBll billLogBll = new BillOperationLogBll(dbName);

            // Every line is output from the manufacturer's default warehouse. Without one, nothing
            // is processed.
            stockRoom = stockRoomBll.GetModel(string.Format("CustomerId='{0}' AND IsDefault=1", SqlSafe(mid)));
            if (stockRoom == null)
            {
                return "没有默认仓库";
            }
            stockRoomId = stockRoom.Id.ToString();

            try
            {
                // The outbound number must not exist on any stock-out, whatever its order. If this
                // check throws, the exception is ignored and processing continues.
                if (stockOutBll.Exists(string.Format(" ErpOutOrderNo='{0}' ", SqlSafe(outStorage.o_id))))
                {
                    return string.Format("已存在出库单号{0}", outStorage.o_id);
                }
            }
            catch
            {
            }

            List<Model.Order_product_mid> orderProductList = new List<Model.Order_product_mid>();
            string where = string.Empty;
            // Each item is resolved to one order line through its product code and order number,
            // both quote-escaped inside nested subqueries.
            foreach (BraveRel.Model.OpenModel.ItemsItem item in outStorage.items)
            {
                where = string.Format("productId IN(SELECT Id FROM dbo.ProductData WHERE ProductCode= '{0}' AND orderId IN (SELECT Id FROM dbo.OrderData WHERE OrderNo= '{1}'))", SqlSafe(item.sku_id), SqlSafe(item.so_id));
                Model.Order_product_mid orderProductItem = orderProductBll.GetModel(where);
                if (orderProductItem != null)
                {
                    // The requested quantity replaces the line's OrderCount on the loaded object
                    // only. That field then carries the quantity to output.
                    orderProductItem.OrderCount = item.qty;
                    orderProductList.Add(orderProductItem);
                }
                else
                {
                    messageList.Add(string.Format("订单号：{0}，商品：{1}不存在。", item.so_id, item.sku_id));
                }
            }
            // If any item cannot be resolved, all such messages are returned and nothing is
            // output.
            if (messageList.Count > 0)
            {
                return string.Join(Environment.NewLine, messageList);
            }

            // The orders are loaded once per distinct order id among the resolved lines.
            List<Model.OrderData> orderList = orderBll.GetModelList(string.Format(" Id in ({0})", string.Join(",", orderProductList.Select(s => s.OrderId.ToString()).Distinct().ToList())));
            if (orderList.Count == 0)
            {
                return "获取订单异常";
            }

            // Same state 2 to 3 phase as OutOrder, with ids recorded for a later revert. Orders
            // already past state 2 are left unchanged.
            if (isUpdateOrderState)
            {
                updateOrderStateList = new List<updateOrderState>();
                foreach (Model.OrderData order in orderList)
                {
                    string updateOrderNo = order != null ? order.OrderNo : string.Empty;
                    try
                    {
                        if (order != null && order.OrderState < 2)
                        {
                            messageList.Add(string.Format("订单号是{0}的订单，订单状态不符合状态变更，订单状态必须是待财务审核状态才能满足状态变更,变更为待出库状态失败，请先审核订单", updateOrderNo));
                            continue;
                        }
                        if (order.OrderState == 2)
                        {
                            order.OrderState = 3;
                            if (order.CompleteTime < TimeHelper.SqlMinTime)
                            {
                                order.CompleteTime = TimeHelper.SqlMinTime;
                            }
                            string rawUrl = HttpContext.Current.Request.RawUrl.ToString();
                            string logContent = string.Empty;
                            if (orderBll.Update(order))
                            {
                                order.OrderState = order.OrderState;
                                updateOrderStateList.Add(new updateOrderState { orderId = order.Id });
                                logContent = "外部erp调用接口，更改订单状态为待出库状态成功,发生时间:" + DateTime.Now;
                            }
                            else
                            {
                                logContent = "外部erp调用接口，更改订单状态为待出库状态失败,发生时间:" + DateTime.Now;
                                messageList.Add(logContent);
                            }
                            // The operation log is written inside the same try as the update, so a
                            // logging failure adds a failure message even after the state has
                            // changed.
                            billLogBll.AddBillOperationLog(Guid.Parse(mid), order.CustomerId, order.Id, BraveRel.Model.Enum.BillType.Order, BraveRel.Model.Enum.BillOpType.FinancialAudit, "OpenService", order.SalesName, rawUrl, logContent);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        messageList.Add(string.Format("订单号是{0}改为待出库状态时，状态修改失败,请检查该订单数据", updateOrderNo));
                    }
                }
                // Any message from this phase stops the request before output.
                if (messageList.Count > 0)
                {
                    return string.Join(Environment.NewLine, messageList);
                }
            }

            List<Model.Order_product_mid> orderDetailList = null;
            Model.Order_product_mid orderProduct = null;
            Model.CustomerData customer = null;
            foreach (Model.OrderData order in orderList)
            {
                orderDetailList = orderProductList.Where(g => g.OrderId == order.Id).ToList();
                // The message count is taken before this order's checks so that only messages
                // added for this order decide whether it is skipped.
                int messageCount = messageList.Count;
                decimal outMoney = 0m;
                decimal alreadyOutAmount = 0m;
                orderNo = order != null ? order.OrderNo : string.Empty;
                // Only state 3 is accepted here, which is narrower than the 3 to 5 range OutOrder
                // allows.
                if (order != null && order.OrderState == 3)
                {
                    orderId = order.Id.ToString();
                }
                else
                {
                    messageList.Add(string.Format("订单号{0}的不是待出库状态", orderNo));
                    continue;
                }

                try
                {
                    List<Model.OutputData> outputDataList = new List<Model.OutputData>();
                    outputList = outputBll.GetModelList(string.Format(" OrderId='{0}'", orderId));
                    for (int j = 0; j < orderDetailList.Count; j++)
                    {
                        // The quantity to output is the item quantity set earlier. An order line
                        // without a matching output record is skipped.
                        decimal outCount = orderDetailList[j].OrderCount;
                        outItem = outputList.Where(a => a.ProductId == orderDetailList[j].ProductId && a.IsGift == orderDetailList[j].IsGift).FirstOrDefault();
                        if (outItem != null)
                        {
                            decimal remainCount = outItem.OrderCount - outItem.OutputCount;
                            // Only the remainder is checked; there is no separate fully-output
                            // test. With 10 ordered and 6 output, a quantity of 4 passes and 5
                            // fails.
                            if (remainCount >= outCount)
                            {
                                if (isAddProceedsData)
                                {
                                    orderProduct = orderProductList.Where(a => a.ProductId == outItem.ProductId && a.IsGift == orderDetailList[j].IsGift).FirstOrDefault();
                                    alreadyOutAmount += orderProduct != null ? orderProduct.Price * outItem.OutputCount : 0m;
                                    outMoney += orderProduct != null ? orderProduct.Price * outCount : 0m;
                                }
                                outputDataList.Add(new Model.OutputData
                                {
                                    Id = outItem.Id,
                                    ProductId = orderDetailList[j].ProductId,
                                    IsGift = orderDetailList[j].IsGift,
                                    OutputCount = outCount
                                });
                            }
                            else
                            {
                                messageList.Add(string.Format("订单{0}商品{1}出库数量大于订单数量，不允许出库", order.OrderNo, orderDetailList[j].ProductCode));
                            }
                        }
                    }

                    if (messageList.Count > messageCount)
                    {
                        continue;
                    }

                    // In payment mode the customer is loaded and the same three checks as OutOrder
                    // apply. Here each failure skips the order at once instead of overwriting a
                    // message.
                    if (isAddProceedsData)
                    {
                        customer = customerBll.GetModel(order.CustomerId);
                        if (order.NewSumPrice - alreadyOutAmount < outMoney)
                        {
                            messageList.Add(string.Format("订单{0}出库金额累计已超订单总额，出库不执行", orderNo));
                            continue;
                        }
                        if (customer.Deposit == 0m || customer.Deposit < outMoney)
                        {
                            messageList.Add(string.Format("订单{0}出库预存金额验证失败，预存金额不足出库不执行", orderNo));
                            continue;
                        }
                        if (outMoney <= 0m)
                        {
                            messageList.Add(string.Format("订单{0}出库金额不能为0,出库商品明细数据错误，出库不执行", orderNo));
                            continue;
                        }
                    }

                    if (outputDataList != null && outputDataList.Count > 0)
                    {
                        string proceedsMessage = string.Empty;
                        // Out_Stock takes the default warehouse id as an argument, since these
                        // output entries carry no per-line StockRoomId. The logistics number and
                        // company come from the request.
                        Model.ReturnData result = customerOrderService.Out_Stock(dbName, orderId, JsonConvert.SerializeObject(outputDataList), string.Empty, stockRoomId, true, isReducInventory, order.SalesName, outStorage.o_id, outStorage.l_id, outStorage.logistics_company);
                        if (result.Result)
                        {
                            // On success, Out_Stock's ReturnObj holds the id of the single
                            // logistics record to ship or cancel.
                            string logisticsId = result.ReturnObj.ToString();
                            result = customerOrderService.Shipments_Stock(dbName, logisticsId, orderId, string.Empty, true, order.SalesName);
                            // The payment record is added only after shipping succeeds. Its
                            // failure leads to the same cancellation as a failed shipment.
                            if (isAddProceedsData && result.Result)
                            {
                                result = AddProceedsData(dbName, order, customer, outMoney, alreadyOutAmount, order.SalesName);
                                proceedsMessage = "," + result.Message;
                            }
                            if (result.Result)
                            {
                                result.Message = !isAddProceedsData ? string.Format("订单号{0}出库发货成功", orderNo) : string.Format("订单号{0}出库发货成功，并成功添加付款记录", orderNo);
                            }
                            else
                            {
                                // Shipping or the payment failed, so the output is cancelled and a
                                // message describes whether the cancellation worked.
                                result = customerOrderService.Chance_OutStock(dbName, logisticsId, orderId, string.Empty, true, isReducInventory, order.SalesName);
                                if (!result.Result)
                                {
                                    string proceedsError = isAddProceedsData ? "添加付款记录失败" : string.Empty;
                                    messageList.Add(string.Format("订单号{0}业务进行到发货时,发货失败{1}，外部接口发生异常，导致取消出库失败，请检查两边系统订单或联系接口提供商", orderNo, proceedsError));
                                }
                                else
                                {
                                    messageList.Add(string.Format("订单号{0}发货失败，外部接口取消出库成功{1}", orderNo, proceedsMessage));
                                }
                                // An order this request moved to state 3 goes back to 2 after the
                                // cancellation.
                                if (isUpdateOrderState)
                                {
                                    UpdateOrderState(orderBll, order, updateOrderStateList);
                                }
                            }
                        }
                        else
                        {
                            messageList.Add(result.Message);
                        }
                    }
                    else
                    {
                        messageList.Add(string.Format("订单{0}出库数量验证失败，出库不执行", orderNo));
                    }
                }
                catch (Exception ex)
                {
                    messageList.Add(ex.Message);
                }
            }

            // Messages from every order are joined with the platform line separator.
            return string.Join(Environment.NewLine, messageList);
        }

        public void UpdateOrderState(BLL.OrderData orderbll, Model.OrderData orderItem, List<updateOrderState> updateOrderStateList)
        {
            // Only orders whose ids this request recorded after advancing them are moved back. A
            // null or empty list changes nothing. The result of Update is not checked.
            if (updateOrderStateList != null && updateOrderStateList.Count > 0 && updateOrderStateList.Where(a => a.orderId == orderItem.Id).FirstOrDefault() != null)
            {
                orderItem.OrderState = 2;
                if (orderItem.CompleteTime < TimeHelper.SqlMinTime)
                {
                    orderItem.CompleteTime = TimeHelper.SqlMinTime;
                }
                orderbll.Update(orderItem);
            }
        }

        public Model.ReturnData AddProceedsData(string dbkey, Model.OrderData orderItem, Model.CustomerData customerItem, decimal outMoney, decimal alreadyOutAmount, string SalesName)
        {
            // Returns Result true unless creating the record or saving the deposit fails, or an
            // exception escapes. The message starts as the failure text, so an exception leaves
            // that text in place.
            string message = string.Format("订单号{0}出库发货成功,", orderItem.OrderNo);
            Model.ReturnData returnData = new Model.ReturnData();
            returnData.Result = true;
            returnData.Message = message + ",生成预存款支付记录失败";
            try
            {
                // The record's Money is the shipment value, and its Balance is the deposit after
                // deduction. For example, a deposit of 500 and outMoney of 60 give a Balance of
                // 440.
                Model.ProceedsData proceeds = new Model.ProceedsData
                {
                    Id = GetRandomId.CreateModelId(),
                    OrderNo = orderItem.OrderNo,
                    ManufacturersId = orderItem.ManufacturersId,
                    OrderId = orderItem.Id,
                    CustomerId = orderItem.CustomerId,
                    BankAccountId = 0L,
                    PaymentNo = new BillNoFormulateBll(dbkey).GetNoFunc(orderItem.ManufacturersId, BraveRel.Model.Enum.BillType.Proceeds),
                    Money = outMoney,
                    PaymentType = 2,
                    ProceedsType = 1,
                    LogTime = DateTime.Now,
                    CheckTime = DateTime.Now,
                    CreateTime = DateTime.Now,
                    State = 2,
                    ProceedsInfo = 3,
                    Remark = "erp外部系统调用出库发货，发货完成后生成付款记录",
                    Balance = customerItem.Deposit - outMoney,
                    Release = true
                };

                // alreadyOutAmount is passed along with the new record to
                // ProceedsDataBll.UpdateOrderState in "add" mode. A false result stops here,
                // before the customer's deposit is touched.
                if (!new ProceedsDataBll(dbkey).UpdateOrderState(dbkey, proceeds, alreadyOutAmount, "add"))
                {
                    returnData.Result = false;
                    returnData.Message = message + "生成付款记录失败，请登录订货帮后台手动添加";
                    return returnData;
                }

                // The customer's deposit is set to the computed balance and saved. If this save
                // fails, the payment record created above remains.
                customerItem.Deposit = proceeds.Balance;
                if (!new CustomerDataBll(dbkey).UpdateCustomer(customerItem, ""))
                {
                    returnData.Result = false;
                    returnData.Message = message + "生成付款记录成功，抵扣预存款后，进行更新客户预存款时失败";
                    return returnData;
                }

                // Logging, SMS and in-app notice run after the money changes. A failure among them
                // only alters the message; Result stays true.
                bool isLogError = false;
                try
                {
                    string logContent = string.Format("erp外部接口调用进行订单发货后添加预存款支付记录,收款流水号：{0},金额：{1},余额", proceeds.PaymentNo, Math.Round(proceeds.Money, 2));
                    string rawUrl = HttpContext.Current.Request.RawUrl.ToString();
                    new BillOperationLogBll(dbkey).AddBillOperationLog(orderItem.ManufacturersId, orderItem.CustomerId, orderItem.Id, BraveRel.Model.Enum.BillType.Order, BraveRel.Model.Enum.BillOpType.AddProceeds, "CustomerOrderService", SalesName, rawUrl, logContent);
                    SMSBll smsBll = new SMSBll(dbkey);
                    BillNoticeBll billNoticeBll = new BillNoticeBll(dbkey);
                    Dictionary<string, string> param = new Dictionary<string, string>();
                    param.Add("PaymentNo", proceeds.PaymentNo);
                    smsBll.OrderSendSMS_C(customerItem.ManufacturersId, customerItem.ParentId, "SMSToOneAfterCustomerPayment", orderItem, param);
                    billNoticeBll.OrderAddNotice_C(customerItem.ManufacturersId, customerItem.ParentId, customerItem.Id, "SMSToOneAfterCustomerPayment", orderItem, param);
                }
                catch (Exception ex)
                {
                    isLogError = true;
                    ExceptionHandler.HandleException(ex);
                }

                if (returnData.Result && !isLogError)
                {
                    returnData.Message = message + string.Format("，并成功生成预存款支付记录，付款记录号是{0}", proceeds.PaymentNo);
                }
                else
                {
                    returnData.Message = message + string.Format("，并成功生成预存款支付记录，付款记录号是{0}. 再生成日志或业务消息时失败", proceeds.PaymentNo);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                returnData.Result = false;
            }
            return returnData;
        }

        private bool WBVerification(string tikdeskey)
        {
            // An empty key fails at once. Otherwise the key is decrypted with
            // MD5encryption.GetDecryptStr and compared, ignoring case, with the key in
            // WSUtility.utilityConfigHelper.
            bool isValid = false;
            if (!string.IsNullOrEmpty(tikdeskey))
            {
                string decryptKey = MD5encryption.GetDecryptStr(tikdeskey);
                isValid = !string.IsNullOrEmpty(decryptKey) && decryptKey.ToLower().Equals(WSUtility.utilityConfigHelper.IxriVanApi_WBApiTikdesKey.ToLower());
            }
            return isValid;
        }

        public string WBOrderList(string tikdeskey, string toprecord)
        {
            // A failed key check still returns JSON: the serialized empty list.
            IList<Model.OrderData> orderList = new List<Model.OrderData>();
            if (WBVerification(tikdeskey))
            {
                // toprecord is converted by Transform.TransInt32, with 5 supplied as its second
                // argument.
                int top = Transform.TransInt32(toprecord, 5);
                OrderDataBll orderBll = new OrderDataBll(WSUtility.utilityConfigHelper.IxriVanApi_DBName);
                Guid manufacturersId = WSUtility.utilityConfigHelper.IxriVanApi_ManuId;
                // Selects orders of the configured manufacturer whose state is above 1 and not 7
                // and whose IsErpOrder is not 1, oldest first. Only their IdStr values are
                // returned.
                orderList = orderBll.GetModelTopList(top, "Id", string.Format("ManufacturersId='{0}' and OrderState > {1} and OrderState <> {2} and (IsErpOrder <> 1 or IsErpOrder is null) ", manufacturersId, 1, 7), " CreateTime asc ");
            }
            orderList = orderList ?? new List<Model.OrderData>();
            return JsonConvert.SerializeObject(orderList.Select(o => o.IdStr).ToList());
        }

        public string WBOrderInfo(string tikdeskey, long orderId)
        {
            // A failed key check returns an empty string rather than JSON.
            if (WBVerification(tikdeskey))
            {
                Model.WBOrderInfo orderInfo = new Model.WBOrderInfo();
                string dbName = WSUtility.utilityConfigHelper.IxriVanApi_DBName;
                try
                {
                    BLL.ReceiveAddressData receiveAddressBll = new ReceiveAddressDataBll(dbName);
                    BLL.Order_product_mid orderProductBll = new BLL.Order_product_mid(dbName);
                    BLL.ProductData productBll = new ProductDataBll(dbName);
                    BLL.OrderData orderBll = new OrderDataBll(dbName);
                    BLL.CustomerData customerBll = new CustomerDataBll(dbName);
                    BLL.UnitData unitBll = new UnitDataBll(dbName);
                    Model.OrderData order = orderBll.GetModel(orderId);
                    // Orders that are missing, have a non-positive id, are in state 1 or below, or
                    // are in state 7 serialize as an empty WBOrderInfo.
                    if (order != null && order.Id > 0L && order.OrderState > 1 && order.OrderState != 7)
                    {
                        orderInfo = Utility.ObjectToObject<Model.WBOrderInfo>(order);
                        orderInfo.Createter = order.Creater;
                        Model.CustomerData customer = customerBll.GetModel(order.CustomerId);
                        // A missing customer is replaced by a blank object, so the customer fields
                        // come out empty instead of failing.
                        customer = customer ?? new Model.CustomerData();
                        orderInfo.CustomerCode = customer.CustomeCode;
                        orderInfo.CustomerLinkmanName = customer.LinkmanName;
                        orderInfo.CustomerCompanyPhone = customer.CompanyPhone;
                        orderInfo.CustomerLinkmanPhone = customer.LinkmanPhone;

                        // The address is copied only when the order references one that exists.
                        // Province, city and area codes are turned into names through
                        // ConfigHelper.GetRegionName.
                        if (order.ReceiveAddressId > 0L)
                        {
                            Model.ReceiveAddressData address = receiveAddressBll.GetModel(order.ReceiveAddressId);
                            if (address != null && address.Id > 0L)
                            {
                                orderInfo.ReceiveAddressInfo = Utility.ObjectToObject<Model.WBOrderInfoReceiveAddress>(address);
                                orderInfo.ReceiveAddressInfo = orderInfo.ReceiveAddressInfo ?? new Model.WBOrderInfoReceiveAddress();
                                orderInfo.ReceiveAddressInfo.ProvinceName = ConfigHelper.GetRegionName("province", orderInfo.ReceiveAddressInfo.Province.ToString());
                                orderInfo.ReceiveAddressInfo.CityName = ConfigHelper.GetRegionName("city", orderInfo.ReceiveAddressInfo.City.ToString());
                                orderInfo.ReceiveAddressInfo.AreaName = ConfigHelper.GetRegionName("area", orderInfo.ReceiveAddressInfo.Area.ToString());
                            }
                        }

                        List<Model.Order_product_mid> orderProductList = orderProductBll.GetModelList(string.Format("OrderId={0}", order.Id));
                        if (orderProductList != null && orderProductList.Count > 0)
                        {
                            // Units are loaded for the order's manufacturer, and products for
                            // every line at once, so each line is filled in memory.
                            List<Model.UnitData> unitList = unitBll.GetModelList(string.Format("CustomerId='{0}'", order.ManufacturersId));
                            List<Model.ProductData> productList = productBll.GetModelList(string.Format("Id in({0})", string.Join(",", orderProductList.Select(p => p.ProductId).ToList())));
                            productList = productList ?? new List<Model.ProductData>();
                            orderInfo.OrderProductList = new List<Model.WBOrderInfoProduct>();
                            Model.WBOrderInfoProduct productInfo = null;
                            foreach (Model.Order_product_mid orderProduct in orderProductList)
                            {
                                productInfo = Utility.ObjectToObject<Model.WBOrderInfoProduct>(orderProduct);
                                Model.ProductData product = productList.Where(p => p.Id == orderProduct.ProductId).FirstOrDefault();
                                product = product ?? new Model.ProductData();
                                productInfo.ProductCode = product.ProductCode;
                                // A product missing from productList becomes a blank object before
                                // its code, unit name and market price are read.
                                productInfo.UnitName = unitList.Where(u => u.Id == product.UnitId).FirstOrDefault().Name;
                                productInfo.MarketPrice = product.MarketPrice;
                                orderInfo.OrderProductList.Add(productInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged, and whatever was filled in before it is still
                    // serialized.
                    ExceptionHandler.HandleException(ex);
                }
                return JsonConvert.SerializeObject(orderInfo);
            }
            return "";
        }

        public bool WBUpdateErpState(string tikdeskey, long orderId)
        {
            if (!WBVerification(tikdeskey))
            {
                return false;
            }
            BLL.OrderData orderBll = new OrderDataBll(WSUtility.utilityConfigHelper.IxriVanApi_DBName);
            // Marking IsErpOrder as 1 removes the order from the list WBOrderList returns.
            return orderBll.Update(string.Format("IsErpOrder={0}", 1), string.Format("Id={0}", orderId));
        }

        private bool LZVerification(string tikdeskey)
        {
            // Same check as WBVerification, but against the key of the ZalreRelApi configuration.
            bool isValid = false;
            if (!string.IsNullOrEmpty(tikdeskey))
            {
                string decryptKey = MD5encryption.GetDecryptStr(tikdeskey);
                isValid = !string.IsNullOrEmpty(decryptKey) && decryptKey.ToLower().Equals(WSUtility.utilityConfigHelper.ZalreRelApi_LZApiTikdesKey.ToLower());
            }
            return isValid;
        }

        public string LZProductInserOrUpdate(string jsonParamData)
        {
            // Each LZ method follows one pattern: parse a RequestJsonBase, verify its TokenDesKey,
            // pass BizData to ZalreRelBll with the configured database and manufacturer id, then
            // copy Result and Message into an ApiJsonBase. The response is always that serialized
            // object.
            ApiJsonBase<object> apiResult = new ApiJsonBase<object> { Result = false, Message = "" };
            BraveRel.Model.OpenModel.RequestJsonBase<LZProductInfo> request = null;
            try
            {
                // A parse exception and a null request both answer with the same parameter-error
                // message.
                request = JsonConvert.DeserializeObject<BraveRel.Model.OpenModel.RequestJsonBase<LZProductInfo>>(jsonParamData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (request == null)
            {
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            // A failed key check is reported through ExceptionHandler as well as returned to the
            // caller.
            if (!LZVerification(request.TokenDesKey))
            {
                ExceptionHandler.HandleException("合作方新增或更新商品身份验证失败");
                apiResult.Result = false;
                apiResult.Message = "身份验证失败";
                return JsonConvert.SerializeObject(apiResult);
            }
            Model.ReturnData result = new ZalreRelBll(WSUtility.utilityConfigHelper.ZalreRelApi_DBName).LZProductInserOrUpdate(WSUtility.utilityConfigHelper.ZalreRelApi_ManuId, request.BizData);
            if (result != null)
            {
                apiResult.Result = result.Result;
                apiResult.Message = result.Message;
            }
            else
            {
                // A null result from the business layer is reported with Result still false.
                apiResult.Message = "内部异常";
            }
            return JsonConvert.SerializeObject(apiResult);
        }

        public string LZCustomerPriceInserOrUpdate(string jsonParamData)
        {
            ApiJsonBase<object> apiResult = new ApiJsonBase<object> { Result = false, Message = "" };
            BraveRel.Model.OpenModel.RequestJsonBase<List<LZProCustomerPrice>> request = null;
            try
            {
                // This request carries a list of customer prices rather than a single item.
                request = JsonConvert.DeserializeObject<BraveRel.Model.OpenModel.RequestJsonBase<List<LZProCustomerPrice>>>(jsonParamData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (request == null)
            {
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (!LZVerification(request.TokenDesKey))
            {
                ExceptionHandler.HandleException("合作方新增或更新客户指定价身份验证失败");
                apiResult.Result = false;
                apiResult.Message = "身份验证失败";
                return JsonConvert.SerializeObject(apiResult);
            }
            // A positive configured maximum limits the list length. With a maximum of 100, a list
            // of 101 records is refused before any is processed. A maximum of zero or less, or a
            // null list, skips this check.
            int maxCount = WSUtility.utilityConfigHelper.ZalreRelApi_CustomerPriceInserOrUpdateCount;
            if (maxCount > 0 && request.BizData != null && request.BizData.Count > maxCount)
            {
                ExceptionHandler.HandleException("合作方新增或更新客户指定价超出限制条数");
                apiResult.Result = false;
                apiResult.Message = string.Format("最多处理{0}条记录", maxCount);
                return JsonConvert.SerializeObject(apiResult);
            }
            Model.ReturnData result = new ZalreRelBll(WSUtility.utilityConfigHelper.ZalreRelApi_DBName).LZCustomerPriceInserOrUpdate(WSUtility.utilityConfigHelper.ZalreRelApi_ManuId, request.BizData);
            if (result != null)
            {
                apiResult.Result = result.Result;
                apiResult.Message = result.Message;
            }
            else
            {
                apiResult.Message = "内部异常";
            }
            return JsonConvert.SerializeObject(apiResult);
        }

        public string LZProductStockUpdate(string jsonParamData)
        {
            ApiJsonBase<object> apiResult = new ApiJsonBase<object> { Result = false, Message = "" };
            BraveRel.Model.OpenModel.RequestJsonBase<LZProductStockInfo> request = null;
            try
            {
                // Stock updates follow the same parse, verify and delegate steps, using the
                // stock-update method of ZalreRelBll.
                request = JsonConvert.DeserializeObject<BraveRel.Model.OpenModel.RequestJsonBase<LZProductStockInfo>>(jsonParamData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (request == null)
            {
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (!LZVerification(request.TokenDesKey))
            {
                ExceptionHandler.HandleException("合作方更新商品库存身份验证失败");
                apiResult.Result = false;
                apiResult.Message = "身份验证失败";
                return JsonConvert.SerializeObject(apiResult);
            }
            Model.ReturnData result = new ZalreRelBll(WSUtility.utilityConfigHelper.ZalreRelApi_DBName).LZProductStockUpdate(WSUtility.utilityConfigHelper.ZalreRelApi_ManuId, request.BizData);
            if (result != null)
            {
                apiResult.Result = result.Result;
                apiResult.Message = result.Message;
            }
            else
            {
                apiResult.Message = "内部异常";
            }
            return JsonConvert.SerializeObject(apiResult);
        }

        public string LZOrderShipments(string jsonParamData)
        {
            ApiJsonBase<object> apiResult = new ApiJsonBase<object> { Result = false, Message = "" };
            BraveRel.Model.OpenModel.RequestJsonBase<LZOrderShipmentsInfo> request = null;
            try
            {
                // Shipment requests follow the same parse, verify and delegate steps; the shipping
                // work happens in ZalreRelBll.LZOrderShipments.
                request = JsonConvert.DeserializeObject<BraveRel.Model.OpenModel.RequestJsonBase<LZOrderShipmentsInfo>>(jsonParamData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (request == null)
            {
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (!LZVerification(request.TokenDesKey))
            {
                ExceptionHandler.HandleException("合作方订单出库发货身份验证失败");
                apiResult.Result = false;
                apiResult.Message = "身份验证失败";
                return JsonConvert.SerializeObject(apiResult);
            }
            Model.ReturnData result = new ZalreRelBll(WSUtility.utilityConfigHelper.ZalreRelApi_DBName).LZOrderShipments(WSUtility.utilityConfigHelper.ZalreRelApi_ManuId, request.BizData);
            if (result != null)
            {
                apiResult.Result = result.Result;
                apiResult.Message = result.Message;
            }
            else
            {
                apiResult.Message = "内部异常";
            }
            return JsonConvert.SerializeObject(apiResult);
        }

        public string LZOrderUpdate(string jsonParamData)
        {
            ApiJsonBase<object> apiResult = new ApiJsonBase<object> { Result = false, Message = "" };
            BraveRel.Model.OpenModel.RequestJsonBase<LZOrderUpdateInfo> request = null;
            try
            {
                // Order updates follow the same parse, verify and delegate steps through
                // ZalreRelBll.LZOrderUpdate.
                request = JsonConvert.DeserializeObject<BraveRel.Model.OpenModel.RequestJsonBase<LZOrderUpdateInfo>>(jsonParamData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (request == null)
            {
                apiResult.Result = false;
                apiResult.Message = "传递参数有误";
                return JsonConvert.SerializeObject(apiResult);
            }
            if (!LZVerification(request.TokenDesKey))
            {
                ExceptionHandler.HandleException("合作方订单修改身份验证失败");
                apiResult.Result = false;
                apiResult.Message = "身份验证失败";
                return JsonConvert.SerializeObject(apiResult);
            }
            Model.ReturnData result = new ZalreRelBll(WSUtility.utilityConfigHelper.ZalreRelApi_DBName).LZOrderUpdate(WSUtility.utilityConfigHelper.ZalreRelApi_ManuId, request.BizData);
            if (result != null)
            {
                apiResult.Result = result.Result;
                apiResult.Message = result.Message;
            }
            else
            {
                apiResult.Message = "内部异常";
            }
            return JsonConvert.SerializeObject(apiResult);
        }

        public string GetDepositList(string manuCode, string customerCode, long timestamp, string sign, bool isChekSign = true)
        {
            // Returns a serialized ReturnData. On success, ReturnObj holds one entry per customer
            // with name, code and deposit.
            Model.ReturnData returnData = new Model.ReturnData { Message = "调用失败" };
            try
            {
                // The database is found through ConfigHelper.GetConfig using manuCode. An unknown
                // code is refused before any signature work.
                string dbName = ConfigHelper.GetConfig("utility", "CustomerDeposit", manuCode);
                if (string.IsNullOrEmpty(dbName))
                {
                    returnData.Result = false;
                    returnData.Message = "manuCode参数无效，请联系开发者";
                    return JsonConvert.SerializeObject(returnData);
                }
                if (isChekSign)
                {
                    SignHelper signHelper = new SignHelper();
                    // The signature check reuses ckSign, with manuCode and customerCode in the
                    // places OutOrder fills with mid and jsonData.
                    returnData = signHelper.ckSign(manuCode, customerCode, timestamp, sign);
                    if (!returnData.Result)
                    {
                        return JsonConvert.SerializeObject(returnData);
                    }
                }
                // The business result replaces returnData. When it reports failure, that result is
                // serialized unchanged.
                returnData = new OpenCustomerBll().GetCustomerDepositList(dbName, customerCode);
                if (returnData.Result)
                {
                    List<Model.CustomerData> customerList = returnData.ReturnObj as List<Model.CustomerData>;
                    List<BraveRel.Model.OpenModel.CustomerDepositResponse> depositList = new List<BraveRel.Model.OpenModel.CustomerDepositResponse>();
                    foreach (Model.CustomerData customer in customerList)
                    {
                        // Deposits are rounded to two places with Math.Round's default
                        // midpoint-to-even rule, so 12.345 becomes 12.34 and 12.355 becomes 12.36.
                        depositList.Add(new BraveRel.Model.OpenModel.CustomerDepositResponse
                        {
                            CustomerName = customer.CustomerName,
                            CustomerCode = customer.CustomeCode,
                            Deposit = Math.Round(customer.Deposit, 2)
                        });
                    }
                    returnData.Result = true;
                    returnData.Message = "调用成功";
                    returnData.ReturnObj = depositList;
                }
            }
            catch (Exception ex)
            {
                // Any exception returns Result false with a generic message, and the exception is
                // logged.
                returnData.Message = "调用异常";
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }

        private static string SqlSafe(string value)
        {
            // Doubles every single quote so the value stays inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        public class updateOrderState
        {
            /// <summary>
            /// Id of an order this request moved from state 2 to 3. UpdateOrderState moves only
            /// these ids back.
            /// </summary>
            public long orderId { get; set; }
        }
    }
}
