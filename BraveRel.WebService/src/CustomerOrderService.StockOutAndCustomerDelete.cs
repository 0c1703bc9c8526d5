/*
 * Handles stock-out of order items and the deletion of customers. Both stock-out paths check
 * operator permission and order state. They then rebuild parallel product, quantity and gift
 * arrays from the JSON detail rows by reloading each released output row, and for non-open calls
 * they check real stock against the requested quantities. Next they call LogisticsDataBll.Output,
 * recheck the order state, record stock-out bills and operation logs, and send SMS, platform and
 * WeChat notices. Out_Stock uses one warehouse for every row, while OutPut_Stock takes a warehouse
 * per row and hands back the created logistics records. The delete methods check the
 * DeleteCustomer permission and per-customer staff rights before calling DeleteAll, for one
 * customer or for a batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;

using BraveRel.Model.Enum;

using System.Data;
using Newtonsoft.Json;
using LogisticsData = BraveRel.Model.LogisticsData;


namespace BraveRel.WebService
{
    /// <summary>
    /// CustomerOrderService 的摘要描述
    /// </summary>
    public partial class CustomerOrderService : ICustomerOrder
    {
        #region 手机端的出库页面
        /// <summary>
        /// 出库
        /// </summary>
        /// <param name="dbkey">数据库连接串Key</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="outjson">出库明细数据</param>
        /// <param name="sysUserId">操作员Id</param>
        /// <param name="userType">操作员类型</param>
        /// <param name="stockRoomId">仓库Id</param>
        /// <returns>JSON</returns>
        string ICustomerOrder.OutStock(string dbkey, string orderId, string outjson, string sysUserId, int userType, string stockRoomId)
        {
            // This preset failure message is what the caller gets back for blank arguments or when
            // the catch below handles an exception.
            ReturnData result = new ReturnData();
            result.Message = "出库失败";
            try
            {
                // Blank dbkey, orderId or outjson returns the failure JSON at once. A null
                // argument throws on Trim, which lands in the catch and gives the same message.
                if (string.IsNullOrEmpty(dbkey.Trim()) || string.IsNullOrEmpty(orderId.Trim()) || string.IsNullOrEmpty(outjson.Trim()))
                {
                    return JsonConvert.SerializeObject(result);
                }

                SystemService server = new SystemService();
                // The operator's account name becomes the creator written into the operation log.
                // A sysUserId that is not a GUID throws here and is handled by the catch.
                string createBy = server.GetAccount(dbkey, Guid.Parse(sysUserId), userType);

                // Runs as an in-app call (isOpenCall false) with isCountStock true and no ERP
                // stock-out number.
                result = Out_Stock(dbkey, orderId, outjson, sysUserId, stockRoomId, false, true, createBy, string.Empty);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion



        /// <summary>
        /// 出库 新接口
        /// </summary>
        /// <param name="dbkey">数据库连接串Key</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="outjson">出库明细数据</param>
        /// <param name="sysUserId">操作员Id</param>
        /// <param name="stockRoomId">仓库Id</param>
        /// <param name="isOpenCall">是否为第三方调用</param>
        /// <param name="isCountStock">是否要及时计算相关库存</param>
        /// <param name="creater">操作人帐号</param>
        /// <returns></returns>
        public ReturnData Out_Stock(string dbkey, string orderId, string outjson, string sysUserId, string stockRoomId,
            bool isOpenCall, bool isCountStock, string creater, string erpOutOrderNO,string LogisticsNo ="",string LogisticsCompanyName="")
        {
            // Parallel arrays: index i of productIdList, outputCounts and IsGifts describes the
            // same detail row. They are built from the comma-joined strings below.
            string[] productIdList = null;
            string[] outputCounts = null;
            string[] IsGifts = null;
            string[] stockRoomIds = null;
            string productIds = string.Empty;
            string outputCount = string.Empty;
            string isGift = string.Empty;
            string productVolume_s = string.Empty;

            ReturnData result = new ReturnData();
            OrderDataBll orderBll = new OrderDataBll(dbkey);
            result.Message = "出库失败";
            BraveRel.BLL.OutputData outputBll = new BraveRel.BLL.OutputData(dbkey);
            // Any exception not handled by an inner catch is logged, and the result held at that
            // moment is returned.
            try
            {
                //非openApi调用检查操作员权限
                if (!isOpenCall && !new Account().isCheckPower(dbkey, sysUserId, (int)OptHelper.Operation.OutputDoNow))
                {
                    result.Message = "没有该操作权限";
                    return result;
                }

                // long.Parse throws on a non-numeric orderId, and the outer catch then leaves the
                // preset failure message.
                var orderModel = orderBll.GetModel(long.Parse(orderId));
                var customerModel = orderModel == null ? null : new BraveRel.BLL.CustomerData(dbkey).GetModel(orderModel.CustomerId);
                if (orderModel == null || customerModel == null) { result.Message = "不存该订单或客户数据"; return result; }
                if (string.IsNullOrWhiteSpace(outjson)) { result.Message = "出库明细数据不存在,出库失败"; return result; }
                // The order must have reached at least the Check state and must not be in the
                // Discard state.
                if (orderModel.OrderState < (int)OrderState.Check) { result.Message = "订单未审核不能出库"; return result; }
                if (orderModel.OrderState == (long)OrderState.Discard) { result.Message = "订单已作废不能出库"; return result; }

                List<BraveRel.Model.OutputData> list = new List<BraveRel.Model.OutputData>();
                try
                {
                    // Only each row's Id and OutputCount come from the JSON. Product and gift flag
                    // are reloaded from the stored output row, which must have release=1 and
                    // belong to this order. A row that is not found gives a null model, the
                    // property access throws, and the inner catch returns the query-failure
                    // message.
                    list = JsonConvert.DeserializeObject<List<BraveRel.Model.OutputData>>(outjson);
                    if (list != null && list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            var model = outputBll.GetModel(string.Format(" release=1 and Id='{0}' and orderId='{1}'", list[i].Id, long.Parse(orderId)));
                            isGift += model.IsGift.ToString() + ",";
                            productIds += model.ProductId + ",";
                            // Each row appends a value and a trailing comma, e.g. two rows with
                            // counts 5 and 3 give "5,3,". The comma is trimmed before splitting.
                            outputCount += list[i].OutputCount + ",";
                        }
                    }
                    else
                    {
                        result.Message = "出库数据转换失败";
                        return result;
                    }
                }
                catch (Exception) { result.Message = "出库查询数据失败"; return result; }

                BraveRel.BLL.ProductData productBll = new BraveRel.BLL.ProductData(dbkey);
                BraveRel.Model.ProductPackingData packingModel = new BraveRel.Model.ProductPackingData();
                BraveRel.BLL.ProductPackingData packingBll = new BraveRel.BLL.ProductPackingData(dbkey);

                BraveRel.Model.ProductData productModel = null;
                // At least one row was read, so these strings are non-empty here and productIdList
                // is set before the loop below indexes it.
                if (!string.IsNullOrEmpty(productIds))
                {
                    productIdList = productIds.TrimEnd(',').Split(',');
                }
                if (!string.IsNullOrEmpty(outputCount))
                {
                    outputCounts = outputCount.TrimEnd(',').Split(',');
                }
                if (!string.IsNullOrEmpty(isGift))
                {
                    IsGifts = isGift.TrimEnd(',').Split(',');
                }

                List<BraveRel.Model.ProductData> proList = null;
                if (!string.IsNullOrEmpty(productIds))
                {
                    // Drops the trailing comma so the ids fit the IN list. Only products of the
                    // customer's manufacturer are loaded, and rows whose product is not loaded are
                    // passed over in the loop.
                    string ids = productIds.Substring(0, productIds.Length - 1);
                    proList = productBll.GetModelList(string.Format(" ManufacturersId='{0}' and Id in ({1})", customerModel.ManufacturersId, ids));
                }
                // total accumulates over all rows, so the value handed to Output is the volume of
                // the whole stock-out.
                decimal total = new decimal();
                for (var i = 0; i < productIdList.Length; i++)
                {
                    if (proList != null && proList.Count > 0)
                    {
                        // The count is parsed per row by index, which relies on outputCounts
                        // staying parallel to productIdList.
                        decimal count = Transform.TransDecimal(outputCounts[i]);
                        productModel = proList.Where(a => a.Id == Transform.TransInt64(productIdList[i].ToString())).FirstOrDefault();
                        if (productModel != null)
                        {
                            // Writes the requested quantity and the warehouse onto the loaded
                            // product, so proList carries what the stock check below compares
                            // against real stock. A stockRoomId that is not a GUID throws and ends
                            // in the outer catch.
                            proList.Where(a => a.Id == Transform.TransInt64(productIdList[i].ToString())).FirstOrDefault().StockQty = count;
                            proList.Where(a => a.Id == Transform.TransInt64(productIdList[i].ToString())).FirstOrDefault().RoomId = Guid.Parse(stockRoomId);
                            packingModel = packingBll.GetModel(productModel.PackingId);

                            if (packingModel != null)
                            {
                                // Packing length × width × height times the quantity is added to
                                // total. For example, 0.5 × 0.4 × 0.3 with 10 units adds 0.6.
                                total += (packingModel.Long * packingModel.Width * packingModel.Height) * count;
                                productVolume_s += total.ToString() + ",";
                            }
                            else
                            {
                                productVolume_s += 0 + ",";
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(productVolume_s))
                {
                    stockRoomIds = productVolume_s.TrimEnd(',').Split(',');
                }

                //程序调用，检查实际库存大于等于销售库存则可以出库
                if (!isOpenCall)
                {
                    // Only non-open calls run the real-stock check. An empty warehouse fails here,
                    // and a failing check result is returned as is.
                    if (!string.IsNullOrEmpty(stockRoomId))
                    {
                        result = new StockBll(dbkey).CheckFactQtySurpassOutput(customerModel.ManufacturersId, customerModel.ParentId, proList);
                    }
                    else
                    {
                        result.Message = "仓库不能为空";
                        result.Result = false;
                    }
                    if (!result.Result)
                    {
                        return result;
                    }
                }

                #region 进行库存出库操作
                // Filled by Output through its out parameter, and still 0 if Output throws.
                long outBillNoticeId = 0;

                // A customer whose ParentId differs from its ManufacturersId is passed to Output
                // as a child-customer order.
                bool isCustomerChildrenOrder = customerModel.ManufacturersId != customerModel.ParentId;

                //此方法需要操作员ID,为避免创建订单后 修改操作员ID，所以另外复制一个isCheckPower
                var isOpen = isOpenCall;
                // isOpen keeps the caller's original flag for the log wording below. isCountStock
                // forces isOpenCall to false for Output and for the stock-out bill.
                if (isCountStock) { isOpenCall = false; }


                try
                {
                    // Output moves the stock and returns the created notice id through
                    // outBillNoticeId. The order state is then rechecked whether or not Output
                    // reported success.
                    result = new LogisticsDataBll(dbkey).Output(long.Parse(orderId), productIdList, outputCounts, IsGifts,
                    isCustomerChildrenOrder, customerModel.ManufacturersId, customerModel.ParentId, stockRoomId, out outBillNoticeId, total, stockRoomIds, isOpenCall
                        , null, LogisticsNo, LogisticsCompanyName);

                    //出库完成,检查订单状态，判断是否订单出库是否完成
                    orderBll.CheckUpdateOrderState(long.Parse(orderId));
                }
                catch (Exception ex)
                {
                    // Any exception in Output or in the state check returns a fresh failure, so no
                    // stock-out bill, log entry or notice follows.
                    ExceptionHandler.HandleException(ex);
                    result = new ReturnData();
                    result.Result = false;
                    result.Message = "出库失败";
                    return result;
                }
                if (result.Result)
                {
                    // On success the notice id goes back to the caller in ReturnObj. A stock-out
                    // bill is then recorded for the single warehouse with the optional ERP number.
                    result.ReturnObj = outBillNoticeId;
                    new StockOutBll(dbkey).AddStockOutBill(stockRoomId, orderModel, customerModel.ManufacturersId, customerModel.ParentId, outBillNoticeId, productIdList, outputCounts,erpOutOrderNO,isOpenCall);
                }
                #endregion

                #region 封装操作日志
                if (result.Result)
                {
                    result.Message = "出库成功";
                    // The log text lists each product by code and name with its quantity. Products
                    // that no longer load are left out, and the prefix marks an in-app call only
                    // when both flags are false.
                    string desp = "";
                    //特殊处理的日志
                    for (var i = 0; i < productIdList.Length; i++)
                    {
                        var proModel = productBll.GetModel(long.Parse(productIdList[i]));
                        if (proModel != null)
                        {
                            if (!isOpenCall && !isOpen)
                            {
                                desp += "App操作商品出库:" + proModel.ProductCode + "[" + proModel.Name + "],出库数量:" + outputCounts[i] + ";";
                            }
                            else
                            {
                                desp += "外部接口操作商品出库:" + proModel.ProductCode + "[" + proModel.Name + "],出库数量:" + outputCounts[i] + ";";
                            }
                        }
                    }
                    // The current request's raw URL is stored with the log entry, so this step
                    // needs an HTTP request context.
                    var path = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                    new BillOperationLogBll(dbkey).AddBillOperationLog(orderModel.ManufacturersId, orderModel.CustomerId,
                   orderModel.Id, BillType.Order, BillOpType.OutputOrder, "CustomerOrderService", creater, path, desp);

                    //订单状态改变,则发送消息和短信提示客户
                    SMSBll sMSBll = new SMSBll(dbkey);
                    // After a successful stock-out, SMS goes to both the manufacturer side and the
                    // customer side. Platform and customer notices are added, and WeChat templates
                    // go to the customer (delivery) and to staff.
                    BillNoticeBll billNoticeBll = new BillNoticeBll(dbkey);
                    WXTemplateBll wxTempBll = new WXTemplateBll(dbkey);
                    LogisticsDataBll logisticsBll = new LogisticsDataBll(dbkey);
                    //向客户发短信提示操作
                    sMSBll.OrderSendSMS(customerModel.ManufacturersId, customerModel.ParentId, SMSType.SMSToCustomerOutPutOrderCheck.ToString(), orderModel);
                    //客户端的短信发送
                    sMSBll.OrderSendSMS_C(customerModel.ManufacturersId, customerModel.ParentId, SMSType.SMSToOneOutPutOrder.ToString(), orderModel);
                    //平台消息提示
                    string result_b = billNoticeBll.OrderAddNotice(customerModel.ManufacturersId, customerModel.ParentId, Transform.TransGuid(sysUserId), SMSType.SMSToCustomerOutPutOrderCheck.ToString(), orderModel);
                    //客户端消息提示
                    string result_c = billNoticeBll.OrderAddNotice_C(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, SMSType.SMSToOneOutPutOrder.ToString(), orderModel);
                    //客户微信消息模板提示--#发货通知#
                    wxTempBll.OrderSendTemplateMsg_Cu(customerModel.ManufacturersId, customerModel.ParentId, orderModel, WXTemplateMsgType.OrderDelivery, null);
                    wxTempBll.OrderSendTemplateMsg_Staff(customerModel.ManufacturersId, customerModel.ParentId, orderModel, WXTemplateMsgType.OrderOutputMsg, null);

                }
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }


        /// <summary>
        /// 出库
        /// </summary>
        /// <param name="dbkey">数据库连接串Key</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="outjson">出库明细数据</param>
        /// <param name="sysUserId">操作员Id</param>
        /// <param name="userType">操作员类型</param>
        /// <returns>JSON</returns>
        string ICustomerOrder.OutPut_Stock(string dbkey, string orderId, string outjson, string sysUserId, int userType)
        {
            // The single result is wrapped in a list, so the JSON is always an array. The created
            // logistics records are not passed back to this caller.
            List<ReturnData> results = new List<ReturnData>();
            try
            {
                IList<LogisticsData> logistList = new List<LogisticsData>();
                // In-app call: no sales name or ERP number, source App, and no forced inventory
                // recount.
                results.Add(OutPut_Stock_Erp(dbkey, orderId, outjson, sysUserId, userType, string.Empty, string.Empty, false, OrderSource.App, false, out logistList));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                results.Add(new ReturnData() { Result = false, Message = "出库失败" });
            }
            return JsonConvert.SerializeObject(results);
        }

        /// <summary>
        /// 出库 ERP接口
        /// </summary>
        public ReturnData OutPut_Stock_Erp(string dbkey, string orderId, string outjson, string sysUserId, int userType, string salesName, string erpOutOrderNO,
           bool isOpenCall, OrderSource enumStockSoure, bool isReducInventory, out IList<LogisticsData> logistList, string logisticsNo = "", string logisticsCompanyName = "", string remark = "")
        {
            // Passes every argument through unchanged to OutPut_Stock.
            return OutPut_Stock(dbkey, orderId, outjson, sysUserId, userType, salesName, erpOutOrderNO, isOpenCall, enumStockSoure, isReducInventory, out logistList, logisticsNo, logisticsCompanyName, remark);
        }


        /// <summary>
        /// 出库 新接口
        /// </summary>
        /// <param name="dbkey">数据库连接串Key</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="outjson">出库明细数据</param>
        /// <param name="sysUserId">操作员Id</param>
        /// <param name="userType">操作员类型</param>
        /// <param name="salesName">第三方调用时的操作人帐号</param>
        /// <param name="erpOutOrderNO">ERP出库单号</param>
        /// <param name="isOpenCall">是否为第三方调用</param>
        /// <param name="enumStockSoure">出库来源</param>
        /// <param name="isReducInventory">是否要及时计算相关库存</param>
        /// <param name="logistList">生成的物流单</param>
        /// <param name="logisticsNo">物流单号</param>
        /// <param name="logisticsCompanyName">物流公司</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        public ReturnData OutPut_Stock(string dbkey, string orderId, string outjson, string sysUserId, int userType,  string salesName, string erpOutOrderNO,
           bool isOpenCall, OrderSource enumStockSoure, bool isReducInventory, out IList<LogisticsData> logistList, string logisticsNo = "", string logisticsCompanyName = "", string remark = "")
        {
            // This preset success result is what the method returns when it runs to the end. Every
            // failure either returns a new ReturnData early or is set in the catch.
            ReturnData result = new ReturnData();
            result.Result = true;
            result.Message = "出库成功";
            string[] productIdList = null;
            string[] outputCounts = null;
            string[] IsGifts = null;
            string[] stockRoomIds = null;
            string productIds = string.Empty;
            string outputCount = string.Empty;
            string isGift = string.Empty;
            string stockRoomId_s = string.Empty;
            string productVolume_s = string.Empty;

            ReturnData checkResult = new ReturnData();
            OrderDataBll orderBll = new OrderDataBll(dbkey);
            BraveRel.BLL.OutputData outputBll = new BraveRel.BLL.OutputData(dbkey);

            // These lookups and the account lookup below sit outside the try, so a bad orderId or
            // sysUserId throws to the caller. The interface method OutPut_Stock catches it.
            var orderModel = orderBll.GetModel(long.Parse(orderId));
            var customerModel = orderModel == null ? null : new BraveRel.BLL.CustomerData(dbkey).GetModel(orderModel.CustomerId);

            // Assigned before any return, so the out list is non-null on every returned path,
            // failures included.
            logistList = new List<LogisticsData>();            
            string creater = string.Empty;
            // Open calls record the given salesName as creator and use the empty GUID as operator,
            // which also goes into the platform notice. In-app calls look up the operator's
            // account name instead.
            if (isOpenCall)
            {
                creater = salesName;
                sysUserId = Guid.Empty.ToString();
            }
            else
            {
                var accountBll = new AccountBll();
                creater = accountBll.GetAccountName(dbkey, Guid.Parse(sysUserId), userType);
            }

            try
            {
                //非openApi调用检查操作员权限
                if (!isOpenCall && !new Account().isCheckPower(dbkey, sysUserId, (int)OptHelper.Operation.OutputDoNow))
                {
                    checkResult.Result = false;
                    checkResult.Message = "没有该操作权限";
                    return checkResult;
                }
                if (orderModel == null || customerModel == null)
                {
                    return new ReturnData() { Result = false, Message = "不存该订单或客户数据" }; 
                }
                if (string.IsNullOrWhiteSpace(outjson))
                {
                    return new ReturnData() { Result = false, Message = "出库明细数据不存在,出库失败"}; 

                }
                if (orderModel.OrderState < (int)OrderState.Check)
                {
                     return new ReturnData() { Result = false, Message = "订单未审核不能出库"}; 
                }
                if (orderModel.OrderState == (long)OrderState.Discard)
                {
                    return new ReturnData() { Result = false,  Message = "订单已作废不能出库" };                    
                }


                List<BraveRel.Model.OutputData> list = new List<BraveRel.Model.OutputData>();
                try
                {
                    list = JsonConvert.DeserializeObject<List<BraveRel.Model.OutputData>>(outjson);
                    if (list != null && list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            var model = outputBll.GetModel(string.Format(" release=1 and Id='{0}' and orderId='{1}'", list[i].Id, long.Parse(orderId)));
                            isGift += model.IsGift.ToString() + ",";
                            productIds += model.ProductId + ",";
                            outputCount += list[i].OutputCount + ",";
                            // Unlike Out_Stock, each detail row carries its own warehouse, kept in
                            // a fourth parallel array.
                            stockRoomId_s += list[i].StockRoomId + ",";
                        }
                    }
                    else
                    {
                        return new ReturnData() { Result = false, Message ="出库数据转换失败" };                        
                    }
                }
                catch(Exception) 
                {                    
                    return new ReturnData() { Result = false, Message = "出库查询数据失败" };      
                }

                BraveRel.BLL.ProductData productBll = new BraveRel.BLL.ProductData(dbkey);
                BraveRel.Model.ProductPackingData packingModel = new BraveRel.Model.ProductPackingData();
                BraveRel.BLL.ProductPackingData packingBll = new BraveRel.BLL.ProductPackingData(dbkey);

                BraveRel.Model.ProductData productModel = null;
                if (!string.IsNullOrEmpty(productIds))
                {
                    productIdList = productIds.TrimEnd(',').Split(',');
                }
                if (!string.IsNullOrEmpty(outputCount))
                {
                    outputCounts = outputCount.TrimEnd(',').Split(',');
                }
                if (!string.IsNullOrEmpty(isGift))
                {
                    IsGifts = isGift.TrimEnd(',').Split(',');
                }
                if (!string.IsNullOrEmpty(stockRoomId_s))
                {
                    stockRoomIds = stockRoomId_s.TrimEnd(',').Split(',');

                }

                List<BraveRel.Model.ProductData> proList = null;
                if (!string.IsNullOrEmpty(productIds))
                {
                    string ids = productIds.Substring(0, productIds.Length - 1);
                    proList = productBll.GetModelList(string.Format(" ManufacturersId='{0}' and Id in ({1})", customerModel.ManufacturersId, ids));
                }

                decimal total = new decimal();
                List<Model.Product_logistics_mid> plmList = new List<Model.Product_logistics_mid>();
                for (var i = 0; i < productIdList.Length; i++)
                {
                    if (proList != null && proList.Count > 0)
                    {
                        decimal count = Transform.TransDecimal(outputCounts[i]);
                        productModel = proList.Where(a => a.Id == Transform.TransInt64(productIdList[i].ToString())).FirstOrDefault();
                        if (productModel != null)
                        {
                            proList.Where(a => a.Id == Transform.TransInt64(productIdList[i].ToString())).FirstOrDefault().StockQty = count;
                            // Each matched product takes its own row's quantity and warehouse. A
                            // warehouse value that is not a GUID throws and ends in the outer
                            // catch.
                            proList.Where(a => a.Id == Transform.TransInt64(productIdList[i].ToString())).FirstOrDefault().RoomId = Guid.Parse(stockRoomIds[i]);
                            packingModel = packingBll.GetModel(productModel.PackingId);

                            // _productVolume is the per-unit packing volume, stored on the mid
                            // record rounded to 4 places. total still grows by volume times
                            // quantity, and it stays 0 for a missing packing.
                            var _productVolume = new decimal();
                            if (packingModel != null)
                            {
                                _productVolume = (packingModel.Long * packingModel.Width * packingModel.Height);
                                total += _productVolume * count;
                                productVolume_s += total.ToString() + ",";
                            }
                            else
                            {
                                productVolume_s += 0 + ",";
                            }

                            // One mid record per matched product carries what Output needs:
                            // product, warehouse, quantity, gift flag and unit volume. Products
                            // missing from proList produce no record and are not stocked out by
                            // this call.
                            plmList.Add(new Model.Product_logistics_mid()
                            {
                                ProductId = Transform.TransInt64(productIdList[i]),
                                StockRoomId = Transform.TransGuid(stockRoomIds[i]),
                                OutputCount = Transform.TransDecimal(outputCounts[i]),
                                IsGift = Transform.TransBool(IsGifts[i]),
                                ProductVolume = Transform.Round(_productVolume, 4),
                            });
                        }
                    }
                }

                if (!string.IsNullOrEmpty(productVolume_s))
                {
                    stockRoomIds = productVolume_s.TrimEnd(',').Split(',');
                }

                //程序调用，检查实际库存大于等于销售库存则可以出库
                if (!isOpenCall)
                {
                    // Only non-open calls run the real-stock check. There is no empty-warehouse
                    // test here because warehouses come per row.
                    checkResult = new StockBll(dbkey).CheckFactQtySurpassOutput(customerModel.ManufacturersId, customerModel.ParentId, proList);
                    if (!checkResult.Result)
                    {
                        return new ReturnData() { Result = false, Message = checkResult.Message };  
                    }
                }

 
                #region 进行库存出库操作              

                bool isCustomerChildrenOrder = customerModel.ManufacturersId != customerModel.ParentId;
               
                //此方法需要操作员ID,为避免创建订单后 修改操作员ID，所以另外复制一个isCheckPower
                var isOpen = isOpenCall;
                // isOpen keeps the caller's flag for the log wording. isReducInventory forces
                // isOpenCall to false for Output and for the stock-out bills.
                if (isReducInventory) { isOpenCall = false; }

                IList<LogisticsData> logistListResult = new List<LogisticsData>();
                // Output builds logistics records from plmList and returns them through
                // logistListResult. A failure returns its message before the order state is
                // touched.
                checkResult = new LogisticsDataBll(dbkey).Output(customerModel.ManufacturersId, customerModel.ParentId, isCustomerChildrenOrder, orderModel.Id,
                                                                         plmList, out logistListResult, isOpenCall, logisticsNo, logisticsCompanyName, remark);

                if (!checkResult.Result)
                {
                    return new ReturnData() { Result = false, Message = checkResult.Message };
                }
                //更新订单状态
                orderBll.CheckUpdateOrderState(long.Parse(orderId));

                if (checkResult.Result)
                {
                    #region 出库完成，记录出库单
                    //出库单
                    StockOutBll stockOutBll = new StockOutBll(dbkey);
                    // Only records with a positive Id and at least one mid line are handed back to
                    // the caller, get a stock-out bill with the source and ERP number, and get a
                    // log entry. The log text covers every product of the request, so each
                    // qualifying record writes the same description.
                    foreach (var item in logistListResult)
                    {
                        if (item.Id > 0 && item.Product_logistics_midList != null && item.Product_logistics_midList.Count > 0)
                        {
                            logistList.Add(item);

                            stockOutBll.AddStockOutBill(orderModel, item, customerModel, enumStockSoure, erpOutOrderNO, isOpenCall);

                            //订单日志部分
                            BraveRel.Model.ProductData proModel = null;
                            string desp = "";
                            //特殊处理的日志
                            for (var i = 0; i < productIdList.Length; i++)
                            {
                                proModel = productBll.GetModel(long.Parse(productIdList[i]));
                                if (proModel != null)
                                {
                                    if (!isOpenCall && !isOpen)
                                    {
                                        desp += "App操作商品出库:" + proModel.ProductCode + "[" + proModel.Name + "],出库数量:" + outputCounts[i] + ";";
                                    }
                                    else
                                    {
                                        desp += "外部接口操作商品出库:" + proModel.ProductCode + "[" + proModel.Name + "],出库数量:" + outputCounts[i] + ";";
                                    }
                                }
                            }
                            // The raw URL of the current request is logged, so an HTTP request
                            // context is needed here.
                            var path = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                            new BillOperationLogBll(dbkey).AddBillOperationLog(orderModel.ManufacturersId, orderModel.CustomerId,
                           orderModel.Id, BillType.Order, BillOpType.OutputOrder, "CustomerOrderService", creater, path, desp);
                        }
                    }
                    #endregion
                }
                #endregion

                if (checkResult.Result)
                {
                    // The message is set on checkResult, but the method returns result, which
                    // already holds the success message.
                    checkResult.Message = "出库成功";
                    //订单状态改变,则发送消息和短信提示客户
                    SMSBll sMSBll = new SMSBll(dbkey);
                    // SMS goes to the manufacturer side and the customer side. Platform and
                    // customer notices are added, and WeChat templates go to the customer for
                    // delivery and to staff.
                    BillNoticeBll billNoticeBll = new BillNoticeBll(dbkey);
                    WXTemplateBll wxTempBll = new WXTemplateBll(dbkey);

                    //向客户发短信提示操作
                    sMSBll.OrderSendSMS(customerModel.ManufacturersId, customerModel.ParentId, SMSType.SMSToCustomerOutPutOrderCheck.ToString(), orderModel);
                    //客户端的短信发送
                    sMSBll.OrderSendSMS_C(customerModel.ManufacturersId, customerModel.ParentId, SMSType.SMSToOneOutPutOrder.ToString(), orderModel);

                    //平台消息提示
                    string result_b = billNoticeBll.OrderAddNotice(customerModel.ManufacturersId, customerModel.ParentId, Transform.TransGuid(sysUserId), SMSType.SMSToCustomerOutPutOrderCheck.ToString(), orderModel);
                    //客户端消息提示
                    string result_c = billNoticeBll.OrderAddNotice_C(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, SMSType.SMSToOneOutPutOrder.ToString(), orderModel);

                    //客户微信消息模板提示--#发货通知#
                    wxTempBll.OrderSendTemplateMsg_Cu(customerModel.ManufacturersId, customerModel.ParentId, orderModel, WXTemplateMsgType.OrderDelivery, null);
                    wxTempBll.OrderSendTemplateMsg_Staff(customerModel.ManufacturersId, customerModel.ParentId, orderModel, WXTemplateMsgType.OrderOutputMsg, null);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Exceptions inside the try mark the returned result as failed and append the
                // exception message.
                result.Result = false; result.Message = "出库失败，"+ex.Message;
            }
            return result;
        }


        #region

        #region 删除客户
        /// <summary>
        /// 删除客户
        /// </summary>
        /// <param name="dbkey">数据库连接串Key</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="sysUserId">操作员Id</param>
        /// <returns>JSON</returns>
        string ICustomerOrder.DeleteCustomer(string dbkey, string customerId, string sysUserId, bool directDel = false)
        {
            // Account info and the customer are loaded before any check and outside the try, so
            // ids that are not GUIDs throw to the caller.
            StaffDataBll staffBll = new StaffDataBll(dbkey);
            LoginData acData = new AccountBll().GetAccountInfo(Guid.Parse(sysUserId));
            CustomerDataBll customerBll = new CustomerDataBll(dbkey);
            BraveRel.Model.CustomerData customerModel = customerBll.GetModel(Guid.Parse(customerId));


            ReturnData result = new ReturnData();
            // Result starts false, so either rejection returns a failure with only a message set.
            // The first check is the DeleteCustomer operation permission, and the second is
            // CheckQuarazoStaff on this customer for the account's Id and Type.
            result.Result = false;

            //检查操作员权限
            if (!new Account().isCheckPower(dbkey, sysUserId, (int)OptHelper.Operation.DeleteCustomer))
            {
                result.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(result);
            }

            //检查业务员是否有操作指定客户的权限
            if (!staffBll.CheckQuarazoStaff(customerModel, acData.Id, acData.Type))
            {
                result.Message = "该用户没有操作指定客户的权限";
                return JsonConvert.SerializeObject(result);
            }
            try
            {
                // DeleteAll performs the deletion and supplies the returned result; directDel is
                // passed through.
                result = customerBll.DeleteAll(Guid.Parse(customerId), string.Empty, directDel);
                if (result.Result)
                {
                    // A successful deletion is recorded through the exception handler with the
                    // database key, a timestamp, the customer id and the operator's account.
                    ExceptionHandler.HandleException(dbkey + "_删除客户成功_" + DateTime.Now, customerModel.Id.ToString(), acData.Id, acData.Account);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the result held at that moment is serialized.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion



        #region 批量删除客户
        /// <summary>
        /// Deletes a comma-separated list of customers one at a time and returns the summary that
        /// BathAction builds from the per-entry outcomes.
        /// </summary>
        string ICustomerOrder.BathDelete(string cids, string mid, string sysUserId)
        {
            ReturnData result_b = new ReturnData();
            result_b.Result = false;


            // The database key is looked up from mid, and the DeleteCustomer permission is checked
            // once for the whole batch before any customer is touched.
            string dbKey = new AccountBll().GetDbName(Guid.Parse(mid));
            //检查操作员权限
            if (!new Account().isCheckPower(dbKey, sysUserId, (int)OptHelper.Operation.DeleteCustomer))
            {
                result_b.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(result_b);
            }

            CustomerDataBll customerBll = new CustomerDataBll(dbKey);
            LoginData acData = new AccountBll().GetAccountInfo(Guid.Parse(sysUserId));


            // resultList and repList grow in step, with one entry per non-blank id, so BathAction
            // can pair each outcome with its message.
            string[] cidsArray = cids.Split(',');
            ReturnData resultModel = new ReturnData();
            List<bool> resultList = new List<bool>();
            List<string> repList = new List<string>();

            StaffDataBll staffBll = new StaffDataBll(dbKey);
            for (int i = 0; i < cidsArray.Count(); i++)
            {
                // Blank entries are skipped without adding an entry, but i still counts them, so
                // messages are numbered by position in cids. For "a,,b", entry b is reported as
                // 第3条.
                if (cidsArray[i].Trim() != "")
                {

                    Guid customerId = Transform.TransGuid(cidsArray[i]);
                    BraveRel.Model.CustomerData customerModel = customerBll.GetModel(customerId);
                    // A customer that no longer loads counts as failed with an already-deleted
                    // message, and the loop continues.
                    if (customerModel == null)
                    {
                        resultList.Add(false);
                        repList.Add(string.Format("第{0}条删除失败，该客户已被删除", i + 1));
                        continue;
                    }

                    //检查业务员是否有操作指定客户的权限
                    if (!staffBll.CheckQuarazoStaff(customerModel, acData.Id, acData.Type))
                    {
                        // Without staff rights on this customer, the refusal is logged and the
                        // entry counts as failed; the loop moves on to the next id.
                        ExceptionHandler.HandleException("批量删除客户", customerModel.Id.ToString(), acData.Id, "该用户没有操作指定客户的权限");
                        resultList.Add(false);
                        repList.Add(string.Format("第{0}条删除" + customerModel.CustomerName + "失败", i + 1));
                        continue;
                    }
                    // Unlike DeleteCustomer, no directDel flag is passed here.
                    resultModel = customerBll.DeleteAll(customerId, string.Empty);
                    if (resultModel.Result)
                    {
                        ExceptionHandler.HandleException(dbKey + "_删除客户成功_" + DateTime.Now, customerModel.Id.ToString(), acData.Id, acData.Account);
                    }

                    // Each attempted deletion adds its own result and message, whether DeleteAll
                    // succeeded or not.
                    resultList.Add(resultModel.Result);
                    repList.Add(resultModel.Message);
                }
            }
            result_b = customerBll.BathAction(resultList, repList, "删除");
            return JsonConvert.SerializeObject(result_b);
        }


        #endregion
        #endregion
    }
}
