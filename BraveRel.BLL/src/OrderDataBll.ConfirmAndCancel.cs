/*
 * Confirms, updates and cancels orders on top of the data layer. Confirmation recalculates
 * promotions and merges the resulting gift products into both the order lines and the output rows.
 * It then carries over the state of gift output rows already stored, applies coupons and
 * distribution discounts, and saves through SplitOrder or UpdateOrderAll depending on a permission
 * check. UpdateOrderAll drops duplicate output rows before the DAL save and refreshes live counts
 * in Redis on success. CancelOrder totals the order's stock-out and stock-in details per product
 * and room before handing them to the DAL, and CancelOrderCustomer checks ownership and state
 * before cancelling and sending notices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using System.Xml.Serialization;
using System.Transactions;
using System.Data;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Model.Enum;
using BraveRel.WeixinSDK.Helpers;
using LitJson;
using System.Data.SqlClient;
using BraveRel.Redis;
using BraveRel.Yilianyun;
using BraveRel.Yilianyun.Models;

namespace BraveRel.BLL
{
	/// <summary>
	/// 初始化数据层
	/// </summary>
	public partial class OrderDataBll : OrderData
	{
        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="ordermodel"></param>
        /// <param name="mlist"></param>
        /// <param name="outlist"></param>
        /// <returns></returns>
        public BraveRel.Model.OrderData OrderDataConfimSubmit(BraveRel.Model.OrderData ordermodel, List<Model.Order_product_mid> mlist, List<BraveRel.Model.OutputData> outlist, LoginData LoginData, List<GiftData> giftData, int orderIndex, bool isSaleOrder, string conPonid = null, bool isRetry = false,int RecalculationType = 0, List<long> diversionProIdList = null)
        {
            // Any exception in the confirm flow is caught below, so callers get the order back
            // with Release false instead of an exception.
            try
            {
                //触发订单价格之前 保存 原有的赠品出库记录
                List<BraveRel.Model.OutputData> old_outPutGiftList = new List<BraveRel.Model.OutputData>();
                // Gift output rows already saved for this order are read before recalculation, so
                // their output state can be copied onto the new gift rows further down.
                old_outPutGiftList = new OutputData(_dbName).GetModelList($" OrderId = '{ordermodel.Id}' and IsGift = 1");

                //触发订单优惠价格
                promobll = new PromotionDataBll(_dbName);
                attTempbll = new AttachmentDataTemp(_dbName);
                // Each new gift line takes the next index, starting at orderIndex; for example,
                // orderIndex 5 and two new gift products give indexes 5 and 6.
                int newStartIndex = orderIndex;
                List<GiftData> gList = new List<GiftData>();
                BraveRel.Model.OrderData orderDetail = ordermodel;

                // The recalculated order and its promotion gifts come back through the return
                // value and gList; selected totals are copied onto ordermodel afterwards.
                orderDetail = promobll.OrderCalculate(LoginData, mlist, out gList,false, true, isRetry, RecalculationType, diversionProIdList);//false重算一次，true每一次重算都重置原始数据,不重置搭赠优惠数据
                // The recalculated order carries the saved order's id because the coupon and
                // distribution calls below work on orderDetail.
                orderDetail.Id = ordermodel.Id;

                if (giftData != null && giftData.Count > 0)//把促销赠品加到赠品列表 
                {
                    // Caller gifts are appended after promotion gifts. If a product appears in
                    // both, the first pass adds a line and the second pass adds its count to that
                    // line.
                    gList = gList.Concat(giftData).ToList();
                }

                //赠送记录处理start
                #region 处理赠送

                if (gList != null && gList.Count > 0)//Order_product_mid只处理赠品
                {
                    long giftProId = 0;
                    decimal giftCount;
                    bool isHas = false;
                    for (int i = 0; i < gList.Count; i++)
                    {
                        // A non-numeric gift Id makes long.Parse throw; the outer catch then
                        // returns the order with Release false.
                        giftProId = long.Parse(gList[i].Id);
                        giftCount = Convert.ToDecimal(gList[i].Count);
                        isHas = false;
                        // mlist and outlist are indexed with the same l, so the two lists must
                        // stay parallel. The new rows below are appended to both together to keep
                        // that pairing.
                        for (int l = 0; l < mlist.Count; l++)
                        {
                            if ((giftProId == mlist[l].ProductId) && mlist[l].IsGift)
                            {
                                isHas = true;//产品已存在商品列表中,则修改其订货数量
                                mlist[l].OrderCount += (giftCount);
                                outlist[l].OrderCount += (giftCount);
                                break;
                            }
                        }
                        // Only a line flagged IsGift counts as a match, so a paid line for the
                        // same product stays separate and the gift gets its own line.
                        if (!isHas)
                        {
                            Model.Order_product_mid midentity = new Model.Order_product_mid();
                            midentity.Id = GetRandomId.CreateModelId();
                            midentity.OrderId = ordermodel.Id;
                            midentity.ProductId = giftProId;
                            midentity.OrderCount = giftCount;
                            midentity.OrderIndex = newStartIndex++;
                            midentity.IsGift = true;
                            midentity.Release = true;
                            mlist.Add(midentity);

                            BraveRel.Model.OutputData outputData = new BraveRel.Model.OutputData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                OrderId = ordermodel.Id,
                                ProductId = giftProId,
                                OrderCount = giftCount,
                                IsGift = true,
                                Release = true
                            };
                            outlist.Add(outputData);
                        }
                    }
                }

                //触发订单价格之前 重设 原有的赠品出库记录的成本单价及金额
                if (outlist != null && outlist.Count > 0 && old_outPutGiftList != null && old_outPutGiftList.Count > 0)
                {
                    // This gift snapshot is taken before the loop, so old rows appended to outlist
                    // inside the loop are not matched against later old rows.
                    List<BraveRel.Model.OutputData> giftOutPutList = outlist.Where(d => d.IsGift).ToList();
                    for (int k = 0; k < old_outPutGiftList.Count; k++)
                    {
                        // An old gift row with no current gift row for its product is kept by
                        // appending it to outlist unchanged.
                        if ((giftOutPutList != null && giftOutPutList.Count > 0 ? giftOutPutList.Where(d => d.ProductId == old_outPutGiftList[k].ProductId && old_outPutGiftList[k].IsGift == true).FirstOrDefault() : null) == null)
                        {
                            outlist.Add(old_outPutGiftList[k]);  
                        }
                        else
                        {
                            var giftOutPutModel = outlist.Where(g => g.ProductId == old_outPutGiftList[k].ProductId && g.IsGift == true).ToList().FirstOrDefault();
                            if (giftOutPutModel != null)
                            {
                                // The new gift row counts as fully output only if its quantity is
                                // unchanged and the old row was fully output. For example, old
                                // count 2 fully output and new count 3 gives false.
                                outlist.Where(g => g.ProductId == old_outPutGiftList[k].ProductId && g.IsGift == true).FirstOrDefault().IsAllOutput = (giftOutPutModel.OrderCount == old_outPutGiftList[k].OrderCount) && (old_outPutGiftList[k].IsAllOutput == true);//若首先无法生成新的 出库数量   则 赠品生产的出库记录状态必须为true;
                                // The shipped quantity is copied only when it is positive, so rows
                                // with nothing shipped keep the value they already have.
                                if (old_outPutGiftList[k].OutputCount > decimal.Zero)
                                {
                                    outlist.Where(g => g.ProductId == old_outPutGiftList[k].ProductId && g.IsGift == true).FirstOrDefault().OutputCount = old_outPutGiftList[k].OutputCount;
                                }
                            }
                        }
                    }
                }
                #endregion
                //赠送记录处理end

                ordermodel.OldSumPrice = Math.Round(orderDetail.OldSumPrice,2);
                ordermodel.PrivilegePrice = Math.Round(orderDetail.PrivilegePrice, 2);//update config 【 始终获取最新的，条件查询也统一转为最新的优惠】//此处表示 原订单有优惠 ，订单产品数量未变化
                // When there is a discount, the new total is rebuilt from rounded parts. For
                // example, old 100.004 and discount 10.006 round to 100.00 and 10.01, giving
                // 89.99.
                if(Math.Abs(ordermodel.PrivilegePrice) > decimal.Zero)
                    orderDetail.NewSumPrice = Math.Round(orderDetail.OldSumPrice, 2) - Math.Round(orderDetail.PrivilegePrice, 2);
                //优惠券计算
                bool isC = false;
                // If the total is not positive, isC stays false, yet the coupon price and id are
                // still copied onto ordermodel below.
                if (orderDetail.NewSumPrice > decimal.Zero)//当订单金额小于等于零时 整单都没其他优惠了,故不处理其优惠券
                {

                    // RecalculationType 1 takes the update coupon path; every other value uses
                    // SetOrderCouponInfo2.
                    if (RecalculationType == 1)
                        isC = new CouponBll(_dbName).SetUpdateOrderCouponInfo(true, Transform.TransInt64(conPonid), orderDetail.ManufacturersId, orderDetail, mlist);
                    else
                        isC = new CouponBll(_dbName).SetOrderCouponInfo2(Transform.TransInt64(conPonid), orderDetail.ManufacturersId, orderDetail, mlist);//2018-05-19 新优惠券
                }
                ordermodel.IsCoupon = isC;
                ordermodel.CouponPrice = orderDetail.CouponPrice;
                ordermodel.CouponId = Transform.TransInt64(conPonid);
                ordermodel.IsCustomSpec = orderDetail.IsCustomSpec;
                ordermodel.PromotionOrderPrice = orderDetail.PromotionOrderPrice;

                if (orderDetail.NewSumPrice > decimal.Zero)//当订单金额小于等于零时 整单都没其他优惠了,故不处理其搭赠优惠
                {
                    //处理搭赠优惠
                    if(RecalculationType == 1)
                    {
                        mlist.ForEach(x => { x.DistributionPrice = decimal.Zero; });//先把订单详情的搭赠保持为0
                        // Type 1 recalculates distribution over the whole list after zeroing each
                        // line; other types call the Add variant without resetting line values.
                        new DistributionOrderProductBll(_dbName).CalcDistributionOrder(orderDetail.ManufacturersId, orderDetail, mlist);
                    }
                    else
                        new DistributionOrderProductBll(_dbName).CalcDistributionOrderAdd(orderDetail.ManufacturersId, orderDetail, mlist);
                }
               
                ordermodel.DistributionPrice = orderDetail.DistributionPrice;
                // Special orders keep their stored total, rounded; all others take the
                // recalculated total.
                ordermodel.NewSumPrice = ordermodel.IsSpecial ? Math.Round(ordermodel.NewSumPrice,2)  : Math.Round(orderDetail.NewSumPrice,2);
                if (ordermodel.IsSpecial)//特约经销不重算   也不 获取最新现金优惠
                {
                    // SpecialPrice absorbs the gap for special orders. For example, old 100,
                    // discount 10 and kept total 80 give 10.
                    ordermodel.SpecialPrice = ordermodel.OldSumPrice - ordermodel.PrivilegePrice - ordermodel.NewSumPrice;
                }
                ordermodel.IsZeroOrder = false;
                // A total of zero or less is raised to 0.01 and flagged as a zero order, so it is
                // never saved as zero or negative.
                if (ordermodel.NewSumPrice <= decimal.Zero)
                {
                    ordermodel.NewSumPrice = Transform.TransDecimal(0.01);
                    ordermodel.IsZeroOrder = true;
                }
                //订单对象活动状态转换 保存
                int checkOrderActTypes = 0;
                if (isSaleOrder)
                {
                    checkOrderActTypes = 1;
                }
                // This check runs after the sale check, so a non-zero discount sets ActivityTpye
                // to 2 even for a sale order; with neither, it stays 0.
                if(Math.Abs(ordermodel.PrivilegePrice)>decimal.Zero)//  原订单有优惠
                {
                    checkOrderActTypes = 2;
                }
                ordermodel.ActivityTpye = checkOrderActTypes;
                ReturnData returnData = new ReturnData();
                // The permission is checked for the logged-in manufacturer. With it, the save goes
                // through SplitOrder; without it, UpdateOrderAll saves directly. Both pass
                // isCustomer true.
                if (new AccountBll().NonStandardCheckPower(LoginData.ManufacturersId, 16))
                {
                    // 有非标权限
                    returnData = SplitOrder(ordermodel, mlist, outlist, true);//混合订单检查，非标的拆单
                }
                else
                {
                    returnData = UpdateOrderAll(ordermodel, mlist, outlist, true);
                }
                // Callers learn the save outcome only from Release on the returned model.
                if (returnData.Result)
                {
                    ordermodel.Release = true;
                }
                else
                {
                    ordermodel.Release = false;
                }
                return ordermodel;
            }
            catch (Exception ep)
            {
                // The returned model may already carry recalculated totals, and mlist and outlist
                // may already hold added gift rows even though the save did not happen.
                ExceptionHandler.HandleException(ep);
                ordermodel.Release = false;
            }
            return ordermodel;
        }
		
        /// <summary>
        /// 确认订单：此接口仅会在保存确认订单之后调用，因为保存确认订单中做了一些额外的操作，如推送redis
        /// </summary>
        /// <param name="item"></param>
        /// <param name="midList"></param>
        /// <param name="outputList"></param>
        /// <param name="isCustomer">只有客户端这里设置为false，内部人员操作是否需自动转预约为销售或者是从售后服务中创建的销售订单</param>
        /// <returns></returns>
        public ReturnData UpdateOrderAll(
            BraveRel.Model.OrderData item,
            List<Model.Order_product_mid> midList,
            List<BraveRel.Model.OutputData> outputList,
            bool isCustomer = false,
            List<Model.Order_product_mid> salespreseproList=null
            )
        {
            // For each order, product and gift-flag combination, only the first output row is
            // kept; later rows are dropped even if their counts differ.
            List<BraveRel.Model.OutputData> noDupOutPutData = new List<BraveRel.Model.OutputData>();
            if (outputList != null && outputList.Count > 0)
            {
                for (int i = 0; i < outputList.Count(); i++)
                {
                    if (noDupOutPutData.Count(d => d.OrderId == outputList[i].OrderId && d.ProductId == outputList[i].ProductId && d.IsGift == outputList[i].IsGift) == 0)
                        noDupOutPutData.Add(outputList[i]);
                }
            }
            // midList and salespreseproList go to the DAL unchanged; only the output rows are
            // deduplicated.
            ReturnData rs = orderDal.UpdateOrderAll(item, midList, noDupOutPutData, isCustomer, salespreseproList);

            if(rs.Result && item != null)//客户的直销 且有直播ID 
            {
                // Live counts in Redis are reloaded only after a successful save and only when the
                // order has live ids.
                if (!string.IsNullOrWhiteSpace(item.LiveIds))
                {
                    RedisBll.ReloadLiveNumber(_dbName, item.ManufacturersId, item.Id, item.LiveIds);
                }
            }

            return rs;
        }
        /// <summary>
        /// 确认订单：事务退回之时使用
        /// </summary>
        /// <param name="item"></param>
        /// <param name="midList"></param>
        /// <param name="outputList"></param>
        /// <param name="isCustomer">只有客户端这里设置为false，内部人员操作是否需自动转预约为销售或者是从售后服务中创建的销售订单</param>
        /// <param name="attTemp"></param>
        /// <returns></returns>
        public bool UpdateOrderAll(
            BraveRel.Model.OrderData item,
            List<Model.Order_product_mid> midList,
            List<BraveRel.Model.OutputData> outputList,
            List<BraveRel.Model.AttachmentDataTemp> attTemp,
            bool isCustomer
            )
        {
            // This overload passes the output rows and attachment temp rows straight through, with
            // no deduplication and no Redis reload.
            return orderDal.UpdateOrderAll(item, midList, outputList, attTemp, isCustomer);
        }

        /// <summary>
        /// 检查是否部分发货(或已发货)
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="orderState"></param>
        /// <returns></returns>
        public bool CheckPart(long orderId, int orderState)
        {
            // The logistics DAL field is replaced on every call.
            logisticsDal = new BraveRel.DAL.LogisticsData(_dbName);
            // Order states other than 3, 4 and 5 keep 99 as the threshold.
            int state = 99;
            switch (orderState)
            { 
                case 3:
                    state = (int)LogisticsStateEnum.Shipped;//已发货:1
                    break;
                case 4:
                    state = (int)LogisticsStateEnum.InWarehouse;//已到仓库:2
                    break;
                case 5:
                    state = (int)LogisticsStateEnum.Deliveried;//已发货物:3
                     break;
            }
            // A record counts only if it belongs to the order, is released, and has a State
            // strictly greater than the mapped threshold. For example, order state 3 only matches
            // logistics states above Shipped.
            return logisticsDal.Exists(string.Format("[OrderId]={0} AND [State]>{1} AND [Release]=1", orderId, state));
        }

        public CustomerTopInfo GetTopInfoData(Guid customerId)
        {
            return orderDal.GetTopInfoData(customerId);
        }

        #region 订单删除、取消、审核及商品列表
        /// <summary>
        /// 删除订单相关数据
        /// </summary>
        public bool DeleteWithSeries(long orderId)
        {
            return orderDal.DeleteWithSeries(orderId);
        }
        //检查订单是否可修改
        public bool CheckUpdateOrderState(long orderId) {
            return orderDal.CheckUpdateOrderState(orderId, null);
        }
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="quarazoDataId">制造商ID</param>
        /// <param name="isDeposit">true:定金取消订单;false:非定金取消订单</param>
        /// <param name="unloadingChargeMoney">返回：卸货费用(暂未用)</param>
        /// <param name="operaterId">操作人ID</param>
        /// <param name="operaterName">操作人名</param>
        /// <param name="isReturnCoupon">true：成功返回优惠券;false：无需返回优惠券或不满足返回优惠券条件(优惠券已使用)</param>
        /// <returns></returns>
        public bool CancelOrder(long orderId, Guid quarazoDataId, bool isDeposit, out decimal unloadingChargeMoney, Guid operaterId, string operaterName,out bool isReturnCoupon, int source= 0)
        {
           
                // The order is loaded outside the try block, so a failure here is not caught by
                // the handler below. The model is passed to the DAL cancel.
                BraveRel.Model.OrderData model = this.GetModel(orderId);
            List<Model.StockInDetail> allStockInDetail = new List<Model.StockInDetail>();
            List<Model.StockOutDetail> allStockOutDetail = new List<Model.StockOutDetail>();
            try
            {
                StockOutDetailBll sodBll = new StockOutDetailBll(_dbName);
                StockInDetailBll sidBll = new StockInDetailBll(_dbName);
                // Only details of released, non-cancelled stock-out bills for this order are read;
                // the stock-in query below applies the same filter.
                List<Model.StockOutDetail> StockOutDetailList = sodBll.GetModelList(string.Format("EXISTS(SELECT 1 FROM StockOut WHERE StockOut.Id=StockOutDetail.BillId AND Release=1 AND OrderId={0} AND BillStatusId!={1})", orderId, (int)BillStatusEnum.Cancelled));
                List<Model.StockInDetail> StockInDetailList = sidBll.GetModelList(string.Format("EXISTS(SELECT 1 FROM StockIn WHERE StockIn.Id=StockInDetail.BillId AND Release=1 AND OrderId={0} AND BillStatusId!={1})", orderId, (int)BillStatusEnum.Cancelled));
                //订单出库明细
                foreach (Model.StockOutDetail itemDetail in Utility.Clone(StockOutDetailList))
                {
                    var itemDetailPlus = allStockOutDetail.Where(n => n.ProductId == itemDetail.ProductId && n.RoomId == itemDetail.RoomId).FirstOrDefault();
                    if (itemDetailPlus != null)
                    {
                        itemDetailPlus.Qty += itemDetail.Qty;
                    }
                    else
                    {
                        allStockOutDetail.Add(itemDetail);
                    }
                }
                //售后入库明细
                foreach (Model.StockInDetail itemDetail in Utility.Clone(StockInDetailList))
                {
                    var itemDetailPlus = allStockInDetail.Where(n => n.ProductId == itemDetail.ProductId && n.RoomId == itemDetail.RoomId).FirstOrDefault();
                    if (itemDetailPlus != null)
                    {
                        itemDetailPlus.Qty += itemDetail.Qty;
                    }
                    else
                    {
                        allStockInDetail.Add(itemDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                // If reading or merging fails, the cancel does not go ahead.
                ExceptionHandler.HandleException(ex);
                unloadingChargeMoney = 0;
                isReturnCoupon = false;
                return false;
            }
            // The DAL receives the merged totals and the loaded model, and it sets
            // unloadingChargeMoney and isReturnCoupon.
            return orderDal.CancelOrder(orderId, quarazoDataId, isDeposit, out unloadingChargeMoney, operaterId, operaterName, model, allStockOutDetail, allStockInDetail, out isReturnCoupon, source);

        }

        /// <summary>
        /// 取消订单（客户端）
        /// </summary>
        public ReturnData CancelOrderCustomer(Guid manufacturersId, Guid affidataId, Guid customerId, Guid operaterId, string operaterName, long orderId, int dataSource, string controllersName, string actionName)
        {
            // The result starts as a failure. State is then 4 for not found or not owned, 1 for
            // already reviewed, 2 for paid and 3 for closed; the first failing check decides it.
            ReturnData rData = new ReturnData()
            {
                Result = false,
                Message = "取消失败",
            };
            BraveRel.Model.OrderData order = GetModel(orderId);
            // The order must belong to both the given affidataId, compared with ManufacturersId,
            // and the given customer, so a customer cannot cancel someone else's order.
            if (order == null || order.Id <= 0 || order.ManufacturersId != affidataId || order.CustomerId != customerId)
            {
                rData.Message = "订单不存在";
                rData.State = 4;
                return rData;
            }
            // Only orders still in the Saved or Check state can be cancelled here.
            if (order.OrderState != (int)OrderStateEnum.Saved && order.OrderState != (int)OrderStateEnum.Check)
            {
                rData.Message = "订单已审核";
                rData.State = 1;
                return rData;
            }
            // Only unpaid or Save payment states pass; any other payment state blocks the cancel.
            if (order.PaymentState != (int)PaymentStateEnum.No && order.PaymentState != (int)PaymentStateEnum.Save)
            {
                rData.Message = "订单已付款(或部分付款)";
                rData.State = 2;
                return rData;
            }
            if (order.BusinessClose == (int)OrderBusinessCloseStateEnum.Yes)
            {
                rData.Message = "订单已关闭";
                rData.State = 3;
                return rData;
            }
            decimal unloadingChargeMoney = 0;
            bool isReturnCoupon = false;
            // The customer cancel is always a non-deposit cancel, and dataSource is passed as the
            // source.
            rData.Result = CancelOrder(orderId, affidataId, false, out unloadingChargeMoney, operaterId, operaterName,out isReturnCoupon,dataSource);
            if (rData.Result)
            {
                //记录操作日志
                operationlogBll = new BillOperationLogBll(_dbName);
                // The log path is built as "/controller/action" from the two names passed in.
                string operatePath = string.Format("/{0}/{1}", controllersName, actionName);
                operationlogBll.AddBillOperationLog(affidataId, order.CustomerId, order.Id, BillType.Order, BillOpType.Cancel, controllersName, order.Creater, operatePath, "取消订单");

                //发送短信
                //取消订单：提醒制造商：该经销商取消了订单
                //取消订单：提醒员工：您的客户XXX取消订单XXXXXXXXXX(URL)
                smsbll = new SMSBll(_dbName);
                billnoticebll = new BillNoticeBll(_dbName);
                // The SMS and the bill notice both use the same "SMSToOneCancelOrder" key, and the
                // staff WeChat template message follows.
                smsbll.OrderSendSMS_C(manufacturersId, affidataId, "SMSToOneCancelOrder", order);
                billnoticebll.OrderAddNotice_C(manufacturersId, affidataId, operaterId, "SMSToOneCancelOrder", order);
                //发送微信模板消息
                WXTemplateBll wxtempBll=new WXTemplateBll();
                wxtempBll.OrderSendTemplateMsg_Staff(manufacturersId, affidataId, order, WXTemplateMsgType.CancelOrder);
            }
            return rData;
        }
        //订单增加反审核
        public bool UpdateOrderCheck(Guid manufacturersId, BraveRel.Model.OrderData item, List<Model.Order_product_mid> midList, List<BraveRel.Model.OutputData> outputList, List<Model.OrderRecord> recList, out decimal unloadingChargeMoney, Guid createrId, string createrName,bool isUpdateProceeds,int stockRecordSource)
        {
            return orderDal.UpdateOrderCheck(manufacturersId, item, midList, outputList, recList, out unloadingChargeMoney, createrId, createrName,isUpdateProceeds, stockRecordSource);
        }
        /// <summary>
        /// 获取订单产品列表分组数据
        /// </summary>
        /// <param name="AffidataId"></param>
        /// <param name="headdataList"></param>
        /// <param name="GropuType"></param>
        /// <param name="wheres"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<View_OrderProductParent> GetOrderProductList(Guid AffidataId, out IList<View_OrderProduct> headdataList, int GropuType, string wheres, int pageSize, int pageIndex, out int Counts)
        {
            IList<View_OrderProductParent> OrderProductListReturn;
             // The DAL sets Counts before its rows are converted from a DataTable into
             // View_OrderProduct objects.
             IList<View_OrderProduct> modelList = DataTableHelper.DataTableToList<View_OrderProduct>(orderDal.GetOrderProductList(AffidataId, GropuType, wheres, pageSize, pageIndex, out Counts));
            // The conversion turns the flat rows into parent rows, returned as the result, and
            // also returns header rows through headdataList.
            OrderProductListReturn = this.OrderProductListConvert(modelList, AffidataId, GropuType, out headdataList);
            return OrderProductListReturn;
        }
        #endregion
    }
}
