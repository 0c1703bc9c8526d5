/*
 * Turns a customer's cart submission into an order and returns a serialized ReturnData describing
 * the outcome. It first validates the customer, order id, ban and pause state, distribution
 * membership and agent permission. It then parses the cart JSON into order lines, priced from a
 * batch product lookup, a presell price or a live-broadcast price, and checks totals and quantity
 * limits. For live or presell lines it may wait in a Redis purchase queue before
 * OrderDataBll.OrderDataConfimSubmit stores the order. After a successful submit it moves
 * temporary attachments, may run the automatic order check, writes an operation log and sends SMS,
 * in-site, WeChat and distribution notices. Every failure before submission returns at once, and
 * exceptions in the outer block are logged and answered with the default failure message.
 */
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.WebService
{
    /// <summary>
    /// 客户订单服务
    /// </summary>
    public partial class CustomerOrderService : ICustomerOrder
    {

        /// <summary>
        /// 提交购物车中的产品订单   dbkey 数据库key  cid 客户编码
        /// </summary>
        string ICustomerOrder.AddOrder(string dbkey, string cid, string communication, string remark,
       string recedate, string manufacturersId, string addressid, string orderId,
       string buypid, bool isMancOrder, int orderSource, string sysUserId, int userType, string giftDataJson, string speciaPrice, string speciaCause, string couPonid, string  loadingFeePrice, string version,bool IsSeachNoStartSalesPresell)
        {
            // ReturnInfo starts as a failure, so every early return reports failure with this base
            // message. Later checks either append a reason to it or replace it.
            ReturnData ReturnInfo = new ReturnData();
            ReturnInfo.Message = "提交订单失败";
            ReturnInfo.Result = false;
            try
            {
                // isSalesPre is reused. The cart loops below set it per line, and it is recomputed
                // over the whole cart after pricing, before the totals and checks that depend on
                // it.
                bool isSalesPre = false;
                SMSBll bllSMS = new SMSBll(dbkey);
                BraveRel.BLL.BillNoticeBll bllBillNotice = new BillNoticeBll(dbkey);
                WXTemplateBll bllWxTemplate = new WXTemplateBll(dbkey);
                ShoppingCartDataBll bllShopCart = new ShoppingCartDataBll(dbkey);
                UnitDataBll bllUnit = new UnitDataBll(dbkey);
                CustomerDataBll bllCustomer = new CustomerDataBll(dbkey);
                List<shopcart> cartdata = new List<shopcart>();
                // cid is checked before Guid.Parse below. The literal string "undefined" is
                // treated like a missing value.
                if (string.IsNullOrEmpty(cid) || cid == "undefined")
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                }
                // Guid.Parse throws on a malformed cid. The outer catch then logs it and the
                // default failure message is returned.
                Model.CustomerData customerData = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(cid));
                // The || chain short-circuits, so Guid.Parse(manufacturersId) and
                // Convert.ToInt64(orderId) only run on non-empty values. A malformed value still
                // throws and ends in the outer catch. An order id of 0 or an empty manufacturer
                // Guid is rejected.
                if (string.IsNullOrEmpty(manufacturersId) || (manufacturersId == "undefined") || string.IsNullOrEmpty(orderId)
                    || string.IsNullOrEmpty(buypid) || (customerData == null) || string.IsNullOrEmpty(addressid) || (Guid.Parse(manufacturersId)) == Guid.Empty || (Convert.ToInt64(orderId) == 0))
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                }
                // customerData is known to be non-null here because of the check above, so this
                // branch always runs.
                if (customerData != null)
                {
                    // Ban and pause reasons are appended to the base message, for example
                    // "提交订单失败,当前账号已被禁用".
                    if (customerData.IsBan)
                    {
                        ReturnInfo.Message += ",当前账号已被禁用";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                    }
                    else
                    {
                        // SetCustomerValid runs before the Isvalid and IsMulite flags are read on
                        // the next line. If either flag is true, the order is refused.
                        new Account().SetCustomerValid(dbkey, customerData);
                        if (customerData.Isvalid || customerData.IsMulite)
                        {
                            ReturnInfo.Message += ",当前店铺已暂停服务";
                            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                        }
                    }
                }
                //用此日志配合（移动端和PC端同时提交订单）处理订单刷新提交时ID值重复的bug
                ExceptionHandler.HandleException("移动端提交订单，时间：" + Transform.TimeToString(DateTime.Now, Model.Enum.TimeTransCategory.DateTimefm) + "参数OrderId:" + orderId + " 客户Id:" + cid);
                // The order id comes from the caller. If an order already exists with that id, the
                // request is treated as a resubmission and refused before anything is written.
                Model.OrderData checkLongId = new BLL.OrderDataBll(dbkey).GetModel(Convert.ToInt64(orderId));
                if (checkLongId != null)
                {
                    ReturnInfo.Message += ",刷新后重新提交";
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                }

                //查询是否分销商代下单
                Model.LevelData levelData = new BLL.LevelDataBll(dbkey).GetModel(string.Format("ManufacturersId='{0}' AND LevelCode='distribution' AND Release=1 ", customerData.ParentId));
                if (!isMancOrder && levelData != null && levelData.Id == customerData.LevelId)
                {
                    // The member record is looked up under the parent for this customer, limited
                    // to approved and released rows. It may be null, and the checks below allow
                    // for that.
                    Model.DistributionMember distributionMember = new BLL.DistributionMemberBll(dbkey).GetModel(string.Format("QuarazoDataId='{0}' and CustomerId='{1}' AND AuditState=1 AND Release=1 ", customerData.ParentId, customerData.Id));
                    Model.DistributionCommission commission = new BLL.DistributionCommission(dbkey).GetModel(string.Format(" CustomerId='{0}' and Release=1", customerData.ParentId));
                    // From here on, messages replace the base text instead of extending it. State
                    // codes 10000 to 10003 tell the caller which distribution check failed.
                    if (commission == null)
                    {
                        ReturnInfo.State = 10000;
                        ReturnInfo.Message = "系统未设置佣金比例等分销设置信息，请联系服务商配置分销设置";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                    }
                    // Distribution must be on in both places: the commission's Switch and the
                    // AllowDistribution setting in the utility config, which must equal "1".
                    if (!commission.Switch || ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") != "1")
                    {
                        ReturnInfo.Message = "系统分销体系已关闭，请重新登录系统";
                        ReturnInfo.State = 10001;
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                    }
                    // A customer with DistributionMemberId above 0 who also has an approved,
                    // released member record under the parent is turned away with state 10002.
                    if (customerData.DistributionMemberId > 0 && distributionMember != null)
                    {
                        ReturnInfo.Message = "该分销账号已失效，请重新登录系统";
                        ReturnInfo.State = 10002;
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                    }
                    // UseState 2 on the member record blocks ordering with state 10003.
                    if (distributionMember!=null&&distributionMember.UseState == 2)
                    {
                        ReturnInfo.State =10003;
                        ReturnInfo.Message = "该分销账号已禁用，不能提交订单";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                    }
                }
                // Orders placed on behalf of a customer need the AgentCreateOrder power for
                // sysUserId. The distribution block above was skipped for these orders.
                if (isMancOrder && !(new Account().isCheckPower(dbkey, sysUserId, (int)Model.Enum.SystemAccountPowerList.AgentCreateOrder)))
                {
                    ReturnInfo.Message = "没有该操作权限";
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                }

                //有地址才需要检查是否存在
                if (!string.IsNullOrEmpty(addressid) && !new ReceiveAddressDataBll(dbkey).Exists(string.Format(" CustomerId='{0}' and Id={1}", cid, Transform.TransInt64(addressid))))
                {
                    ReturnInfo.Message = "收货地址不存在,请重新设置收货地址";
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                }
                //检测装卸费权限
                bool isLoadingFeePower = new AccountBll().IsLoadingFeePower(customerData.ManufacturersId, customerData.ParentId);
                // If the customer's staff record is not found, staffId stays Guid.Empty and
                // staffName stays empty on the order.
                Guid staffId = Guid.Empty; string staffName = string.Empty;
                Model.StaffData staff = new BLL.StaffData(dbkey).GetModel(customerData.StaffId);
                if (staff != null)
                {
                    staffId = customerData.StaffId; staffName = staff.Name;
                }
                // Without a receive date, the date defaults to TimeHelper.SqlMinTime.
                // Convert.ToDateTime throws on text it cannot parse, which ends in the outer
                // catch.
                DateTime recedate1 = TimeHelper.SqlMinTime;
                if (!string.IsNullOrEmpty(recedate)) { recedate1 = Convert.ToDateTime(recedate); }
                // Guid.Parse(sysUserId) runs for every order, so a missing or malformed sysUserId
                // ends in the outer catch even when the customer orders for themselves.
                var Creater = new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType);
                // The order starts as New and unpaid, with an empty OrderNo. ReceiveTime keeps
                // only the date part of recedate1. A speciaPrice of "88.5" gives IsSpecial true
                // and NewSumPrice 88.5; cart-level presell orders later overwrite NewSumPrice with
                // the computed sum.
                Model.OrderData orderData = new Model.OrderData
                {
                    Id = long.Parse(orderId), CustomerId = customerData.Id, CreateTime = DateTime.Now, ManufacturersId = customerData.ParentId, OrderNo = string.Empty, PaymentState = (int)Model.Enum.PaymentStateEnum.NoPayment, PrivilegePrice = 0,
                    ReceiveAddressId = long.Parse(addressid.ToString()), ReceiveTime = Transform.TransDateTime(recedate1.ToShortDateString()),
                    OrderState = (int)Model.Enum.OrderSate.New, Release = true, OrderSource = orderSource, SalesId = staffId, SalesName = staffName, Creater = Creater,
                    IsSpecial = Transform.TransDecimal(speciaPrice) > 0, SpecialCause = speciaCause, NewSumPrice = Transform.TransDecimal(speciaPrice), SpecialPrice = 0,
                    IsSalesPresell =isSalesPre, Remark = remark, Communication = communication
                };
                // Any non-empty loadingFeePrice, even "0", sets IsChangeLoadingFee. The parsed
                // value becomes the order's LoadingFeePrice.
                if (isLoadingFeePower)
                {
                    orderData.IsChangeLoadingFee = string.IsNullOrEmpty(loadingFeePrice) ? false : true;
                    orderData.LoadingFeePrice = Transform.TransDecimal(loadingFeePrice);
                }
                // If buypid is not valid JSON, cartdata becomes null. The whole cart block is then
                // skipped, and the final return sends the default failure.
                try
                {
                    if (!string.IsNullOrWhiteSpace(buypid))
                    {
                        cartdata = JsonConvert.DeserializeObject<List<shopcart>>(buypid);
                    }
                }
                catch (Exception ex)
                {
                    cartdata = null;
                }
                // A null or empty cart skips every step below and returns the default failure at
                // the end.
                if (cartdata != null && cartdata.Count > 0)
                {
                    // This first pass only sets the order's IsSalesPresell flag. isSalesPre is
                    // never reset inside this loop, so one presell line marks the whole order.
                    for (int i = 0; i < cartdata.Count; i++)
                    {
                        if (Transform.TransInt64(cartdata[i].salesPresid) > 0)
                        {
                            isSalesPre = true;
                        }
                        orderData.IsSalesPresell = isSalesPre;
                    }
                    List<Model.Order_product_mid> orderPoductList = new List<Model.Order_product_mid>();
                    List<Model.OutputData> outputList = new List<Model.OutputData>();
                    Model.OrderData order = orderData;
                    ProductDataBll productDataBll = new ProductDataBll(dbkey);
                    SalesPresellBll salesPresellBll = new SalesPresellBll(dbkey);
                    LiveBroadcastBll liveBoadcastbll = new LiveBroadcastBll(dbkey);
                    BLL.LiveProduct liveProductBll = new BLL.LiveProduct(dbkey);
                    decimal ordersumPrice = 0;
                    Model.SalesPresell salesPresell = null;
                    int orderIndex = 0;
                    Model.ShoppingCartData model = null;
                    Model.Order_product_mid mid = null;
                    Model.ProductData productData = null;
                    Model.ProductData product = null;
                    // With product ids "12" and "345", the string becomes ",12,345,". The batch
                    // lookup uses it to return each product's OrderPrice for this customer.
                    string[] splitted = cartdata.Select(x => x.pid).ToArray();
                    string splitted1 = string.Join(",", splitted);
                    splitted1 = "," + splitted1 + ",";//去in查询，只判断是否存在，这里的是为了防止某些用户会把productId做为另个商品id的一部分，做判断用的
                    IList<Model.ProductData> productList = productDataBll.GetProductOrderPriceList(customerData.ManufacturersId, customerData.ParentId, customerData.Id, splitted1); //批量获取商品，限时促销等
                    // Collects product ids bought through a diversion live broadcast. A non-empty
                    // list selects the MixLiveSale trading channel at submit, and the list is also
                    // passed to the presell price setting and to the submit call.
                    List<long> notliveProductList = new List<long>();
                    for (int i = 0; i < cartdata.Count; i++)
                    {
                        // productData is this line's product record, used to pick loading fees by
                        // unit. The live branch reloads it when it needs the product name and live
                        // price.
                        productData = productDataBll.GetModel(Transform.TransInt64(cartdata[i].pid));
                        // This second pass decides presell separately for each line, from that
                        // line's salesPresid.
                        isSalesPre = Transform.TransInt64(cartdata[i].salesPresid) > 0 ? true : false;
                        if (isSalesPre) //预售商品
                        {
                            //找到预售商品
                            salesPresell = IsSeachNoStartSalesPresell ? salesPresellBll.GetStartSalesPresell(customerData.ParentId, customerData.Id, Transform.TransInt64(cartdata[i].pid), new List<int>() { (int)Model.Enum.SalesPresellStateEnum.Been, (int)Model.Enum.SalesPresellStateEnum.Going }, Model.Enum.ApplyToEnum.All, new List<int>() { (int)Model.Enum.AuditStateEnum.Adopt, (int)Model.Enum.AuditStateEnum.NoAudit }) : salesPresellBll.GetStartSalesPresell(customerData.ParentId, customerData.Id, Transform.TransInt64(cartdata[i].pid), new List<int>() { (int)Model.Enum.SalesPresellStateEnum.Been }, Model.Enum.ApplyToEnum.All, new List<int>() { (int)Model.Enum.AuditStateEnum.Adopt });
                            // With IsSeachNoStartSalesPresell, the search in the line above also
                            // accepts Going presells and NoAudit audit states; otherwise only Been
                            // and Adopt count. A missing presell, or one whose EndTime has passed,
                            // aborts the whole order.
                            if (salesPresell == null || salesPresell.EndTime < DateTime.Now)
                            {
                                ReturnInfo.Message = "该商品预售已结束";
                                return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                            }
                            // For a presell line, the cart row is taken from GetCartItem using the
                            // cart entry.
                            model = bllShopCart.GetCartItem(customerData.Id, cartdata[i]);
                        }
                        //否则的话，从购物车里面找商品
                        else
                        {
                            // This reset stops a presell found for an earlier line from leaking
                            // into this line's SalesPresellId.
                            salesPresell = null;
                            // A normal line must match a released cart row for this customer and
                            // product. If none is found, model is null and the line is skipped.
                            model = bllShopCart.GetModel(string.Format(" customerId='{0}' and productId='{1}' and release=1", customerData.Id, Transform.TransInt64(cartdata[i].pid)));
                        }

                        // mid holds any line already added for the same product id. A repeated
                        // normal product is therefore added once, while presell lines are added
                        // even when their product repeats.
                        if (orderPoductList != null && orderPoductList.Count > 0)
                        {
                            mid = orderPoductList.Where(a => a.ProductId != 0 && cartdata[i].pid != "" && a.ProductId == Transform.TransInt64(cartdata[i].pid)).FirstOrDefault();
                        }

                        if (isSalesPre || (model != null && mid == null))
                        {
                            // orderIndex is the 1-based position of each added line. The order
                            // line and its output row share it, and the final count is passed to
                            // the submit call.
                            orderIndex = orderIndex + 1;
                            decimal price = 0;
                            decimal Conversion = 1;
                            // The price comes from the batch list's OrderPrice. If the product is
                            // missing from that list, the price stays 0, and an order whose lines
                            // all price at 0 is rejected at the total check.
                            product = productList.Where(ap => ap.Id == Transform.TransInt64(cartdata[i].pid)).FirstOrDefault();
                            if (product != null && product.Id > 0)
                            {
                                price = product.OrderPrice;//获取当前订货商该商品价格
                            }
                            // This is the normal line branch. The three unit checks are not
                            // else-if, so if units repeat, the last matching fee wins. The cart's
                            // Conversion is used when positive, otherwise 1.
                            if (model != null && !isSalesPre)
                            {
                                model.LoadingFee = 0;
                                if (productData != null & isLoadingFeePower)
                                {
                                    if (model.UnitId == productData.UnitId)
                                    {
                                        model.LoadingFee = productData.LoadingFee;
                                    }

                                    if (model.UnitId == productData.Unit1Id)
                                    {
                                        model.LoadingFee = productData.LoadingFee1;
                                    }
                                    if (model.UnitId == productData.Unit2Id)
                                    {
                                        model.LoadingFee = productData.LoadingFee2;
                                    }
                                }
                                Conversion = model.Conversion > 0 ? model.Conversion : 1;
                            }
                            else
                            {
                                // This branch is reached only for presell lines, because a
                                // non-presell line gets here only with a non-null cart row.
                                // salesPresell is non-null because of the end-date check above.
                                salesPresell.LoadingFee = 0;
                                if (productData != null & isLoadingFeePower)
                                {
                                    if (salesPresell.UnitId == productData.UnitId)
                                    {
                                        salesPresell.LoadingFee = productData.LoadingFee;
                                    }
                                    else if (salesPresell.UnitId == productData.Unit1Id)
                                    {
                                        salesPresell.LoadingFee = productData.LoadingFee1;
                                    }
                                    else if (salesPresell.UnitId == productData.Unit2Id)
                                    {
                                        salesPresell.LoadingFee = productData.LoadingFee2;
                                    }
                                    else
                                    {
                                        // If the presell unit matches none of the product's three
                                        // units, the line falls back to the base unit with
                                        // conversion 1.
                                        salesPresell.UnitId = productData.UnitId; salesPresell.Conversion = 1;
                                    }
                                }
                                // Conversion falls back to 1 when the presell's value is 0 or
                                // negative.
                                Conversion = salesPresell.Conversion > 0 ? salesPresell.Conversion : 1;
                                // This is the price per base unit, rounded to 4 places.
                                // PresellPrice 120 with Conversion 12 gives 10; PresellPrice 100
                                // with Conversion 3 gives 33.3333.
                                price = Math.Round(salesPresell.PresellPrice / Conversion, 4, MidpointRounding.AwayFromZero);
                            }

                            // OrderCount is in base units. A presell buycount of 2 with Conversion
                            // 12 gives 24, while normal lines take Count from the cart row.
                            // UnitCount is the amount in the chosen unit. long.Parse throws on a
                            // non-numeric pid, which ends in the outer catch.
                            Model.Order_product_mid om = new Model.Order_product_mid
                            {
                                Id = Comm.GetRandomId.CreateModelId(),
                                OrderId = order.Id,
                                ProductId = long.Parse(cartdata[i].pid),
                                Price = Math.Round(price, 4, MidpointRounding.AwayFromZero),
                                OldPrice = Math.Round(price, 4, MidpointRounding.AwayFromZero),
                                OrderCount = isSalesPre ? (Transform.TransDecimal(cartdata[i].buycount)) * Conversion : model.Count,
                                Remark = isSalesPre ? string.Empty : model.Remark,
                                OrderIndex = orderIndex,
                                UnitCount = isSalesPre ? (Transform.TransDecimal(cartdata[i].buycount)) : model.UnitCount,
                                Conversion = Conversion,
                                UnitId = isSalesPre ? salesPresell.UnitId : model.UnitId,
                                IsGift = false,
                                Release = true,
                                ActivityTpye = isSalesPre ? (int)Model.Enum.ActivityTypeEnum.SalesPresell : (int)Model.Enum.ActivityTypeEnum.NormalProduct,
                                SalesPresellId = salesPresell != null ? salesPresell.Id : 0,
                                CustomSpecs = isSalesPre ? cartdata[i].customSpecs : model.CustomSpecs,
                                LiveId = isSalesPre ? 0 : model.LiveId
                            };
                            // The line's unit loading fee is copied only with loading-fee power;
                            // otherwise it keeps its default.
                            if (isLoadingFeePower)
                            {
                                om.UnitLoadingFee = isSalesPre ? salesPresell.LoadingFee : model.LoadingFee;
                            }
                            // Live-broadcast and presell promotion checks apply only when
                            // customers order for themselves, not to orders placed on their
                            // behalf.
                            if (!isMancOrder)
                            {
                                //直播下单
                                bool _liveSetting = false;
                                if (model != null)
                                {
                                    if (model.LiveId > 0)
                                    {
                                        var liveBroadcast = liveBoadcastbll.GetModel(model.LiveId);
                                        // Only a broadcast in the BeenBegun or GoingOn state keeps
                                        // the live id. Any other state, or a missing broadcast,
                                        // clears LiveId on both the line and the cart row.
                                        if (liveBroadcast != null && (liveBroadcast.State == (int)Model.Enum.LiveBroadcastStateEnum.BeenBegun || liveBroadcast.State == (int)Model.Enum.LiveBroadcastStateEnum.GoingOn))
                                        {
                                            // Only diversion broadcasts get live pricing and
                                            // limits. A non-diversion live line keeps its LiveId
                                            // but leaves _liveSetting false, so the presell check
                                            // below still runs for it.
                                            if (liveBroadcast.IsDiversionLive)
                                            {
                                                //开启直播购买
                                                _liveSetting = true;
                                                notliveProductList.Add(om.ProductId);
                                                //是否限制数量
                                                var whereLive = string.Format("LiveId = '{0}' and ProductId = '{1}'", model.LiveId, om.ProductId);
                                                // productLive may be null. The live price is still
                                                // set from it, but no quantity limits are checked.
                                                var productLive = liveProductBll.GetModel(whereLive);
                                                //设置直播价格
                                                productData = productDataBll.GetModel(om.ProductId);
                                                productDataBll.SetMidProductLivePrice(om, productData, productLive);

                                                //判断直播订货量
                                                if (productLive != null)
                                                {
                                                    // This is the per-customer cap in base units,
                                                    // MaxCount × Conversion. With MaxCount 5 and
                                                    // Conversion 12 the cap is 60. If 50 were already
                                                    // ordered, a line of 24 would exceed it, and the
                                                    // message would show (60 − 50) / 12 = 0.83 units
                                                    // left.
                                                    if (productLive.MaxCount > 0)
                                                    {
                                                        var productLiveCount = productDataBll.GetLiveProductOrderCount(productLive, customerData.ParentId, customerData.Id);
                                                        var maxProductLiveCount = productLive.MaxCount * productLive.Conversion;

                                                        // If the customer has already reached the cap, the
                                                        // product is reported as over its limit; otherwise
                                                        // only the remaining amount is reported.
                                                        if (productLiveCount >= maxProductLiveCount)
                                                        {
                                                            ReturnInfo.Message = string.Format("提交失败，直播商品{0}超出限定量", productData.Name);
                                                            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                                                        }

                                                        if (productLiveCount + om.OrderCount > maxProductLiveCount)
                                                        {
                                                            var remainderCount = maxProductLiveCount - productLiveCount;
                                                            var remainderCountStr = $"{Comm.Transform.DecimalRoundToString(remainderCount / om.Conversion, 2)}";
                                                            ReturnInfo.Message = string.Format("提交失败，直播商品{0}剩余可购量为{1}", productData.Name, remainderCountStr);
                                                            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                                                        }

                                                    }

                                                    // This cap is the same check across all customers,
                                                    // because Guid.Empty is passed as the customer. It
                                                    // is measured against LiveCount × Conversion and
                                                    // reports the product sold out once reached.
                                                    if (productLive.LiveCount > 0)
                                                    {
                                                        var productLiveAllCount = productDataBll.GetLiveProductOrderCount(productLive, customerData.ParentId, Guid.Empty);
                                                        var maxProductLiveAllCount = productLive.LiveCount * productLive.Conversion;

                                                        if (productLiveAllCount >= maxProductLiveAllCount)
                                                        {
                                                            ReturnInfo.Message = string.Format("提交失败，直播商品{0}已售完", productData.Name);
                                                            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                                                        }

                                                        if (productLiveAllCount + om.OrderCount > maxProductLiveAllCount)
                                                        {
                                                            var remainderCount = maxProductLiveAllCount - productLiveAllCount;
                                                            var remainderCountStr = $"{Comm.Transform.DecimalRoundToString(remainderCount / om.Conversion, 2)}";
                                                            ReturnInfo.Message = string.Format("提交失败，直播商品{0}剩余可购量为{1}", productData.Name, remainderCountStr);
                                                            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Clearing LiveId on both objects keeps the line out
                                            // of the live channel, the live id list and the Redis
                                            // queue key.
                                            om.LiveId = 0;
                                            model.LiveId = 0;
                                        }
                                    }
                                }

                                //预售下单
                                if (model != null && !_liveSetting)
                                {
                                    // A normal cart line whose product now has a presell in the
                                    // Been state is turned into a presell line. The search uses
                                    // the same rules as for presell lines above.
                                    var _salesPresell = IsSeachNoStartSalesPresell ? salesPresellBll.GetStartSalesPresell(customerData.ParentId, customerData.Id, Transform.TransInt64(cartdata[i].pid), new List<int>() { (int)Model.Enum.SalesPresellStateEnum.Been, (int)Model.Enum.SalesPresellStateEnum.Going }, Model.Enum.ApplyToEnum.All, new List<int>() { (int)Model.Enum.AuditStateEnum.Adopt, (int)Model.Enum.AuditStateEnum.NoAudit }) : salesPresellBll.GetStartSalesPresell(customerData.ParentId, customerData.Id, Transform.TransInt64(cartdata[i].pid), new List<int>() { (int)Model.Enum.SalesPresellStateEnum.Been }, Model.Enum.ApplyToEnum.All, new List<int>() { (int)Model.Enum.AuditStateEnum.Adopt });
                                    if (_salesPresell != null && _salesPresell.State == (int)Model.Enum.SalesPresellStateEnum.Been)
                                    {
                                        om.SalesPresellId = _salesPresell.Id;
                                        // The quantity check result replaces ReturnInfo. On
                                        // success the loop continues with that object, and a later
                                        // check or the submit result overwrites it.
                                        ReturnInfo = new SalesPresellBll(dbkey).CheckSalesPresellQty(customerData.ManufacturersId, customerData.ParentId,
                                            customerData.Id, new List<Model.Order_product_mid>() { om });//检查订货订
                                        if (!ReturnInfo.Result)
                                        {
                                            ReturnInfo.Message = "提交失败1" + ReturnInfo.Message;
                                            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                                        }

                                        // This marks the order header as presell, but the recount
                                        // of isSalesPre after the loop reads only the cart's
                                        // salesPresid values.
                                        orderData.IsSalesPresell = true;
                                        productDataBll.SetMidProductSalesPresellPrice(om, _salesPresell, notliveProductList, true);
                                    }
                                }
                            }

                            orderPoductList.Add(om);

                            // The output row shares the order line's product, OrderCount,
                            // OrderIndex and specs. Its Id is taken from the current time in
                            // ticks.
                            Model.OutputData port = new Model.OutputData
                            {
                                Id = TimeHelper.GetExactNow().Ticks,
                                OrderId = order.Id,
                                ProductId = long.Parse(cartdata[i].pid),
                                OrderCount = isSalesPre ? (Transform.TransDecimal(cartdata[i].buycount)) * Conversion : model.Count,
                                IsGift = false,
                                Release = true,
                                OrderIndex = orderIndex,
                                CustomSpecs = isSalesPre ? cartdata[i].customSpecs : model.CustomSpecs
                            };
                            outputList.Add(port);
                        }
                    }
                    // isSalesPre becomes true if any cart line carries a presell id. This decides
                    // the total handling, the queue key, and which quantity check runs below.
                    isSalesPre = cartdata.Any(c => Transform.TransInt64(c.salesPresid) > 0);
                    //计算订单订货总额
                    ordersumPrice = orderPoductList.Sum(a => a.OrderCount * a.Price);

                    // Only cart-level presell orders overwrite both sums with the computed total.
                    // Lines of 24 × 10 and 6 × 2.5 give 255. Other orders keep the NewSumPrice set
                    // from speciaPrice.
                    if (isSalesPre)
                    {
                        orderData.OldSumPrice = ordersumPrice;
                        orderData.NewSumPrice = ordersumPrice;
                    }

                    // A zero or negative total rejects the order, for example when no line found a
                    // price.
                    if (ordersumPrice <= 0)
                    {
                        ReturnInfo.Message = "提交失败,订单金额不能为0";
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                    }
                    List<Model.GiftData> gifts = new List<Model.GiftData>();
                    // Malformed gift JSON leaves gifts null, and null is what the submit call
                    // receives.
                    try
                    {
                        if (!string.IsNullOrEmpty(giftDataJson))
                        {
                            gifts = JsonConvert.DeserializeObject<List<Model.GiftData>>(giftDataJson);
                        }
                    }
                    catch (Exception ex)
                    {
                        gifts = null;
                    }
                    // The customer is described to the submit call as an account of Type 2, with
                    // its own id, parent and manufacturer.
                    Model.LoginData account = new Model.LoginData();
                    account.ParentId = customerData.ParentId;
                    account.ManufacturersId = customerData.ManufacturersId;
                    account.Type = 2;
                    account.Id = customerData.Id;
                    // productTypeId picks the Redis queue key: the first live id in the order,
                    // otherwise the first presell id when isSalesPre is set, otherwise 0, which
                    // skips the queue.
                    long productTypeId = 0;
                    if (!isMancOrder)
                    {
                        var containLiveProduct = orderPoductList.FirstOrDefault(t => t.LiveId > 0);

                        if (containLiveProduct != null)
                        {
                            productTypeId = containLiveProduct.LiveId;
                        }
                        else if (isSalesPre)
                        {
                            productTypeId = orderPoductList.FirstOrDefault(t => t.SalesPresellId > 0).SalesPresellId;
                        }

                        //将订单ID加入入Redis购物队列中
                        if (productTypeId > 0)
                        {
                            var index = 0;
                            // CanBuy returning -1 rejects the order as submitted too often.
                            // Returning 0 means wait and retry. After at most five retries, about
                            // 1.5 seconds of waiting, the flow moves on to the quantity checks.
                            var canBuy = RedisBll.CanBuy(productTypeId, order.Id, order.CustomerId);
                            if (canBuy == -1)
                            {
                                ReturnInfo.Message = "提交订单太频繁";
                                return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                            }

                            while (index < 5 && canBuy == 0)
                            {
                                index++;
                                System.Threading.Thread.Sleep(300);
                                canBuy = RedisBll.CanBuy(productTypeId, order.Id, order.CustomerId);
                            }
                        }
                    }

                    if (isSalesPre)
                    {
                        // This builds a separate list of presell lines for the quantity check.
                        // OrderCount is recomputed as UnitCount × Conversion, for example 3 × 12 =
                        // 36.
                        List<Model.Order_product_mid> salesPresells = new List<Model.Order_product_mid>();
                        bool isNoBuyCount = false;
                        for (int i = 0; i < orderPoductList.Count; i++)
                        {
                            var presaleId = orderPoductList[i].SalesPresellId;
                            var productMid = orderPoductList[i];
                            if (presaleId != 0)
                            {
                                // Any presell line with a UnitCount of 0 fails the whole order,
                                // after the loop has finished collecting.
                                if (productMid.UnitCount == 0)
                                {
                                    isNoBuyCount = true;
                                    continue;
                                }

                                salesPresells.Add(new Model.Order_product_mid()
                                {
                                    SalesPresellId = productMid.SalesPresellId,
                                    ProductId = productMid.ProductId,
                                    OrderId = productMid.OrderId,
                                    OrderCount = (productMid.UnitCount) * (productMid.Conversion),
                                    UnitId = productMid.UnitId,
                                    UnitCount = productMid.UnitCount,
                                    Conversion = productMid.Conversion,
                                    ActivityTpye = productMid.ActivityTpye
                                });
                            }
                        }

                        if (isNoBuyCount)
                        {
                            ReturnInfo.Message = "提交失败,预定数量不能为0";
                            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                        }
                        // The prefix "提交失败2" marks failures from this check. The shared check
                        // below returns the result and releases the queue entry.
                        ReturnInfo = new SalesPresellBll(dbkey).CheckSalesPresellQty(customerData.ManufacturersId, customerData.ParentId,
                            customerData.Id, salesPresells);//检查订货订
                        if (!ReturnInfo.Result)
                        {
                            ReturnInfo.Message = "提交失败2" + ReturnInfo.Message;
                        }
                    }
                    else
                    {
                        // Normal orders check every line through CkProductSurpass, and its result
                        // becomes the response on failure.
                        ReturnInfo = new ShoppingCartService().CkProductSurpass(dbkey, customerData.ManufacturersId.ToString(), customerData.ParentId.ToString(), orderPoductList);//检查订货订
                    }

                    // On a failed quantity check, the order's queue entry is removed when a queue
                    // key was used, and the failure is returned.
                    if (!ReturnInfo.Result)
                    {
                        if (productTypeId > 0) BLL.RedisBll.RemoveBuyQueen(productTypeId, order.Id, order.CustomerId);
                        return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                    }
                    //添加直播关联
                    var liveIds = new List<long>();
                    // Live ids are collected once each and joined with commas, so lines with ids
                    // 7, 7 and 9 give "7,9".
                    foreach (var item in orderPoductList)
                    {
                        if (item.LiveId > 0 && !liveIds.Contains(item.LiveId))
                        {
                            liveIds.Add(item.LiveId);
                        }
                    }

                    if (liveIds.Count > 0)
                    {
                        order.LiveIds = string.Join<long>(",", liveIds);
                    }
                    if (order != null && orderPoductList.Count > 0)
                    {
                        // The returned order replaces the local one. Its Release flag tells
                        // whether the submit succeeded, and its OrderNo is filled in by the submit
                        // call.
                        order = new BLL.OrderDataBll(dbkey).OrderDataConfimSubmit(order, orderPoductList, outputList, account, gifts, orderIndex, isSalesPre, couPonid, false, notliveProductList.Count > 0 ? (int)Model.Enum.TradingChannelEnum.MixLiveSale : (int)Model.Enum.TradingChannelEnum.None, notliveProductList);
                        if (order.Release)
                        {
                            // The queue entry is removed only on success here; on a failed submit,
                            // the code below does not remove it.
                            if (productTypeId > 0) BLL.RedisBll.RemoveBuyQueen(productTypeId, order.Id, order.CustomerId);
                            ReturnInfo.Result = true;
                            // The success message is OrderNo, Id, NewSumPrice and isSalesPre
                            // joined by commas. The last part is printed as True or False.
                            ReturnInfo.Message = order.OrderNo + "," + order.Id + "," + order.NewSumPrice + "," + isSalesPre;
                            //处理附件 临时附件 如果订单存在，则保存进入附件表
                            BLL.AttachmentDataTemp bllAttachmentTemp = new BLL.AttachmentDataTemp(dbkey);
                            BLL.AttachmentData bllAttachment = new BLL.AttachmentData(dbkey);
                            // Temporary attachments stored under the order id are copied into the
                            // attachment table. The list is already in memory, so deleting every
                            // temp row with that ItemId in the first pass does not stop the
                            // remaining copies.
                            List<Model.AttachmentDataTemp> modelAttachments = bllAttachmentTemp.GetModelList(string.Format(" ItemId='{0}'", order.Id));
                            if (modelAttachments != null && modelAttachments.Count > 0)
                            {
                                for (int i = 0; i < modelAttachments.Count; i++)
                                {
                                    Model.AttachmentData attachment = new Model.AttachmentData();
                                    attachment.Id = Comm.GetRandomId.CreateModelId();
                                    attachment.ItemId = long.Parse(modelAttachments[i].ItemId);
                                    attachment.SaveName = modelAttachments[i].SaveName;
                                    attachment.ManufacturersId = modelAttachments[i].ManufacturersId;
                                    attachment.OldName = modelAttachments[i].OldName;
                                    attachment.Size = modelAttachments[i].Size;
                                    attachment.Category = Convert.ToInt32(modelAttachments[i].Category);
                                    attachment.Release = true;
                                    bllAttachment.Add(attachment);
                                    bllAttachmentTemp.DeleteByWhere(string.Format("[ItemId]='{0}'", modelAttachments[i].ItemId));
                                }
                            }

                            // The automatic check runs only when IsAutoOrderCheck returns true for
                            // the saved order.
                            if (new OrderDataBll(dbkey).IsAutoOrderCheck(order))
                            {
                                //下面的函数包含日志记录，工厂确认通知，进销存操作
                                new OrderDataBll(dbkey).AutoOrderCheck(customerData.ManufacturersId, order);
                            }
                        }
                        else
                        {
                            // A submit that returns Release false overrides any successful result
                            // left by the quantity checks.
                            ReturnInfo.Result = false;
                            ReturnInfo.Message = "提交订单失败";
                        }
                    }

                    // Logging and notices run in their own try, so an error here is logged without
                    // changing the success result already set.
                    if (order.Release)
                    {
                        try
                        {
                            string remarkLog = string.Empty;
                            // Sources not listed below leave remarkLog empty. A non-empty version
                            // is wrapped in 【】 and put in front of it.
                            if (orderSource == (int)Model.Enum.OrderSourceEnum.CMobile)
                            {
                                remarkLog = "APP订货端创建订单";
                            }
                            if (orderSource == (int)Model.Enum.OrderSourceEnum.SMobile)
                            {
                                remarkLog = "APP供货端创建订单";
                            }
                            if (orderSource == (int)Model.Enum.OrderSourceEnum.WeChat)
                            {
                                remarkLog = "公众号创建订单";
                            }
                            if (orderSource == (int)Model.Enum.OrderSourceEnum.WxApplet)
                            {
                                remarkLog = "小程序创建订单";
                            }
                            if (orderSource == (int)Model.Enum.OrderSourceEnum.AppCustomerMall)
                            {
                                remarkLog = "APP经销商版应用商城创建订单";
                            }
                            if (orderSource == (int)Model.Enum.OrderSourceEnum.Terminal)
                            {
                                remarkLog = "终端机创建订单";
                            }

                            if (!string.IsNullOrEmpty(version))
                            {
                                remarkLog = $@"【{version}】{remarkLog}";
                            }
                            // HttpContext.Current is needed here. Without a request context this
                            // line throws, and the catch below skips the log and every notice.
                            string funname = HttpContext.Current.Request.RawUrl.ToString();
                            // The log uses the manufacturersId parameter rather than the customer
                            // record's manufacturer, and its title combines the service name with
                            // the order number.
                            new BraveRel.BLL.BillOperationLogBll(dbkey).AddBillOperationLog(Guid.Parse(manufacturersId), order.CustomerId, order.Id, Model.Enum.BillType.OrderData, Model.Enum.BillOpType.Add, "CustomerOrderService" + order.OrderNo, Creater, funname, remarkLog);
                            //判断是供应商代下单，还是工厂的员工代下单
                            if (isMancOrder)
                            {
                                //短信消息
                                bllSMS.OrderSendSMS(customerData.ManufacturersId, customerData.ParentId, "SMSToCustomerProxyCreateOrderCheck", order, null);
                                //站内消息
                                bllBillNotice.OrderAddNotice(customerData.ManufacturersId, customerData.ParentId, customerData.ParentId, "SMSToCustomerProxyCreateOrderCheck", order, null);
                                //微信消息
                                bllWxTemplate.OrderSendTemplateMsg_Cu(customerData.ManufacturersId, customerData.ParentId, order, Model.Enum.WXTemplateMsgType.CreateOrderCheck_c);

                            }
                            else
                            {
                                List<Model.OrderData> listOrder = new List<Model.OrderData>();
                                // A delivered order is split into child orders found by
                                // ParentOrderId, and each child gets its own notices; otherwise
                                // only the order itself is notified.
                                if (order.IsDeliverOrder)
                                {
                                    listOrder = new OrderDataBll(dbkey).GetModelList(string.Format("ParentOrderId={0}", order.Id));
                                }
                                else
                                {
                                    listOrder.Add(order);
                                }
                                foreach (var item in listOrder)
                                {
                                    //短信消息
                                    bllSMS.OrderSendSMS_C(customerData.ManufacturersId, customerData.ParentId, "SMSToOneAfterCustomerOrder", item, null);
                                    //站内消息
                                    bllBillNotice.OrderAddNotice_C(customerData.ManufacturersId, customerData.ParentId, customerData.Id, "SMSToOneAfterCustomerOrder", item, null);
                                    //微信消息
                                    bllWxTemplate.OrderSendTemplateMsg_Staff(customerData.ManufacturersId, customerData.ParentId, item, Model.Enum.WXTemplateMsgType.CreateOrderSuccess_f);//通知前业务员
                                    bllWxTemplate.OrderSendTemplateMsg_Staff(customerData.ManufacturersId, customerData.ParentId, item, Model.Enum.WXTemplateMsgType.CreateOrderTip_f);//客户下单提醒发送给前业务员及负责人
                                }
                                // The distribution notice is built from the first order line and
                                // its product only.
                                var productId = orderPoductList.FirstOrDefault().ProductId;
                                try
                                {
                                    DistributionMemberBll bllDistributionMember = new DistributionMemberBll(dbkey);
                                    WXTemplateBll bllWx = new WXTemplateBll(dbkey);
                                    var _product = productDataBll.GetModel(productId);
                                    var _om = orderPoductList.FirstOrDefault();
                                    if (_product != null)
                                    {
                                        // The commission grant for this order may be null.
                                        // getWxPara receives it either way.
                                        Model.DistributionCommissionGrant disCommGrant = new BLL.DistributionCommissionGrant(dbkey).GetModel(string.Format(" OrderId={0}", order.Id));
                                        Model.DistributionMember member = null;
                                        int disLevel = 0;
                                        // A customer with DistributionMemberId above 0 is matched
                                        // by that id; otherwise by an approved, released
                                        // membership under the parent.
                                        if (customerData.DistributionMemberId > 0)
                                        {
                                            member = bllDistributionMember.GetModel(customerData.DistributionMemberId);
                                        }
                                        else
                                        {
                                            member = bllDistributionMember.GetModel(string.Format(" QuarazoDataId='{0}' and CustomerId='{1}' and Release=1 and AuditState=1  ",
                                            customerData.ParentId, customerData.Id));
                                        }

                                        if (member != null)
                                        {
                                            disLevel = member.DistributionLevel;
                                        }
                                        string[] materialList = null;

                                        //1 直接推送
                                        if (member != null && member.UseState == 1 && member.AuditState == 1 && customerData.DistributionMemberId > 0)
                                        {
                                            //申请人员下单
                                            materialList = getWxPara(disLevel, _product, disCommGrant, order, _om);
                                            bllWx.DistributionSendTemplateMsg_Cu(member.ManufacturersId, member.QuarazoDataId, member.CustomerId, Model.Enum.WXTemplateMsgType.CreateOrderSuccess_c_dinfo, materialList);

                                        }
                                        // This differs from the previous condition only in
                                        // DistributionMemberId being 0 rather than above 0, so at
                                        // most one of the two notices is sent.
                                        if (member != null && member.UseState == 1 && member.AuditState == 1 && customerData.DistributionMemberId == 0)//自己下单的推给省代，二级推给一级
                                        {
                                            //与1-2 的逻辑一致

                                            materialList = getWxPara(disLevel, _product, disCommGrant, order, _om);
                                            bllWx.DistributionSendTemplateMsg_Cu(member.ManufacturersId, member.QuarazoDataId, member.CustomerId, Model.Enum.WXTemplateMsgType.CreateOrderSuccess_c_dinfo, materialList);
                                        }
                                        //1-2 二级分销
                                        if (disLevel == (int)Model.Enum.DistriLevel.level2 && member != null
                                            && member.InviterId != Guid.Empty)
                                        {
                                            // For a level-2 member with an inviter, the inviter's
                                            // account is loaded. Only a Terminal account, with
                                            // IsMultiLevel false on the local account, gets a
                                            // notice, built with level-1 parameters.
                                            var modelInvit = new AccountBll().GetAccountInfo(member.InviterId);
                                            if (modelInvit != null && modelInvit.Type == (int)Model.Enum.AccountType.Terminal && !account.IsMultiLevel)//是C端人员
                                            {
                                                member = bllDistributionMember.GetModel(string.Format(" QuarazoDataId='{0}' and CustomerId='{1}' and Release=1 and AuditState=1  ",
                                                     modelInvit.ParentId, modelInvit.Id));
                                                if (member != null && member.UseState == 1)
                                                {
                                                    //获取通知参数  申请人员下单
                                                    materialList = getWxPara((int)Model.Enum.DistriLevel.level1, _product, disCommGrant, order, _om);
                                                    bllWx.DistributionSendTemplateMsg_Cu(modelInvit.ManufacturersId, modelInvit.ParentId, modelInvit.Id, Model.Enum.WXTemplateMsgType.CreateOrderSuccess_c_dinfo, materialList);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors in the distribution notices are logged here, so they
                                    // do not skip the rest of the logging block.
                                    ExceptionHandler.HandleException(ex);
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors in logging or notices are logged, and the response still
                            // reports the submit result.
                            ExceptionHandler.HandleException(ex);
                        }

                    }
                    // This returns ReturnInfo as last set by the submit branch, or by the quantity
                    // checks if nothing changed it afterwards.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown before submission, such as a parse failure, is logged here,
                // and the default failure message is returned below.
                Comm.ExceptionHandler.HandleException(ex);
            }
            // This is reached after an exception or an empty or unparsable cart, with Result false
            // and the base failure message.
            return Newtonsoft.Json.JsonConvert.SerializeObject(ReturnInfo);
        }
    }
}
