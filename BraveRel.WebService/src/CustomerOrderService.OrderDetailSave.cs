/*
 * Saves an edit to an existing customer order. It loads the order's current detail lines and
 * output rows, removes the lines listed in one JSON payload, applies edited units, quantities and
 * prices from a second, and appends newly added products from a third. Edited and added lines are
 * checked against presale quantities or purchase limits, and then against product state, before
 * anything is written. Gift lines are set aside at the start and re-attached with fresh ids before
 * the order totals are recomputed. The order, its lines and its output rows then go to either the
 * approval update or the plain update. On success it rechecks the order state, stores change
 * records and writes an operation log built up in the message argument along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BraveRel.Model;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        #region 订单


        /// <summary>
        /// 保存订单明细
        /// </summary>
        /// <param name="dbkey">数据库key</param>
        /// <param name="orderDetailIdstr">要删除的商品Json</param>
        /// <param name="updateDataJson">修改的数据json</param>
        /// <param name="addProductJson">新增的商品信息Json</param>
        /// <param name="orderitem">要修改的订单信息</param>
        /// <param name="sysUserId">请求人Id</param>
        /// <returns></returns>
        public ReturnData SaveOrderDetail(string dbkey, string orderDetailIdstr, string updateDataJson, string addProductJson, OrderData orderitem, string sysUserId, int userType, bool isClient, bool isAppcheck, string message, string communicationMessage, bool isUpdateProcessData, string remarkList)
        {
            // Every early return before the save hands back this object, so it reports the failure
            // message unless a later check replaces it.
            ReturnData result = new ReturnData();
            result.Message = "保存失败";
            var orderBLL = new BraveRel.BLL.OrderDataBll(dbkey);
            var couponRecordBll = new BraveRel.BLL.CouponRecordBll(dbkey);
            // orderDetailList holds the order's non-gift lines being edited, and litList holds its
            // gift lines, which stay untouched until the totals are computed.
            List<Order_product_mid> orderDetailList = new List<Order_product_mid>();

            List<Order_product_mid> litList = new List<Order_product_mid>();
            var productBll = new BraveRel.BLL.ProductData(dbkey);
            // Despite its name, giftList holds every detail line of the order, gifts and non-gifts
            // alike; the loop below splits it into the two lists.
            List<Order_product_mid> giftList = new BraveRel.BLL.Order_product_mid(dbkey).GetModelList(string.Format(" OrderId='{0}'", orderitem.Id));
            // These output rows are kept in step with deletions, additions and count changes, and
            // are passed to the final update together with the detail lines.
            List<OutputData> outputList = new BraveRel.BLL.OutputData(dbkey).GetModelList(string.Format(" orderId='{0}' ", orderitem.Id)); //订单明细

            #region 拆分商品、赠品
            if (giftList != null && giftList.Count > 0)
            {
                for (int i = 0; i < giftList.Count; i++)
                {
                    if (giftList[i].IsGift == true)
                    {
                        litList.Add(giftList[i]);
                    }
                    else
                    {
                        orderDetailList.Add(giftList[i]);
                    }
                }
            }
            #endregion
            // An order with no non-gift lines cannot be edited here and returns the failure
            // message at once.
            if (orderDetailList == null || orderDetailList.Count == 0)
            {
                return result;
            }

            // When no requester id is supplied, the customer's id is used instead, and later
            // Guid.Parse calls on sysUserId parse that id.
            if (string.IsNullOrEmpty(sysUserId))
            {
                sysUserId = orderitem.CustomerId.ToString();
            }
            // actuser is the account name written into every change record and passed to the
            // approval update.
            string actuser = new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType);
            List<OrderRecord> recordList = new List<OrderRecord>();
            //判断商品是否超过销售预订单订购数量
            if (!isAppcheck && orderitem.IsSalesPresell && !string.IsNullOrEmpty(updateDataJson))
            {
                result = CheckSaleOrderUpdate(dbkey, orderDetailList, updateDataJson);
                if (!result.Result)
                {
                    return result;
                }
            }

            // addOrderDetailList stays null when no products are added, and several later
            // conditions depend on null rather than on an empty list.
            List<BraveRel.Model.Order_product_mid> addOrderDetailList = null;
            if (!string.IsNullOrEmpty(addProductJson))
            {
                addOrderDetailList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<BraveRel.Model.Order_product_mid>>(addProductJson);
            }

            BraveRel.Model.CustomerData custModel = new BraveRel.BLL.CustomerData(dbkey).GetModel(orderitem.CustomerId);
            // This flag controls loading fees: when it is true, fees are copied from the product
            // onto added and edited lines; when it is false, the fees used for edited lines are
            // zeroed.
            bool isLoadingFeeState = new BraveRel.BLL.AccountBll().IsLoadingFeePower(custModel.ManufacturersId, custModel.ParentId);
            #region 删除明细商品

            // Each deletion entry is matched by IdStr against non-gift lines, and the first match
            // is removed together with the first non-gift output row for the same ProductId.
            if (!string.IsNullOrEmpty(orderDetailIdstr))
            {
                List<BraveRel.Model.Order_product_mid> deleteProductList = null;
                deleteProductList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Order_product_mid>>(orderDetailIdstr);
                Order_product_mid item = null;
                OutputData outmodel = null;
                ProductData pItm = null;
                Order_product_mid delObj = null;
                for (int i = 0; i < deleteProductList.Count; i++)
                {
                    item = orderDetailList.Where(a => a.IdStr == deleteProductList[i].IdStr && a.IsGift == false).ToList().FirstOrDefault();
                    if (item != null)
                    {
                        orderDetailList.Remove(item);
                        outmodel = outputList.Where(a => a.ProductId == item.ProductId && a.IsGift == false).ToList().FirstOrDefault();
                        if (outmodel != null)
                        {
                            outputList.Remove(outmodel);
                        }

                        // The product lookup only feeds the log text; when no product is found,
                        // the line is still removed but nothing is logged for it.
                        pItm = productBll.GetModel(item.ProductId);
                        if (pItm != null)
                        {
                            message += string.Format(" APP删除商品：{0}[{1}]，数量：{2}；价格：{3}", pItm.ProductCode, pItm.Name, Math.Round(item.OrderCount, 2), Math.Round(item.Price, 4));
                        }



                        #region 2017-07-25 添加记录
                        // A type 3 record, with new count and new price both 0, marks the removal
                        // of this line.
                        if (!item.IsGift)
                        {
                            recordList = GetRecordList(recordList, orderitem, 3, item.OrderCount, 0, item.Price, 0, isAppcheck, actuser, item.ProductId);
                        }
                        #endregion
                    }
                    #region 判断该商品是否存在增加商品
                    // The first added product with the same ProductId is also dropped, so a
                    // product both added and deleted in one request is not added. This runs even
                    // when no existing line matched.
                    if (addOrderDetailList != null && addOrderDetailList.Count > 0)
                    {
                        delObj = addOrderDetailList.Where(a => a.ProductId == deleteProductList[i].ProductId).ToList().FirstOrDefault();
                        if (delObj != null)
                        {
                            addOrderDetailList.Remove(delObj);
                        }
                    }
                    #endregion
                }
            }
            #endregion

            // Fails when no added list exists and no non-gift line remains; for example, deleting
            // the only line without adding any product returns this message. An added list that
            // deserialized to empty still counts as present.
            if ((orderDetailList == null && addOrderDetailList == null) || (addOrderDetailList == null && orderDetailList != null && orderDetailList.Where(a => a.IsGift == false).ToList().Count == 0))
            {
                result.Result = false;
                result.Message = "至少要存在一个商品";
                return result;
            }
            // orderMidSubmitList gathers added lines and edited lines whose count changed; only
            // these go through the quantity-limit and product-state checks.
            List<Order_product_mid> orderMidSubmitList = new List<Order_product_mid>();
            // The whole edit and validation block is skipped when the request carries neither
            // edits nor additions, so a remark-only request goes straight to the remark handling.
            if (!string.IsNullOrEmpty(updateDataJson) || addOrderDetailList != null)
            {
                List<Order_product_mid> orderMidList = new List<Order_product_mid>();
                try
                {
                    #region 修改商品信息
                    if (!string.IsNullOrEmpty(updateDataJson))
                    {
                        // Any deserialization or processing error inside this try returns the
                        // format error message below.
                        orderMidList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<BraveRel.Model.Order_product_mid>>(updateDataJson);


                        List<Order_product_mid> dataList = new List<Order_product_mid>();
                        Order_product_mid matchingModel = null;
                        Order_product_mid delObj = null;
                        //过滤重复数据
                        for (int i = 0; i < orderMidList.Count; i++)
                        {
                            matchingModel = orderMidList.Where(d => d.Id == orderMidList[i].Id).OrderByDescending(a => a.OrderIndex).ToList().FirstOrDefault();
                            if (matchingModel != null)
                            {
                                if (dataList != null && dataList.Count > 0)
                                {
                                    if (dataList.Where(s => s.Id == matchingModel.Id).FirstOrDefault() == null)
                                    {
                                        matchingModel.Price = matchingModel.Conversion == 1 ? matchingModel.Price : (matchingModel.Price / matchingModel.Conversion);
                                        dataList.Add(matchingModel);
                                    }
                                }
                                else
                                {
                                    matchingModel.Price = matchingModel.Conversion == 1 ? matchingModel.Price : (matchingModel.Price / matchingModel.Conversion);
                                    // Only the first entry placed into dataList gets
                                    // isEditProductInfo set; later distinct Ids are added without
                                    // it.
                                    matchingModel.isEditProductInfo = true;
                                    dataList.Add(matchingModel);
                                }
                            }
                        }


                        orderMidList = dataList;
                        // When an edited entry's product also appears among the added products,
                        // its remark, unit, counts, prices, update flag and custom specs are
                        // copied onto every added entry with that ProductId, so the edit is
                        // applied to the new line.
                        if (addOrderDetailList != null && addOrderDetailList.Count > 0)
                        {
                            for (int i = 0; i < orderMidList.Count; i++)
                            {
                                delObj = addOrderDetailList.Where(d => d.ProductId == orderMidList[i].ProductId).ToList().FirstOrDefault();
                                if (delObj != null)
                                {
                                    for (int j = 0; j < addOrderDetailList.Count; j++)
                                    {
                                        if (delObj.ProductId == addOrderDetailList[j].ProductId)
                                        {
                                            addOrderDetailList[j].Remark = orderMidList[i].Remark;
                                            addOrderDetailList[j].Price = orderMidList[i].Price;
                                            addOrderDetailList[j].UnitCount = orderMidList[i].UnitCount;
                                            addOrderDetailList[j].OrderCount = orderMidList[i].OrderCount;
                                            addOrderDetailList[j].UnitId = orderMidList[i].UnitId;
                                            addOrderDetailList[j].Conversion = orderMidList[i].Conversion;
                                            addOrderDetailList[j].OldPrice = orderMidList[i].OldPrice;
                                            addOrderDetailList[j].IsUpdatePrice = orderMidList[i].IsUpdatePrice;
                                            addOrderDetailList[j].CustomSpecs = orderMidList[i].CustomSpecs;
                                        }
                                    }
                                   
                                }
                                if (delObj != null)
                                {
                                    orderMidList.Remove(delObj);
                                }
                            }
                        }
                       
                    }
                    #endregion
                }
                catch (Exception)
                {
                    result.Result = false;
                    result.Message = "修改的商品数据格式不对，请重新打开订单试试！";
                    return result;
                }

               
                #region 处理新增商品
                if (addOrderDetailList != null && addOrderDetailList.Count > 0)
                {
                    //产品信息
                    BraveRel.Model.ProductData proMod = null;
                    // Every added line receives the same OrderIndex, one past the count of
                    // remaining non-gift lines; with three lines left, each added line gets 4.
                    int ordercnt = orderDetailList.Where(a => a.IsGift == false).ToList().Count;
                    for (int i = 0; i < addOrderDetailList.Count; i++)
                    {
                        addOrderDetailList[i].OrderIndex = ordercnt + 1;
                        addOrderDetailList[i].OrderId = orderitem.Id;
                        // Added lines get new ids and are marked released; their OrderId is set to
                        // this order.
                        addOrderDetailList[i].Id = BraveRel.Comm.GetRandomId.CreateModelId();
                        addOrderDetailList[i].Release = true;

                        // Entries flagged isEditProductInfo only have their prices rounded to four
                        // places. Others are divided by Conversion first, so a price of 30 with
                        // Conversion 6 becomes 5.0000.
                        if (addOrderDetailList[i].isEditProductInfo)
                        {
                            addOrderDetailList[i].OldPrice = Math.Round(addOrderDetailList[i].OldPrice, 4, MidpointRounding.AwayFromZero);
                            addOrderDetailList[i].Price = Math.Round(addOrderDetailList[i].Price, 4, MidpointRounding.AwayFromZero);

                        }
                        else
                        {
                            addOrderDetailList[i].OldPrice = Math.Round(addOrderDetailList[i].OldPrice / addOrderDetailList[i].Conversion, 4, MidpointRounding.AwayFromZero);
                            addOrderDetailList[i].Price = Math.Round(addOrderDetailList[i].Price / addOrderDetailList[i].Conversion, 4, MidpointRounding.AwayFromZero);
                        }

                        // UpdatePrice carries the rounded price only when the client marked the
                        // price as changed; otherwise it is 0.
                        addOrderDetailList[i].UpdatePrice = addOrderDetailList[i].IsUpdatePrice ? addOrderDetailList[i].Price : 0;
                        proMod = productBll.GetModel(addOrderDetailList[i].ProductId);
                       

                        // The loading fee is chosen by matching the line's UnitId against the
                        // product's three unit ids, with later matches winning. If none matches,
                        // UnitLoadingFee keeps whatever the client sent.
                        if (isLoadingFeeState)
                        {
                            if (addOrderDetailList[i].UnitId == proMod.UnitId) addOrderDetailList[i].UnitLoadingFee = proMod.LoadingFee;
                            if (addOrderDetailList[i].UnitId == proMod.Unit1Id) addOrderDetailList[i].UnitLoadingFee = proMod.LoadingFee1;
                            if (addOrderDetailList[i].UnitId == proMod.Unit2Id) addOrderDetailList[i].UnitLoadingFee = proMod.LoadingFee2;
                        }

                        // Each added line gets its own new output row with the same count and
                        // index, and the client's "undefined" custom spec text becomes empty.
                        OutputData oitem = new OutputData();
                        oitem.Id = BraveRel.Comm.GetRandomId.CreateModelId();
                        oitem.OrderId = orderitem.Id;
                        oitem.ProductId = addOrderDetailList[i].ProductId;
                        oitem.OrderCount = addOrderDetailList[i].OrderCount;
                        oitem.IsAllOutput = false;
                        oitem.Release = true;
                        oitem.IsGift = false;
                        oitem.OrderIndex = addOrderDetailList[i].OrderIndex;
                        oitem.CustomSpecs = addOrderDetailList[i].CustomSpecs == "undefined" ? string.Empty : addOrderDetailList[i].CustomSpecs;
                        outputList.Add(oitem);
                        orderMidSubmitList.Add(addOrderDetailList[i]);
                        message += string.Format("APP修改订单新增商品：{0}[{1}]，价格：{2}；数量：{3}", proMod.ProductCode, proMod.Name, Math.Round(addOrderDetailList[i].Price, 4), Math.Round(addOrderDetailList[i].OrderCount, 2));
                        #region 2017-07-25 添加记录
                        // A type 1 record logs the addition, with old and new count and price set
                        // to the same added values.
                        recordList = GetRecordList(recordList, orderitem, 1, addOrderDetailList[i].OrderCount, addOrderDetailList[i].OrderCount, addOrderDetailList[i].Price, addOrderDetailList[i].Price, isAppcheck, actuser, proMod.Id);
                        #endregion
                    }

                    // Added lines are merged into the detail list ordered by OrderIndex; the sort
                    // is stable, so lines with equal indexes keep their relative order.
                    orderDetailList = orderDetailList.Concat(addOrderDetailList).OrderBy(a => a.OrderIndex).ToList();
                }
                #endregion

                Order_product_mid modelItem = null;
                ProductData pproductModel = null;
                OutputData outputModel = null;
                #region 订单商品明细
                // Each deduplicated edit is matched by Id to a non-gift line of the order; entries
                // that match nothing are skipped without error.
                for (int i = 0; i < orderMidList.Count; i++)
                {
                    modelItem = orderDetailList.Where(a => a.Id == orderMidList[i].Id && a.IsGift == false).ToList().FirstOrDefault();
                    if (modelItem != null)
                    {
                        pproductModel = productBll.GetModel(modelItem.ProductId);
                        // Without loading-fee permission, the fees are zeroed on the in-memory
                        // product, so every fee chosen below is 0.
                        if (!isLoadingFeeState) //判断用户是有装卸费的查看权限
                        {
                            pproductModel.LoadingFee = 0; //赋值装卸费
                            pproductModel.LoadingFee1 = 0; //赋值装卸费
                            pproductModel.LoadingFee2 = 0; //赋值装卸费
                        }

                        #region 查询是什么单位送到后台的

                        // When the unit changed, Conversion and the fee come from the product's
                        // Unit1 or Unit2, with Conversion staying 1 if the product's ratio is not
                        // positive; a change to the base unit leaves Conversion 1 and the base
                        // fee. When the unit is unchanged, the client's Conversion is used and the
                        // fee is picked by unit, and only this branch writes UnitLoadingFee onto
                        // the edit entry.
                        decimal Conversion = 1;
                        decimal Loadingfee = pproductModel.LoadingFee;
                        if (orderMidList[i].UnitId != modelItem.UnitId)
                        {
                            if (orderMidList[i].UnitId == pproductModel.Unit1Id)
                            {
                                Loadingfee = pproductModel.LoadingFee1;
                                if (pproductModel.Conversion1 > 0)
                                {
                                    Conversion = pproductModel.Conversion1;
                                }
                            }
                            if (orderMidList[i].UnitId == pproductModel.Unit2Id)
                            {
                                Loadingfee = pproductModel.LoadingFee2;
                                if (pproductModel.Conversion2 > 0)
                                {
                                    Conversion = pproductModel.Conversion2;
                                }
                            }
                        }
                        else //相同直接取值
                        {
                            Conversion = orderMidList[i].Conversion;
                            if (orderMidList[i].UnitId == pproductModel.UnitId) Loadingfee = pproductModel.LoadingFee;
                            if (orderMidList[i].UnitId == pproductModel.Unit1Id) Loadingfee = pproductModel.LoadingFee1;
                            if (orderMidList[i].UnitId == pproductModel.Unit2Id) Loadingfee = pproductModel.LoadingFee2;

                            orderMidList[i].UnitLoadingFee = Loadingfee;
                        }

                        #endregion
                        // The stored count and price are captured before they are overwritten, for
                        // the change checks, log text and change record below.
                        decimal OldOrderCount = Convert.ToDecimal(modelItem.OrderCount);
                        decimal oldPrice = Convert.ToDecimal(modelItem.Price);
                        // Each of these lookups finds the same line as modelItem, so the
                        // assignments to modelItem below set the final values; OrderCount, for
                        // example, ends as the client's count rather than the count times
                        // Conversion.
                        orderDetailList.Where(a => a.Id == orderMidList[i].Id && a.IsGift == false).ToList().FirstOrDefault().UnitLoadingFee = Loadingfee;
                        orderDetailList.Where(a => a.Id == orderMidList[i].Id && a.IsGift == false).ToList().FirstOrDefault().Price = Math.Round(orderMidList[i].Price, 4);
                        orderDetailList.Where(a => a.Id == orderMidList[i].Id && a.IsGift == false).ToList().FirstOrDefault().OrderCount = orderMidList[i].OrderCount * Conversion; //修改实际商品数量
                        modelItem.UnitLoadingFee = Loadingfee;
                        modelItem.UnitId = orderMidList[i].UnitId;
                        modelItem.Conversion = Conversion;
                        // Prices are stored rounded to four places away from zero; 2.34565 becomes
                        // 2.3457.
                        modelItem.Price = Math.Round(orderMidList[i].Price, 4, MidpointRounding.AwayFromZero);
                        modelItem.UnitCount = orderMidList[i].UnitCount;
                        modelItem.OrderCount = orderMidList[i].OrderCount;
                        modelItem.OldOrderCount = OldOrderCount;
                        orderMidList[i].Price = Math.Round(orderMidList[i].Price, 4, MidpointRounding.AwayFromZero);
                        orderMidList[i].OldPrice = Math.Round(orderMidList[i].OldPrice, 4, MidpointRounding.AwayFromZero);
                        // When the price is flagged as updated, UpdatePrice becomes the new price
                        // if it differs from the line's OldPrice, or 0 otherwise. The check below
                        // then zeroes it whenever the rounded new and old prices are equal, flag
                        // or not.
                        if (orderMidList[i].IsUpdatePrice)
                        {

                            modelItem.UpdatePrice = orderMidList[i].Price != modelItem.OldPrice ? Math.Round(orderMidList[i].Price,4,MidpointRounding.AwayFromZero) : 0;


                        }
                        if(Math.Round(orderMidList[i].Price, 4, MidpointRounding.AwayFromZero)== Math.Round(modelItem.OldPrice, 4, MidpointRounding.AwayFromZero))
                        {
                            modelItem.UpdatePrice = 0;
                        }
                        if (orderitem.IsSalesPresell)
                        {
                            modelItem.SalesPresellId = orderDetailList.Where(a => a.Id == orderMidList[i].Id && a.IsGift == false).FirstOrDefault().SalesPresellId;
                        }
                        // Only lines whose count actually changed join orderMidSubmitList, for
                        // presale and normal orders alike, and the log notes the counts before and
                        // after, rounded to two places.
                        if (OldOrderCount != orderMidList[i].OrderCount)
                        {
		                    if (orderitem.IsSalesPresell)
                            {

                                if (orderMidList[i].OrderCount != OldOrderCount)
                                {
                                    orderMidSubmitList.Add(modelItem);
                                }

                            }
                            if (!orderitem.IsSalesPresell)
                            {

                                if (orderMidList[i].OrderCount != OldOrderCount)
                                {
                                    orderMidSubmitList.Add(modelItem);
                                }

                            }

                            message += string.Format("APP修改商品：{0}[{1}]，修改前数量：{2}；修改后数量：{3}", pproductModel.ProductCode, pproductModel.Name, Math.Round(OldOrderCount, 2), Math.Round(orderMidList[i].OrderCount, 2));
                        }
                        // The new price was already rounded above, so this compares the stored
                        // price with the rounded new one; the log shows the old price to two
                        // places and the new one to four.
                        if (oldPrice != orderMidList[i].Price)
                        {
                            message += string.Format("APP修改商品：{0}[{1}]，修改前价格：{2}；修改后价格：{3}", pproductModel.ProductCode, pproductModel.Name, Math.Round(oldPrice, 2), Math.Round(orderMidList[i].Price, 4));
                        }
                        // The first non-gift output row for the same product takes the new count,
                        // in the client's unit as sent.
                        outputModel = outputList.Where(a => a.ProductId == modelItem.ProductId && a.IsGift == false).ToList().FirstOrDefault();
                        if (outputModel != null)
                        {
                            outputModel.OrderCount = orderMidList[i].OrderCount;
                            outputList.Where(a => a.ProductId == modelItem.ProductId && a.IsGift == false).ToList().FirstOrDefault().OrderCount = orderMidList[i].OrderCount;
                        }

                        #region 2017-07-25 添加记录
                        // This condition reduces to the line not being a gift, which holds for
                        // every matched line, so a type 2 record is added for each edited line
                        // even when nothing changed.
                        if (modelItem.ProductId != orderMidList[i].ProductId && !modelItem.IsGift || (modelItem.ProductId == orderMidList[i].ProductId && !modelItem.IsGift))
                        {
                            recordList = GetRecordList(recordList, orderitem, 2, OldOrderCount, modelItem.OrderCount, oldPrice, modelItem.Price, isAppcheck, actuser, pproductModel.Id);
                        }
                        #endregion
                    }
                }
                #endregion
                // Presale orders check the submitted lines against presale quantities, prefix any
                // failure message, and then clear the list to null so the product-state loop below
                // is skipped. Other orders go through the purchase-limit check instead.
                if (orderitem.IsSalesPresell)
                {
                    result = new BraveRel.BLL.SalesPresellBll(dbkey).CheckSalesPresellQty(custModel.ManufacturersId, custModel.ParentId, custModel.Id, orderMidSubmitList, true);
                    if (!result.Result)
                    {
                        result.Message = "保存失败" + result.Message;
                    }
                    orderMidSubmitList = null;
                }
                else
                {
                    result = new BraveRel.WebService.ShoppingCartService().CkProductSurpass(dbkey, custModel.ManufacturersId.ToString(), custModel.ParentId.ToString(), orderMidSubmitList);
                }
                // A failure from either quantity check stops the save here.
                if (!result.Result)
                {
                    return result;
                }
                //判断商品状态 
                if (orderMidSubmitList != null && orderMidSubmitList.Count > 0)
                {
                    // Each submitted line's product state is checked. Any non-empty reply fails
                    // the save, except replies containing the text for "removed from sale" or
                    // "ordering not allowed", which are let through.
                    for (int i = 0; i < orderMidSubmitList.Count; i++)
                    {
                        string b = new BraveRel.WebService.ShoppingCartService().CkProductState(dbkey, custModel.Id.ToString(), orderMidSubmitList[i].ProductId.ToString(), orderMidSubmitList[i].UnitId.ToString(), true, orderMidSubmitList[i].UnitCount);
                        bool state = b.Contains("已下架");
                        bool state2 = b.Contains("不允许订购");
                        if (!string.IsNullOrEmpty(b) && !state && !state2)
                        {
                            result.Result = false;
                            result.Message = b;
                            return result;
                        }
                    }
                }
            }


            //300-501添加字段
            if (!string.IsNullOrWhiteSpace(remarkList))
            {
                // Remark updates arrive as productId/remark pairs. For each non-gift line, the
                // first pair for its product with a non-empty remark is applied if it differs, and
                // the literal text "null" becomes an empty remark. A parse error only adds a note
                // to the log, and the save continues.
                try
                {
                    List<updateOrderRemark> remarkDetailList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<updateOrderRemark>>(remarkList);
                    updateOrderRemark modelItem = null;
                    for (int i = 0; i < orderDetailList.Count; i++)
                    {
                        modelItem = remarkDetailList.Where(a => a.productId == orderDetailList[i].ProductId && orderDetailList[i].IsGift == false && a.remark != "" && a.remark != null).ToList().FirstOrDefault();
                        if (modelItem != null && modelItem.remark != null && modelItem.remark != orderDetailList[i].Remark)
                        {
                            orderDetailList[i].Remark = modelItem != null && modelItem.remark != "null" ? modelItem.remark : string.Empty;
                            if (!string.IsNullOrEmpty(orderDetailList[i].Remark) && !string.IsNullOrEmpty(modelItem.remark))
                            {
                                message += string.Format("APP修改订单明细备注：原备注内容为：{0}，修改后备注内容为：{1}", orderDetailList[i].Remark, modelItem.remark);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    message += string.Format("APP修改订单明细备注失败,请及时补录", "");
                }


            }
            // ReturnObj is set to true whenever any deletion, addition or edit payload was sent,
            // whether or not it changed anything.
            if (!string.IsNullOrEmpty(orderDetailIdstr) || !string.IsNullOrEmpty(addProductJson) || !string.IsNullOrEmpty(updateDataJson))
            {
                result.ReturnObj = true; //1.21 为了防止后期更改保存订单数据 修改返回参数
            }
            string mes = "保存成功";
            #region 拆分赠品
            // Gift lines get new ids and are merged back by OrderIndex, so they count in the
            // totals and are saved with the rest.
            if (litList != null && litList.Count > 0)
            {
                for (int i = 0; i < litList.Count; i++)
                {
                    litList[i].Id = BraveRel.Comm.GetRandomId.CreateModelId();
                }
                orderDetailList = orderDetailList.Concat(litList).OrderBy(a => a.OrderIndex).ToList();

            }
            #endregion

            // IsCustomSpec is true when any line, gifts included, has custom spec text other than
            // empty or "undefined".
            orderitem.IsCustomSpec = orderDetailList.Any(x => !string.IsNullOrEmpty(x.CustomSpecs) && x.CustomSpecs != "undefined");//是否规格商品
            decimal allMoney = 0;

            // OldSumPrice sums OldPrice times OrderCount over all lines; lines priced 5×3 and 2×10
            // give 35. A special order keeps its NewSumPrice; any other order gets the total minus
            // PrivilegePrice.
            allMoney = orderDetailList.Sum(a => a.OldPrice * a.OrderCount);
            orderitem.OldSumPrice = allMoney;
            orderitem.NewSumPrice = orderitem.IsSpecial ? orderitem.NewSumPrice : allMoney - orderitem.PrivilegePrice;
            orderitem.IsZeroOrder = false;
            // When a coupon record exists for this customer and order, the coupon service decides
            // whether the coupon still applies, and its result sets IsCoupon and CouponId.
            var couponRecordModel = couponRecordBll.GetModel(string.Format(" CustomerId='{0}' and OrderId={1}", orderitem.CustomerId, orderitem.Id));
            if (couponRecordModel != null)
            {
                bool state = new BraveRel.BLL.CouponBll(dbkey).SetUpdateOrderCouponInfo(false, couponRecordModel.CouponId, custModel.ParentId, orderitem, orderDetailList);
                orderitem.IsCoupon = state;
                orderitem.CouponId = couponRecordModel.CouponId;
            }
            // For special orders, SpecialPrice is the gap between the discounted total and the
            // fixed NewSumPrice; a total of 100, privilege 10 and NewSumPrice 80 give 10.
            orderitem.SpecialPrice = orderitem.IsSpecial ? allMoney - orderitem.PrivilegePrice - orderitem.NewSumPrice : 0;
            // A net total of zero or less marks the order as a zero order and stores 0.01 as its
            // NewSumPrice.
            if (orderitem.NewSumPrice <= 0)
            {
                orderitem.IsZeroOrder = true;
                orderitem.NewSumPrice = Comm.Transform.TransDecimal(0.01);
            }
            // A coupon that is attached but no longer applies changes the success text to say it
            // went back to the coupon wallet.
            if (orderitem.CouponId > 0 && !orderitem.IsCoupon)
            {
                mes = "保存成功，优惠券已返回到券包";
            }

            // Every line, gifts included, has the client's "undefined" custom spec text cleared
            // before saving.
            foreach (var p in orderDetailList)
            {
                if (p.CustomSpecs == "undefined")
                {
                    p.CustomSpecs = string.Empty;
                }
            }

            // The approval path saves through UpdateOrderCheck with the change records and an
            // approver id parsed from sysUserId, and its purchasingPrice output is not used
            // afterwards. The plain path saves through UpdateOrderAll without records.
            if (isAppcheck)
            {
                decimal purchasingPrice = 0;
                message += "  APP操作订单核准";
                result.Result = orderBLL.UpdateOrderCheck(custModel.ManufacturersId, orderitem, orderDetailList, outputList, recordList, out purchasingPrice, Guid.Parse(sysUserId), actuser, false, 4);
            }
            else
            {

                BraveRel.Model.ReturnData rg = orderBLL.UpdateOrderAll(orderitem, orderDetailList, outputList, true);
                result.Result = rg.Result;
            }
            #region 添加订单状态
            // State recheck, change records and logging happen only after a successful save.
            if (result.Result)
            {
                result.Message = mes; //2017-06-19 返该优惠券
                #region 判断订单状态 并处理
                CheckOrderState(dbkey, orderitem.Id);
                #endregion
                #region 记录APP操作日志
                bool islog = true;
                try
                {
                    // Records are written one by one only outside the approval path, since that
                    // path already passed them to UpdateOrderCheck. Any exception here is
                    // swallowed, so a saved order is still reported as a success.
                    if (!isAppcheck & islog)
                    {
                        if (recordList != null && recordList.Count > 0)
                        {
                            var recordBll = new BraveRel.BLL.OrderRecord(dbkey);
                            for (int i = 0; i < recordList.Count; i++)
                            {
                                recordBll.Add(recordList[i]);
                            }

                        }
                    }
                }
                catch
                {
                }
                // The log entry stores the request's raw URL, so this needs a current HTTP
                // context; communicationMessage is logged as a second entry when present.
                if (!string.IsNullOrEmpty(message) & islog)
                {
                    string fullName = HttpContext.Current.Request.RawUrl.ToString();
                    BraveRel.BLL.BillOperationLogBll logBLL = new BraveRel.BLL.BillOperationLogBll(dbkey);
                    logBLL.AddBillOperationLog(orderitem.ManufacturersId, orderitem.CustomerId, orderitem.Id, Model.Enum.BillType.订单, Model.Enum.BillOpType.修改, "CustomerOrderService", new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), fullName, message);
                    if (!string.IsNullOrEmpty(communicationMessage))
                    {
                        logBLL.AddBillOperationLog(orderitem.ManufacturersId, orderitem.CustomerId, orderitem.Id, Model.Enum.BillType.订单, Model.Enum.BillOpType.修改, "CustomerOrderService", new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), fullName, communicationMessage);
                    }
                }
                #endregion
            }
            #endregion
            #region 返回修改前 提交订单（修改平均值）是否允许下单
            // After a successful save, State is 1 when the parent's over-price setting reads
            // exactly "True" and 0 otherwise, and ReturnObj2 is set to false.
            if (result.Result)
            {
                result.State = new SystemService().GetAllowOrderPriceOverSave(dbkey, custModel.ParentId) == "True" ? 1 : 0;
                result.ReturnObj2 = false;
            }
            #endregion
            return result;
        }
        #endregion
    }
}
