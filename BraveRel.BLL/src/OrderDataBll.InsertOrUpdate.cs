/*
 * Validates and saves a new goods order, replacing the client's prices and gift choices with a
 * server-side promotion recalculation before anything is written. InsertOrUpdate runs its stages
 * in a fixed order: CheckOrderInfo, saleability checks, default filling, PromotionCalculation,
 * gift checks, copying promotion prices, coupon application, then the insert through
 * UpdateOrderAll and the follow-up log and notifications. Each rejection returns early with Result
 * false and a message, and State 1 to 4 marks saleability, order-gift, line-gift and coupon
 * failures. The bll fields it uses (productBll, customerBll, promobll and so on) are shared
 * members of the partial class and are created from _dbName just before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlTypes;

using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Redis;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public partial class OrderDataBll : OrderData
    {
        #region  创建或保存商品订单InsertOrUpdate

        /// <summary>
        /// 创建或保存商品订单
        /// </summary>
        /// <param name="manufacturersId">对应厂商Id</param>
        /// <param name="affidataId">当前登录账户Id</param>
        /// <param name="isCustomer">当前身份是否是客户</param>
        /// <param name="orderItem">商品订单</param>
        /// <returns></returns>
        public ReturnData InsertOrUpdate(Guid manufacturersId, Guid affidataId, bool isCustomer, Model.OrderData orderItem, string controllersName, string actionName)
        {
            // Starts as a failure, so every early return and the catch block report Result false
            // unless UpdateOrderAll later sets it to true.
            ReturnData result = new ReturnData() { Result = false, Message = "保存失败" };
            try
            {
                //检查入参
                ReturnData flag = null;
                // CheckOrderInfo runs first because every later step reads CustomerId and walks
                // ProductDetailList without null checks.
                flag = CheckOrderInfo(orderItem);
                if (!flag.Result)
                {
                    //写入日志
                    ExceptionHandler.HandleException("OrderDataBll/InsertOrUpdate" + flag.Message);
                    // The checker's own message goes back to the caller, so the user sees which
                    // field was wrong.
                    result.Message = flag.Message;
                    return result;
                }

                //验证商品是否满足定下单条件
                List<OrderProductError> errorList = new List<OrderProductError>();
                // Errors from the saleability check are gathered so that every offending product
                // can be reported in one response.
                List<OrderProductError> proList = CheckProductSalable(manufacturersId, affidataId, orderItem.CustomerId, orderItem.Id, orderItem.ProductDetailList);
                if (proList != null && proList.Count > 0)
                {
                    errorList.AddRange(proList);
                }

                //判断是否是零售客户  如果是零售客户，则验证价格的合法性(临时取消验证)
                if (isCustomer)
                {
                    CheckProductPrice(manufacturersId, affidataId, orderItem.CustomerId, orderItem.ProductDetailList);
                    if (proList != null && proList.Count > 0)
                    {
                        errorList.AddRange(proList);
                    }
                }

                // Any collected error stops the save here, before promotions are calculated or
                // anything is written.
                if (errorList.Count > 0)
                {
                    productBll = new ProductDataBll(_dbName);
                    string proids = "";
                    // Builds a comma-separated id list; the appended "-1" closes the trailing
                    // comma, so errors for products 5 and 9 give the filter " Id in(5,9,-1)".
                    errorList.ForEach(lp => { proids += (lp.ProductId.ToString() + ","); });
                    IList<Model.ProductData> products = productBll.GetModelList(string.Format(" Id in({0})", proids + "-1"));
                    Model.ProductData proDataNull = null;
                    IList<OrderProductError> newErrorList = new List<OrderProductError>();
                    Dictionary<string, string> errorPros = new Dictionary<string, string>();
                    foreach (OrderProductError errorpro in errorList)
                    {
                        // The key joins product id and error type, so repeated entries collapse to
                        // one and a product is listed once per kind of error.
                        if (!errorPros.ContainsKey(errorpro.ProductIdStr + "-" + errorpro.ErrorType))
                        {
                            proDataNull = products.Where(p => p.Id == errorpro.ProductId).FirstOrDefault();
                            // A product missing from the lookup is replaced by an empty
                            // ProductData, so its error entry keeps a default name.
                            proDataNull = proDataNull ?? new Model.ProductData();
                            errorpro.ProductName = proDataNull.Name;
                            errorPros.Add(errorpro.ProductIdStr + "-" + errorpro.ErrorType, errorpro.ProductIdStr);
                            newErrorList.Add(errorpro);
                        }
                    }
                    result.Message = "存在不满足下单条件的商品";
                    // State 1 tells the caller that ReturnObj holds the list of unsaleable
                    // products.
                    result.State = 1;
                    result.ReturnObj = newErrorList;
                    return result;
                }

                promobll = new PromotionDataBll(_dbName);
                productBll = new ProductDataBll(_dbName);
                customerBll = new CustomerDataBll(_dbName);
                couponBll = new CouponBll(_dbName);
                reAddressBll = new ReceiveAddressDataBll(_dbName);
                // An order counts as new when its Id is not positive or no stored order has that
                // Id; only the new-order branch below writes to the database.
                bool isInsert = orderItem.Id > 0 && Exists(orderItem.Id) ? false : true;
                if (isInsert)
                {
                    ///创建订单时补充默认值
                    orderItem.CreateTime = DateTime.Now;
                    orderItem.OrderState = 1;
                    orderItem.PaymentState = 1;
                    // ManufacturersId is set from affidataId, the logged-in account, not from the
                    // manufacturersId parameter.
                    orderItem.ManufacturersId = affidataId;
                    orderItem.Release = true;

                    // A customer without an assigned staff member gets an empty StaffData, so
                    // SalesId and SalesName take that object's defaults.
                    Model.StaffData staffItem = customerBll.GetCustomerStaff(orderItem.CustomerId) ?? new Model.StaffData();
                    orderItem.SalesId = staffItem.Id;
                    orderItem.SalesName = staffItem.Name;                    

                    // DateTime.MinValue lies below the range of SQL Server datetime, so an unset
                    // receive time is stored as TimeHelper.SqlMinTime.
                    if (orderItem.ReceiveTime == DateTime.MinValue)
                    {
                        orderItem.ReceiveTime = TimeHelper.SqlMinTime;
                    }
                    foreach (Model.Order_product_mid detailItem in orderItem.ProductDetailList)
                    {
                        detailItem.Release = true;
                    }
                }

                //默认收货地址
                foreach (Model.Order_product_mid opm in orderItem.ProductDetailList)
                {
                    // This defaulting must come before the duplicate check below, because the
                    // check groups on ReceiveAddressCustomerId.
                    if (opm.ReceiveAddressCustomerId == Guid.Empty)
                    {
                        // An empty receiver takes the order-level address's receiving customer, or
                        // the ordering customer when that address is absent or blank.
                        opm.ReceiveAddressCustomerId = orderItem.OrderReceiveAddress == null || orderItem.OrderReceiveAddress.ReceiveAddressCustomerId == Guid.Empty ? orderItem.CustomerId : orderItem.OrderReceiveAddress.ReceiveAddressCustomerId;
                    }
                }
                //验证同一收货客户不能存在两个相同的配送商品
                if (orderItem.ProductDetailList.GroupBy(pd => new { pd.ReceiveAddressCustomerId, pd.ProductId }).Select(pdg => new { pdg.Key.ReceiveAddressCustomerId, pdg.Key.ProductId, Count = pdg.Count() }).Where(pdgs => pdgs.Count > 1).Count() > 0)
                {
                    // Reached when two lines share a receiving customer and product, for example
                    // two lines for product 7 that both defaulted to the ordering customer.
                    ExceptionHandler.HandleException("OrderDataBll/InsertOrUpdate:同一收货客户Id不允许有两个相同的商品");
                    result.Message = "同一收货客户Id不允许有两个相同的商品";
                    return result;
                }
                // Resolves the stored receive address id for the order's address and customer.
                orderItem.ReceiveAddressId = reAddressBll.RelationReceiveAddressId(orderItem.OrderReceiveAddress, orderItem.CustomerId,true);

                //重新计算促销价格
                Model.OrderData promoItem = promobll.PromotionCalculation(manufacturersId, affidataId, orderItem.CustomerId, orderItem);

                // promoItem is the server's own recalculation, and the gift lists the client sent
                // are checked against it instead of trusted.
                int giftprocount = orderItem.GiftProductList != null ? orderItem.GiftProductList.Count : 0;
                int giftprocount_temp = promoItem.GiftProductList != null ? promoItem.GiftProductList.Count : 0;
                // Rejects when only one side has order-level gifts, for example the client sends 2
                // gifts but the recalculation grants none.
                if ((giftprocount > 0 && giftprocount_temp <= 0) || (giftprocount_temp > 0 && giftprocount <= 0))
                {
                    result.Message = "订单促销赠品有误";
                    result.State = 2;
                    return result;
                }
                if (giftprocount > 0 && giftprocount_temp > 0)
                {
                    bool isSure = true;
                    // Gifts on both sides need a promotion rule, because the rule's SpeciesCount
                    // decides how many gifts may be picked.
                    if (promoItem.PromotionRuleData == null || promoItem.PromotionRuleData.Id <= 0)
                    {
                        result.Message = "订单促销信息有误";
                        ExceptionHandler.HandleException("OrderDataBll/InsertOrUpdate" + result.Message);
                        return result;
                    }
                    // With no SpeciesCount limit the client must take exactly as many gifts as the
                    // recalculation offers.
                    if (promoItem.PromotionRuleData.SpeciesCount <= 0 && giftprocount != giftprocount_temp)
                    {
                        isSure = false;
                    }
                    // With a limit, the client must pick exactly SpeciesCount gifts; with
                    // SpeciesCount 2 and 3 offered gifts, choosing 2 of them passes and choosing 3
                    // fails.
                    if (promoItem.PromotionRuleData.SpeciesCount > 0 && promoItem.PromotionRuleData.SpeciesCount != giftprocount)
                    {
                        isSure = false;
                    }
                    foreach (Model.ProductData giftpro in orderItem.GiftProductList)
                    {
                        // Each chosen gift must be one the recalculation offers; an unknown id
                        // fails the whole order.
                        if (promoItem.GiftProductList.Where(gp => gp.Id == giftpro.Id).Count() <= 0)
                        {
                            isSure = false;
                            break;
                        }
                    }
                    if (!isSure)
                    {
                        result.Message = "订单促销赠品有误";
                        result.State = 2;
                        return result;
                    }
                }

                Model.Order_product_mid orderpro = null;
                Model.Order_product_mid prom = null;
                foreach (Model.Order_product_mid optemp in orderItem.ProductDetailList)
                {
                    // A line takes the ActivityId of the first recalculated line with the same
                    // product, or a blank line's ActivityId when none matches.
                    Model.Order_product_mid procount = promoItem.ProductDetailList.Where(pp => pp.ProductId == optemp.ProductId).FirstOrDefault();
                    procount = procount ?? new Model.Order_product_mid();
                    optemp.ActivityId = procount.ActivityId;
                }
                //商品促销有效性验证
                Dictionary<string, string> proActivityId = new Dictionary<string, string>();
                IList<Model.ProductData> giftprom = null;
                IList<Model.ProductData> giftprv = null;
                // Line-level gift check: lines without an activity are compared one by one, and
                // lines sharing an activity are compared once per activity.
                foreach (Model.Order_product_mid optemp in orderItem.ProductDetailList)
                {
                    if (optemp.ActivityId == System.Guid.Empty)
                    {
                        giftprocount = optemp.GiftProductList != null ? optemp.GiftProductList.Count : 0;
                        giftprom = optemp.GiftProductList;
                        // Without an activity, the matching recalculated line must have the same
                        // product and the same receiving customer.
                        orderpro = promoItem.ProductDetailList.Where(pp => pp.ProductId == optemp.ProductId && pp.ReceiveAddressCustomerId == optemp.ReceiveAddressCustomerId).FirstOrDefault();
                        giftprocount_temp = orderpro.GiftProductList != null ? orderpro.GiftProductList.Count : 0;
                        giftprv = orderpro.GiftProductList;
                    }
                    else if (!proActivityId.ContainsKey(optemp.ActivityId.ToString()))
                    {
                        // The dictionary records activities already checked, so the branch below
                        // runs only for the first line of each activity.
                        proActivityId.Add(optemp.ActivityId.ToString(), optemp.ActivityId.ToString());

                        // Within one activity, the number of lines carrying gifts must be the same
                        // in the client order and in the recalculation.
                        if (orderItem.ProductDetailList.Where(p => p.ActivityId == optemp.ActivityId && p.GiftProductList != null && p.GiftProductList.Count > 0).Count() != promoItem.ProductDetailList.Where(p => p.ActivityId == optemp.ActivityId && p.GiftProductList != null && p.GiftProductList.Count > 0).Count())
                        {
                            result.Message = "商品促销赠品有误";
                            result.State = 3;
                            return result;
                        }
                        // The gift-bearing lines of an activity are compared through the first
                        // such line on each side; if there is none, an empty list is used.
                        prom = orderItem.ProductDetailList.Where(p => p.ActivityId == optemp.ActivityId && p.GiftProductList != null && p.GiftProductList.Count > 0).FirstOrDefault();
                        giftprocount = prom != null ? prom.GiftProductList.Count : 0;
                        giftprom = prom == null ? new List<Model.ProductData>() : prom.GiftProductList;
                        orderpro = promoItem.ProductDetailList.Where(p => p.ActivityId == optemp.ActivityId && p.GiftProductList != null && p.GiftProductList.Count > 0).FirstOrDefault();
                        giftprocount_temp = orderpro != null ? orderpro.GiftProductList.Count : 0;
                        giftprv = orderpro == null ? new List<Model.ProductData>() : orderpro.GiftProductList;
                    }

                    // Later lines of an activity that was already checked skip both branches
                    // above, so these checks reuse the counts and lists left by the previous
                    // iteration.
                    if ((giftprocount > 0 && giftprocount_temp <= 0) || (giftprocount_temp > 0 && giftprocount <= 0))
                    {
                        result.Message = "商品促销赠品有误";
                        result.State = 3;
                        return result;
                    }
                    if (giftprocount > 0 && giftprocount_temp > 0)
                    {
                        bool isSure = true;
                        // Same rule-based checks as for order-level gifts, but against the
                        // recalculated line's rule and with State 3.
                        if (orderpro.PromotionRuleData == null || orderpro.PromotionRuleData.Id <= 0)
                        {
                            result.Message = "商品促销信息有误";
                            ExceptionHandler.HandleException("OrderDataBll/InsertOrUpdate" + result.Message);
                            return result;
                        }

                        if (orderpro.PromotionRuleData.SpeciesCount <= 0 && giftprocount != giftprocount_temp)
                        {
                            isSure = false;
                        }
                        if (orderpro.PromotionRuleData.SpeciesCount > 0 && orderpro.PromotionRuleData.SpeciesCount != giftprocount)
                        {
                            isSure = false;
                        }
                        foreach (Model.ProductData giftpro in giftprom)
                        {
                            if (giftprv.Where(gp => gp.Id == giftpro.Id).Count() <= 0)
                            {
                                isSure = false;
                                break;
                            }
                        }
                        if (!isSure)
                        {
                            result.Message = "商品促销赠品有误";
                            result.State = 3;
                            return result;
                        }
                    }

                }//foreach
                if (promoItem.IsFirstSingle)
                {
                    // A first-order promotion is accepted only when IsFirstSingle confirms the
                    // customer still qualifies.
                    if (!IsFirstSingle(manufacturersId, orderItem.CustomerId, 0))
                    {
                        result.Message = "首单促销有误";
                        ExceptionHandler.HandleException("OrderDataBll/InsertOrUpdate" + result.Message);
                        return result;
                    }
                }

                // Totals are taken from the recalculation, so prices the client sent do not reach
                // the saved order.
                orderItem.OldSumPrice = promoItem.OldSumPrice;
                orderItem.NewSumPrice = promoItem.NewSumPrice;
                orderItem.PrivilegePrice = promoItem.PrivilegePrice;
                orderItem.IsParticipatePromotion = promoItem.IsParticipatePromotion;
                orderItem.PromotionOrderPrice = promoItem.PromotionOrderPrice;
                orderItem.ProductPrice = promoItem.ProductPrice;
                orderItem.CombinedPrice = promoItem.CombinedPrice;

                #region 订单商品促销、优惠券信息
                orderpro = null;
                // Gift lines are skipped here; each paid line takes its prices from the
                // recalculated paid line with the same product and receiving customer.
                foreach (Model.Order_product_mid optemp in orderItem.ProductDetailList.Where(op => op.IsGift==false))
                {
                    orderpro = promoItem.ProductDetailList.Where(op => op.ProductId == optemp.ProductId&& op.ReceiveAddressCustomerId == optemp.ReceiveAddressCustomerId&&op.IsGift==false).FirstOrDefault();
                    if (orderpro != null && orderpro.ProductId > 0)
                    {
                        //优惠后得价格以促销算出的价格为准
                        optemp.Price = orderpro.Price;
                        optemp.UpdatePrice = orderpro.UpdatePrice;
                        optemp.IsParticipatePromotion = orderpro.IsParticipatePromotion;
                        optemp.IsPromotionedChangePrice = orderpro.IsPromotionedChangePrice;//促销降价
                        if (orderpro.IsParticipatePromotion)
                        {
                            // ActivityTpye 2 marks a line that joined a promotion, together with
                            // the promotion's id.
                            optemp.ActivityTpye = 2;
                            optemp.PromotionId = orderpro.PromotionId;
                        }
                        optemp.ProductPrice = orderpro.ProductPrice;
                        optemp.CombinedPrice = orderpro.CombinedPrice;
                        optemp.PromotionOrderPrice = orderpro.PromotionOrderPrice;
                    }
                }
                #endregion

                #region 优惠券
                // The coupon is applied after promotion prices are copied, so SetOrderCouponInfo2
                // works on the recalculated amounts; a refusal returns State 4.
                if (orderItem.CouponId > 0)
                {
                    if (!couponBll.SetOrderCouponInfo2(orderItem.CouponId, affidataId, orderItem, orderItem.ProductDetailList))
                    {
                        result.Message = "所选择的优惠券不能在该订单使用";
                        result.State = 4;
                        return result;
                    }
                }
                #endregion

                // Totals larger than SqlMoney.MaxValue are rejected before saving.
                if (orderItem.OldSumPrice > SqlMoney.MaxValue.ToDecimal() || orderItem.NewSumPrice > SqlMoney.MaxValue.ToDecimal())
                {
                    result.Message = "订单金额过大";
                    ExceptionHandler.HandleException("OrderDataBll/InsertOrUpdate" + result.Message);
                    return result;
                }

                //如果订单总价小于0则将此订单设置为0元单
                if (orderItem.NewSumPrice <= 0.00M)
                {
                    // A total of zero or below, for example -3.00 or 0.00, is saved as 0.01 with
                    // IsZeroOrder set.
                    orderItem.IsZeroOrder = true;
                    orderItem.NewSumPrice = 0.01M;
                }
                else
                {
                    orderItem.IsZeroOrder = false;
                }

                if (isInsert)
                {
                    //合并赠品
                    IList<Model.ProductData> gpList = new List<Model.ProductData>();
                    // Order-level gifts and every line's gifts are gathered into one list before
                    // they are merged.
                    if (orderItem.GiftProductList != null && orderItem.GiftProductList.Count > 0)
                    {
                        foreach (Model.ProductData pgift in orderItem.GiftProductList)
                        {
                            gpList.Add(pgift);
                        }
                    }
                    foreach (Model.Order_product_mid opt in orderItem.ProductDetailList)
                    {
                        if (opt.GiftProductList != null && opt.GiftProductList.Count > 0)
                        {
                            foreach (Model.ProductData pgift in opt.GiftProductList)
                            {
                                gpList.Add(pgift);
                            }
                        }
                    }

                    if (gpList != null && gpList.Count > 0)
                    {
                        int orderIndex = 1;
                        // Gifts are merged by product id with counts summed; product 12 given once
                        // at order level and twice on a line becomes one gift line with OrderCount
                        // 3.
                        foreach (Model.ProductData pgift in gpList.GroupBy(pgift => pgift.Id).Select(pgift => new Model.ProductData() { Id = pgift.Key, Count = pgift.Sum(pg => pg.Count) }))
                        {
                            // Gift lines are added only now, after validation, and go to the same
                            // receiver that the default address logic picks.
                            orderItem.ProductDetailList.Add(new Model.Order_product_mid() { ProductId = pgift.Id, OrderCount = pgift.Count, IsGift = true, Release = true, ReceiveAddressCustomerId = orderItem.OrderReceiveAddress == null || orderItem.OrderReceiveAddress.ReceiveAddressCustomerId == Guid.Empty ? orderItem.CustomerId : orderItem.OrderReceiveAddress.ReceiveAddressCustomerId, OrderIndex = orderIndex });
                            orderIndex++;
                        }
                    }


                    List<Model.OutputData> outputDataList = new List<Model.OutputData>();
                    // The order gets its id only on insert, and every detail line and output row
                    // below is linked to it.
                    orderItem.Id = GetRandomId.CreateModelId();

                    // Maps each receiving customer to one generated address id, so the order
                    // address and line addresses for the same receiver share an id.
                    Dictionary<Guid, long> ReceiveAddressIdList = new Dictionary<Guid, long>();
                    if (orderItem.OrderReceiveAddress != null && orderItem.OrderReceiveAddress.ReceiveAddressCustomerId != Guid.Empty && !ReceiveAddressIdList.ContainsKey(orderItem.OrderReceiveAddress.ReceiveAddressCustomerId))
                    {
                        ReceiveAddressIdList.Add(orderItem.OrderReceiveAddress.ReceiveAddressCustomerId, GetRandomId.CreateModelId());
                        orderItem.OrderReceiveAddress.Id = ReceiveAddressIdList[orderItem.OrderReceiveAddress.ReceiveAddressCustomerId];                        
                    }
                    foreach (Model.Order_product_mid opmItem in orderItem.ProductDetailList)
                    {
                        opmItem.OrderId = orderItem.Id;
                        // Each detail line, gift lines included, gets a new id and the new
                        // OrderId.
                        opmItem.Id = GetRandomId.CreateModelId();
                        if (opmItem.OrderReceiveAddress != null && opmItem.OrderReceiveAddress.ReceiveAddressCustomerId != Guid.Empty)
                        {
                            if (!ReceiveAddressIdList.ContainsKey(opmItem.OrderReceiveAddress.ReceiveAddressCustomerId))
                            {
                                ReceiveAddressIdList.Add(opmItem.OrderReceiveAddress.ReceiveAddressCustomerId, GetRandomId.CreateModelId());
                            }
                            opmItem.OrderReceiveAddress.Id = ReceiveAddressIdList[opmItem.OrderReceiveAddress.ReceiveAddressCustomerId];
                        }

                        // One OutputData row per detail line, copying product, count, gift flag,
                        // receiver and OrderIndex.
                        outputDataList.Add(new Model.OutputData()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = orderItem.Id,
                            ProductId = opmItem.ProductId,
                            OrderCount = opmItem.OrderCount,
                            IsGift = opmItem.IsGift,
                            Release = true,
                            ReceiveAddressCustomerId = opmItem.ReceiveAddressCustomerId,
                            OrderIndex = opmItem.OrderIndex
                        });

                    }

                    // UpdateOrderAll persists the order, its lines and the output rows; its Result
                    // becomes the method's result.
                    ReturnData flagold = UpdateOrderAll(orderItem, orderItem.ProductDetailList, outputDataList, isCustomer);
                    result.Result = flagold.Result;
                }

                #region 新增订单后记录日志 发送消息 微信通知

                // Logging and notifications run only after a successful insert.
                if (isInsert && result.Result)
                {
                    operationlogBll = new BillOperationLogBll(_dbName);
                    // The log text is the order source's enum description followed by "创建订单", and
                    // the page code is "/controller/action".
                    String _content = EnumData.GetEnumDescription((OrderSource)orderItem.OrderSource) + "创建订单";
                    string _pageCode = string.Format("/{0}/{1}", controllersName, actionName);
                    operationlogBll.AddBillOperationLog(affidataId, orderItem.CustomerId, orderItem.Id, BillType.Order,BillOpType.Add,
                        controllersName, orderItem.Creater, _pageCode, _content);

                    smsbll = new SMSBll(_dbName);
                    billnoticebll = new BillNoticeBll(_dbName);
                    // A customer SMS and a bill notice are sent under the same SMSAppealType, and
                    // a WeChat template message then goes to staff.
                    smsbll.OrderSendSMS_C(manufacturersId, affidataId, SMSAppealType.SMSToOneAfterCustomerOrder.ToString(), orderItem);
                    billnoticebll.OrderAddNotice_C(manufacturersId, affidataId, orderItem.CustomerId, SMSAppealType.SMSToOneAfterCustomerOrder.ToString(), orderItem);

                    WXTemplateBll wxBll = new WXTemplateBll();
                    wxBll.OrderSendTemplateMsg_Staff(manufacturersId, affidataId, orderItem, WXTemplateMsgType.WX_10_02);                     
                }

                #endregion
            }
            catch (Exception error)
            {
                // The exception is logged and the result is returned as it stood; a failure during
                // the notifications leaves Result true because the order was already saved.
                ExceptionHandler.HandleException(error);
            }
            return result;
        }

        /// <summary>
        /// 验证入参
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        private ReturnData CheckOrderInfo(Model.OrderData orderItem)
        {
            // Starts as valid, and each failed rule returns at once with its own message.
            ReturnData result = new ReturnData() { Result = true, Message = "验证成功" };
            // Assigns the shared customerBll field; InsertOrUpdate creates it again before its own
            // use.
            customerBll = new CustomerDataBll(_dbName);
            if (orderItem == null)
            {
                result.Result = false;
                result.Message = "订单信息有误";
                return result;
            }

            // The customer is looked up before the empty-id test, and both a missing record and a
            // record with an empty Id are rejected.
            Model.CustomerData customerItem = customerBll.GetModel(orderItem.CustomerId);
            if (orderItem.CustomerId == Guid.Empty || customerItem == null || customerItem.Id == Guid.Empty)
            {
                result.Result = false;
                result.Message = "下单客户不能为空";
                return result;
            }
            // An order needs at least one detail line.
            if (orderItem.ProductDetailList == null || orderItem.ProductDetailList.Count <= 0)
            {
                result.Result = false;
                result.Message = "商品信息不能为空";
                return result;
            }
            foreach (Model.Order_product_mid proItem in orderItem.ProductDetailList)
            {
                // The first invalid line stops validation, so only its error is reported.
                if (proItem.ProductId == 0)
                {
                    result.Result = false;
                    result.Message = "商品Id有误";
                    return result;
                }
                if (proItem.UnitId == 0)
                {
                    result.Result = false;
                    result.Message = "商品单位有误";
                    return result;
                }
                if (proItem.OrderCount <= 0 || proItem.UnitCount <= 0)
                {
                    result.Result = false;
                    result.Message = "商品数量有误";
                    return result;
                }
                // Price and OldPrice must both be positive here, even though promotion-matched
                // lines later get the recalculated prices.
                if (proItem.Price <= decimal.Zero || proItem.OldPrice <= decimal.Zero)
                {
                    result.Result = false;
                    result.Message = "商品价格有误";
                    return result;
                }
            }
            return result;
        }
        #endregion              

        
    }
}
