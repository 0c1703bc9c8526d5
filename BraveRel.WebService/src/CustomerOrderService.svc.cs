/*
 * Builds an editable draft of a new parent order from an existing sales order and returns it to
 * the client as JSON. The interface method loads the order and its customer and lets
 * CreateParentOrder produce the detail lines and the product, spec and unit lists. It then adjusts
 * units, quantity limits, loading fees and any client-edited quantities, runs the promotion
 * calculation, and merges client-chosen gifts into the result. getComProdList then appends gift
 * lines. Because both methods change productList, productspecList and orderDetailList in place,
 * getComProdList must run after the gift merge and before the promotion-check loops that read
 * those gift lines.
 */
using System;
using System.Collections.Generic;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;
using System.Linq;
using System.Web;
using ThoughtWorks.QRCode.Codec;
using System.Web.Configuration;
using Newtonsoft.Json.Converters;
using UnitData = BraveRel.Model.UnitData;
using ProductData = BraveRel.Model.ProductData;
using OrderData = BraveRel.Model.OrderData;
using CustomerData = BraveRel.Model.CustomerData;
using Order_product_mid = BraveRel.Model.Order_product_mid;
using ProductSpecData = BraveRel.Model.ProductSpecData;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// 复制订单
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <param name="orderListJson">手动修改数量的商品列表</param>
        /// <param name="giftJson">选择的赠品清单</param>
        /// <param name="isCalProGift">是否重新计算赠品</param>
        /// <returns></returns>
        string ICustomerOrder.GetParentOrderInfo(string dbkey, string orderId,string orderListJson,string giftJson,bool isCalProGift)
        {

            // The result is serialized on every path; if an exception escapes, ReturnObj is never
            // assigned, because the dictionary is attached only as the last step of the try block.
            ReturnData result = new ReturnData();
            try
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                // This flag and the two receive-address values are filled only through
                // CreateParentOrder's out parameters and passed back to the client unchanged.
                bool existNotBuyProduct = false;//是否存在非采购商品
                string receiveAddress = string.Empty;
                long receiveAddressId = 0;
                List<Order_product_mid> orderDetailList = new List<Order_product_mid>();
                var productList = new List<ProductData>();
                var productspecList= new List<ProductSpecData>();
           
                // Holds one entry per product/unit pairing; each entry is converted into a
                // UnitData below, and the same IdStr can appear several times.
                List<ProductData> productunitList = new List<ProductData>();  //订单商品可选择单位列表
                List<UnitData> unitList = new List<UnitData>();   //订单商品可选择单位列表
                BraveRel.BLL.UnitData bllUnit = new BraveRel.BLL.UnitData(dbkey);
                var orderItem = new OrderData();    //订单信息
                List<GiftData> giftList = new List<GiftData>();  //选择的赠品
                // long.Parse throws on a non-numeric orderId, and the outer catch handles it.
                var salesOrderData = new OrderDataBll(dbkey).GetModel(long.Parse(orderId));

                // This is an alias of salesOrderData, not a copy, so both names refer to the same
                // order object.
                var parentOrder= salesOrderData; //父订单主对象

                // If no customer is found, an empty CustomerData is used, so the later calls
                // receive its default ids instead of failing on null.
                var salesCustomerData = new BraveRel.BLL.CustomerData(dbkey).GetModel(salesOrderData.ManufacturersId) ?? new CustomerData();  //下单人的商户信息

                // Fills the detail lines, products, specs, unit options, the non-purchasable flag
                // and the receive address for the new order; every later step works on these
                // lists.
                new OrderDataBll(dbkey).CreateParentOrder(parentOrder, orderId, salesCustomerData.ManufacturersId, salesCustomerData.ParentId, salesCustomerData.Id, out orderDetailList, out productList, out productspecList, out productunitList, out existNotBuyProduct, out receiveAddress, out receiveAddressId);

                //是否装卸费用权限
                bool isLoadingFeePower=new AccountBll().IsLoadingFeePower(salesCustomerData.ManufacturersId,salesCustomerData.ParentId);

                #region 设置订单商品单位
                // Reused by several loops below; each loop reassigns it before reading it.
                ProductData pro = null;
                //订单商品可选择单位列表
                if (productunitList!=null && productunitList.Count>0)
                {
                    ProductData proItem = new ProductData();
                    for (int i = 0; i < productunitList.Count; i++)
                    {
                        // Matches the unit row to its product by IdStr; pro stays null when no
                        // product matches, and the Min/Max/unit-name fields below then fall back
                        // to 0 or "".
                        pro = productList.Where(a => a.IdStr == productunitList[i].IdStr).FirstOrDefault();
                        // The name is looked up for every row but used only when the row has no
                        // UnitName of its own.
                        string unitName = bllUnit.GetModel(productunitList[i].UnitId).Name;
                        if (productunitList[i] != null && productunitList[i].UnitName == null)
                        {
                            productunitList[i].UnitName = unitName;
                        }

                        // OrderIndex is i + 1, so the list can later be re-sorted into the order
                        // the rows came from.
                        unitList.Add(new UnitData()
                        {
                            OrderIndex = i + 1,
                            ProductId = productunitList[i].IdStr,
                            Id = productunitList[i].UnitId,
                            IsEnableUnit = productunitList[i].IsUnit,//是否启用门店散货
                            IsMinUnitName = pro != null && pro.UnitId == productunitList[i].UnitId ? true : false,//是否最小单位
                            Name = productunitList[i].UnitName == null ? "" : productunitList[i].UnitName,
                            Conversion = productunitList[i].Conversion1,
                            MinOrderCount = pro != null ? pro.MinOrderCount : 0,
                            MaxOrderCount = pro != null ? pro.MaxOrderCount : 0,
                            MinUnitName = pro != null ? pro.UnitName : ""//最小单位名称  
                        });
                    }
                }

                #endregion
                #region 设置订单商品选择单位
                // Release marks the unit options already used by some order line. The match is on
                // UnitId alone, across all lines, regardless of product.
                for (int i = 0; i < unitList.Count; i++)
                {
                    //是否已选择商品单位
                    if (orderDetailList.Where(a => a.UnitId == unitList[i].Id).FirstOrDefault() != null)
                    {
                        unitList[i].Release = true;
                    }
                    else
                    {
                        unitList[i].Release = false;
                    }
                }
                #endregion
                #region 产品信息重新设置
                // Clamps each line's quantity to the product's limits. The minimum is applied
                // first and the maximum second, and a limit of 0 means no limit. Example: with Min
                // 5, Max 20 and quantity 3, the quantity becomes 5; with quantity 25, it becomes
                // 20.
                for (int i = 0; i < orderDetailList.Count; i++)
                {
                    pro = productList.Where(a => a.Id == orderDetailList[i].ProductId).FirstOrDefault();

                    //修改每件采购数为0时的数据
                    if (orderDetailList[i].OrderCount < pro.MinOrderCount && pro.MinOrderCount > 0)
                    {
                        orderDetailList[i].OrderCount = pro.MinOrderCount;
                    }
                    if (orderDetailList[i].OrderCount > pro.MaxOrderCount && pro.MaxOrderCount > 0)
                    {
                        orderDetailList[i].OrderCount = pro.MaxOrderCount;
                    }

                    // This can only be reached when MinOrderCount is 0, because a positive minimum
                    // has already raised a zero quantity. The quantity then defaults to 1.
                    if (orderDetailList[i].OrderCount == 0)
                    {
                        orderDetailList[i].OrderCount = pro.MinOrderCount == 0 ? 1 : pro.MinOrderCount;
                    }

                    //如果存在装卸费用，则订单商品中显示(装卸费用)
                    if (isLoadingFeePower)
                    {
                        if (orderDetailList[i].UnitId == pro.UnitId)
                        {
                            orderDetailList[i].UnitLoadingFee = pro.LoadingFee;
                        }
                        if (orderDetailList[i].UnitId == pro.Unit1Id)
                        {
                            orderDetailList[i].UnitLoadingFee = pro.LoadingFee1;
                        }
                        if (orderDetailList[i].UnitId == pro.Unit2Id)
                        {
                            orderDetailList[i].UnitLoadingFee = pro.LoadingFee2;
                        }
                    }
                }
                #endregion

                #region 产品可参与的促销信息销售
                // For products with several promotions, sorts them by ascending Condition and
                // names the product after the first one, which has the lowest condition. With
                // exactly one promotion, PromotionName is left unchanged.
                for (int i = 0; i < productList.Count; i++)
                {
                    if (productList[i].PromotionList != null && productList[i].PromotionList.Count > 0)
                    {
                        if (productList[i].PromotionList.Count > 1)
                        {
                            productList[i].PromotionList = productList[i].PromotionList.OrderBy(e => e.Condition).ToList();
                            productList[i].PromotionName = Utility.GetPromotionRule(productList[i].PromotionList[0].PromotionRule);
                        }
                    }
                    else
                    {
                        productList[i].PromotionName = string.Empty;
                    }
                }
                #endregion

                #region 设置选择的订单商品
                // Any failure in this block is logged, and processing continues with whatever
                // lines had already been updated.
                try
                {
                    if (!string.IsNullOrEmpty(orderListJson))
                    {
                        // Holds the client's edited lines; each order line takes the first edited
                        // line with the same ProductId, and lines with no match keep their current
                        // values.
                        List<Order_product_mid> order_product_midList = JsonConvert.DeserializeObject<List<Order_product_mid>>(orderListJson);
                        if (order_product_midList != null && order_product_midList.Count > 0)
                        {
                            List<UnitData> newunitList = new List<UnitData>();
                            UnitData unitItem = null;
                            ProductData proItem = null;
                            for (int i = 0; i < orderDetailList.Count; i++)
                            {
                                var opm = order_product_midList.Where(a => a.ProductId == orderDetailList[i].ProductId).FirstOrDefault();
                                if (opm != null)
                                {
                                    proItem = productList.Where(a => a.Id == opm.ProductId).FirstOrDefault();
                                    // The current unit is looked up by id across all products'
                                    // unit options, while the selectable list below is narrowed to
                                    // this product's enabled units.
                                    unitItem = unitList.Where(a => a.Id == opm.UnitId).FirstOrDefault();  //当前单位
                                    newunitList = unitList.Where(a => a.IsEnableUnit == true && a.ProductId == opm.ProductId.ToString()).ToList(); //产品启用的单位

                                    orderDetailList[i].UnitName = unitItem.Name;
                                    orderDetailList[i].UnitId = unitItem.Id;
                                    orderDetailList[i].UnitList = newunitList;
                                    // A conversion of 1 or less marks the line as being in the
                                    // smallest unit.
                                    orderDetailList[i].IsMinUnit = opm.Conversion > 1 ? false : true;
                                    orderDetailList[i].Conversion = opm.Conversion;

                                    orderDetailList[i].UnitCount = opm.UnitCount;
                                    // Quantity is expressed in smallest units. Example: UnitCount
                                    // 3 at Conversion 12 gives OrderCount 36, rounded to 2 places
                                    // with midpoint away from zero.
                                    orderDetailList[i].OrderCount = Math.Round(opm.UnitCount * opm.Conversion, 2, MidpointRounding.AwayFromZero);
                                    // Per-smallest-unit price. Example: MarketPrice 60 with
                                    // Conversion 12 gives 5.0000, rounded to 4 places. OldPrice
                                    // and Price start equal, and IsUpdatePrice is cleared.
                                    orderDetailList[i].OldPrice =  Math.Round(proItem.MarketPrice / opm.Conversion, 4, MidpointRounding.AwayFromZero);
                                    orderDetailList[i].Price = Math.Round(proItem.MarketPrice / opm.Conversion, 4, MidpointRounding.AwayFromZero);
                                    orderDetailList[i].OrderCount = Math.Round(opm.UnitCount * opm.Conversion, 2, MidpointRounding.AwayFromZero);
                                    orderDetailList[i].IsUpdatePrice = false;
                                    orderDetailList[i].Remark = opm.Remark;
                                    //如果存在装卸费用，则订单商品中显示(装卸费用)
                                    if (isLoadingFeePower)
                                    {
                                        if (orderDetailList[i].UnitId == proItem.UnitId)
                                        {
                                            orderDetailList[i].UnitLoadingFee = proItem.LoadingFee;
                                        }
                                        if (orderDetailList[i].UnitId == proItem.Unit1Id)
                                        {
                                            orderDetailList[i].UnitLoadingFee = proItem.LoadingFee1;
                                        }
                                        if (orderDetailList[i].UnitId == proItem.Unit2Id)
                                        {
                                            orderDetailList[i].UnitLoadingFee = proItem.LoadingFee2;
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                #endregion
                //取客户对应的会话信息
                var salesLoginData = new LoginData();
                salesLoginData.ParentId = salesCustomerData.ParentId;
                salesLoginData.ManufacturersId = salesCustomerData.ManufacturersId;
                salesLoginData.Type =2;
                salesLoginData.Id = salesCustomerData.Id;
                //促销信息
                orderItem = new PromotionDataBll(dbkey).OrderCalculate(salesLoginData, orderDetailList, out  giftList, false, true, false, 2);

                // orderItem is freshly built by the calculation, so these fields are copied from
                // the parent order so the client sees them.
                orderItem.Remark = parentOrder.Remark;
                orderItem.FileCount = parentOrder.FileCount;
                orderItem.OrderCustomerId = parentOrder.OrderCustomerId;
                orderItem.OrderReceiveAddressId = parentOrder.OrderReceiveAddressId;

                orderItem.HLKCustomerInfo = parentOrder.HLKCustomerInfo;
                orderItem.CreateParentOrderPowerGartaLix = parentOrder.CreateParentOrderPowerGartaLix;
                

                //将手动修改过的赠品合并到结果中
                List<GiftData> promotionSelectGift = new List<GiftData>();
                // An empty giftJson leaves an empty list; malformed JSON sets the list to null,
                // and the merge below is then skipped.
                try
                {
                    if (!string.IsNullOrEmpty(giftJson))
                    {
                        promotionSelectGift= JsonConvert.DeserializeObject<List<GiftData>>(giftJson);
                    }
                }
                catch (Exception)
                {
                    promotionSelectGift = null;                    
                }

                if (promotionSelectGift != null)
                {
                    // When gifts are recalculated, only manually chosen gifts are kept from the
                    // client list, so automatic gifts come solely from OrderCalculate.
                    if (isCalProGift)
                    {
                        promotionSelectGift = promotionSelectGift.Where(a => a.IsManualSelectedGift == true).ToList();
                    }
                    

                    for (int i = 0; i < promotionSelectGift.Count; i++)
                    {
                        // Every gift from the client is looked up again by id, and its
                        // ProductCustomerId is refreshed when the product exists.
                        ProductData validProduct = new ProductDataBll(dbkey).GetModel(Transform.TransInt64(promotionSelectGift[i].Id));
                        if (validProduct != null)
                        {
                            promotionSelectGift[i].ProductCustomerId = validProduct.ProductCustomerId;
                            
                        }
                        GiftData gd = new GiftData();
                        gd = giftList.Where(a =>a.Id== promotionSelectGift[i].Id).FirstOrDefault();
                        // A gift already produced by the promotions has its count increased
                        // instead of being added twice. Example: a calculated count of "2" plus a
                        // chosen count of "1" gives "3", stored back as a string.
                        if (gd!=null)
                        {
                            decimal tmpCount = gd.Count.TransDecimal()+ promotionSelectGift[i].Count.TransDecimal();
                            gd.Count = tmpCount.ToString();
                        }
                        else
                        {
                            giftList.Add(promotionSelectGift[i]);
                        }
                    }
                }
                //取赠品清单，并返回订单商品列表
                orderDetailList = getComProdList(dbkey, productList, orderDetailList, productspecList, giftList);
                // Strips the 【 and 】 brackets from each spec value for display; this also covers
                // the gift specs that getComProdList has just added.
                if (productspecList != null && productspecList.Count > 0)
                {
                    foreach (var item in productspecList)
                    {
                        item.SpecName = item.SpecNameValue.Replace("【", "").Replace("】", "");
                    }
                }


                // Collects one entry per promotion that allows a multi-choice gift, plus the
                // order-level promotion, for the client to render as choices.
                List<promotionCheck> pc = new List<promotionCheck>();
                //设置多选的相关信息
                string tmp = string.Empty;

                for (int i = 0; i < orderDetailList.Count; i++)
                {
                    if (orderDetailList[i].IsOneMore == true)
                    {
                          // tmp skips consecutive lines of the same promotion, and the lookup in
                          // pc prevents duplicates when lines of one promotion are not adjacent.
                          if (orderDetailList[i].PromotionRuleData != null && orderDetailList[i].PromotionRuleData.PromotionId > 0 && tmp != orderDetailList[i].PromotionRuleData.PromotionIdStr)
                        {
                            tmp = orderDetailList[i].PromotionRuleData.PromotionIdStr;
                            promotionCheck newItem = null;
                            if (pc != null && pc.Count > 0)
                            {
                                newItem = pc.Where(a => a.promotionId == orderDetailList[i].PromotionRuleData.PromotionIdStr).FirstOrDefault();
                            }
                            if (newItem==null)
                            {
                                pc.Add(new promotionCheck()
                                {
                                    promotionId = orderDetailList[i].PromotionRuleData.PromotionIdStr,
                                    PName = orderDetailList[i].PName
                                });
                            } 
                        }
                    }
                }

                for (int i = 0; i < orderDetailList.Count; i++)
	            {
                    Order_product_mid itemrod = orderDetailList[i];

                    // The order-level promotion is added only on the last iteration, so it always
                    // follows the line promotions in pc, under the name "订单".
                    if (orderItem.PromotionRuleData != null && orderItem.PromotionRuleData.Id > 0 && i== orderDetailList.Count-1)
                    {
                        pc.Add(new promotionCheck()
                        {
                            promotionId = orderItem.PromotionRuleData.PromotionIdStr,
                            PName = "订单"
                        });
                        // Marks the order-level promotion as selected when a submitted gift
                        // belongs to it; the search stops at the first gift with a matching
                        // PromotionId.
                        for (int j = 0; j <promotionSelectGift.Count ; j++)
                        {
                            Model.PromotionRuleData proItem = orderItem.PromotionRuleData;
                            if (proItem != null && proItem.PromotionId == promotionSelectGift[j].PromotionId.TransInt64())
                            {
                                if (pc.Where(a => a.promotionId == promotionSelectGift[j].PromotionId).FirstOrDefault() == null)
                                {
                                    break;
                                }
                                pc.Where(a => a.promotionId == promotionSelectGift[j].PromotionId).FirstOrDefault().isSelect = true;
                                break;
                            }
                        }
                    }

                    // Marks a line when one of the submitted gifts comes from the promotion that
                    // line takes part in, and flags that promotion's pc entry as selected when it
                    // exists.
                    var isExistGift = false;//返回指示所选商品参加的活动是否是所选赠品的活动
                    if (orderDetailList[i].PromotionRuleData!=null)
                    {
                        for (int j = 0; j < promotionSelectGift.Count; j++)
                        {
                            Model.PromotionRuleData proItem = orderDetailList[i].PromotionRuleData;
                            if (proItem != null && proItem.PromotionId == promotionSelectGift[j].PromotionId.TransInt64())
                            {
                                isExistGift = true;
                                if (pc.Where(a => a.promotionId == promotionSelectGift[j].PromotionId).FirstOrDefault() == null)
                                {
                                    break;
                                }
                                pc.Where(a => a.promotionId == promotionSelectGift[j].PromotionId).ToList().FirstOrDefault().isSelect = true;
                                break;
                            }
                        }
                    }
                    orderDetailList[i].IsSelectGift = isExistGift;
                }

                // Total loading fee is the sum of fee × unit count over all lines. Example: fee 2
                // × 3 units plus fee 1.5 × 2 units gives 9.
                orderItem.LoadingFeePrice = orderDetailList.Sum(a => a.UnitLoadingFee * a.UnitCount);


                // These keys form the response the client reads. isFirstSingle and ruleList are
                // always null here.
                dic.Add("IsLoadingFeePower", isLoadingFeePower);
                dic.Add("productunitList", unitList != null ? unitList.OrderBy(a => a.OrderIndex).ToList() : null);
                dic.Add("existNotBuyProduct", existNotBuyProduct);
                dic.Add("receiveAddress", receiveAddress);
                dic.Add("receiveAddressId", receiveAddressId.ToString());
                dic.Add("orderDetailList", orderDetailList);
                dic.Add("productList", productList);
                dic.Add("productspecList", productspecList);
                dic.Add("isFirstSingle", null);
                dic.Add("ruleList", null);
                dic.Add("CustomerId", salesCustomerData.Id);
                dic.Add("ParentId", salesCustomerData.ParentId);                
                dic.Add("orderItem", orderItem);
                // True only when an order-level promotion exists and its SpeciesCount is positive.
                dic.Add("IsSelectCount", orderItem.PromotionRuleData != null ? orderItem.PromotionRuleData.SpeciesCount > 0 ? true : false : false);
                dic.Add("IsExistGift", orderItem.PromotionRuleData != null ? orderItem.PromotionRuleData.Gifts : null);
                dic.Add("PromotionRuleData", orderItem.PromotionRuleData);
                // The promotion choices are serialized separately, so they reach the client as a
                // JSON string nested inside the outer JSON.
                dic.Add("PromotionCheck", JsonConvert.SerializeObject(pc));
                

                // When the config switch is not "yes", Result is false with a maintenance message,
                // yet ReturnObj is still filled, so the data is returned alongside the message.
                var isOpen = ConfigHelper.GetConfig("utility", "SystemOpen", "createParentOrder").Equals("yes"); //是否开启
                result.Result =true;
                if (!isOpen)
                {
                    result.Result = false;
                    result.Message = "功能维护升级中.....";
                }
                result.ReturnObj = dic;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 取赠品清单，并返回订单商品列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ordermidList"></param>
        /// <param name="productspecList"></param>
        /// <param name="giftlist"></param>
        /// <returns></returns>
        private List<Order_product_mid> getComProdList(string dbkey, List<ProductData> plist, List<Order_product_mid> ordermidList, List<ProductSpecData> productspecList, List<GiftData> giftlist)
        {
            // With no gifts, the lines are only re-sorted. Otherwise the gift products are loaded,
            // added to plist when missing, and turned into zero-price order lines.
            if (giftlist != null && giftlist.Count > 0)
            {
                ProductDataBll bll = new ProductDataBll(dbkey);
                // Seeding with "0" lets every id be appended with a leading comma. Example: gifts
                // 12 and 30 give "0,12,30", and the filter becomes " Id in(0,12,30)".
                string sql = "0";
                //取赠品列表
                foreach (GiftData gift in giftlist)
                {
                    sql += "," + Transform.TransInt64(gift.Id);
                }
                var productsql = string.Format(" Id in({0})", sql);
                List<ProductData> gifttProducts = bll.GetModelList(productsql);
                foreach (ProductData product in gifttProducts)
                {
                    if (plist.Where(s => s.Id == product.Id).FirstOrDefault() == null)
                    {
                        plist.Add(product);
                    }
                }
                //取赠品列表所对应的规格
                IList<ProductSpecData> gifproductspecList = bll.GetProductSpecNameValueList("," + sql + ",");
                Order_product_mid om = null;
                ProductData p = new ProductData();
                ProductSpecData ps = new ProductSpecData();
                foreach (GiftData gift in giftlist)
                {
                    om = new Order_product_mid();
                    // Only the first spec row per gift product is used; it is passed through
                    // ConnectionProSpec and added to the shared spec list the caller later cleans
                    // up.
                    ps = gifproductspecList.Where(s => s.ProductId == gift.Id.TransInt64()).FirstOrDefault();
                    if (ps != null)
                    {
                        bll.ConnectionProSpec(ps);
                        productspecList.Add(ps);
                    }
                    // The product comes from the batch query above, and its unit, code, customer
                    // id and name are copied onto the gift line.
                    p = gifttProducts.Where(a => a.Id == gift.Id.TransInt64()).FirstOrDefault();

                    om.IsGift = true;                   //是否赠品
                    om.IsManualSelectedGift = gift.IsManualSelectedGift;//是否为手动选择的赠品
                    om.ProductId = long.Parse(gift.Id);  //商品Id
                    om.Price = 0;                       //商品采购价
                    om.OldPrice = 0;                    //商品采购原价
                    // Gift lines are priced at 0, and with Conversion 1 the gift count is the
                    // order quantity in smallest units.
                    om.Conversion = 1;                  //包换转换率
                    om.OrderCount = gift.Count.TransDecimal();              //采购数量	
                    om.UnitName = new UnitDataBll(dbkey).GetModel(p.UnitId).Name;  //单位
                    om.SpeName = ps != null ? ps.SpecNameValue.Replace("【", "").Replace("】", "") : string.Empty; //规格
                    om.ProductCode = p.ProductCode;     //产品编码
                    om.ProductCustomerId = p.CustomerId;//商家产品编码
                    om.PName = p.Name;                  //产品名称
                    om.Description = "【赠品】";//赠送的优惠政策     
                    ordermidList.Add(om);

                }
            }
            // OrderBy on IsGift places false before true and keeps the existing order within each
            // group, so regular lines come first and gift lines follow in giftlist order.
            return ordermidList.OrderBy(a => a.IsGift).ToList();
        }

    }
}
