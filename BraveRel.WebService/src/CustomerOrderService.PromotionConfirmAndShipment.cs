/*
 * Handles the order side of a web service. It re-runs promotion pricing on an existing order and
 * saves it, lists logistics companies, edits a shipment's logistics details, marks a logistics
 * bill as shipped, and cancels an outbound shipment while putting stock back. The promotion retry,
 * shipping and cancel paths check a numbered permission through Account.isCheckPower, although the
 * shipping and cancel cores skip it when isOpenCall is true. Models are loaded through BLL classes
 * chosen by dbkey, and results go back as a ReturnData object serialized with Json.NET. Successful
 * saves, shipments and non-open cancels write a bill operation log that includes
 * HttpContext.Current's raw URL, so these paths need a live request. Chance_OutStock calls
 * SetStockOutState only after ReturnOutput succeeds; SetStockOutState adds the merged stock-out
 * quantities back and sets the stock-out bill status.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// 订单确认再次计算促销、保存（赠品 异业赠品）
        /// </summary>
        /// <param name="orderStr">订单信息</param>
        /// <param name="giftDataJson">赠品信息</param>
        /// <param name="OrderId">订单Id</param>
        /// <param name="isApck">是否强制提交(1:提交 0：不提交)</param>
        /// <param name="isOldGift">使用以前的赠品(自动促销赠品)</param>
        /// <param name="specialPrice">特殊价格</param>
        /// <param name="specialCause">特殊原因</param>
        /// <param name="sysUserId">操作系统用户Id</param>
        /// <param name="userType">账户类型（平台账户 厂商账户  客户账户）</param>
        /// <returns></returns>
        public string RetryPromotionOrderConfim(string dbkey, string orderStr, string giftDataJson, string OrderId, bool isApck, bool isOldGift, string specialPrice, string specialCause, string sysUserId, int userType, string updateJsonData)
        {
            // Result stays false unless a save step sets it, so any early return or caught
            // exception sends back this failure message.
            ReturnData rd = new ReturnData() { Message = "保存订单失败" };
            string creater = string.Empty;
            try
            { 
                // Guid.Parse throws on a malformed sysUserId, and the outer catch then returns the
                // default failure; an unknown staff id just leaves the name empty.
                Model.StaffData bd= new BraveRel.BLL.StaffData(dbkey).GetModel(Guid.Parse(sysUserId));
                if (bd != null)
                {
                    creater = bd.Name;
                }
                else
                {
                    creater = string.Empty;
                }

                // The permission is checked before the order is touched, so a denied caller
                // changes nothing.
                if (!new Account().isCheckPower(dbkey, sysUserId, 10112))
                {
                    rd.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(rd);
                }
                // OrderId must be numeric text, otherwise long.Parse throws into the outer catch.
                Model.OrderData dt_OrderData = new BLL.OrderData(dbkey).GetModel(long.Parse(OrderId));
                Model.CustomerData customer = new BLL.CustomerData(dbkey).GetModel(dt_OrderData.CustomerId);
                //特殊价格
                if (!string.IsNullOrEmpty(specialPrice) && Transform.TransDecimal(specialPrice) > 0)
                {
                    // The special price replaces NewSumPrice only when it converts to a value
                    // above zero; for example, "0" or an empty string leaves the order total as it
                    // was.
                    dt_OrderData.NewSumPrice = Transform.TransDecimal(specialPrice);
                    dt_OrderData.SpecialCause = specialCause;
                }
                // This account text identifies the operator in the order records and in the
                // operation log written after a successful save.
                string systemRetryLoginAccount = new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType);
                List<Model.OrderRecord> orderRecordList = new List<Model.OrderRecord>();
                
                List<Model.Order_product_mid> mid_list = null;
                // Only non-gift lines are loaded here; these are the rows that get re-priced,
                // flagged and passed to the resubmit.
                List<Model.Order_product_mid> order_mid_detailList = new BLL.Order_product_mid(dbkey).GetModelList(string.Format(" OrderId='{0}' and IsGift=0", dt_OrderData.Id));
                List<Model.OutputData> outputlist = new List<Model.OutputData>();
              
                // By default the output rows are also limited to non-gift ones; the old-gift
                // branch below reloads them without that filter.
                outputlist = new BLL.OutputData(dbkey).GetModelList(string.Format(" OrderId = '{0}' and IsGift = 0", dt_OrderData.Id));
                // The smallest OrderIndex among the non-gift lines is passed to
                // OrderDataConfimSubmit as its isNoStockOut argument.
                int isNoStockOut = order_mid_detailList.ToList().OrderBy(a => a.OrderIndex).ToList().FirstOrDefault().OrderIndex;
                List<Model.GiftData> gift_list = new List<Model.GiftData>();
                try
                {
                    // Gifts come from one of two sources: if isOldGift is false they come from the
                    // client JSON (an empty list when none is sent); if it is true, the order's
                    // stored gift lines (IsGift=1) are turned into GiftData entries holding the
                    // product id and the ordered count.
                    if (!isOldGift)
                    {
                        if (!string.IsNullOrEmpty(giftDataJson))
                        {
                            gift_list = JsonConvert.DeserializeObject<List<Model.GiftData>>(giftDataJson);
                        }
                    }
                    else
                    {
                        //使用原来的赠品
                        mid_list = new BLL.Order_product_mid(dbkey).GetModelList(string.Format(" OrderId='{0}' and IsGift=1", dt_OrderData.Id));
                        for (int i = 0; i < mid_list.Count; i++)
                        {
                            Model.GiftData pgift = new Model.GiftData()
                            {
                                Id = mid_list[i].ProductId.ToString(),
                                Count = mid_list[i].OrderCount.ToString()
                            };
                            gift_list.Add(pgift);
                        }
                        // When the old gifts are reused, the output list is reloaded for the whole
                        // order, so it includes gift outputs as well.
                        outputlist = new BLL.OutputData(dbkey).GetModelList(string.Format(" OrderId = '{0}' ", dt_OrderData.Id));
                    }
                }
                catch (Exception)
                {
                    // A parse or lookup failure does not abort the save; gift_list becomes null
                    // and is passed to OrderDataConfimSubmit as null.
                    gift_list = null;
                }
                Model.Order_product_mid updated_order_mid_detail = null;
                List<Model.Order_product_mid> updated_order_product_mid_list = new List<Model.Order_product_mid>();
                var salesprsellbll=new SalesPresellBll(dbkey);
                try
                {
                    if (!string.IsNullOrEmpty(updateJsonData))
                    {
                        // Every occurrence of the text "undefined" is removed before parsing; for
                        // example, a field sent as "undefined" becomes an empty value.
                        updateJsonData = updateJsonData.Replace("undefined", "");
                        updated_order_product_mid_list = JsonConvert.DeserializeObject<List<Model.Order_product_mid>>(updateJsonData);
                    }

                    // For each stored non-gift line, this loop sets IsUpdatePrice, sets Release to
                    // true and, for presell lines, copies IsAcross. Only these flags are changed,
                    // and a client line's Price is never copied onto the stored line.
                    for (int i = 0; i < order_mid_detailList.Count; i++)
                    {
                         // A client line matches a stored line by Id; if several share an Id, the
                         // one with the highest OrderIndex wins. When a match says its price was
                         // changed, the flag is set only if the client price differs from the
                         // stored OldPrice at four decimals with away-from-zero rounding: 10.00005
                         // rounds to 10.0001 and equals an OldPrice of 10.0001, so the flag is
                         // cleared. Without a match, the flag is set only when UpdatePrice is
                         // above zero, and then it is recomputed from the stored Price against
                         // OldPrice.
                         updated_order_mid_detail =updated_order_product_mid_list!=null&& updated_order_product_mid_list.Count>0
                            ? updated_order_product_mid_list.Where(d => d.Id == order_mid_detailList[i].Id && !(order_mid_detailList[i]).IsGift).OrderByDescending(a => a.OrderIndex).ToList().FirstOrDefault()
                            : null;
                        //如果前台传进来的订单详情对象不为空
                        if (updated_order_mid_detail != null)
                        {
                            //如果前台传进来的表示修改了价格
                            if (updated_order_mid_detail.IsUpdatePrice)
                            {
                                //如果数据库中的订单详情的价格等于原价，则设置IsUpdatePrice 为false，这样在生成退换货之类的单据订单才会使用回原价
                                if (Math.Round(updated_order_mid_detail.Price, 4, MidpointRounding.AwayFromZero) == Math.Round((order_mid_detailList[i]).OldPrice, 4, MidpointRounding.AwayFromZero))
                                {
                                    (order_mid_detailList[i]).IsUpdatePrice = false;
                                }
                                else
                                {
                                    //设置IsUpdatePrice 为ture，表示修改了价格，这样在生成退换货之类的单据订单才不会回使用回原价
                                    (order_mid_detailList[i]).IsUpdatePrice = true;
                                }
                            }
                            else
                            {
                                //如果订单详情里面的修改后的价格>0(空也相当于是小于等于0) 并且 订单详情的价格不等于原价，则表示修改了价格,设置IsUpdatePrice 为ture，表示修改了价格
                                //否则表示没有修改价格设置IsUpdatePrice 为false，这样在生成退换货之类的单据订单才会使用回原价
                                (order_mid_detailList[i]).IsUpdatePrice = ((order_mid_detailList[i]).UpdatePrice > 0 && Math.Round((order_mid_detailList[i]).Price, 4, MidpointRounding.AwayFromZero) != Math.Round((order_mid_detailList[i]).OldPrice, 4, MidpointRounding.AwayFromZero)) ? true : false;
                            }
                        }
                        else
                        {
                            //如果订单详情里面的修改后的价格>0(空也相当于是小于等于0) 并且 订单详情的价格不等于原价，则表示修改了价格,设置IsUpdatePrice 为ture，表示修改了价格
                            //否则表示没有修改价格设置IsUpdatePrice 为false，这样在生成退换货之类的单据订单才会使用回原价
                            if ((order_mid_detailList[i]).UpdatePrice > 0)
                            {
                                (order_mid_detailList[i]).IsUpdatePrice = Math.Round((order_mid_detailList[i]).Price, 4, MidpointRounding.AwayFromZero) != Math.Round((order_mid_detailList[i]).OldPrice, 4, MidpointRounding.AwayFromZero);
                            }
                        }
                        (order_mid_detailList[i]).Release = true;

                        // Presell lines take IsAcross from their presell record, or false when
                        // that record is not found.
                        if ((order_mid_detailList[i]).SalesPresellId > 0)
                        {
                            var presell = salesprsellbll.GetModel((order_mid_detailList[i]).SalesPresellId);
                            (order_mid_detailList[i]).IsAcross = presell != null ? presell.IsAcross : false;                      
                        }
                    }
                }
                catch (Exception)
                {
                    // An exception here nulls the client list but keeps the flags already set on
                    // earlier lines, and the save still goes ahead.
                    updated_order_product_mid_list = null;
                }

                // The promotion resubmit and save run only when at least one non-gift line exists.
                if (dt_OrderData != null && order_mid_detailList.Count > 0)
                {
                    //赠送积分抵现金置为0
                    dt_OrderData.PrivilegePrice = 0;
                    // From here mid_list points to the same list object as order_mid_detailList,
                    // so the record loop below searches the very lines that were passed to
                    // OrderDataConfimSubmit.
                    mid_list = order_mid_detailList;
                    string couponIdStr = string.Empty;
                    // A coupon record linked to this customer and order supplies the coupon id
                    // string for the resubmit; without one, an empty string is passed.
                    var couponInfo = new CouponRecordBll(dbkey).GetModel(string.Format(" CustomerId='{0}' and OrderId={1}", dt_OrderData.CustomerId, dt_OrderData.Id));
                    if (couponInfo != null)
                    {
                        couponIdStr = couponInfo.CouponIdStr;
                    }

                    // The login context for the resubmit is built from the customer record with
                    // Type 2, not from the operator.
                    LoginData loginInfo = new LoginData();
                    loginInfo.ParentId = customer.ParentId;
                    loginInfo.ManufacturersId = customer.ManufacturersId;
                    loginInfo.Type = 2;
                    loginInfo.Id = customer.Id;
                    string log_message = "APP修改订单，重新计算促销后保存订单";
                    string message_return = "保存成功";
                    // The order returned by OrderDataConfimSubmit replaces dt_OrderData, and every
                    // later step (release check, coupon check, saves and logs) reads that returned
                    // order.
                    dt_OrderData = new OrderDataBll(dbkey).OrderDataConfimSubmit(dt_OrderData, order_mid_detailList, outputlist, loginInfo, gift_list, isNoStockOut, false, couponIdStr, true, 1);

                    // If the returned order still holds a CouponId but IsCoupon is false, the
                    // coupon-returned note is added to both the log text and the reply message.
                    if (dt_OrderData.CouponId > 0 && !dt_OrderData.IsCoupon)
                    {
                        log_message += " 优惠券已返到券包. ";
                        message_return = "保存成功，优惠券已返到券包";
                    }


                    // This loop builds the price-change log text and, through GetRecordList, the
                    // list of order records to write after a successful save.
                    BLL.ProductData prodl = new BLL.ProductData(dbkey);
                    Model.ProductData prodmodel = null;
                    Model.Order_product_mid oc = null;
                    for (int i = 0; i < order_mid_detailList.Count; i++)
                    {
                        prodmodel = prodl.GetModel(order_mid_detailList[i].ProductId);
                        // Math.Round on a decimal with a digit count rounds half to even: 2.00005
                        // becomes 2.0000 and 1.23455 becomes 1.2346. Only the rounded value is
                        // used in the comparison and the record.
                        decimal n_price = Math.Round(order_mid_detailList[i].Price, 4);
                        (order_mid_detailList[i]).Price = order_mid_detailList[i].Price;
                        // oc is the first line in the same list with this ProductId.
                        oc = mid_list.Where(a => a.ProductId == order_mid_detailList[i].ProductId).FirstOrDefault();
                        // The log line is added only when the rounded price differs from oc.Price;
                        // for example, a Price of 3.12345 rounds to 3.1234 (half to even) and is
                        // logged as changed.
                        if (n_price != oc.Price)
                        {
                            log_message += string.Format("APP修改订单,重新计算促销商品：{0}[{1}]，修改前价格：{2}；修改后价格：{3}", prodmodel.ProductCode, prodmodel.Name, Math.Round(oc.Price, 4), Math.Round(n_price, 4));
                        }

                        // GetRecordList returns the growing list: each line adds a record built
                        // with type 2, the same count passed twice, oc.Price as the old price and
                        // the rounded price as the new one.
                        orderRecordList = GetRecordList(orderRecordList, dt_OrderData, 2, order_mid_detailList[i].OrderCount,order_mid_detailList[i].OrderCount, oc.Price, n_price, isApck, systemRetryLoginAccount, prodmodel.Id);
                    }


                    //提交订单
                    if (dt_OrderData.Release)
                    {
                        // Only a released order is saved. isApck true routes to UpdateOrderCheck,
                        // which also returns the actual pay amount through an out parameter, and
                        // false routes to UpdateOrderAll. If the order is not released, Result
                        // stays false and the failure message is returned.
                        if (isApck)
                        {
                            string isUpdateStock = string.Empty;
                            decimal actualPayMonry = 0.0m;

                            rd.Result = new OrderDataBll(dbkey).UpdateOrderCheck(customer.ManufacturersId, dt_OrderData, order_mid_detailList, outputlist, null, out actualPayMonry, Guid.Parse(sysUserId), systemRetryLoginAccount, false, 4);
                            // isUpdateStock is never assigned after its declaration, so this
                            // append leaves the message unchanged.
                            message_return += isUpdateStock;
                        }
                        else
                        {
                            ReturnData subrd = new OrderDataBll(dbkey).UpdateOrderAll(dt_OrderData, order_mid_detailList, outputlist, true, null);
                            rd.Result = subrd.Result;
                        }
                    }

                    // The follow-up steps run only after a successful save: setting the reply
                    // message, CheckOrderState, order records and the operation log.
                    if (rd.Result)
                    {
                        rd.Message = message_return;

                        //确认订单修改金额，判断是否满足满减条件
                        CheckOrderState(dbkey, dt_OrderData.Id);

                        bool isToAddOrderRecords = true;//APP修改订单记录的问题改动原则：为了尽量减少对现在的逻辑改动，并且尽可能避免引入新的问题风险，提前中断添加记录的流程，而不用考虑对库存积分等的影响。
                        //App记录生成
                        try
                        {
                            // Order records are written only for non-forced saves (isApck false).
                            // They are added one by one, and the empty catch means a failure
                            // silently stops the remaining adds without changing the result.
                            if (isToAddOrderRecords && !isApck && orderRecordList != null && orderRecordList.Count > 0)
                            {
                                BLL.OrderRecord orbll = new BLL.OrderRecord(dbkey);
                                for (int i = 0; i < orderRecordList.Count; i++)
                                {
                                    orbll.Add(orderRecordList[i]);
                                }
                            }
                        }
                        catch { }
                        // The log uses the current request's raw URL. If HttpContext.Current is
                        // null, the exception lands in the outer catch after the save has already
                        // succeeded, and rd still carries Result true.
                        if (!string.IsNullOrEmpty(log_message) && isToAddOrderRecords)
                        {
                            string url = HttpContext.Current.Request.RawUrl.ToString();

                            new BillOperationLogBll(dbkey).AddBillOperationLog(dt_OrderData.ManufacturersId, dt_OrderData.CustomerId, dt_OrderData.Id, BillType.Order, BillOpType.AppUpdateOrderRePromotion, "CustomerOrderService", systemRetryLoginAccount, url, log_message);
                        }
                    }
                }
            }


            catch (Exception ex)
            {

                // The exception is passed to the shared handler; rd is then serialized in whatever
                // state it reached.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(rd);

        }

        /// <summary>
        /// 获取物流公司
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetLogisticsCompany(string dbkey, string ManufacturersId)
        {
            // A dbkey holding the literal text "undefined" is treated as missing, and the method
            // returns an empty string.
            if (!string.IsNullOrEmpty(dbkey) && dbkey != "undefined")
            {
                var list = new List<Model.LogisticsCompanyData>();
                // Single quotes in ManufacturersId are doubled before it is put into the filter,
                // and only companies with Release=1 are listed.
                list = new BLL.LogisticsCompanyData(dbkey).GetModelList(string.Format(" ManufacturersId='{0}' and Release=1 ", (ManufacturersId ?? string.Empty).Replace("'", "''")));
                if (list != null && list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The first character of each trimmed name is passed through
                        // ChineseToPinYin.CharToPy, and the result is stored in Letter, which
                        // becomes the ascending sort key for the list.
                        string firstLetter = list[i].Name.Trim().Substring(0, 1);
                        list[i].Letter = new ChineseToPinYin().CharToPy(firstLetter);
                    }
                    list = list.OrderBy(a => a.Letter).ToList();
                    return JsonConvert.SerializeObject(list);
                }
            }
            // When there are no companies the reply is an empty string, not an empty JSON array.
            return string.Empty;
        }

        /// <summary>
        /// 保存物流信息
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="logisticsId"></param>
        /// <param name="shipmentsTime"></param>
        /// <param name="comPanyId"></param>
        /// <param name="remark"></param>
        /// <param name="logisticsNo"></param>
        /// <returns></returns>
        string ICustomerOrder.SaveShipmenLogisticCompanyData(string dbkey, string logisticsId, string shipmentsTime, string comPanyId, string remark, string logisticsNo)
        {
            // Result defaults to false; on failure, Message carries the exception text instead of
            // a fixed message.
            ReturnData rt = new ReturnData();
            try
            {
                // logisticsId and comPanyId must be numeric text, otherwise long.Parse throws and
                // the caught exception's message is returned.
                Model.LogisticsData dtt = new LogisticsDataBll(dbkey).GetModel(long.Parse(logisticsId));
                dtt.ShipmentsTime = Transform.TransDateTime(shipmentsTime);
                dtt.LogisticsNo = logisticsNo;
                dtt.Remark = remark;
                dtt.LogisticsCompany = long.Parse(comPanyId);
                // The reply's result is whatever the update returns; the record is written back
                // with all four edited fields.
                rt.Result = new LogisticsDataBll(dbkey).Update(dtt);
            }
            catch (Exception ex)
            {
                rt.Message = ex.Message;
            }
            return JsonConvert.SerializeObject(rt);
        }

        /// <summary>
        /// And发货
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="logisticsId"></param>
        /// <param name="orderId"></param>
        /// <param name="sysUserId"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        string ICustomerOrder.ShipmentsStock(string dbkey, string logisticsId, string orderId, string sysUserId, int userType)
        {
            var rd = new ReturnData() { Message = "发货失败" };
            try
            {
                //订单创建人标识
                string creater = new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType);
                // The call passes isOpenCall as false, so Shipments_Stock checks permission 10108.
                // Its ReturnData replaces the default, and an invalid sysUserId fails earlier in
                // Guid.Parse.
                rd = Shipments_Stock(dbkey, logisticsId, orderId, sysUserId, false, creater);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(rd);
        }

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="logisticsId"></param>
        /// <param name="orderId"></param>
        /// <param name="sysUserId"></param>
        /// <returns></returns>
        public ReturnData Shipments_Stock(string dbkey, string logisticsId, string orderId, string sysUserId, bool isOpenCall, string creater)
        {
            // The logistics record gets State 3 and the current time in memory before the
            // permission check; it is stored only through bll.Update below.
            var ld = new LogisticsDataBll(dbkey).GetModel(long.Parse(logisticsId));
            ld.State = 3;
            ld.ShipmentsTime = DateTime.Now;
            ReturnData rd = new ReturnData();
            rd.Message = "发货失败";
            rd.Result = false;
            LogisticsDataBll bll = new LogisticsDataBll(dbkey);
            // The two branches differ only in the permission check. In each, Result comes from
            // CheckUpdateOrderState, so a stored shipment whose order-state refresh fails still
            // reports false and skips the logging and notifications.
            if (!isOpenCall)
            {
                if (new Account().isCheckPower(dbkey, sysUserId, 10108))
                {
                    if (bll.Update(ld))
                    {
                        rd.ReturnObj = ld.Id;
                        rd.Result = new OrderDataBll(dbkey).CheckUpdateOrderState(long.Parse(orderId));
                    }
                }
                else
                {
                    rd.Message = "没有该操作权限";
                }
            }
            else
            {
                if (bll.Update(ld))
                {
                    rd.ReturnObj = ld.Id;
                    rd.Result = new OrderDataBll(dbkey).CheckUpdateOrderState(long.Parse(orderId));
                }
            }
            // The post-shipment steps run only when Result is true. An exception in them is
            // handled and rd is returned unchanged, because the shipment is already stored.
            try
            {
                if (rd.Result)
                {
                    var fc_OrderData = new BLL.OrderData(dbkey).GetModel(Transform.TransInt64(orderId));
                    var dt_CU = new BLL.CustomerData(dbkey).GetModel(fc_OrderData.CustomerId);
                    #region 赋值快递凭证图片
                    try
                    {
                        var bll_temp = new BLL.AttachmentDataTemp(dbkey);
                        // Temporary attachments of category 104 for this logistics id are read;
                        // the one with the highest OrderIndex becomes the shipment voucher image,
                        // and then all matching temporary rows are deleted.
                        string where = string.Format(" Category='{0}' and ItemId='{1}'", 104, ld.Id);
                        var list = bll_temp.GetModelList(where);
                        if (list != null && list.Count > 0)
                        {
                            var temp = list.OrderByDescending(x => x.OrderIndex).FirstOrDefault();
                            if (temp != null)
                            {
                                string file = temp.SaveName;
                                bll.Update(string.Format(" ShipmentVoucherImg = '{0}'", file), string.Format(" Id = '{0}'", ld.Id));
                            }
                            bll_temp.DeleteByWhere(where);
                        }

                    }
                    catch(Exception ex)
                    {
                        // A voucher failure is handled on its own, so the log and the
                        // notifications still run.
                        ExceptionHandler.HandleException(ex);
                    }

                    #endregion

                    string message = string.Format("物流单号:{0}，", ld.LogisticsNo);

                    // The product lines on this logistics bill drive both the product query and
                    // the log text.
                    List<Model.Product_logistics_mid> logisticsList = new BLL.Product_logistics_mid(dbkey).GetModelList(string.Format("LogisticsId={0}", ld.Id));
                    Model.ProductData productInfo = null;
                    List<Model.ProductData> productlist = null;
                    BLL.ProductData prodl = new BLL.ProductData(dbkey);
                    string productIdstr = string.Empty;
                    for (int j = 0; j < logisticsList.Count; j++)
                    {
                        // Ids are joined with a trailing comma that is cut off next; for example,
                        // products 5 and 7 give "5,7", which is fetched in one IN query.
                        productIdstr += logisticsList[j].ProductId.ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(productIdstr))
                    {
                        productIdstr = productIdstr.Substring(0, productIdstr.Length - 1);
                        productlist = prodl.GetModelList(string.Format(" Id in ({0})", productIdstr));
                    }

                    for (int i = 0; i < logisticsList.Count; i++)
                    {
                        // Products missing from the fetched list are left out of the log message.
                        productInfo = productlist != null && productlist.Count > 0 ? productlist.Where(a => a.Id == logisticsList[i].ProductId).FirstOrDefault() : null;
                        if (productInfo != null)
                        {
                            if (!isOpenCall)
                            {
                                // The log wording names either the app or an external call,
                                // according to isOpenCall.
                                message += string.Format("App操作发货商品：{0}[{1}]，数量：{2}；", productInfo.ProductCode, productInfo.Name, Math.Round(logisticsList[i].OutputCount, 2));

                            }
                            else
                            {
                                message += string.Format("外部接口调用操作发货商品：{0}[{1}]，数量：{2}；", productInfo.ProductCode, productInfo.Name, Math.Round(logisticsList[i].OutputCount, 2));
                            }
                        }
                    }

                    // HttpContext.Current must be available; otherwise this throws into the catch
                    // after the shipment is already stored.
                    string url = HttpContext.Current.Request.RawUrl.ToString();
                    new BillOperationLogBll(dbkey).AddBillOperationLog(fc_OrderData.ManufacturersId, fc_OrderData.CustomerId, fc_OrderData.Id, BillType.Logistics, BillOpType.Outgoing, "CustomerOrderService", creater, url, message);


                    //创建消息
                    if (dt_CU != null)
                    {
                        // Notifications are sent only when the customer record exists. They go out
                        // as SMS under two template keys, bill notices under the same keys, and
                        // WeChat template messages of types DDFH to the customer and FHTX to
                        // staff.
                        SMSBll smsbll = new SMSBll(dbkey);
                        BillNoticeBll noticebll = new BillNoticeBll(dbkey);
                        WXTemplateBll wxTemplateBll = new WXTemplateBll(dbkey);
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        // The logistics company id (as text) and the tracking number are the
                        // template fields that every notification call receives.
                        dic.Add("LogisticsCompany", ld.LogisticsCompany.ToString());
                        dic.Add("LogisticsNo", ld.LogisticsNo);
                        //发货-零售-C手机-下订单人
                        smsbll.OrderSendSMS(dt_CU.ManufacturersId, dt_CU.ParentId, "SMSToCustomerAfterShipments", fc_OrderData, dic);
                        smsbll.OrderSendSMS_C(dt_CU.ManufacturersId, dt_CU.ParentId, "SMSToOneShipmentsOrder", fc_OrderData, dic);

                        noticebll.OrderAddNotice(dt_CU.ManufacturersId, dt_CU.ParentId, Transform.TransGuid(sysUserId), "SMSToCustomerAfterShipments", fc_OrderData, dic);
                        noticebll.OrderAddNotice_C(dt_CU.ManufacturersId, dt_CU.ParentId, dt_CU.Id, "SMSToOneShipmentsOrder", fc_OrderData, dic);

                        //发送发货提醒给下单人
                        wxTemplateBll.OrderSendTemplateMsg_Cu(dt_CU.ManufacturersId, dt_CU.ParentId, fc_OrderData, WXTemplateMsgType.DDFH, null);
                        //创建发货微信模版消息(零售微客的人消息&烟草经销商提示消息给处理人)
                        wxTemplateBll.OrderSendTemplateMsg_Staff(dt_CU.ManufacturersId, dt_CU.ParentId, fc_OrderData, WXTemplateMsgType.FHTX, null);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Returning rd here gives the same result as the normal path; the exception only
                // skips the remaining notifications.
                return rd;
            }
            return rd;
        }

        /// <summary>
        /// and取消物流单出库
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="logisticsId"></param>
        /// <param name="orderId"></param>
        /// <param name="sysUserId"></param>
        /// <returns></returns>
        string ICustomerOrder.ChanceOutStock(string dbkey, string logisticsId, string orderId, string sysUserId, int userType)
        {
            var rd = new ReturnData() { Message = "取消出库失败" };
            try
            {
                // The operator account is looked up once; an unknown user gives an empty account
                // name. The call passes isOpenCall false and isReCountStock true.
                LoginData loginInfo = new AccountBll().GetAccountInfo(Transform.TransGuid(sysUserId));
                rd = Chance_OutStock(dbkey, logisticsId, orderId, sysUserId, false, true, loginInfo != null ? loginInfo.Account : string.Empty);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(rd);
        }

        /// <summary>
        /// 取消出库
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="logisticsId"></param>
        /// <param name="orderId"></param>
        /// <param name="sysUserId"></param>
        /// <param name="isOpenCall"></param>
        /// <param name="isReCountStock">是否需要重新计算库存</param>
        /// <returns></returns>
        public ReturnData Chance_OutStock(string dbkey, string logisticsId, string orderId, string sysUserId, bool isOpenCall, bool isReCountStock, string creater)
        {
            var rd = new ReturnData() { Message = "取消出库失败" };
            try
            {
                // A missing order, database key or logistics id returns the default failure before
                // anything is read or changed.
                if (string.IsNullOrEmpty(orderId) || string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(logisticsId))
                {
                    return rd;
                }
                // The product lines are read before the cancel so the log can list them
                // afterwards.
                var logisticsList = new BLL.Product_logistics_mid(dbkey).GetModelList(string.Format("LogisticsId={0}", Transform.TransInt64(logisticsId)));
                var ord = new BLL.OrderData(dbkey).GetModel(long.Parse(orderId));
                if (ord == null)
                {
                    return rd;
                }
                var userinfo = new BLL.CustomerData(dbkey).GetModel(ord.CustomerId);
                // isfirstMerchants is true when the customer's ParentId differs from its
                // ManufacturersId.
                var isfirstMerchants = userinfo.ManufacturersId != userinfo.ParentId;
                Guid createrid = Transform.TransGuid(sysUserId);
                // loginInfo.Account is read in both ReturnOutput calls, so the account record is
                // needed on those paths.
                LoginData loginInfo = new AccountBll().GetAccountInfo(createrid);
                if (!isOpenCall)
                {
                    if (new Account().isCheckPower(dbkey, sysUserId, 10107))
                    {
                        // ReturnOutput reverses the outbound shipment. Only when it succeeds are
                        // the order state refreshed and SetStockOutState run; the customer's
                        // ParentId is passed in two argument positions.
                        rd = new LogisticsDataBll(dbkey).ReturnOutput(userinfo.ManufacturersId, userinfo.ParentId, createrid, loginInfo.Account, long.Parse(logisticsId), ord.Id, isfirstMerchants, userinfo.ParentId, false);

                        if (rd.Result)
                        {
                            new OrderDataBll(dbkey).CheckUpdateOrderState(long.Parse(orderId));
                            SetStockOutState(dbkey, long.Parse(logisticsId));
                        }
                    }
                    else
                    {
                        rd.Message = "没有该操作权限";
                    }
                }
                else
                {
                    // For open calls, isReCountStock false reports success without calling
                    // ReturnOutput or SetStockOutState, so no stock, state or bill changes are
                    // made.
                    if (isReCountStock)
                    {
                        rd = new LogisticsDataBll(dbkey).ReturnOutput(userinfo.ManufacturersId, userinfo.ParentId, createrid, loginInfo.Account, long.Parse(logisticsId), ord.Id, isfirstMerchants, userinfo.ParentId, false);

                        if (rd.Result)
                        {
                            new OrderDataBll(dbkey).CheckUpdateOrderState(long.Parse(orderId));
                            SetStockOutState(dbkey, long.Parse(logisticsId));
                        }
                    }
                    else
                    {
                        rd.Result = true;
                    }

                }
                // The operation log and the staff message are produced only for non-open calls; a
                // successful open call returns with no log.
                if (rd.Result)
                {
                    string message = "";
                    var prodl = new BLL.ProductData(dbkey);
                    Model.ProductData productInfo = null;
                    if (!isOpenCall)
                    {
                        // Each logistics line needs its own product lookup, and lines whose
                        // product is not found are left out of the message.
                        for (int i = 0; i < logisticsList.Count; i++)
                        {
                            productInfo = prodl.GetModel(logisticsList[i].ProductId);
                            if (productInfo != null)
                            {
                                message += string.Format("App操作取消商品出库：{0}[{1}]，数量：{2};", productInfo.ProductCode, productInfo.Name, Math.Round(logisticsList[i].OutputCount, 2));
                            }

                        }

                        // HttpContext.Current must be present; otherwise the exception is caught
                        // after the cancel has already been stored, and rd still reports success.
                        string url = HttpContext.Current.Request.RawUrl.ToString();

                        new BillOperationLogBll(dbkey).AddBillOperationLog(ord.ManufacturersId, ord.CustomerId, ord.Id, BillType.StockOut, BillOpType.CancelOutgoing, "CustomerOrderService", creater, url, message);


                        WXTemplateBll wxTemplateBll = new WXTemplateBll(dbkey);
                        // Staff receive a QXCK template message for the order after the log is
                        // written.
                        wxTemplateBll.OrderSendTemplateMsg_Staff(userinfo.ManufacturersId, userinfo.ParentId, ord, WXTemplateMsgType.QXCK, null);

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }

        /// <summary>
        /// 重新计算取消订单的库存
        /// </summary>
        /// <param name="logisticsId"></param>
        private bool SetStockOutState(string dbeky, long logisticsId)
        {
            // Builds StockRecord entries that add back the stock from the stock-out bill tied to
            // this logistics id, then updates that bill's status.
            var bll = new StockOutBll(dbeky);
            var detailbll = new BLL.StockOutDetail(dbeky);
            string where = string.Format("logisticsId={0} ", logisticsId);
            // The stock-out bill is found by its logisticsId, and its details are loaded by that
            // bill's Id.
            Model.StockOut billmodel = bll.GetModel(where);
            var detail = detailbll.GetModelList(string.Format("billid='{0}'", billmodel.Id));
            try
            {
                if (detail != null && detail.Count > 0)
                {
                    StockRecordBll srbll = new StockRecordBll(dbeky);
                    List<Model.StockOutDetail> list = new List<Model.StockOutDetail>();
                    // Details are merged by ProductId and RoomId, with quantities summed. For
                    // example, rows for product A in room R with Qty 3 and Qty 2 become one entry
                    // with Qty 5. The first row object itself is kept in the list, so its Qty is
                    // increased in memory.
                    foreach (Model.StockOutDetail itemDetail in detail)
                    {
                        Model.StockOutDetail item = list.Where(n => n.ProductId == itemDetail.ProductId && n.RoomId == itemDetail.RoomId).FirstOrDefault();
                        if (item != null)
                        {
                            item.Qty += itemDetail.Qty;
                        }
                        else
                        {
                            list.Add(itemDetail);
                        }
                    }
                    Model.StockRecord record = null;
                    foreach (Model.StockOutDetail item in list)
                    {
                        // Each merged entry becomes one StockRecord inserted with the "+"
                        // direction, Type 2, Source 4 and OldStockQty 0, carrying the bill's
                        // CustomerId.
                        record = new Model.StockRecord();
                        record.Id = GetRandomId.CreateModelId();
                        record.ManufacturersId = billmodel.CustomerId;
                        record.CustomerId = billmodel.CustomerId;
                        record.CreateTime = System.DateTime.Now;
                        record.ProductId = item.ProductId;
                        record.StockRoomId = item.RoomId;
                        record.StockQty = item.Qty;
                        record.OldStockQty = 0;
                        record.Type = 2;
                        record.Remark = "订单取消出库";
                        record.Source = 4;
                        if (!srbll.InsertStockRecord(record, "+"))
                        {
                            // A failed insert is only logged, and the loop goes on with the
                            // remaining entries.
                            ExceptionHandler.HandleException(string.Format("订单取消出库，记录库存失败。订单出库单号：【{0}】，商品Id：【{1}】，入库数量：【{2}】", billmodel.BillNo, item.ProductIdStr, record.StockQty));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // The bill status is set to 3 even if some records failed or an exception was caught;
            // the method returns that update's result, which Chance_OutStock does not read.
            return bll.Update("BillStatusId=3", where);
        }

    }
}
