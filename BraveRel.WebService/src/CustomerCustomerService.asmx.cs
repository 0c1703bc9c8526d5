/*
 * Handles part of the customer order web service: it recalculates a draft order after checking
 * per-unit minimum and maximum order quantities, returns an order's operation log, counts orders
 * for two status filters, and confirms receipt of a shipment. Each public method works through
 * business-layer objects built with a database key (dbkey), which is either passed in or looked up
 * from the manufacturer id, and returns a string produced by Newtonsoft.Json. UpdateOrderInfo
 * validates quantities first. It builds the priced detail list and calls the promotion calculator
 * only when no limit message was produced. Receipt confirmation goes through UpdateOuptState,
 * which checks permission, marks the logistics bill received and rechecks the order state. It may
 * also add a stock-in bill, and then it writes an operation log and sends SMS, notice and WeChat
 * messages.
 */
using LitJson;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using Newtonsoft.Json;
using BraveRel.BLL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// 校验起订量并重新计算订单
        /// </summary>
        string ICustomerOrder.UpdateOrderInfo(string manufacturersId, string customerId, string orderListJson, string productListJson, string unitListJson, string updatePid)
        {
            // Collects every value of the response and is serialized once at the end; the failure
            // path adds only Message and Result.
            Dictionary<string, object> DicResult = new Dictionary<string, object>();
            try
            {
                string errMsg = string.Empty;
                // dbkey selects the database for every business object built below; an id that
                // Guid.Parse cannot read throws and ends in the outer catch with "计算失败".
                string dbkey = new AccountBll().GetDB(Guid.Parse(manufacturersId));
                BraveRel.Model.OrderData singleOrder = new BraveRel.Model.OrderData();
                BraveRel.Model.CustomerData loginCustomer = new BraveRel.BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
                List<Model.Order_product_mid> order_product_midList = new List<Model.Order_product_mid>();
                List<BraveRel.Model.ProductData> productDataList = new List<BraveRel.Model.ProductData>();
                List<Model.UnitData> unitDataList = new List<Model.UnitData>();
                List<GiftData> isGiftList = new List<GiftData>();
                SystemSettingBll systemSettingBll = new SystemSettingBll(dbkey);
                // Decides whether per-unit loading fees are looked up and added to the order total
                // further down.
                bool isOpenLoadingFee = new AccountBll().IsLoadingFeePower(loginCustomer.ManufacturersId, loginCustomer.ParentId);
                // Describes the customer as the acting user when it is passed to OrderCalculate.
                LoginData loginData = new LoginData()
                {
                    ParentId = loginCustomer.ParentId,
                    ManufacturersId = loginCustomer.ManufacturersId,
                    Type = (int)TypeEnum.Customer,
                    Id = loginCustomer.Id
                };



                #region 验证最小起订量和最大限订量

                // Each JSON input is optional; an empty string keeps the empty list created above.
                try
                {
                    if (!string.IsNullOrEmpty(orderListJson))
                    {
                        order_product_midList = JsonConvert.DeserializeObject<List<Model.Order_product_mid>>(orderListJson);
                    }
                    if (!string.IsNullOrEmpty(productListJson))
                    {
                        productDataList = JsonConvert.DeserializeObject<List<BraveRel.Model.ProductData>>(productListJson);
                    }
                    if (!string.IsNullOrEmpty(unitListJson))
                    {
                        unitDataList = JsonConvert.DeserializeObject<List<Model.UnitData>>(unitListJson);
                    }
                }
                catch (Exception)
                {


                    order_product_midList = null;

                }
                BraveRel.Model.ProductData productData = new BraveRel.Model.ProductData();
                Model.UnitData unitData = new Model.UnitData();
                // Validation loop: it stops at the first violation, so errMsg holds at most one
                // message.
                for (var i = 0; i < order_product_midList.Count; i++)
                {
                    // The product is read from the database here, so names in error messages come
                    // from stored data rather than from productListJson.
                    productData = new ProductDataBll(dbkey).GetModel(order_product_midList[i].ProductId);
                    var unitCount = order_product_midList[i].UnitCount;
                    // The unit must match both the unit id and the product id; the product id is
                    // compared as a string because UnitData.ProductId is a string.
                    unitData = unitDataList.Where(d => d.Id == order_product_midList[i].UnitId && d.ProductId == order_product_midList[i].ProductId.ToString()).FirstOrDefault();

                    // A Conversion of 0 is treated as 1 so the quantity does not collapse to zero;
                    // for example, UnitCount 3 with Conversion 12 gives a count of 36 in the
                    // smallest unit.
                    var conversion = order_product_midList[i].Conversion == 0 ? 1 : order_product_midList[i].Conversion;
                    // Copies the matched unit's name into whichever of the product's three unit
                    // slots has that unit id; when no unit matched, unitData?.Id is null and no
                    // slot is changed.
                    if (productData.IsUnit == true && productData.UnitId == unitData?.Id)
                    {
                        productData.UnitName = unitData.Name;
                    }
                    else if (productData.IsUnit1 == true && productData.Unit1Id == unitData?.Id && productData.Unit1Id > 0)
                    {
                        productData.Unit1Name = unitData.Name;
                    }
                    else if (productData.IsUnit2 == true && productData.Unit2Id == unitData?.Id && productData.Unit2Id > 0)
                    {
                        productData.Unit2Name = unitData.Name;
                    }
                    if (unitData != null)
                    {
                        #region 判断是否最小订单量
                        var count = unitCount * conversion;//让购买数量换算成最小单位
                        // Limits are held in smallest units, a MinOrderCount of 0 turns the check
                        // off, and a zero quantity is never rejected; for example, MinOrderCount
                        // 24 with 1 box of Conversion 12 gives 12 < 24, which is an error.
                        if (count > 0 && count < unitData.MinOrderCount && unitData.MinOrderCount > 0)
                        {
                            if (conversion > 1)//末级单位
                            {
                                // For a larger unit the limit is shown in that unit, using the
                                // matched unit's Conversion: 24 / 12 = 2, rounded to two decimals.
                                errMsg = $"商品:{productData.Name}订购量不能小于起订量最小值:{Math.Round(unitData.MinOrderCount / unitData.Conversion, 2, MidpointRounding.AwayFromZero)}{unitData.Name}";
                            }
                            else
                            {
                                errMsg = $"商品:{productData.Name}订购量不能小于起订量最小值:{unitData.MinOrderCount}{unitData.Name}";
                            }
                            break;
                        }
                        // Mirrors the minimum check; a MaxOrderCount of 0 means there is no upper
                        // limit.
                        if (count > 0 && count > unitData.MaxOrderCount && unitData.MaxOrderCount > 0)
                        {
                            if (conversion > 1)//末级单位
                            {
                                errMsg = $"商品:{productData.Name}订购量不能大于限订量最大值:{Math.Round(unitData.MaxOrderCount / unitData.Conversion, 2, MidpointRounding.AwayFromZero)}{unitData.Name}";
                            }
                            else
                            {
                                errMsg = $"商品:{productData.Name}订购量不能大于限订量最大值:{unitData.MaxOrderCount}{unitData.Name}";
                            }
                            break;
                        }
                        #endregion
                    }
                }
                #endregion

                #region 生成订单详细
                bool hasMinMaxError;
                // Any validation message skips detail generation and makes Result false in the
                // response.
                hasMinMaxError = !string.IsNullOrWhiteSpace(errMsg);
                if (!hasMinMaxError && order_product_midList != null && order_product_midList.Count > 0)
                {
                    List<Model.UnitData> unitList = new List<Model.UnitData>();
                    for (var i = 0; i < order_product_midList.Count; i++)
                    {
                        // Here the product comes from the client's productListJson, not from the
                        // database, and its MarketPrice drives the line prices.
                        productData = productDataList.Where(s => s.Id == order_product_midList[i].ProductId).FirstOrDefault();
                        unitData = unitDataList.Where(s => s.ProductId == order_product_midList[i].ProductId.ToString() && s.Id == order_product_midList[i].UnitId).FirstOrDefault();
                        // Every unit of the product is attached to the line, not just the selected
                        // one.
                        unitList = unitDataList.Where(s => s.ProductId == order_product_midList[i].ProductId.ToString()).ToList();

                        // Each line's Id is cleared to 0 before calculation.
                        order_product_midList[i].Id = 0;
                        order_product_midList[i].ProductId = productData.Id;
                        order_product_midList[i].UnitName = unitData != null ? unitData.Name : order_product_midList[i].UnitName;
                        order_product_midList[i].UnitId = unitData != null ? unitData.Id : order_product_midList[i].UnitId;
                        order_product_midList[i].UnitList = unitList;
                        // IsMinUnit is true when Conversion is 0 or 1.
                        order_product_midList[i].IsMinUnit = order_product_midList[i].Conversion > 1 ? false : true;
                        var conversion = order_product_midList[i].Conversion == 0 ? 1 : order_product_midList[i].Conversion;
                        order_product_midList[i].Conversion = order_product_midList[i].Conversion;//兑换率
                        // OldPrice and Price start equal; for example, MarketPrice 120 with
                        // Conversion 12 gives 10.0000, rounded to four decimals.
                        order_product_midList[i].OldPrice = Math.Round(productData.MarketPrice / conversion, 4, MidpointRounding.AwayFromZero);
                        order_product_midList[i].Price = Math.Round(productData.MarketPrice / conversion, 4, MidpointRounding.AwayFromZero);
                        // Uses the stored Conversion rather than the 0-to-1 substitute, so a
                        // Conversion of 0 gives an OrderCount of 0; UnitCount 2.5 with Conversion
                        // 12 gives 30.
                        order_product_midList[i].OrderCount = Math.Round(order_product_midList[i].UnitCount * order_product_midList[i].Conversion, 2, MidpointRounding.AwayFromZero);
                        order_product_midList[i].IsUpdatePrice = false;//改价
                        order_product_midList[i].Release = true;
                        order_product_midList[i].Remark = order_product_midList[i].Remark;



                        //获取商品的附加费
                        if (isOpenLoadingFee)
                        {
                            // The fee is picked by which of the product's three unit ids equals
                            // the line's unit; the checks are separate ifs, so a later match
                            // overwrites an earlier one.
                            var productModel = new ProductDataBll(dbkey).GetModel(order_product_midList[i].ProductId);
                            if (productModel != null)
                            {
                                if (order_product_midList[i].UnitId == productModel.UnitId)
                                {
                                    order_product_midList[i].UnitLoadingFee = productModel.LoadingFee;
                                }
                                if (order_product_midList[i].UnitId == productModel.Unit1Id)
                                {
                                    order_product_midList[i].UnitLoadingFee = productModel.LoadingFee1;
                                }
                                if (order_product_midList[i].UnitId == productModel.Unit2Id)
                                {
                                    order_product_midList[i].UnitLoadingFee = productModel.LoadingFee2;
                                }
                            }
                        }
                        }
                    // Applies promotions to the prepared lines, returns the order totals, and
                    // fills isGiftList through the out parameter.
                    singleOrder = new PromotionDataBll(dbkey).OrderCalculate(loginData, order_product_midList, out isGiftList, false, true, false, (int)SourceEnum.Normal);
                        singleOrder.PrivilegePrice = singleOrder.PrivilegePrice;
                        //订单金额增加附加费用
                        singleOrder.LoadingFeePrice = order_product_midList.Sum(x => x.UnitLoadingFee * x.UnitCount);
                        singleOrder.NewSumPrice = singleOrder.NewSumPrice + singleOrder.LoadingFeePrice;
                    }
                #endregion

                #region 获取规则进入条件
                // Builds the promotion choices sent to the client: one entry per distinct
                // promotion on IsOneMore lines, plus an "订单" entry for an order-level rule.
                List<promotionCheck> promotionCheckList = new List<promotionCheck>();
                {
                    string proid = string.Empty;
                    for (int i = 0; i < order_product_midList.Count; i++)
                    {
                        // proid skips consecutive lines of the same promotion, and the
                        // FirstOrDefault lookup catches repeats that are not adjacent.
                        if (order_product_midList[i].IsOneMore == true && order_product_midList[i].PromotionRuleData != null && order_product_midList[i].PromotionRuleData.PromotionId > 0 && proid != order_product_midList[i].PromotionRuleData.PromotionIdStr)
                        {
                            proid = order_product_midList[i].PromotionRuleData.PromotionIdStr;
                            var promotionCheckItem = promotionCheckList?.FirstOrDefault(a => a.promotionId == order_product_midList[i].PromotionRuleData.PromotionIdStr);
                            if (promotionCheckItem == null)
                            {
                                promotionCheckList.Add(new promotionCheck()
                                {
                                    promotionId = order_product_midList[i].PromotionRuleData.PromotionIdStr,
                                    PName = order_product_midList[i].PName,
                                });
                            }
                        }

                        // The order-level rule is added once, on the last iteration, so an empty
                        // detail list never adds it.
                        if (singleOrder.PromotionRuleData != null && singleOrder.PromotionRuleData.Id > 0 && i == order_product_midList.Count - 1)
                        {
                            promotionCheckList.Add(new promotionCheck()
                            {
                                promotionId = singleOrder.PromotionRuleData.PromotionIdStr,
                                PName = "订单",
                            });
                        }
                    }
                }
                #endregion

                // True when any line carries a promotion rule and is marked IsOneMore.
                bool IsExistSelectProductGift = false;
                for (int i = 0; i < order_product_midList.Count; i++)
                {
                    if (order_product_midList[i].PromotionRuleData != null && order_product_midList[i].IsOneMore)
                    {
                        IsExistSelectProductGift = true;
                        break;
                    }
                }

                // Message is an empty string when validation passed.
                DicResult.Add("Message", errMsg);
                DicResult.Add("orderItem", singleOrder);
                DicResult.Add("orderDetailList", order_product_midList);
                DicResult.Add("PromotionRuleData", singleOrder.PromotionRuleData);
                DicResult.Add("IsGiftList", isGiftList);
                DicResult.Add("IsSelectCount", singleOrder.PromotionRuleData != null && singleOrder.PromotionRuleData.SpeciesCount > 0);
                DicResult.Add("IsExistGift", singleOrder.PromotionRuleData?.Gifts);
                DicResult.Add("IsExistSelectProductGift", IsExistSelectProductGift);
                // PromotionCheck is stored as its own JSON string, which ends up nested inside the
                // outer JSON response.
                DicResult.Add("PromotionCheck", JsonConvert.SerializeObject(promotionCheckList));
                DicResult.Add("Result", !hasMinMaxError);
            }
            catch (Exception ex)
            {
                // Any failure, including bad ids or a missing product in productListJson, returns
                // only "计算失败" and Result false.
                ExceptionHandler.HandleException(ex);
                DicResult.Add("Message", "计算失败");
                DicResult.Add("Result", false);
            }

            return JsonConvert.SerializeObject(DicResult);
        }

        /// <summary>
        /// 获取订单流程图
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetBillOperationLog(string dbkey, string orderId)
        {
            List<BraveRel.Model.BillOperationLog> billoptionlog = new List<BraveRel.Model.BillOperationLog>();
            // The filter is inserted as a text fragment, with orderId trimmed and its single
            // quotes doubled.
            billoptionlog = new BraveRel.BLL.BillOperationLog(dbkey).GetModelList(string.Format(" OrderId='{0}'", orderId.Trim().Replace("'", "''")));

            if (billoptionlog != null && billoptionlog.Count > 0)
            {
                // Entries are ordered newest first and indented, with dates written using the
                // GetFormatDate settings; no entries gives an empty string.
                return JsonConvert.SerializeObject(billoptionlog.OrderByDescending(a => a.CreateTime).ToList(), Newtonsoft.Json.Formatting.Indented, GetFormatDate());
            }
            return string.Empty;
        }

        /// <summary>
        /// falg 3 counts orders awaiting payment (paymentState=1); any other value counts orders in
        /// orderState 5. Both counts require Release=1 and exclude orderState 7.
        /// </summary>
        int ICustomerOrder.GetOrderCount(string dbkey, string customerId, int falg)
        {
            List<BraveRel.Model.OrderData> myOrderList = new List<BraveRel.Model.OrderData>();
            if (falg == 3)//待付款
            {
                return new OrderDataBll(dbkey).GetOrderCount(string.Format(" Release=1 and customerId='{0}' and paymentState=1 and orderState<>7  ", Guid.Parse(customerId)));
            }
            else//待收货 
            {
                return new OrderDataBll(dbkey).GetOrderCount(string.Format(" Release=1 and customerId='{0}' and orderState=5 and orderState<>7 ", Guid.Parse(customerId)));
            }

        }
        /// <summary>
        /// 客户/加盟商确认收货
        /// </summary>
        /// <param name="dbkey">.</param>
        /// <param name="logId">发货日志编号</param>
        /// <param name="isSupplier">是否加盟商操作</param>
        /// <param name="sysUserId"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        string ICustomerOrder.UpdateLogOuptState(string dbkey, string logId, bool isSupplier, string sysUserId, int userType)
        {
            // If UpdateOuptState throws, this default ReturnData is serialized instead.
            var returnData = new BraveRel.Model.ReturnData();
            try
            {
                returnData = UpdateOuptState(dbkey, logId, sysUserId, userType, isSupplier);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            // Supplier callers get the whole ReturnData with its message; customer callers get
            // only the boolean Result.
            if (isSupplier) return JsonConvert.SerializeObject(returnData);
            else return JsonConvert.SerializeObject(returnData.Result);
        }

        private BraveRel.Model.ReturnData UpdateOuptState(string dbkey, string logId, string sysUserId, int userType, bool isSupplier)
        {
            BraveRel.Model.ReturnData result = new BraveRel.Model.ReturnData();
            // Stays the reply unless the permission check or the already-received check replaces
            // it, or the receipt succeeds.
            result.Message = "确认收货失败";

            // The permission check applies only to supplier calls.
            if (isSupplier&&!new Account().isCheckPower(dbkey, sysUserId, (int)BillOpTypeEnum.SupLogisticsReceipt))
            {
                result.Message = "没有该操作权限";
                return result;
            }
            try
            {
                var logisticsDataBll = new LogisticsDataBll(dbkey);
                var logisticsDataDal = new BraveRel.BLL.LogisticsData(dbkey);
                var orderDataBll = new OrderDataBll(dbkey);
                var customerDataBll = new CustomerDataBll(dbkey);
                var product_logisticsbll = new BraveRel.BLL.Product_logistics_mid(dbkey);

                // A logId that is not numeric throws here and ends in the catch below, leaving the
                // failure result.
                long _logId = System.Convert.ToInt64(logId);

                var model = logisticsDataDal.GetModel(string.Format(" release=1 and Id={0}  ", _logId));

                // A bill already in state 4 is rejected with the "already confirmed" message, so
                // receipt is not recorded twice.
                if (model.State == 4)
                {
                    result.Message = "该发货单已确认收货,不能再次确认收货";
                    return result;
                }
                // The state is set on the model before Receive and Update so that both see the
                // receipt state.
                model.State = (int)LogisticsStateEnum.Receipt;
                var order = orderDataBll.GetModel(model.OrderId);
                var customerData = customerDataBll.GetModel(order.CustomerId);

                //客户确认收货时操作用户为空则记为客户本人
                if (string.IsNullOrEmpty(sysUserId.Trim()) && isSupplier == false)
                {
                    sysUserId = customerData.Id.ToString();
                }
                // Receive must succeed before the bill is saved; after the save,
                // CheckUpdateOrderState re-evaluates the order's overall state from its bills.
                if (logisticsDataBll.Receive(model, customerData.Id, model.Id, customerData.IsMultiLevel))
                {
                    if (logisticsDataDal.Update(model))
                    {
                        orderDataBll.CheckUpdateOrderState(model.OrderId);
                        result.Result = true;
                        //多级分销模式，客户确认收货后 生成客户入库单
                        if (customerData.IsMultiLevel)
                        {
                            // Only multi-level customers get a stock-in bill, attributed to the
                            // account resolved from sysUserId.
                            new StockInBll(dbkey).AddStockInBill(model, customerData, OrderSource.DayOrder, new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType));
                        }
                    }
                }

                // Logging and notifications run only after a successful receipt.
                if (result.Result)
                {
                    var loglist = product_logisticsbll.GetModelList(string.Format("LogisticsId={0}", _logId));
                    string Operation = "";
                    var productBll = new global::BraveRel.BLL.ProductData(dbkey);
                    BraveRel.Model.ProductData prv_mod = null;
                    for (var i = 0; i < loglist.Count; i++)
                    {
                        prv_mod = productBll.GetModel(loglist[i].ProductId);
                        if (prv_mod != null)
                        {
                            // Adds one segment per shipped product with its code, name and
                            // quantity rounded to two decimals; products that cannot be found are
                            // left out.
                            Operation += string.Format("APP操商品确认收货：{0}[{1}]，数量：{2}；", prv_mod.ProductCode, prv_mod.Name, Math.Round(loglist[i].OutputCount, 2));
                        }
                    }
                    string orderUrl;
                    // The current request URL is written into the log, which needs an active
                    // HttpContext.
                    orderUrl = HttpContext.Current.Request.RawUrl.ToString();//记录地址;
                    new BillOperationLogBll(dbkey).AddBillOperationLog(order.ManufacturersId, order.CustomerId, order.Id, BillType.Order, BillOpType.CusConfirmReceipt, "CustomerOrderService", new BraveRel.WebService.SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), orderUrl, Operation);
                    var SMSBll = new BLL.SMSBll(dbkey);
                    var BillNoticeBll = new BraveRel.BLL.BillNoticeBll(dbkey);
                    var WXTemplateBll = new BraveRel.BLL.WXTemplateBll(dbkey);
                    var extra = new Dictionary<string, string>();
                    // Logistics company and tracking number are passed to the messages only when
                    // present.
                    if (!string.IsNullOrEmpty(model.LogisticsCompany.ToString()))//物流公司
                    {
                        extra.Add("LogisticsCompany", model.LogisticsCompany.ToString());
                    }
                    if (!string.IsNullOrEmpty(model.LogisticsNo))//物流单号
                    {
                        extra.Add("LogisticsNo", model.LogisticsNo);
                    }
                    // An empty sysUserId uses the _C variants and sends WeChat to staff only;
                    // otherwise the notice is addressed to sysUserId and WeChat goes to both the
                    // customer and the staff.
                    if (string.IsNullOrEmpty(sysUserId))
                    {
                        SMSBll.OrderSendSMS_C(customerData.ManufacturersId, customerData.ParentId, "SMSToOneReceiveOrder", order, extra);//客户订单状态修改通知(短信)
                        BillNoticeBll.OrderAddNotice_C(customerData.ManufacturersId, customerData.ParentId, customerData.Id, "SMSToOneReceiveOrder", order, extra);//客户订单状态修改通知(消息管理)                   
                        //发送微信
                        WXTemplateBll.OrderSendTemplateMsg_Staff(customerData.ManufacturersId, customerData.ParentId, order, WXTemplateMsgType.WXOrderSendConfirm, null);
                    }
                    else
                    {
                        SMSBll.OrderSendSMS(customerData.ManufacturersId, customerData.ParentId, "SMSToCustomerReceiveCheck", order, extra);//发送更改订单状态信息(短信)
                        BillNoticeBll.OrderAddNotice(customerData.ManufacturersId, customerData.ParentId, Transform.TransGuid(sysUserId), "SMSToCustomerReceiveCheck", order, extra);//发送更改订单状态信息(消息管理)
                        //发送微信
                        WXTemplateBll.OrderSendTemplateMsg_Cu(customerData.ManufacturersId, customerData.ParentId, order, WXTemplateMsgType.WXOrderSendConfirmToCu, null);
                        WXTemplateBll.OrderSendTemplateMsg_Staff(customerData.ManufacturersId, customerData.ParentId, order, WXTemplateMsgType.WXOrderSendConfirm, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the result is returned as it stood, so Result can already
                // be true if a notification step failed.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

    }
}
