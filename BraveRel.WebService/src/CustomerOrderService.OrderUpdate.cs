/*
 * Reads one order into a display model and applies edits to an order's header, prices, remarks and
 * detail lines, recording what changed in the bill operation log. GetOrderOneData loads the stored
 * order, copies it into a fresh OrderData, and adds derived totals, state labels, address,
 * logistics and payment-deadline fields before returning it as indented JSON. UpdateOrder passes
 * all of its arguments to UpdateOrderData. That method recalculates supplier-side totals and
 * special prices, checks permissions, and applies communication, remark, delivery-date and address
 * changes to the loaded order. It then either hands the order to SaveOrderDetail when detail lines
 * change, or saves the header through UpdateOrderAll and writes the accumulated updateLog text.
 * UpdateProceeds separately runs the order check calculation and logs any amount moved into
 * prepayment.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BraveRel.BLL;
using BraveRel.BLL.OpenBLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using OrderData = BraveRel.Model.OrderData;
using CustomerData = BraveRel.Model.CustomerData;
using LogisticsData = BraveRel.Model.LogisticsData;
using ReceiveAddressData = BraveRel.Model.ReceiveAddressData;
using Order_product_mid = BraveRel.Model.Order_product_mid;
using DistributionCommissionGrant = BraveRel.Model.DistributionCommissionGrant;
using SalesPresell = BraveRel.Model.SalesPresell;



namespace BraveRel.WebService
{
    /// <summary>
    /// 客户订单服务类
    /// </summary>
    public partial class CustomerOrderService : ICustomerOrder
    { 
        /// <summary>
        /// 订单数据源
        /// </summary>
        /// <param name="dbkey">数据源标识</param>
        /// <param name="customerId">当前登入人ID</param>
        /// <param name="orderId">订单ID</param>
        /// <returns>订单信息</returns>

        string ICustomerOrder.GetOrderOneData(string dbkey, string customerId, string orderId, string addProductJson, string giftJsonData)
        {
            // Any exception in the read path goes to ExceptionHandler, and the method then returns
            // an empty string, so callers get the same result for a failure as for a missing order
            // or missing arguments.
            try
            {
                // Both dbkey and orderId are required. When either is empty no query runs and an
                // empty string is returned.
                if (!string.IsNullOrEmpty(dbkey) && !string.IsNullOrEmpty(orderId))
                {
                    // bllOrder and orderBll (below) are separate OrderDataBll instances on the
                    // same dbkey. The first supplies the order list and the prepared-goods flag,
                    // the second the partial-state check.
                    OrderDataBll bllOrder = new OrderDataBll(dbkey);
                    SystemSettingBll bllSetting = new SystemSettingBll(dbkey);
                    List<OrderData> resultOrderData = new List<OrderData>();
                    List<OrderData> orderDataList = new List<OrderData>();
                    CustomerData customer = new CustomerData();
                    // With a customerId the query also filters on that customer, so only an order
                    // belonging to it can be loaded. Without one the order is looked up by Id
                    // alone and the customer is taken from the loaded order.
                    if (!string.IsNullOrEmpty(customerId))
                    {
                        // Guid.Parse throws on a malformed customerId, which lands in the catch
                        // block and yields an empty result.
                        orderDataList = bllOrder.GetModelList(string.Format(" Release=1 and customerId='{0}' and Id={1}", Guid.Parse(customerId), Transform.TransInt64(orderId)));
                        customer = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
                    }
                    else
                    {
                        orderDataList = bllOrder.GetModelList(string.Format("  Release=1 and Id={0}", Transform.TransInt64(orderId)));
                        // The customer is read from the first matching order. Later loading-fee,
                        // settings, presell and supplier checks all use this customer's
                        // ManufacturersId and ParentId.
                        customer = new BLL.CustomerData(dbkey).GetModel(orderDataList[0].CustomerId);
                    }

                    //获取经销商对应的等级信息 --- 主要用来判断 门店单与家装单
                    new LevelDataBll(dbkey).GetModel(string.Format(" ManufacturersId='{0}' and Id={1} and Release=1", customer.ParentId, customer.LevelId));
                    Account accountCom = new Account();
                    CustomerOrderService service = new CustomerOrderService();
                    BLL.LogisticsData logBll = new BLL.LogisticsData(dbkey);
                    OrderDataBll orderBll = new OrderDataBll(dbkey);
                    LogisticsData logisticsItem = null;
                    BLL.ReceiveAddressData bllReceiveAddress = new BLL.ReceiveAddressData(dbkey);
                    DistributionCommissionGrantBll bllGrant = new DistributionCommissionGrantBll(dbkey);
                    SalesPresellBll bllPresell = new SalesPresellBll(dbkey);
                    SystemService SystemServiceItem = new SystemService();

                    // Whether loading fees apply is decided once per call from the customer's
                    // manufacturer and parent, then reused for every order in the loop.
                    bool isLoadingFeeEnable = new AccountBll().IsLoadingFeePower(customer.ManufacturersId, customer.ParentId);
                    for (int orderIndex = 0; orderIndex < orderDataList.Count; orderIndex++)
                    {
                        // Each loaded row is copied field by field into a new OrderData, so only
                        // the fields set here and the derived ones below reach the JSON.
                        OrderData newItem = new OrderData();
                        newItem.Id = orderDataList[orderIndex].Id;
                        newItem.OrderNo = orderDataList[orderIndex].OrderNo;
                        newItem.CreateTime = orderDataList[orderIndex].CreateTime;
                        newItem.OrderState = orderDataList[orderIndex].OrderState;
                        newItem.ManufacturersId = orderDataList[orderIndex].ManufacturersId;
                        newItem.CustomerId = orderDataList[orderIndex].CustomerId;
                        newItem.IsSpecial = orderDataList[orderIndex].IsSpecial;
                        newItem.SpecialCause = orderDataList[orderIndex].SpecialCause;
                        newItem.SpecialPrice = orderDataList[orderIndex].SpecialPrice;
                        newItem.PrivilegePrice = orderDataList[orderIndex].PrivilegePrice;
                        newItem.DistributionPrice = orderDataList[orderIndex].DistributionPrice;
                        newItem.IsSalesPresell = orderDataList[orderIndex].IsSalesPresell;
                        newItem.IsChangeOrder = orderDataList[orderIndex].IsChangeOrder;
                        newItem.ChangeOrderQty = orderDataList[orderIndex].ChangeOrderQty;
                        newItem.IsWholeHouseOrder = orderDataList[orderIndex].IsWholeHouseOrder;
                        // The prepared-goods flag is computed through the BLL for this order id
                        // rather than copied from the stored row.
                        newItem.IsPreparedGoods = bllOrder.IsPreparedGoods(newItem.Id);
                        newItem.DeliverAffidataId = orderDataList[orderIndex].DeliverAffidataId;
                        // PaymentStateStr is the display label from Utility. The raw PaymentState
                        // value is copied a few lines further down.
                        newItem.PaymentStateStr = Utility.GetPaymentState(orderDataList[orderIndex].PaymentState);

                        //赠送商品设置
                        decimal addGiftPrice = 0;
                        // GetOrderDetial gets the order id, the request's addProductJson and
                        // giftJsonData, and the order's customer id. It returns the detail lines
                        // and reports addGiftPrice through its out parameter; that amount is added
                        // to OldSumPrice below.
                        newItem.ProductDetailList = service.GetOrderDetial(dbkey, orderDataList[orderIndex].Id, addProductJson, giftJsonData, orderDataList[orderIndex].CustomerId.ToString(), out addGiftPrice);

                        newItem.PaymentState = orderDataList[orderIndex].PaymentState;
                        newItem.IsZeroOrder = orderDataList[orderIndex].IsZeroOrder;  //是否0元订单

                        //是否旧订单
                        newItem.IsOldOrder = newItem.ProductDetailList.Any(s => s.UpdatePrice > 0 || s.PromotionId > 0);
                        //判断是否有分销佣金
                        DistributionCommissionGrant commModel = bllGrant.GetModel(string.Format(" OrderId={0}", orderDataList[orderIndex].Id));
                        // Zero stands for "no commission grant found for this order".
                        newItem.DistributionCommissionGrantId = commModel != null ? commModel.Id : 0;
                        // Example: a stored OldSumPrice of 800 with addGiftPrice 50 gives 850
                        // here. NewSumPrice below is still computed from the stored 800, not from
                        // this adjusted value.
                        newItem.OldSumPrice = orderDataList[orderIndex].OldSumPrice + addGiftPrice;
                        // Loading-fee fields are filled only when the dealer has loading fees
                        // enabled; otherwise IsChangeLoadingFee and LoadingFeePrice keep their
                        // defaults.
                        if (isLoadingFeeEnable)  //经销商开启装车费
                        {
                            newItem.IsChangeLoadingFee = orderDataList[orderIndex].IsChangeLoadingFee;
                            if (!string.IsNullOrEmpty(addProductJson))
                            {
                                newItem.IsChangeLoadingFee = false;
                                newItem.LoadingFeePrice = newItem.ProductDetailList.Sum(x => x.UnitLoadingFee * x.UnitCount);
                            }
                            else
                            {
                                // Without added products, the stored fee is shown as is, including
                                // a manually changed one.
                                newItem.LoadingFeePrice = orderDataList[orderIndex].LoadingFeePrice;
                            }
                        }

                        // A special-price order shows its stored NewSumPrice. Any other order
                        // shows stored OldSumPrice − PrivilegePrice + LoadingFeePrice. Example:
                        // 1000 − 100 + 50 = 950.
                        newItem.NewSumPrice = orderDataList[orderIndex].IsSpecial ? orderDataList[orderIndex].NewSumPrice : orderDataList[orderIndex].OldSumPrice - newItem.PrivilegePrice + newItem.LoadingFeePrice;
                        // The coupon amount is rounded to two decimals for display only. It is not
                        // subtracted in the total above.
                        newItem.CouponPrice = Transform.Round(orderDataList[orderIndex].CouponPrice, 2);
                        // The amount returned here is used twice: it is subtracted from the stored
                        // NewSumPrice for PaidMoney, and it decides below whether payment-deadline
                        // fields are filled.
                        decimal paidMoney = GetOrderPaidMoney(dbkey, orderDataList[orderIndex].Id, true);
                        // Example: a stored NewSumPrice of 950 and a returned 300 give PaidMoney
                        // 650.
                        newItem.PaidMoney = orderDataList[orderIndex].NewSumPrice - paidMoney;
                        newItem.OrderSource = orderDataList[orderIndex].OrderSource;
                        newItem.OrderSourceName = Utility.GetOrderSource(orderDataList[orderIndex].OrderSource);
                        string state = Utility.GetState(orderDataList[orderIndex].OrderState);
                        // CheckPart adds the partial suffix to the state label, so a label such as
                        // a shipped state becomes that label followed by （部分）.
                        bool checkPart = orderBll.CheckPart(orderDataList[orderIndex].Id, orderDataList[orderIndex].OrderState);
                        newItem.OrderStateStr = checkPart ? state + "（部分）" : state;
                        // The address is matched on both the order's customer and its address id,
                        // then reshaped by GetNewAddress.
                        newItem.ReceiveAddressDataList = GetNewAddress(bllReceiveAddress.GetModelList(string.Format("customerId='{0}' and id={1}", orderDataList[orderIndex].CustomerId, orderDataList[orderIndex].ReceiveAddressId)));
                        // Formatting to yyyy-MM-dd and parsing back drops the time of day. A year
                        // of 1753 is treated as "no receive time" and exposed as
                        // DateTime.MinValue.
                        DateTime reTime = DateTime.Parse(orderDataList[orderIndex].ReceiveTime.ToString("yyyy-MM-dd"));
                        newItem.ReceiveTime = new DateTime(reTime.Year, reTime.Month, reTime.Day);
                        if (reTime.Year == 1753)
                        {
                            newItem.ReceiveTime = DateTime.MinValue;
                        }
                        newItem.Remark = orderDataList[orderIndex].Remark;
                        newItem.Communication = orderDataList[orderIndex].Communication;
                        //订单附件
                        newItem.FileCount = accountCom.getAttachModelList(dbkey, newItem.IdStr, ((int)AttachmentFileType.Order).ToString(), orderDataList[orderIndex].ManufacturersId.ToString(), false).Count;
                        newItem.CustomerData = GetCustomerData(dbkey, orderDataList[orderIndex].CustomerId.ToString(), true);
                        //发货物流数据
                        logisticsItem = logBll.GetModelList(string.Format(" orderId='{0}'", Transform.TransInt64(orderId))).OrderBy(a => a.State).FirstOrDefault();
                        if (logisticsItem != null)
                        {
                            newItem.LogisticsState = Utility.LogisticsDeliverGoodsState(logisticsItem.State);
                        }
                        else
                        {
                            // With no logistics row, an order in state 3 shows the label for
                            // logistics state 1. Any other order shows an empty string.
                            newItem.LogisticsState = (orderDataList[orderIndex].OrderState == 3 ? Utility.LogisticsDeliverGoodsState(1) : string.Empty);
                        }

                        // This flag comes from the parent's system settings, so every order of the
                        // same dealer gets the same value.
                        newItem.IsAllowReceiveTime = bllSetting.IsAllowReceiveTime(customer.ParentId);
                        //订单减少支付金额,订单自动关闭
                        if (paidMoney <= 0)
                        {
                            // The manufacturer-wide auto-cancel switch is the default. A presell
                            // line can override it just below.
                            bool isAllowAutoCancel = GetisAllowAutoCancel(dbkey, orderDataList[orderIndex].ManufacturersId); //是否开启订单自动取消
                            SalesPresell salesPresellModel = null;
                            // When any line belongs to a presell and that presell is found,
                            // AutoCancelType 1 forces auto-cancel on and 0 forces it off. Other
                            // values keep the manufacturer setting.
                            if (newItem.ProductDetailList.Any(x => x.SalesPresellId > 0))
                            {
                                salesPresellModel = bllPresell.GetSalesPresellForCountDown(customer.ManufacturersId, customer.ParentId, orderDataList[orderIndex].Id);
                                if (salesPresellModel != null)
                                {
                                    if (salesPresellModel != null && salesPresellModel.AutoCancelType == 1)
                                    {
                                        isAllowAutoCancel = true;
                                    }
                                    if (salesPresellModel != null && salesPresellModel.AutoCancelType == 0)
                                    {
                                        isAllowAutoCancel = false;
                                    }
                                }
                            }

                            // The presell's own AutoCancelTime is used only when the order is
                            // flagged IsSalesPresell and its presell has type 1. Otherwise the
                            // parent-level order timeout applies.
                            string autoCancelTime = (newItem.IsSalesPresell && salesPresellModel != null && salesPresellModel.AutoCancelType == 1) ? salesPresellModel.AutoCancelTime.ToString() : SystemServiceItem.GetOrderAutoCancelTime(dbkey, customer.ParentId.ToString());
                            newItem.AutoCancelTime = autoCancelTime;
                            // The pay-end time is derived from the stored order row, the resolved
                            // auto-cancel flag and the chosen timeout string.
                            newItem.OrderPayEndTime = SystemServiceItem.GetOrderPayEndTime(dbkey, customer.ParentId.ToString(), orderDataList[orderIndex], isAllowAutoCancel, autoCancelTime);
                        }
                        // The setting arrives as a string. Whole-house orders override it with
                        // "False", so promotions can never be changed on them.
                        newItem.IsAllowOrderUpdateProm = SystemServiceItem.GetAllowOrderUpdateProm(dbkey, customer.ParentId.ToString());
                        if (newItem.IsWholeHouseOrder)
                        {
                            newItem.IsAllowOrderUpdateProm = false.ToString();
                        }

                        // The supplier-order flag is checked only for a customer whose
                        // ManufacturersId equals its ParentId and whose manufacturer holds
                        // permission code 814. Otherwise IsSupplierOrder keeps its default.
                        if ((customer.ManufacturersId == customer.ParentId) && new AccountBll().ManufacturerCheckPower(newItem.ManufacturersId,814))
                        {
                            newItem.IsSupplierOrder = new SupplierOrderBll(dbkey).IsSupplierOrder(newItem.Id);
                        }

                        //订单是否直营订单
                        new GartaLixBll(dbkey).SetELVENEXParentOrderInfo(customer.ManufacturersId, newItem);

                        resultOrderData.Add(newItem);
                    }
                    // Shop information is filled in once for the whole result list after the loop,
                    // not per order.
                    new ProductDataBll(dbkey).SetShopInfo(resultOrderData, customer.ManufacturersId);
                    // An empty list falls through to the empty-string return, like a missing
                    // order.
                    if (resultOrderData != null && resultOrderData.Count > 0)
                    {
                        // GetFormatDate supplies the JsonConverter passed to SerializeObject
                        // alongside indented formatting.
                        JsonConverter serializerSetting = GetFormatDate();
                        return JsonConvert.SerializeObject(resultOrderData, Formatting.Indented, serializerSetting);
                    }
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        ///     订单条件修改
        /// </summary>
        /// <param name="dbeky">数据源标识</param>
        /// <param name="orderPrice">原价格</param>
        /// <param name="newPrivilegePrice">优惠价格</param>
        /// <param name="deletestr">删除的订单明细ID</param>
        /// <param name="updatejson">修改订单Json</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="communication">沟通</param>
        /// <param name="remark">备注</param>
        /// <param name="recetime">交货时间</param>
        /// <param name="addressId">收货地址ID</param>
        /// <param name="isSupplier">是否从供应商端</param>
        /// <param name="isAppcheck">是否核准</param>
        /// <param name="sysUserId">操作人ID</param>
        /// <param name="userType">操作人类型</param>
        /// <param name="isSave">是否保存</param>
        /// <param name="specialPrice">特批价</param>
        /// <param name="specialCause">特批价备注</param>
        /// <param name="addProductJson">新增加商品集合</param>
        /// <param name="isUpdateProcessData">是否修改工艺资料</param>
        /// <returns>Result 订单操作结果  ReturnObj 1为收货地址不存在，其他为保存是否成功</returns>
        string ICustomerOrder.UpdateOrder(string dbeky, string orderPrice,string newPrivilegePrice, string orderId, string communication, string remark, string recetime, string deletestr, string updatejson, string addressId, bool isSupplier, bool isAppcheck, string sysUserId, int userType, bool isSave, string specialPrice, string specialCause, string addProductJson, bool isUpdateProcessData, string remarkList, string ChangeLoadingFee)
        {
            // The freshly created ReturnData is replaced at once by UpdateOrderData's result.
            ReturnData returnItem = new ReturnData();
            returnItem = UpdateOrderData(dbeky, orderPrice, newPrivilegePrice, deletestr, updatejson, orderId, communication, remark, recetime, addressId, sysUserId, userType, isSupplier, isAppcheck, isSave, specialPrice, specialCause, addProductJson, isUpdateProcessData, remarkList, ChangeLoadingFee);
            // The supplier side receives the whole ReturnData, including Message and ReturnObj.
            // The customer side receives only the serialized Result, i.e. JSON true or false, with
            // no message.
            if (isSupplier)
            {
                return JsonConvert.SerializeObject(returnItem);   //供应商端返回ReturnData对象
            }
            else
            {
                return JsonConvert.SerializeObject(returnItem.Result);   //客户端端返回Result结果
            }

        }

        /// <summary>
        ///     订单修改操作
        /// </summary>
        /// <param name="dbeky">数据源标识</param>
        /// <param name="orderPrice">原价格</param>
        /// <param name="privilegePrice">优惠价格</param>
        /// <param name="orderDetailIdstr">删除的订单明细ID</param>
        /// <param name="updateDataJson">修改订单Json</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="communication">沟通</param>
        /// <param name="remark">备注</param>
        /// <param name="recetime">交货时间</param>
        /// <param name="addressId">收货地址ID</param>
        /// <param name="isSupplier">是否从供应商端</param>
        /// <param name="isAppcheck">是否核准</param>
        /// <param name="sysUserId">操作人ID</param>
        /// <param name="userType">操作人类型</param>
        /// <param name="isSave">是否保存</param>
        /// <param name="specialPrice">特批价</param>
        /// <param name="specialCause">特批价备注</param>
        /// <param name="addProductJson">新增加商品集合</param>
        /// <param name="isUpdateProcessData">是否修改工艺资料</param>
        /// <returns>Result 订单操作结果  ReturnObj 1为收货地址不存在，其他为保存是否成功</returns>
        private ReturnData UpdateOrderData(string dbeky, string orderPrice, string privilegePrice, string orderDetailIdstr, string updateDataJson, string orderId, string communication, string remark, string recetime, string addressId, string sysUserId, int userType, bool isSupplier, bool isAppcheck, bool isSave, string specialPrice, string specialCause, string addProductJson, bool isUpdateProcessData, string remarkList,string ChangeLoadingFee)
        {
            // Message starts as the failure text for the requested operation (approve or save).
            // Early returns overwrite it, while the exception path keeps it.
            ReturnData result = new ReturnData();
            if (isAppcheck)
            {
                result.Message = "核准失败";
            }
            else
            {
                result.Message = "保存失败";
            }

            // Loading-fee handling stays off unless the order and its customer are found and the
            // customer's manufacturer/parent pair has the loading-fee power.
            bool isLoadingFeeEnable = false;  //装车费
            // Change descriptions accumulate here across the sections below. They are written to
            // the bill log only on the header-only path, or passed into SaveOrderDetail on the
            // detail path.
            string updateLog = string.Empty;
            // With an empty orderId nothing is loaded, and the preset failure message is returned.
            if (!string.IsNullOrEmpty(orderId))
            {
                // Parse errors and lookup failures inside this block are caught at the end, which
                // sets Result to false.
                try
                {
                    OrderData orderItem = new BLL.OrderData(dbeky).GetModel(long.Parse(orderId));
                    // An order that already has a special price rejects any detail deletion,
                    // addition or update before anything else is changed.
                    if (orderItem.IsSpecial)
                    {
                        if (!string.IsNullOrEmpty(orderDetailIdstr) || !string.IsNullOrEmpty(addProductJson) || !string.IsNullOrEmpty(updateDataJson))
                        {
                            result.Message = "特批价订单，不允许修改订单明细，请刷新";
                            result.Result = false;
                            return result;
                        }
                    }

                    CustomerData cusMa = null;
                    if (orderItem != null)
                    {
                        // The customer is needed only to decide whether loading fees apply to this
                        // order.
                        cusMa = new BLL.CustomerData(dbeky).GetModel(orderItem.CustomerId);
                        if (cusMa != null)
                        {
                            isLoadingFeeEnable = new AccountBll().IsLoadingFeePower(cusMa.ManufacturersId, cusMa.ParentId);  //开启装车费
                        }
                    }

                    // Only supplier-side calls touch totals, loading fee and special price.
                    // Customer-side calls skip this whole block and keep the stored amounts.
                    if (isSupplier)
                    {
                        // Totals from the caller are taken only while the order is still in Create
                        // state or when approving. Otherwise the stored OldSumPrice and
                        // PrivilegePrice are kept, but NewSumPrice is still recomputed below.
                        if (orderItem.OrderState == (int)OrderState.Create|| isAppcheck)
                        {
                            decimal price = Transform.TransDecimal(orderPrice);
                            decimal privilege = Transform.TransDecimal(privilegePrice);
                            // A zero total is rejected before any field of the order is changed.
                            if (price == 0)
                            {
                                result.Message = "总额数据异常，提交失败";
                                result.Result = false;
                                return result;
                            }
                            orderItem.OldSumPrice = price;
                            orderItem.PrivilegePrice = privilege;
                        }

                        // Example: OldSumPrice 1000, PrivilegePrice 100 and CouponPrice 50 give
                        // NewSumPrice 850.
                        orderItem.NewSumPrice = orderItem.OldSumPrice - orderItem.PrivilegePrice - orderItem.CouponPrice;

                        // A total at or below zero marks the order as a zero-price order and
                        // stores 0.01 instead. Example: 500 − 300 − 200 = 0 becomes 0.01.
                        if (orderItem.NewSumPrice <= 0)
                        {
                            orderItem.IsZeroOrder = true;
                            orderItem.NewSumPrice = Transform.TransDecimal(0.01);
                        }

                        //装车费
                        if (isLoadingFeeEnable)
                        {
                            // The previous fee state is captured before overwriting so the log can
                            // describe the change.
                            bool oldIsChangeLoadingFee = orderItem.IsChangeLoadingFee;
                            decimal oldLoadingFeePrice = orderItem.LoadingFeePrice;

                            // An empty ChangeLoadingFee means the fee is not enabled. Any
                            // non-empty value enables it and is parsed as the fee amount.
                            bool newIsChangeLoadingFee = (!string.IsNullOrEmpty(ChangeLoadingFee));
                            decimal newLoadingFeePrice = Transform.TransDecimal(ChangeLoadingFee);
                            orderItem.IsChangeLoadingFee = !string.IsNullOrEmpty(ChangeLoadingFee);
                            orderItem.LoadingFeePrice = Transform.TransDecimal(ChangeLoadingFee);
                            // Three cases are logged: the fee is enabled, the fee is disabled, or
                            // the amount changes while the fee stays enabled. No entry is made
                            // when nothing changed.
                            if (oldIsChangeLoadingFee != newIsChangeLoadingFee)
                            {
                                if (newIsChangeLoadingFee)
                                {
                                    updateLog += string.Format("APP修改订单装车费从[未启用]修改为[{0}]", newLoadingFeePrice);
                                }
                                else
                                {
                                    updateLog += string.Format("APP修改订单装车费从[{0}]修改为[未启用]；", oldLoadingFeePrice);
                                }
                            }
                            else
                            {
                                if (oldLoadingFeePrice != newLoadingFeePrice)
                                {
                                    updateLog += string.Format("APP修改订单装车费从[{0}]修改为[{1}]；", oldLoadingFeePrice, newLoadingFeePrice);
                                }
                            }
                        }

                        // These snapshots are taken after the recalculation above, so
                        // oldNewSumPrice holds the recomputed total, not the value read from the
                        // database.
                        bool oldIsSpecial = orderItem.IsSpecial;
                        decimal oldNewSumPrice = orderItem.NewSumPrice;
                        decimal oldSpecialPrice = orderItem.SpecialPrice;
                        string oldSpecialCause = (orderItem.SpecialCause == null ? "" : orderItem.SpecialCause.Trim());

                        // A special price is applied only when it parses to a positive amount. An
                        // empty, zero or negative value takes the removal branch.
                        if (!string.IsNullOrEmpty(specialPrice) && Transform.TransDecimal(specialPrice) > 0)
                        {
                            bool newIsSpecial = true;
                            decimal newNewSumPrice = Transform.TransDecimal(specialPrice);
                            // The special discount is what remains after privilege and coupon.
                            // Example: 1000 − 100 − 50 − 700 = 150.
                            decimal newSpecialPrice = orderItem.OldSumPrice - orderItem.PrivilegePrice - orderItem.CouponPrice - Transform.TransDecimal(specialPrice);
                            string newSpecialCause = (specialCause == null ? "" : specialCause.Trim());

                            // Only in Create state are the special flag, discount and cause stored
                            // and logged. In any other state only NewSumPrice is overwritten, and
                            // no log entry is made.
                            if (orderItem.OrderState == (int)OrderState.Create)
                            {
                                if (Transform.TransDecimal(specialPrice) > 0)
                                {
                                    orderItem.IsSpecial = true;
                                }
                                else
                                {
                                    orderItem.IsSpecial = false;
                                }
                                orderItem.NewSumPrice = Transform.TransDecimal(specialPrice);
                                orderItem.SpecialPrice = orderItem.OldSumPrice - orderItem.PrivilegePrice - orderItem.NewSumPrice - orderItem.CouponPrice;
                                orderItem.SpecialCause = specialCause;
                                // newIsSpecial is always true in this branch, so a mismatch here
                                // means the order had no special price before.
                                if (oldIsSpecial != newIsSpecial)
                                {
                                    if (newIsSpecial) //开启特批价 或者 关闭特批价, 修改特批价
                                    {
                                        updateLog += string.Format("APP修改特批价从[未启用]修改为[{0}]，原因为 {1}；", newNewSumPrice, newSpecialCause);
                                    }
                                    else  //开启特批价 或者 关闭特批价
                                    {
                                        updateLog += string.Format("APP修改特批价从[{0}]修改为[未启用]；", oldNewSumPrice - oldSpecialPrice);
                                    }
                                }
                                else   // 之前有特批价
                                {
                                    // When the order already had a special price, the amount and
                                    // the trimmed cause are compared separately, and each change
                                    // gets its own log text.
                                    if (oldSpecialPrice != newSpecialPrice) //修改了特批价
                                    {
                                        updateLog += string.Format("APP修改特批价从[{0}]修改为[{1}]；", oldNewSumPrice - oldSpecialPrice, newNewSumPrice);
                                    }

                                    if (!oldSpecialCause.Equals(newSpecialCause))  //修改了 特批价原因
                                    {
                                        updateLog += string.Format("APP修改特批价申请原因从[{0}]修改为[{1}]；", oldSpecialCause, newSpecialCause);
                                    }
                                }
                            }
                            else
                            {
                                // Outside Create state the special price replaces the total
                                // without touching IsSpecial, SpecialPrice or SpecialCause.
                                orderItem.NewSumPrice = Transform.TransDecimal(specialPrice);
                            }
                        }
                        else  // 删除特批价
                        {
                            // Removal clears all three special fields every time. A log entry is
                            // added only if the order was special before.
                            orderItem.SpecialPrice = 0;
                            orderItem.SpecialCause = string.Empty;
                            orderItem.IsSpecial = false;
                            if (oldIsSpecial)
                            {
                                updateLog += string.Format("APP修改特批价从[{0}]修改为[未启用]；", oldNewSumPrice - oldSpecialPrice);
                            }
                        }
                    }

                    // Permission checks run only when an operator id is given. They come after the
                    // in-memory changes above but before any write below, so a refusal saves
                    // nothing.
                    if (!string.IsNullOrEmpty(sysUserId))
                    {
                        if (isSave)
                        {
                            //保存订单
                            if ( !new Account().isCheckPower(dbeky, sysUserId,(int)AccountPowerType.OrderEdit))  //订单保存权限
                            {
                                result.Message = "没有该操作权限";
                                result.Result = false;
                                return result;
                            }
                        }

                        if (isAppcheck)
                        {
                            //订单核准
                            //  验证人员是否有订单核准权限
                            if ( !new Account().isCheckPower(dbeky, sysUserId, (int)AccountPowerType.OrderApprove))    //订单核准权限
                            {
                                result.Message = "没有该操作权限";
                                result.Result = false;
                                return result;
                            }
                        }
                    }

                    // Communication changes are logged through this separate string rather than
                    // updateLog, and become their own log entry.
                    string remarkitem = string.Empty;
                    //订单备注修改（内部沟通和备注）

                    if ((orderItem.Communication.ToString().Length != communication.ToString().Trim().Length) || orderItem.Communication.ToString() != communication.ToString().Trim())
                    {
                        remarkitem = string.Format("APP修改订单内部沟通：原内部沟通内容为：{0},修改后内部沟通内容为：{1}", orderItem.Communication, communication);
                        orderItem.Communication = communication;
                    }
                    if ((orderItem.Remark.ToString().Length != remark.ToString().Trim().Length) || orderItem.Remark.ToString() != remark.ToString().Trim())
                    {
                        // The remark change is logged only when both the old and the new remark
                        // are non-empty. Setting a first remark or clearing one updates the order
                        // without a log entry.
                        if (!string.IsNullOrEmpty(orderItem.Remark) && !string.IsNullOrEmpty(remark))
                        {
                            updateLog = string.Format("APP修改订单备注：原备注内容为：{0},修改后备注内容为：{1}", orderItem.Remark, remark);
                        }
                        orderItem.Remark = remark;
                    }
                    // An empty recetime keeps the stored date. Otherwise the value is parsed,
                    // logged only when it differs, and always assigned.
                    if (!string.IsNullOrEmpty(recetime))
                    {
                        if (Convert.ToDateTime(orderItem.ReceiveTime) != Convert.ToDateTime(recetime))
                        {
                            updateLog += string.Format("APP修改订单交货日期：原交货日期：{0}，修改后交货日期：{1}", Convert.ToDateTime(orderItem.ReceiveTime).ToString("yyyy-MM-dd"), recetime);
                        }
                        orderItem.ReceiveTime = Convert.ToDateTime(recetime);
                    }

                    if (!string.IsNullOrEmpty(addressId))
                    {
                        // The log entry spells out both addresses as province, city and area names
                        // from GetXmlRegion followed by the street address. A missing address
                        // record contributes an empty string.
                        if (orderItem.ReceiveAddressId != long.Parse(addressId))
                        {
                            ReceiveAddressData oldReceiveAddressModel = new BLL.ReceiveAddressData(dbeky).GetModel(orderItem.ReceiveAddressId);
                            string oldAddress = string.Empty;
                            if (oldReceiveAddressModel != null)
                            {
                                oldAddress = GetXmlRegion.GetRegionName("province", oldReceiveAddressModel.Province.ToString()) + GetXmlRegion.GetRegionName("city", oldReceiveAddressModel.City.ToString()) + GetXmlRegion.GetRegionName("area", oldReceiveAddressModel.Area.ToString()) + oldReceiveAddressModel.Address;
                            }
                            ReceiveAddressData newReceiveAddressModel = new BLL.ReceiveAddressData(dbeky).GetModel(long.Parse(addressId));
                            string newAddress = string.Empty;
                            if (newReceiveAddressModel != null)
                            {
                                newAddress = GetXmlRegion.GetRegionName("province", newReceiveAddressModel.Province.ToString()) + GetXmlRegion.GetRegionName("city", newReceiveAddressModel.City.ToString()) + GetXmlRegion.GetRegionName("area", newReceiveAddressModel.Area.ToString()) + newReceiveAddressModel.Address;
                            }
                            updateLog += string.Format("APP修改收货地址：原地址：{0}，修改后地址：{1}", oldAddress, newAddress);
                        }
                        // The new address id is stored even when its record could not be loaded
                        // above.
                        orderItem.ReceiveAddressId = long.Parse(addressId);
                    }

                    // Detail lines may change only in Create state or during approval, and only
                    // when the request carries deletions, additions or updates. Otherwise just the
                    // header is saved.
                    if ((orderItem.OrderState == (int)OrderState.Create || isAppcheck)
                        && (!string.IsNullOrEmpty(orderDetailIdstr) || !string.IsNullOrEmpty(addProductJson) || !string.IsNullOrEmpty(updateDataJson)))     //经销商端需要带orderDetailIdstr,供应商端直接null，则带第二个 addProductIdJson用来判断是供应商
                    {
                        // Every occurrence of the text "undefined" is removed from the detail JSON
                        // before it is parsed downstream.
                        addProductJson = string.IsNullOrEmpty(addProductJson) ? addProductJson : addProductJson.Replace("undefined", "");
                        updateDataJson = string.IsNullOrEmpty(updateDataJson) ? updateDataJson : updateDataJson.Replace("undefined", "");

                        // SaveOrderDetail receives the collected updateLog and remarkitem. Its
                        // ReturnData replaces result completely, so nothing later in this method
                        // logs on this path.
                        result = SaveOrderDetail(dbeky, orderDetailIdstr, updateDataJson, addProductJson, orderItem, sysUserId, userType, isSupplier, isAppcheck, updateLog, remarkitem, isUpdateProcessData,remarkList);
                    }
                    else
                    {
                        // On the header-only path, ReturnObj is set to false and the existing
                        // detail lines are passed to UpdateOrderAll unchanged.
                        result.ReturnObj = false;
                        List<Order_product_mid> order_midListSource = new BLL.Order_product_mid(dbeky).GetModelList(string.Format(" OrderId='{0}'", orderItem.Id));
                        //订单业务逻辑修改
                        ReturnData Orderresult = new OrderDataBll(dbeky).UpdateOrderAll(orderItem, order_midListSource, new List<Model.OutputData>(), false, null);
                        result.Result = Orderresult.Result;

                        if (!string.IsNullOrEmpty(remarkList))
                        {
                            // Line remarks are updated whether or not UpdateOrderAll succeeded.
                            // The returned text, including its failure notice, is appended to the
                            // change log.
                            updateLog += updateOrderReamrk(dbeky, orderItem, remarkList);
                        }

                        if (result.Result)
                        {
                            // The order state is rechecked only after a successful save.
                            CheckOrderState(dbeky, orderItem.Id);

                            result.Message = "保存成功";
                            // Nothing is logged when updateLog is empty. In that case a pending
                            // communication change in remarkitem is not logged either, since its
                            // entry sits inside this block.
                            if (!string.IsNullOrEmpty(updateLog))
                            {
                                // HttpContext.Current is null outside an HTTP request, so this
                                // line needs a live request.
                                string address = HttpContext.Current.Request.RawUrl.ToString();
                                if (string.IsNullOrEmpty(sysUserId))
                                {
                                    // Without an operator id, the order's own customer is recorded
                                    // as the actor, with the given userType.
                                    sysUserId = orderItem.CustomerId.ToString();
                                }
                                string accountname = new SystemService().GetAccount(dbeky, Guid.Parse(sysUserId), userType);
                                BillOperationLogBll billOperationLogBll = new BillOperationLogBll(dbeky);
                                billOperationLogBll.AddBillOperationLog(orderItem.ManufacturersId, orderItem.CustomerId, orderItem.Id, BillType.Order, BillOpType.Modify, "CustomerOrderService", accountname, address, updateLog);
                                if (!string.IsNullOrEmpty(remarkitem.Trim()))
                                {
                                    billOperationLogBll.AddBillOperationLog(orderItem.ManufacturersId, orderItem.CustomerId, orderItem.Id, BillType.Order, BillOpType.Modify, "CustomerOrderService", accountname, address, remarkitem);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and Result set to false, while Message keeps its
                    // preset failure text.
                    ExceptionHandler.HandleException(ex);
                    result.Result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 检测订单修改是否符合销售预售订单
        /// </summary>
        /// <param name="dbkey">数据源</param>
        /// <param name="orderDetailList">原始订单明细列表（销售预售金额列表）</param>
        /// <param name="updateDataJson">修改后订单明细列表</param>
        /// <returns>检测结果</returns>
        private ReturnData CheckSaleOrderUpdate(string dbkey, List<Order_product_mid> orderDetailList, string updateDataJson)
        {
            // Reports whether requested detail changes are allowed for presell lines. It fails on
            // the first changed quantity whose presell is no longer in the Normal state.
            ReturnData result = new ReturnData();
            try
            {
                // Result is set to true before any work, so empty input and exceptions both leave
                // it true.
                result.Result = true;
                Order_product_mid orderPrdMidItem = null;
                SalesPresell presellItem = null;
                List<Order_product_mid> orderMidList = null;
                SalesPresellBll bll = new SalesPresellBll(dbkey);
                // Blank or whitespace-only JSON leaves orderMidList null, and the check passes.
                if (!string.IsNullOrWhiteSpace(updateDataJson))
                {
                    orderMidList = JsonConvert.DeserializeObject<List<Order_product_mid>>(updateDataJson);
                }

                //经销商端可能会发生修改数量为0，则认为是删除操作
                if (orderMidList == null || orderMidList.Count == 0)
                {
                    return result;
                }
                else
                {
                    for (int i = 0; i < orderMidList.Count; i++)
                    {
                        // Only original lines that are not gifts and belong to a presell are
                        // checked. An update row with an unknown Id is ignored.
                        orderPrdMidItem = orderDetailList.Where(a => a.Id == orderMidList[i].Id && a.IsGift == false && a.SalesPresellId > 0).ToList().FirstOrDefault();
                        if (orderPrdMidItem!=null&&orderPrdMidItem.SalesPresellId > 0)
                        {
                            presellItem = bll.GetModel(orderPrdMidItem.SalesPresellId);
                            // The check fails only when the quantity actually changes. Example: 2
                            // → 3 on a presell not in Normal state fails; an unchanged 2 passes
                            // whatever the state.
                            if (orderPrdMidItem.OrderCount != orderMidList[i].OrderCount && presellItem.State != (int)PresellState.Normal)
                            {
                                string presState = Utility.GetPresState(presellItem.State);
                                result.Message = "该预售商品" + presState + "，不能修改数量。";
                                result.Result = false;
                                // Checking stops at the first violation, so Message names only
                                // that presell's state.
                                break;
                            }
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
                // An exception is logged, and the result still carries Result true.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 修改订单备注
        /// </summary>
        /// <param name="dbkey">数据源</param>
        /// <param name="orderItem">订单明细</param>
        /// <param name="remarkList">订单明细备注列表Json</param>
        /// <returns></returns>
        private string updateOrderReamrk(string dbkey, OrderData orderItem, string remarkList)
        {
            // Returns the log text for changed line remarks. When anything throws, it returns a
            // fixed "please re-enter" notice instead, which the caller appends to its log.
            string result = string.Empty;
            try
            {
                updateOrderRemark remarkModel = new updateOrderRemark();
                BLL.Order_product_mid order_MidBll = new BLL.Order_product_mid(dbkey);
                List<updateOrderRemark> updateorderremarklist = new List<updateOrderRemark>();
                // Each entry pairs a productId with the remark for that product's non-gift lines.
                updateorderremarklist = JsonConvert.DeserializeObject<List<updateOrderRemark>>(remarkList);
                string productIds = string.Empty;
                for (int i = 0; i < updateorderremarklist.Count; i++)
                {
                    // Product ids are collected as a comma-separated list with no duplicates.
                    // Example: 5, 7, 5 gives "5,7".
                    string productIdValue = Transform.TransInt64(updateorderremarklist[i].productId.ToString()).ToString();
                    // Prefixing a comma lets the search match whole ids only. With "15,"
                    // collected, searching ",5," in ",15," finds nothing, so 5 is still added.
                    if (!("," + productIds).Contains("," + productIdValue + ","))
                    {
                        productIds = productIds + productIdValue + ",";
                    }
                }
                if (!string.IsNullOrEmpty(productIds))
                {
                    // The trailing comma is cut off before the list is placed into the IN clause.
                    productIds = productIds.Substring(0, productIds.Length - 1);
                }
                // Only non-gift lines of this order for the listed products are loaded, so gift
                // lines keep their remarks.
                var order_midList = order_MidBll.GetModelList(string.Format(" orderId='{0}' and ProductId in ({1}) and IsGift=0", orderItem.Id, productIds));
                for (int i = 0; i < order_midList.Count; i++)
                {
                    string orderconorditemremark = order_midList[i].Remark;
                    // When several entries name the same product, the first one wins for all of
                    // that product's lines.
                    remarkModel = updateorderremarklist.Where(a => a.productId == order_midList[i].ProductId && order_midList[i].IsGift == false).ToList().FirstOrDefault();
                    // A missing entry, or the literal text "null", clears the line remark to an
                    // empty string.
                    order_midList[i].Remark = remarkModel != null && remarkModel.remark != "null" ? remarkModel.remark : string.Empty;
                    // Each line is updated on its own, so a failure partway leaves earlier lines
                    // already changed.
                    if (order_MidBll.Update(order_midList[i]))
                    {
                        // A change is logged only when both the old and the new remark are
                        // non-empty. Adding or clearing a remark is saved without log text.
                        if (!string.IsNullOrEmpty(orderconorditemremark) && orderconorditemremark != null && !string.IsNullOrEmpty(order_midList[i].Remark))
                        {
                            result += string.Format(" APP修改订单明细备注：原备注内容为：{0}，修改后备注内容为：{1}", orderconorditemremark, order_midList[i] == null ? string.Empty : order_midList[i].Remark);
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
                ExceptionHandler.HandleException(ex);
                result = "修改订单备注失败,请及时补录";
            }

            return result;
        }

        #region 转存金额

        /// <summary>
        /// 调整预存款
        /// </summary>
        /// <param name="dbkey">数据源</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="sysUserId">当前登入人ID</param>
        /// <param name="userType">用户类型 0:经销 1:厂家 2:员工</param>
        /// <returns>Result 是否成功，Message 提示信息</returns>
        public string UpdateProceeds(string dbkey, string orderId, string sysUserId, int userType, string bussType)
        {
            // Message starts as the failure text and is kept when the check calculation fails.
            ReturnData result = new ReturnData();
            result.Message = "调整余额转存时失败";
            // There is no try block here, so a malformed sysUserId or a failed lookup throws to
            // the caller instead of returning JSON.
            string opAccount = new AccountBll().GetAccountInfo(Guid.Parse(sysUserId)).Account;
            decimal balance = 0;
            OrderData orderItem = new OrderDataBll(dbkey).GetModel(Transform.TransInt64(orderId));
            // OrderCheckCalc reports success and, through balance, the amount moved into
            // prepayment.
            result.Result = new OrderDataBll(dbkey).OrderCheckCalc(orderItem.Id, out balance, Guid.Parse(sysUserId), opAccount, true, 4);
            if (result.Result)
            {
                // Only a positive balance produces a message and a StoreInPrepayment log entry.
                // Example: 120 gives a message naming 120.
                if (balance > 0)  //有转存
                {
                    result.Message = string.Format("转存金额{0}到预存款", balance);
                    // The log text is the business type, defaulting to order approval, followed by
                    // the message.
                    bussType = string.IsNullOrEmpty(bussType) ? "订单核准" : bussType;
                    string address = HttpContext.Current.Request.RawUrl.ToString();
                    CustomerData customerItem = new BLL.CustomerData(dbkey).GetModel(orderItem.CustomerId);
                    new BillOperationLogBll(dbkey).AddBillOperationLog(customerItem.Id, orderItem.CustomerId, orderItem.Id, BillType.Order, BillOpType.StoreInPrepayment, "CustomerOrderService", new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), address, bussType + result.Message);
                }
                else
                {
                    // On success with nothing moved, Message is cleared so callers can tell there
                    // is nothing to report.
                    result.Message = string.Empty;
                }
            }

            // The whole ReturnData is returned as JSON in every case that does not throw.
            return JsonConvert.SerializeObject(result);
        }

        #endregion
    }
}
