/*
 * Prices order lines under product, combined and order-level promotions, and builds the promotion
 * listings and rule text shown to customers. OrderCalculate and PromotionCalculation follow the
 * same path. They load product, price and promotion data for the ordered products and run
 * single-product promotions through CountProductPromotion. Next they group combined promotions by
 * ActivityId for CountCombinedPromotion, then apply one order-level promotion through
 * CountOrderPromotion, which spreads its reduction over the lines. Gift sets travel as strings
 * that GetGiftList parses into id and count pairs. The helper objects are held in fields, and each
 * method creates the ones it needs just before use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 促销
    /// </summary>
    public class PromotionDataBll : PromotionData
    {
        /// <summary>
        /// Database name handed to every helper object this class creates. It stays empty when the
        /// parameterless constructor is used.
        /// </summary>
        private string _dbName = "";
        /// <summary>
        /// Data access for promotion rows. Both constructors create it, and the listing, save,
        /// cancel and split methods call it directly.
        /// </summary>
        private PromotionDataDal promotionDal;
        /// <summary>
        /// The helper fields from here on are not set by the constructors. Each method that needs
        /// one assigns a new instance with _dbName first, so a value from an earlier call is simply
        /// replaced.
        /// </summary>
        private DAL.CustomerData customerDal;
        private OrderDataDal orderDal;
        private ProductDataBll productBll;
        private UnitDataBll unitBll;
        private PromotionData promotionBll;
        private PromotionRuleData promotionRuleBll;
        private SalesPresellBll salesPresellBll;
        /// <summary>
        /// Creates only promotionDal. _dbName stays empty, so every helper created later by this
        /// instance gets an empty database name.
        /// </summary>
        public PromotionDataBll()
        {
            promotionDal = new PromotionDataDal();
        }
        /// <summary>
        /// Passes the name to the PromotionData base, which the base.GetModel and base.GetModelList
        /// calls below rely on. It also keeps the name for the helpers created per call.
        /// </summary>
        public PromotionDataBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            promotionDal = new PromotionDataDal(dbName);
        }
        /// <summary>
        /// 获取促销分类名称
        /// </summary>
        /// <param name="rule">规则</param>
        /// <returns>分类名称</returns>
        public string GetPromotionCategoryName(int rule)
        {
            // Rules not listed in the switch leave the name as an empty string. The two gift rules
            // share one label, and so do the two discount rules, so the label alone cannot tell a
            // quantity rule from an amount rule.
            string name = string.Empty;
            switch (rule)
            {
                case (int)PromotionRule.FullGift:
                case (int)PromotionRule.FullGiftMoney:
                    name = "满赠";
                    break;
                case (int)PromotionRule.FullReduce:
                    name = "满降";
                    break;
                case (int)PromotionRule.AppreciablyNarrow:
                    name = "满减";
                    break;
                case (int)PromotionRule.FullDiscount:
                case (int)PromotionRule.AppreciablyNarrowDiscount:
                    name = "满折";
                    break;
            }
            return name;
        }
        /// <summary>
        /// 判断是赠送促销
        /// </summary>
        /// <param name="rule">规则</param>
        /// <returns>是否满赠</returns>
        public bool IsGiftPromotion(int rule)
        {
            // Both the quantity-threshold gift rule and the amount-threshold gift rule count as
            // gift promotions.
            return rule == (int)PromotionRule.FullGift || rule == (int)PromotionRule.FullGiftMoney;
        }
        /// <summary>
        /// 获取促销归属ID
        /// </summary>
        /// <param name="userType">用户类型</param>
        /// <param name="customerId">会员ID</param>
        /// <param name="parentId">父级ID</param>
        /// <returns></returns>
        public Guid GetQuarazoDataId(int userType, Guid customerId, Guid parentId)
        {
            // Supplier accounts and their child accounts resolve to their own id, and customer
            // accounts and their child accounts resolve to their parent id. Any other account type
            // gets Guid.Empty, which later promotion and price lookups receive unchanged.
            Guid quarazoDataId = Guid.Empty;
            switch (userType)
            {
                case (int)AccountType.Supplier:
                case (int)AccountType.ChildSupplier:
                    quarazoDataId = customerId;
                    break;
                case (int)AccountType.Customer:
                case (int)AccountType.ChildCustomer:
                    quarazoDataId = parentId;
                    break;
            }
            return quarazoDataId;
        }
        #region 订单商品促销计算

        /// <summary>
        /// 计算订单促销金额 订单费用功能
        /// </summary>
        /// <param name="loginData">登陆数据</param>
        /// <param name="orderDetailList">订单明细</param>
        /// <param name="giftList">赠品</param>
        /// <param name="iscomebileprice">是合并价格计算</param>
        /// <param name="isSumGift">是总结赠品</param>
        /// <param name="isRetry">是再次计算优惠</param>
        /// <returns>订单详情</returns>
        public Model.OrderData OrderCalculate(LoginData loginData, List<Model.Order_product_mid> orderDetailList, out List<GiftData> giftList, bool iscomebileprice, bool isSumGift, bool isRetry = false, int RecalculationType = (int)Model.Enum.RecalculationType.NotRecalculation, List<long> diversionProIdList = null)
        {
            // A fresh product helper is bound to this instance's database name on every call.
            productBll = new ProductDataBll(this._dbName);
            Model.OrderData orderModel = new Model.OrderData();
            Guid customerId = loginData.Id;
            Guid manuId = loginData.ManufacturersId;
            // This owner id is the one used for the price list, the promotion lookup and
            // orderModel.ManufacturersId.
            Guid quarazoDataId = GetQuarazoDataId(loginData.Type, loginData.Id, loginData.ParentId);
            // Running totals. resultReducePrice and sumOldPrice add price times count for lines
            // priced above zero. sumReducePrice is assembled from the partial sums after all three
            // promotion passes.
            decimal resultReducePrice = 0;
            decimal sumOldPrice = 0;
            decimal sumReducePrice = 0;
            decimal sumCombinedPrice = 0;
            bool isProductSelectGift = false;
            string gifts = string.Empty;
            giftList = new List<GiftData>();
            List<Model.ProductData> productlist = new List<Model.ProductData>();
            long orderid = 0;
            string searchproductids = string.Empty;
            // Gathers the product ids into a comma list and keeps the OrderId of the last line.
            // For example, lines for products 5 and 8 give "5,8,", which the next step turns into
            // ",5,8," for the comma-bounded lookups below.
            foreach (Model.Order_product_mid op in orderDetailList)
            {
                orderid = op.OrderId;
                searchproductids += op.ProductId + ",";
            }
            searchproductids = "," + searchproductids;
            string productids = Utility.ReplacesSplitString(searchproductids, ',', ",");
            // When the id list comes out empty, "-10" is put in the IN clause so the query still
            // has a value.
            productids = productids == "" ? "-10" : productids;
            IList<Model.ProductData> proBaseInfo = productBll.GetModelList(string.Format(" Id in({0})", productids));//商品信息
            productBll.SetShopInfo(proBaseInfo);
            // Customer-specific prices, active product and combined promotions, and spec names are
            // each fetched in one query for all ordered products, and then matched to lines by
            // product id inside the loop.
            IList<Model.ProductData> currentPriceList = productBll.GetProductOrderPriceList(manuId, quarazoDataId, customerId, searchproductids);
            IList<Model.ProductData> productPromotionList = productBll.GetProductPromotionList(quarazoDataId, customerId, (int)PromotionState.Effective, (int)PromotionCategory.ProductPromotion, (int)PromotionCategory.CombinedPromotion, searchproductids);//活动信息
            IList<Model.ProductSpecData> productSpecList = productBll.GetProductSpecNameValueList(searchproductids);
            Model.ProductData currentProductModel = null;
            Model.ProductData productItem = null;
            Model.ProductData tempProModel = null;
            Model.ProductSpecData currentSpecPro = null;
            // Shapes one ProductData per order line with the prices, counts and promotion that the
            // three promotion passes below work on.
            foreach (Model.Order_product_mid detail in orderDetailList)
            {
                // A full recalculation first clears the order, combined, coupon and distribution
                // amounts previously spread onto the line, so the passes below start from zero.
                if (isRetry && RecalculationType == (int)Model.Enum.RecalculationType.Recalculation)//重算时，清空已分摊的优惠金额
                {
                    detail.PromotionOrderPrice = 0m;
                    detail.CombinedPrice = 0m;
                    detail.CouponPrice = 0m;
                    detail.DistributionPrice = 0m;
                }
                decimal buycount = detail.OrderCount;
                decimal unitCount = detail.UnitCount;
                // A line whose product is not found in the base product query is skipped
                // completely. It gets no price, no name and no promotion, and is left out of every
                // total.
                productItem = proBaseInfo.Where(a => a.Id == detail.ProductId).FirstOrDefault();
                if (productItem != null)
                {
                    currentProductModel = currentPriceList.Where(a => a.Id == detail.ProductId).FirstOrDefault();
                    productBll.SetProductOrderPriceCount(quarazoDataId, currentProductModel, productItem);
                    detail.PName = productItem.Name;
                    detail.ImgName = productItem.ImgName;
                    detail.ProductCode = productItem.ProductCode;
                    detail.ModelNum = productItem.ModelNum;
                    detail.ShopName = productItem.ShopName;
                    detail.ShopAffidataId = productItem.ShopAffidataId;
                    detail.UnitId = detail.UnitId;
                    detail.UnitCount = detail.UnitCount;
                    // Price choice on a retry with an edited price: both new and old price take
                    // the line's current price. Otherwise both keep the product's original price.
                    // The two RecalculationType branches below may override this.
                    productItem.NewOrderPrice = (isRetry && detail.IsUpdatePrice) ? detail.Price : productItem.OldOrderPrice;//重算时，isUpdatePrice时，用订单的价格，否则用原始价格
                    productItem.OldOrderPrice = (isRetry && detail.IsUpdatePrice) ? detail.Price : productItem.OldOrderPrice;//重算实，isUpdateprice时，用订单的价格，否则原始价格
                    // Recalculation takes both prices from the saved line. ResetPrice then
                    // overrides only the new price: it keeps the line price for edited or presale
                    // lines and returns to the original price for the rest. For example, with an
                    // original price of 20 and a line price of 18, an edited line keeps 18 and an
                    // unedited one goes back to 20.
                    if (RecalculationType == (int)Model.Enum.RecalculationType.Recalculation)
                    {
                        productItem.NewOrderPrice = detail.Price;//重算时，价格用订单里的价格
                        productItem.OldOrderPrice = detail.OldPrice;//重算时，价格用订单里的价格
                    }
                    if (RecalculationType == (int)Model.Enum.RecalculationType.ResetPrice)//重置价格
                    {
                        if (detail.IsUpdatePrice || detail.IsSalesPresell)
                        {
                            productItem.NewOrderPrice = detail.Price;
                        }
                        else
                        {
                            productItem.NewOrderPrice = productItem.OldOrderPrice;
                        }
                    }

                    // UpdateOrderPrice holds the edited price when the line was edited, and the
                    // original price otherwise. CountCombinedPromotion reads it when it sums
                    // amounts.
                    productItem.IsUpdatePrice = detail.IsUpdatePrice;//修改的价格
                    productItem.UpdateOrderPrice = detail.IsUpdatePrice ? detail.Price : productItem.OldOrderPrice;
                    // Only the first calculation writes the chosen prices back to the line.
                    // Retries keep the prices already stored on the line. The old price is rounded
                    // to two decimals away from zero, so 12.345 becomes 12.35.
                    if (!isRetry)
                    {
                        detail.Price = productItem.NewOrderPrice;//更改提交订单的价格
                        detail.OldPrice = Math.Round(productItem.OldOrderPrice, 2, MidpointRounding.AwayFromZero);//原价格
                    }
                    productItem.UnitId = detail.UnitId;
                    productItem.Count = buycount;
                    productItem.UnitCount = unitCount;
                    productItem.Release = detail.Release;
                    // The product takes its promotion and rule list from the lookup only when a
                    // matching entry with a positive id exists. Otherwise Promotion stays as the
                    // product query returned it.
                    tempProModel = productPromotionList.Where(p => p.Id == detail.ProductId).FirstOrDefault();
                    if (tempProModel != null && tempProModel.Id > 0)
                    {
                        productItem.Promotion = tempProModel.Promotion;
                        productItem.PromotionList = tempProModel.PromotionList;
                    }
                    //规格
                    if (!string.IsNullOrEmpty(detail.CustomSpecs) && detail.CustomSpecs != "undefined")
                    {
                        // Any real custom spec text, meaning not empty and not "undefined", marks
                        // the whole order as having custom specs.
                        orderModel.IsCustomSpec = true;
                    }
                    // A product without spec data gets an empty spec object, so ConnectionProSpec
                    // and SpecNameValue always have something to work on.
                    currentSpecPro = productSpecList.Where(ps => ps.ProductId == productItem.Id).FirstOrDefault() ?? new Model.ProductSpecData();
                    productBll.ConnectionProSpec(currentSpecPro, detail.CustomSpecs);
                    detail.SpeName = currentSpecPro.SpecNameValue.Replace("【", "").Replace("】", "");
                    // Only lines flagged Release go into the promotion passes. Other lines keep
                    // their names and prices but add nothing to the totals below.
                    if (detail.Release)
                    {
                        productlist.Add(productItem);
                    }
                }
            }
            Model.PromotionRuleData tempSpeciesPromotionRule = new Model.PromotionRuleData();
            decimal productPromotionPrice = 0;
            #region 没有活动促销
            // Pass for products without any promotion. CountProductPromotion returns at once for a
            // null promotion and does not touch the price, so NewOrderPrice stays as chosen in the
            // loop above.
            if (!iscomebileprice)
            {
                foreach (Model.ProductData productmodel in productlist.Where(tp => tp.Promotion == null))
                {
                    gifts = CountProductPromotion(productmodel.Promotion, productmodel.PromotionList, productmodel, out isProductSelectGift, out tempSpeciesPromotionRule, diversionProIdList);
                    // The price is rounded to four decimals away from zero before it is written to
                    // the line or used in any total.
                    productmodel.NewOrderPrice = Math.Round(productmodel.NewOrderPrice, 4, MidpointRounding.AwayFromZero);
                    if (isSumGift)
                    {
                        if (!string.IsNullOrEmpty(gifts))
                            giftList.AddRange(GetGiftList2(gifts));
                        else
                            giftList.AddRange(new List<GiftData>());
                    }
                    // Only the first order line for the product id is read or updated here. On an
                    // unedited line, the line takes the computed price. On an edited line, the
                    // product takes the line's price. Either way the drop below the old price
                    // times the count is added to productPromotionPrice; for example, old 10, new
                    // 9, count 3 adds 3.
                    if (!orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsUpdatePrice)
                    {
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().Price = productmodel.NewOrderPrice;
                        decimal couponPrice = (productmodel.OldOrderPrice - productmodel.NewOrderPrice) * productmodel.Count;
                        productPromotionPrice += couponPrice;
                    }
                    else
                    {
                        productmodel.NewOrderPrice = orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().Price;
                        decimal couponPrice = (productmodel.OldOrderPrice - productmodel.NewOrderPrice) * productmodel.Count;
                        productPromotionPrice += couponPrice;
                    }
                    // Lines priced at zero or less are left out of both the reduced and the
                    // original sums.
                    if (productmodel.NewOrderPrice > 0)
                    {
                        resultReducePrice += productmodel.NewOrderPrice * productmodel.Count;
                        sumOldPrice += productmodel.OldOrderPrice * productmodel.Count;
                    }
                }
            }
            decimal prodCountPrice = 0;
            #endregion
            #region 有定价促销
            // Pass for products under a single-product promotion. CountProductPromotion sets the
            // promoted price, ProductPrice, the participation flags and any gift string on the
            // product.
            if (!iscomebileprice)
            {
                foreach (Model.ProductData productmodel in productlist.Where(tp => tp.Promotion != null && tp.Promotion.Category == (int)PromotionCategory.ProductPromotion))
                {
                    gifts = CountProductPromotion(productmodel.Promotion, productmodel.PromotionList, productmodel, out isProductSelectGift, out tempSpeciesPromotionRule, diversionProIdList);//计算促销
                    productmodel.NewOrderPrice = Math.Round(productmodel.NewOrderPrice, 4, MidpointRounding.AwayFromZero);
                    if (isSumGift)
                    {
                        if (!string.IsNullOrEmpty(gifts))
                            giftList.AddRange(GetGiftList2(gifts));
                        else
                            giftList.AddRange(new List<GiftData>());
                    }
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsParticipatePromotion = productmodel.IsParticipatePromotion;
                    // A line that met a rule is tagged with the order-promotion activity type, and
                    // any other line with the send-activities type.
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().ActivityTpye = productmodel.IsParticipatePromotion ? (int)PromotionCategory.OrderPromotion : (int)PromotionCategory.sendactivities;
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsPromotionedChangePrice = productmodel.IsPromotionedChangePrice;
                    // When the matched rule lets the customer pick some of its gifts, the line
                    // carries the rule and the flag "PPT" so the chooser can be shown for it.
                    if (isProductSelectGift && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0)
                    {
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsOneMore = isProductSelectGift;
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().PromotionRuleData = tempSpeciesPromotionRule;
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().ProductPromotionflag = "PPT";
                    }
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().PromotionId = productmodel.Promotion != null ? productmodel.Promotion.Id : 0;
                    // An unedited line adds the product's ProductPrice, the promoted drop times
                    // count, to prodCountPrice, and its UpdatePrice is cleared. An edited line
                    // keeps its own price, and the drop from the old price is added instead.
                    if (!orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsUpdatePrice)
                    {
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().Price = productmodel.NewOrderPrice;
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().UpdatePrice = 0;
                        prodCountPrice += productmodel.ProductPrice;
                    }
                    else
                    {
                        productmodel.NewOrderPrice = orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().Price;
                        decimal couponPrice = (productmodel.OldOrderPrice - productmodel.NewOrderPrice) * productmodel.Count;
                        prodCountPrice += couponPrice;
                    }
                    if (productmodel.NewOrderPrice > 0)
                    {
                        resultReducePrice += productmodel.NewOrderPrice * productmodel.Count;
                        sumOldPrice += productmodel.OldOrderPrice * productmodel.Count;
                    }
                }
            }
            #endregion
            #region  组合促销（满赠）
            // Products under combined promotions are grouped by ActivityId, so each activity is
            // priced once over all of its products together.
            var querypromlist2 = from tp in productlist
                                 where tp.Promotion != null && tp.Promotion.Category == (int)PromotionCategory.CombinedPromotion
                                 group tp by tp.Promotion.ActivityId into promotiongroup
                                 select new
                                 {
                                     promId = promotiongroup.Key
                                 };
            List<Model.ProductData> combprolist = new List<Model.ProductData>();
            decimal combinedReduce = 0;
            decimal computerPrice = 0;
            foreach (var promotionobj in querypromlist2)
            {
                combprolist = productlist.Where(tp => tp.Promotion != null && tp.Promotion.ActivityId == promotionobj.promId).ToList();
                // The result dictionary may hold "gifts", the gift string, and "reduce", the total
                // reduction. Either key may be missing, so both reads below fall back to empty or
                // "0".
                Dictionary<string, string> result = CountCombinedPromotion(combprolist, out isProductSelectGift, out tempSpeciesPromotionRule, diversionProIdList);//计算组合促销
                gifts = result != null && result.ContainsKey("gifts") ? result["gifts"] : "";
                if (isSumGift)
                {
                    if (!string.IsNullOrEmpty(gifts))
                        giftList.AddRange(GetGiftList2(gifts));
                    else
                        giftList.AddRange(new List<GiftData>());
                }
                decimal reduce = Transform.TransDecimal(result != null && result.ContainsKey("reduce") ? result["reduce"] : "0");
                combinedReduce += reduce;//降价金额
                foreach (Model.ProductData productmodel in combprolist)
                {
                    productmodel.NewOrderPrice = Math.Round(productmodel.NewOrderPrice, 4, MidpointRounding.AwayFromZero);
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsParticipatePromotion = productmodel.IsParticipatePromotion;
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().ActivityTpye = productmodel.IsParticipatePromotion ? (int)PromotionCategory.OrderPromotion : (int)PromotionCategory.sendactivities;
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsPromotionedChangePrice = productmodel.IsPromotionedChangePrice;
                    // CombinedPrice is the line's share of the combined reduction, set by
                    // CountCombinedPromotion either per product or by the proportional split.
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().CombinedPrice = productmodel.CombinedPrice;
                    if (isProductSelectGift && combprolist != null && combprolist.Count > 0 && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0)
                    {
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsOneMore = isProductSelectGift;
                        // When gifts are chosen by the customer, every line of the group gets the
                        // "CPT" flag, but only released products carry the rule itself.
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().PromotionRuleData = productmodel.Release ? tempSpeciesPromotionRule : null;
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().ProductPromotionflag = "CPT";
                    }
                    orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().PromotionId = productmodel.Promotion != null ? productmodel.Promotion.Id : 0;
                    if (!orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().IsUpdatePrice)
                    {
                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().Price = productmodel.NewOrderPrice;

                        orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().UpdatePrice = 0;
                    }
                    else
                    {
                        productmodel.NewOrderPrice = orderDetailList.Where(a => a.ProductId == productmodel.Id).FirstOrDefault().Price;
                        decimal couponPrice = (productmodel.OldOrderPrice - productmodel.NewOrderPrice) * productmodel.Count;
                        computerPrice += couponPrice;
                    }
                    // A price reset leaves the diversion products out of the combined total. Every
                    // other recalculation type counts all products in the group.
                    if (RecalculationType == (int)Model.Enum.RecalculationType.ResetPrice)
                    {
                        if (diversionProIdList == null || !diversionProIdList.Contains(productmodel.Id))
                        {
                            sumCombinedPrice += productmodel.CombinedPrice;
                        }
                    }
                    else
                    {
                        sumCombinedPrice += productmodel.CombinedPrice;
                    }
                    if (productmodel.NewOrderPrice > 0)
                    {
                        resultReducePrice += productmodel.NewOrderPrice * productmodel.Count;
                        sumOldPrice += productmodel.OldOrderPrice * productmodel.Count;
                    }
                }
            }
            #endregion
            // The total reduction sums the no-promotion drops, the combined shares, the
            // single-product drops and the edited-price drops of combined lines. For example, 3 +
            // 5 + 2 + 0 gives 10, so an original sum of 100 leaves a NewSumPrice of 90.
            sumReducePrice = productPromotionPrice + sumCombinedPrice + prodCountPrice + computerPrice;//促销总额
            orderModel.OldSumPrice = sumOldPrice;//原本价格
            orderModel.NewSumPrice = sumOldPrice - sumReducePrice;//减去降价后剩余的价格
            orderModel.CustomerId = customerId;
            orderModel.ManufacturersId = quarazoDataId;
            orderModel.ProductPriceChangePrice = productPromotionPrice + prodCountPrice + computerPrice;//计算后的价格-原始价格
            // PrivilegePrice and CombinedPrice are set only when some reduction exists.
            // PrivilegePrice is rounded to four decimals.
            if (Math.Abs(sumReducePrice) > 0)//只有满足要求的商品
            {
                orderModel.PrivilegePrice += Math.Round(sumReducePrice, 4, MidpointRounding.AwayFromZero);//特惠价格
                orderModel.CombinedPrice = sumCombinedPrice;
            }
            #region 订单总额促销
            bool isOneMore = false;
            bool isFirst = false;
            // The order id is passed on only for retries. A first calculation passes 0 to the
            // first-order check inside CountOrderPromotion.
            orderid = isRetry ? orderid : 0;
            // CountOrderPromotion must run after the line passes because it starts from
            // orderModel.NewSumPrice and reads each line's CombinedPrice and
            // IsPromotionedChangePrice. It may lower NewSumPrice, raise PrivilegePrice and set
            // each line's PromotionOrderPrice.
            gifts = CountOrderPromotion(orderModel, orderDetailList, out isOneMore, out tempSpeciesPromotionRule, out isFirst, orderid);//计算订单级的促销
            orderModel.IsOneMore = isOneMore;
            // The rule is attached only when no fixed gift string came back. That covers both the
            // case where the customer picks the gifts and the case where no gift rule matched.
            orderModel.PromotionRuleData = (!string.IsNullOrEmpty(gifts)) ? null : tempSpeciesPromotionRule;
            if (isSumGift)
            {
                // Gifts from all passes are merged so that each gift product appears once with its
                // counts added together.
                giftList.AddRange(GetGiftList2(gifts));
                giftList = ReHandler(giftList);
            }
            #endregion
            return orderModel;
        }
        /// <summary>
        /// 获取赠品基本信息
        /// </summary>
        /// <param name="giftId">赠品ID</param>
        /// <returns>赠品基本信息</returns>
        public GiftData GetGiftInfo2(long giftId)
        {
            // Each call creates new product and unit helpers and loads the product by id.
            productBll = new ProductDataBll(this._dbName);
            unitBll = new UnitDataBll(this._dbName);
            GiftData model = new GiftData();
            Model.ProductData data = productBll.GetModel(giftId);
            // An unknown gift id gives a GiftData with every field at its default. The caller
            // still adds it and sets its Count.
            if (data != null)
            {
                model.Id = data.Id.ToString();
                model.Img = data.ImgName;
                model.ImgNameUrl = productBll.SetProductImgPath(data.ManufacturersId, data);
                model.ProductCode = data.ProductCode;
                model.Name = data.Name;
                model.Spec = productBll.GetSpecByService(data.Id);
                model.Unit = unitBll.GetUnitName(data.UnitId);
                model.ModelNum = data.ModelNum;
                model.ProductCustomerId = data.CustomerId;
            }
            return model;
        }
        /// <summary>
        /// 获取赠品列表
        /// </summary>
        /// <param name="giftsStr">赠品数据字符串</param>
        /// <returns>赠品信息集合</returns>
        public List<GiftData> GetGiftList2(string giftsStr)
        {
            List<GiftData> listResult = new List<GiftData>();
            List<NameValueGroup> giftsList = GetGiftList(giftsStr);
            // Each id and count pair from the gift string becomes one GiftData. Count keeps the
            // text value as parsed, and each entry costs a separate product lookup.
            for (int index = 0; index < giftsList.Count; index++)
            {
                GiftData giftInfo = GetGiftInfo2(Transform.TransInt64(giftsList[index].Name));
                giftInfo.Count = giftsList[index].Value;
                listResult.Add(giftInfo);
            }
            return listResult;
        }
        /// <summary>
        /// 处理赠品集合（在促销中可能累加计算）
        /// </summary>
        /// <param name="giftList">赠品集合</param>
        /// <returns>赠品集合</returns>
        public List<GiftData> ReHandler(List<GiftData> giftList)
        {
            List<GiftData> returnList = new List<GiftData>();
            GiftData tempObj = null;
            try
            {
                // For each gift id not yet in returnList, the first entry with that id is taken
                // and its Count is set to the sum over all entries with that id. For example,
                // [7:2, 9:1, 7:3] gives 7 with "5" and 9 with "1". The first entry is changed in
                // place rather than copied.
                for (int i = 0; i < giftList.Count; i++)
                {
                    if (returnList != null && returnList.Count > 0)
                    {
                        tempObj = returnList.Where(d => d.Id == giftList[i].Id).ToList().FirstOrDefault();
                    }
                    if (tempObj == null)
                    {
                        tempObj = giftList.Where(d => d.Id == giftList[i].Id).ToList().FirstOrDefault();
                        decimal count = giftList.Where(d => d.Id == giftList[i].Id).ToList().Sum(a => Transform.TransDecimal(a.Count));
                        tempObj.Count = count.ToString();
                        returnList.Add(tempObj);
                    }
                }
                return returnList;
            }
            catch (Exception ex)
            {
                // The error is handed to ExceptionHandler, and the gifts merged so far are
                // returned.
                ExceptionHandler.HandleException(ex);
                return returnList;
            }
        }
        #endregion

        #region 订单促销

        /// <summary>
        /// 获取客户订单促销页面数据
        /// </summary>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public List<View_OrderPromotion> GetCustomerOrderPromotionPage(int pageSize, int pageIndex, Guid customerId, out int count)
        {
            // Guid.Empty as the activity id is handed on to the data layer unchanged.
            return GetCusotmerOrderPromotionList(pageSize, pageIndex, customerId, Guid.Empty, out count);
        }
        /// <summary>
        /// 获取客户订单促销页面数据
        /// </summary>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="activityId">活动ID</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public List<View_OrderPromotion> GetCustomerOrderPromotionPage(int pageSize, int pageIndex, Guid customerId, Guid activityId, out int count)
        {
            return GetCusotmerOrderPromotionList(pageSize, pageIndex, customerId, activityId, out count);
        }
        /// <summary>
        /// 获取客户订单促销数据
        /// </summary>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="activityId">活动ID</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public List<View_OrderPromotion> GetCusotmerOrderPromotionList(int pageSize, int pageIndex, Guid customerId, Guid activityId, out int count)
        {
            // The customer's level, area and parent are read first because the paged query filters
            // promotions by them.
            customerDal = new DAL.CustomerData(this._dbName);
            count = 0;
            List<View_OrderPromotion> list = new List<View_OrderPromotion>();
            // An unknown customer gives an empty list and a count of 0.
            Model.CustomerData customerModel = customerDal.GetModel(customerId);
            if (customerModel != null)
            {
                System.Data.DataTable dt = promotionDal.GetCustomerOrderPromotionPage(pageSize, pageIndex, customerModel.LevelId, customerModel.AttributionAreaId, customerId, customerModel.ParentId, activityId, out count);
                int num = dt.Rows.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        View_OrderPromotion item = new View_OrderPromotion();
                        // Empty cells are skipped and the field keeps its default. A row with no
                        // Id gets rule text looked up for promotion id 0.
                        if (dt.Rows[i]["Id"].ToString() != "")
                        {
                            item.Id = long.Parse(dt.Rows[i]["Id"].ToString());
                        }
                        PromotionRuleAndContent promotionRuleContent = GetPromotionRuleAndContent(item.Id, AccountType.Customer);
                        List<string> rules = promotionRuleContent.RuleContentList;
                        List<string> keyvalues = promotionRuleContent.RuleKeyValue;
                        item.RuleName = promotionRuleContent.RuleName;
                        // The rule lists come back sorted by condition from highest to lowest.
                        // Walking them backwards stores them from the lowest condition to the
                        // highest.
                        for (int ruleindex = rules.Count() - 1; ruleindex >= 0; ruleindex--)
                        {
                            item.RuleContent.Add(rules[ruleindex]);
                        }
                        for (int ruleindex = keyvalues.Count() - 1; ruleindex >= 0; ruleindex--)
                        {
                            item.RuleKeyvalue.Add(keyvalues[ruleindex]);
                        }
                        if (dt.Rows[i]["ManufacturersId"].ToString() != "")
                        {
                            item.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                        }
                        if (dt.Rows[i]["BeginTime"].ToString() != "")
                        {
                            // Time cells are parsed as DateTime and formatted with
                            // Transform.TimeToString. BeignTime is the property's own spelling.
                            item.BeignTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["BeginTime"].ToString()));
                        }
                        if (dt.Rows[i]["EndTime"].ToString() != "")
                        {
                            item.EndTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["EndTime"].ToString()));
                        }
                        if (dt.Rows[i]["UpdateTime"].ToString() != "")
                        {
                            item.UpdateTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["UpdateTime"].ToString()));
                        }
                        //促销窗体 是否第一单享受优惠
                        if (dt.Rows[i]["IsFirstSingle"].ToString() != "")
                        {
                            item.IsFirstSingle = Transform.TransBool(dt.Rows[i]["IsFirstSingle"].ToString());
                        }
                        if (dt.Rows[i]["State"].ToString() != "")
                        {
                            item.StateValue = int.Parse(dt.Rows[i]["State"].ToString());
                            // Only the four known states get a name. Any other value keeps the
                            // number and leaves StateName unset.
                            switch (item.StateValue)
                            {
                                case (int)PromotionState.Effective: item.StateName = "促销中"; break;
                                case (int)PromotionState.NotStart: item.StateName = "未开始"; break;
                                case (int)PromotionState.Expired: item.StateName = "过期"; break;
                                case (int)PromotionState.Toinvalid: item.StateName = "作废"; break;
                            }
                        }
                        list.Add(item);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 产品促销

        /// <summary>
        /// 获取客户产品促销数据
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="where"></param>
        /// <param name="customerId"></param>
        /// <param name="isAgency"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetCustomerProductPromotionData(int pageSize, int pageIndex, string @where, Guid customerId, bool isAgency, out int count)
        {
            productBll = new ProductDataBll(this._dbName);
            customerDal = new DAL.CustomerData(this._dbName);
            List<Model.ProductData> list = new List<Model.ProductData>();
            Model.CustomerData customerModel = customerDal.GetModel(customerId);
            count = 0;
            if (customerModel != null)
            {
                // The customer's manufacturer, parent and own id select the promotions, and
                // ProductDataBll.GetListForPromotion turns the table into product models.
                DataTable dt = promotionDal.GetCustomerProductPromotionData(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, @where, pageSize, pageIndex, out count);
                list = productBll.GetListForPromotion(dt);
            }
            return list;
        }

        /// <summary>
        /// 商品组合查询是计算页数
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="quarazoDataId">归属id</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="where">查询条件</param>
        /// <returns>页数</returns>
        public int GetCustomerProductPromotionCount(Guid manufacturersId, Guid quarazoDataId, Guid customerId, string @where)
        {
            // Counts rows for the same filters without fetching a page.
            return promotionDal.GetCustomerProductPromotionCount(manufacturersId, quarazoDataId, customerId, @where);
        }
        /// <summary>
        /// 获取客户产品促销数据
        /// </summary>
        /// <param name="pageSize">一页显示多少行</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="where">查询条件</param>
        /// <param name="customerId">地区代理商Id</param>
        /// <param name="isAgency">是否是地区代理商</param>
        /// <param name="count">记录条数</param>
        /// <returns></returns>
        public List<Model.ProductData> GetQuarazoIdCustomerProductPromotionData(int pageSize, int pageIndex, string @where, Guid customerId, bool isAgency, out int count)
        {
            productBll = new ProductDataBll(this._dbName);
            customerDal = new DAL.CustomerData(this._dbName);
            List<Model.ProductData> list = new List<Model.ProductData>();
            Model.CustomerData customerModel = customerDal.GetModel(customerId);
            count = 0;
            if (customerModel != null)
            {
                // The same as GetCustomerProductPromotionData, except that it calls the data
                // layer's owner-scoped query.
                DataTable dt = promotionDal.GetQuarazoIdCustomerProductPromotionData(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, @where, pageSize, pageIndex, out count);
                list = productBll.GetListForPromotion(dt);
            }
            return list;
        }
        /// <summary>
        /// 获取客户产品促销数据
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="where"></param>
        /// <param name="customerId"></param>
        /// <param name="isAgency"></param>
        /// <param name="isCombined"></param>
        /// <param name="ManufacturersId"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetCustomerProductPromotionData(int pageSize, int pageIndex, string @where, Guid customerId, bool isAgency, bool isCombined, string ManufacturersId, out int count)
        {
            List<Model.ProductData> list = new List<Model.ProductData>();
            count = 0;
            return list;
        }
        #endregion

        #region 活动促销

        /// <summary>
        /// 获得组合促销分页数据
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总数</param>
        /// <returns>促销分页数据</returns>
        public IList<Model.PromotionData> GetCombinedPromotionPage(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            IList<Model.PromotionData> PromotionPage = new List<Model.PromotionData>();
            Counts = 0;
            // The DataTable page is mapped to PromotionData models. The empty list created above
            // is replaced, and Counts is set by the data call.
            PromotionPage = DataTableHelper.DataTableToList<Model.PromotionData>(promotionDal.GetCombinedPromotionPage(wheres, orderBy, pageSize, pageIndex, out Counts));
            return PromotionPage;
        }

        /// <summary>
        /// 获得组合促销分页数据
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总数</param>
        /// <returns>促销分页数据</returns>
        public IList<Model.PromotionData> GetCombinedPromotionProPage(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            IList<Model.PromotionData> PromotionPage = new List<Model.PromotionData>();
            Counts = 0;
            // Same mapping as above over the data layer's product-level combined promotion page.
            PromotionPage = DataTableHelper.DataTableToList<Model.PromotionData>(promotionDal.GetCombinedPromotionProPage(wheres, orderBy, pageSize, pageIndex, out Counts));
            return PromotionPage;
        }
        /// <summary>
        /// 获取订单促销信息
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">归属ID</param>
        /// <param name="isAgency">是否是地区代理</param>
        /// <param name="where">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public IList<Model.PromotionData> GetPromotionInfoPage(Guid manufacturersId, Guid affidataId, bool isAgency, string @where, string orderby, int pageSize, int pageIndex, out int count)
        {
            IList<Model.PromotionData> promotionList = new List<Model.PromotionData>();
            count = 0;
            // The data layer filters by manufacturer, owner and the agency flag. The result is
            // mapped to promotion models.
            promotionList = DataTableHelper.DataTableToList<Model.PromotionData>(promotionDal.GetPromotionInfoPage(manufacturersId, affidataId, isAgency, @where, orderby, pageSize, pageIndex, out count));
            return promotionList;
        }
        /// <summary>
        /// 获取多级计价的订单促销信息
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">归属ID</param>
        /// <param name="where">查询条件</param>
        /// <param name="orderby">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public IList<Model.PromotionData> GetPromotionNoAreaIdInfoPage(Guid manufacturersId, Guid affidataId, string @where, string orderby, int pageSize, int pageIndex, out int count)
        {
            IList<Model.PromotionData> promotionList = new List<Model.PromotionData>();
            count = 0;
            // Uses the multi-level query, which takes no agency flag.
            promotionList = DataTableHelper.DataTableToList<Model.PromotionData>(promotionDal.GetMultiLevelPromotionInfoPage(manufacturersId, affidataId, @where, orderby, pageSize, pageIndex, out count));
            return promotionList;
        }
        /// <summary>
        /// 保存促销数据
        /// </summary>
        /// <param name="list">促销信息</param>
        /// <param name="ruleList">规则信息</param>
        /// <param name="isUpdate">是否更新</param>
        /// <returns>是否操作成功</returns>
        public bool Save(List<Model.PromotionData> list, List<Model.PromotionRuleData> ruleList, bool isUpdate)
        {
            // Promotions and their rules are handed to the data layer together, and isUpdate
            // chooses between update and insert there.
            return promotionDal.Save(list, ruleList, isUpdate);
        }
        /// <summary>
        /// 取消促销
        /// </summary>
        /// <param name="promotionId">促销ID</param>
        /// <returns>是否成功</returns>
        public bool Cancel(long promotionId)
        {
            // Cancelling marks the row with the Toinvalid state instead of deleting it, so it
            // still shows up in listings under the state name 作废.
            return promotionDal.Update(string.Format("{0}{1}", "[State]=", (int)PromotionState.Toinvalid), string.Format("[Id]={0}", promotionId));//4:作废
        }
        /// <summary>
        /// 根据活动ID取消促销
        /// </summary>
        /// <param name="activityId">活动ID</param>
        /// <returns>是否成功</returns>
        public bool CancelByActivityId(Guid activityId)
        {
            // Marks every promotion row that shares the activity id, such as all products of one
            // combined promotion.
            return promotionDal.Update(string.Format("{0}{1}", "[State]=", (int)PromotionState.Toinvalid), string.Format("[ActivityId]='{0}'", activityId));//4:作废
        }
        /// <summary>
        /// 获取促销规则及规则内容
        /// </summary>
        /// <param name="promotionId">规则ID</param>
        /// <param name="type">账户类型</param>
        /// <returns>实体</returns>
        public PromotionRuleAndContent GetPromotionRuleAndContent(long promotionId, AccountType type)
        {
            promotionRuleBll = new PromotionRuleData(this._dbName);
            // Only released rules are loaded before the list is turned into text.
            List<Model.PromotionRuleData> list = promotionRuleBll.GetModelList(string.Format("{0}{1} AND [Release]=1", "[PromotionId]=", promotionId));
            return GetPromotionRuleAndContent(list, type);
        }

        /// <summary>
        /// 获取多个促销规则及规则内容
        /// </summary>
        /// <param name="promidList">规则IDs</param>
        /// <param name="type">账户类型</param>
        /// <returns>实体</returns>
        public Dictionary<long, PromotionRuleAndContent> GetPromotionRuleAndContent(List<long> promidList, AccountType type)
        {
            promotionRuleBll = new PromotionRuleData(this._dbName);
            Dictionary<long, PromotionRuleAndContent> planlist = new Dictionary<long, PromotionRuleAndContent>();
            // Loads the released rules of all the given promotions in one query, then groups them
            // by PromotionId.
            List<Model.PromotionRuleData> list = promotionRuleBll.GetModelList(string.Format("{0}{1}) AND [Release]=1", "[PromotionId] in(", string.Join(",", promidList)));
            if (list != null && list.Count > 0)
            {
                var gpruleList = from prule in list
                                 group prule by new { prule.PromotionId } into gprule
                                 select new
                                 {
                                     PromotionId = gprule.Key.PromotionId,
                                     PromotionRuleList = list.Where(s => s.PromotionId == gprule.Key.PromotionId).ToList()
                                 };
                foreach (var item in gpruleList)
                {
                    // Each grouping key is unique, so Add cannot meet a duplicate. Promotions
                    // without released rules get no entry in the dictionary.
                    planlist.Add(item.PromotionId, GetPromotionRuleAndContent(item.PromotionRuleList, type));
                }
            }
            return planlist;
        }
        /// <summary>
        /// 获取促销规则及规则内容
        /// </summary>
        /// <param name="list">规则列表</param>
        /// <param name="type">账户类型</param>
        /// <returns>实体</returns>
        public PromotionRuleAndContent GetPromotionRuleAndContent(List<Model.PromotionRuleData> list, AccountType type)
        {
            // Builds the display text for one promotion's rules. The unit name comes from the
            // promotion, or from its activity siblings, and each rule becomes one sentence plus a
            // "name,condition,value" entry.
            productBll = new ProductDataBll(this._dbName);
            unitBll = new UnitDataBll(this._dbName);
            promotionBll = new PromotionData(this._dbName);
            // Rules are ordered by condition from highest to lowest, so the text lists the largest
            // threshold first.
            list = list.OrderByDescending(a => a.Condition).ToList();//按条件排序
            PromotionRuleAndContent model = new PromotionRuleAndContent();
            List<string> ruleContentList = new List<string>();
            List<string> keyValue = new List<string>();
            string ruleName = string.Empty;
            string propromId = string.Empty;
            int ruleType = 0;
            string showString = null;
            // Customers see the wording 进货价 and every other account type sees 供货价, in the
            // reduced-price sentences.
            if (type == AccountType.Customer)
            {
                showString = "进货价";
            }
            else
            {
                showString = "供货价";
            }
            string productUnitName = "";
            if (list != null && list.Count > 0)
            {
                long promotionId = list[0].PromotionId;
                Model.PromotionData proInfo = promotionBll.GetModel(promotionId);
                if (proInfo != null)
                {
                    IList<Model.PromotionData> promotionList = new List<Model.PromotionData>();
                    // A promotion that belongs to an activity is shown with all promotions of that
                    // activity, so the unit can be checked across every product in the
                    // combination.
                    if (proInfo.ActivityId != Guid.Empty)
                    {
                        promotionList = GetListNoAreaId(string.Format(" ActivityId='{0}'", proInfo.ActivityId));
                    }
                    else
                    {
                        promotionList.Add(proInfo);
                    }
                    if (promotionList != null && promotionList.Count > 0)
                    {
                        long onlyOneProductId = promotionList[0].ProductId;
                        long showUnitId = promotionList[0].UnitId;
                        // With several promotions, the unit is hidden (-1) when any of them uses
                        // another unit or the first has no unit set. One promotion with unit 0
                        // falls back to the product's base unit.
                        if (promotionList.Count > 1)
                        {
                            if (promotionList.Where(p => p.UnitId != showUnitId).Count() > 0 || showUnitId == 0)
                            {
                                showUnitId = -1;//有部分明细单位不一致或单位与基本单位保持一致时，不展示单位
                            }
                        }
                        // For example, a single promotion with UnitId 0 on a product whose base
                        // unit is a box shows the box unit name. A combination of box and carton
                        // promotions shows no unit.
                        if (showUnitId > -1)
                        {
                            if (showUnitId == 0)
                            {
                                Model.ProductData productModel = productBll.GetModel(onlyOneProductId);
                                if (productModel != null)
                                {
                                    productUnitName = unitBll.GetUnitName(productModel.UnitId);
                                }
                            }
                            else
                            {
                                productUnitName = unitBll.GetUnitName(showUnitId);
                            }
                        }

                    }
                }
            }
            for (int i = 0; i < list.Count(); i++)
            {
                // The promotion is fetched again for every rule, because its category and sales
                // type decide the condition wording.
                Model.PromotionData proData = promotionBll.GetModel(list[i].PromotionId);
                // The default wording is for order promotions. Combined promotions choose amount
                // or quantity wording by SalesType, and product promotions use quantity wording.
                string conditonStr = "订单金额满";
                if (proData != null)
                {
                    if (proData.Category == (int)PromotionCategory.CombinedPromotion)
                    {
                        if (proData.SalesType == (int)CombinedPromoSalesType.sum)
                        {//金额
                            conditonStr = "活动商品合计购买金额满";
                        }
                        else
                        {//数量
                            conditonStr = "活动商品合计购买数量满";
                        }
                    }
                    else if (proData.Category == (int)PromotionCategory.ProductPromotion)//单品促销
                    {
                        conditonStr = "购买数量满";
                    }
                    switch (list[i].PromotionRule)
                    {
                        case (int)PromotionRule.FullGiftMoney:
                            string ruleStr = string.Empty;
                            List<NameValueGroup> giftdata = GetGiftList(list[i].Gifts);
                            // Amount conditions are shown with a currency sign and rounded to two
                            // decimals, so 199.999 shows as ￥200.00元.
                            ruleStr = string.Format("{0}￥{1}元，", conditonStr, Math.Round(list[i].Condition, 2));
                            // When the rule lets the customer pick fewer gifts than it lists, the
                            // text adds the 任选其中 phrase. For example, SpeciesCount 2 with three
                            // gifts adds "任选其中2种赠品：".
                            if (list[i].SpeciesCount > 0 && list[i].SpeciesCount < giftdata.Count)
                            {
                                ruleStr += "任选其中" + list[i].SpeciesCount.ToString("F0") + "种赠品：";
                            }
                            for (int index = 0; index < giftdata.Count; index++)
                            {
                                Model.ProductData productData = productBll.GetModel(Transform.TransInt64(giftdata[index].Name));
                                if (productData != null)
                                {
                                    string spec = productBll.GetSpec(productData.Id);
                                    ruleStr += string.Format("赠品“{0}{1}”{2}{3}", productData.Name, spec, giftdata[index].Value, unitBll.GetUnitName(productData.UnitId));
                                    if (index < giftdata.Count() - 1)
                                    {
                                        ruleStr += "，";
                                    }
                                }
                                else
                                {
                                    // A gift id with no product ends the gift list at that point,
                                    // so any gifts after it are not described.
                                    break;
                                }
                            }
                            ruleContentList.Add(ruleStr);
                            ruleName = "满赠";
                            ruleType = (int)PromotionRule.FullGiftMoney;
                            propromId = list[i].PromotionIdStr;
                            // The key value is "label,condition,raw gift string". The listing
                            // methods copy it to RuleKeyvalue.
                            keyValue.Add(ruleName + "," + Math.Round(list[i].Condition, 2) + "," + list[i].Gifts);
                            break;
                        case (int)PromotionRule.AppreciablyNarrow:
                            ruleContentList.Add(
                                string.Format(
                                    "{0}￥{1}元，立减￥{2}",
                                    conditonStr,
                                    Math.Round(list[i].Condition, 2),
                                    Transform.DecimalToString(list[i].Privilege))
                                );
                            ruleName = "满减";
                            ruleType = (int)PromotionRule.AppreciablyNarrow;
                            propromId = list[i].PromotionIdStr;
                            keyValue.Add(ruleName + "," + Math.Round(list[i].Condition, 2) + "," + Transform.DecimalToString(list[i].Privilege));
                            break;
                        case (int)PromotionRule.AppreciablyNarrowDiscount:
                            ruleContentList.Add(
                                string.Format(
                                    "{0}￥{1}元，打{2}折",
                                    conditonStr,
                                    Math.Round(list[i].Condition, 2),
                                    Transform.DecimalToString(list[i].Privilege / 10))
                                );
                            ruleName = "满折";
                            ruleType = (int)PromotionRule.AppreciablyNarrowDiscount;
                            propromId = list[i].PromotionIdStr;
                            keyValue.Add(ruleName + "," + Math.Round(list[i].Condition, 2) + "," + Transform.DecimalToString(list[i].Privilege / 10));
                            break;
                        case (int)PromotionRule.FullGift:
                            string ruleStr2 = string.Empty;
                            List<NameValueGroup> giftdata2 = GetGiftList(list[i].Gifts);
                            // Quantity conditions are shown without rounding and followed by the
                            // unit name chosen above, which may be empty.
                            ruleStr2 = string.Format("{0}{1}{2}，", conditonStr, Transform.DecimalToString(list[i].Condition), productUnitName);
                            if (list[i].SpeciesCount > 0 && list[i].SpeciesCount < giftdata2.Count)
                            {

                                ruleStr2 += "任选其中" + list[i].SpeciesCount.ToString("F0") + "种赠品：";
                            }
                            for (int index = 0; index < giftdata2.Count(); index++)
                            {
                                Model.ProductData productData = productBll.GetModel(Transform.TransInt64(giftdata2[index].Name));
                                if (productData != null)
                                {
                                    string spec = productBll.GetSpec(productData.Id);
                                    ruleStr2 += string.Format("赠品“{0}{1}”{2}{3}", productData.Name, spec, giftdata2[index].Value, unitBll.GetUnitName(productData.UnitId));
                                    if (index < giftdata2.Count() - 1)
                                    {
                                        ruleStr2 += "，";
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            ruleContentList.Add(ruleStr2);
                            ruleName = "满赠";
                            ruleType = (int)PromotionRule.FullGift;
                            propromId = list[i].PromotionIdStr;
                            keyValue.Add(ruleName + "," + Transform.DecimalToString(list[i].Condition) + "," + list[i].Gifts);
                            break;
                        case (int)PromotionRule.FullReduce:
                            ruleContentList.Add(
                                string.Format(
                                    "{0}{1}{4}，{2}降至￥{3}",
                                    conditonStr,
                                    Transform.DecimalToString(list[i].Condition),
                                    showString,
                                    Transform.DecimalToString(list[i].Privilege),
                                    productUnitName)
                                );
                            ruleName = "满降";
                            ruleType = (int)PromotionRule.FullReduce;
                            propromId = list[i].PromotionIdStr;
                            keyValue.Add(ruleName + "," + Math.Round(list[i].Condition, 2) + "," + Transform.DecimalToString(list[i].Privilege));
                            break;
                        case (int)PromotionRule.FullDiscount:
                            ruleContentList.Add(
                                string.Format(
                                    "{0}{1}{4}，{2}打{3}折",
                                    conditonStr,
                                    Transform.DecimalToString(list[i].Condition),
                                    showString,
                                    Transform.DecimalToString(list[i].Privilege / 10),
                                    productUnitName)
                                );
                            ruleName = "满折";
                            ruleType = (int)PromotionRule.FullDiscount;
                            propromId = list[i].PromotionIdStr;
                            keyValue.Add(ruleName + "," + Math.Round(list[i].Condition, 2) + "," + Transform.DecimalToString(list[i].Privilege / 10));
                            break;
                    }//switch end
                }
            }
            // Name, type and promotion id come from the last rule handled. With the descending
            // order, that is the rule with the smallest condition.
            model.RuleType = ruleType;
            model.RuleName = ruleName;
            model.RuleKeyValue = keyValue;
            model.PromotionId = propromId;
            model.RuleContentList = ruleContentList;
            return model;
        }

        #endregion

        #region 后台计算促销

        /// <summary>
        /// 重算促销优惠
        /// </summary>
        /// <param name="manufacturersId">厂家</param>
        /// <param name="affidataId">归属ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="orderItem">订单模型</param>
        /// <returns>订单级促销重算后金额</returns>
        public Model.OrderData PromotionCalculation(Guid manufacturersId, Guid affidataId, Guid customerId, Model.OrderData orderItem)
        {
            // A null order or one without lines gives back an empty OrderData, not an exception.
            Model.OrderData orderModel = new Model.OrderData();
            if (orderItem == null)
            {
                return orderModel;
            }
            if (orderItem.ProductDetailList == null || orderItem.ProductDetailList.Count <= 0)
            {
                return orderModel;
            }
            productBll = new ProductDataBll(this._dbName);
            unitBll = new UnitDataBll(this._dbName);
            // The new order starts from the stored PrivilegePrice. Each line's reduction is then
            // added on top of it, not in place of it.
            orderModel = new Model.OrderData()
            {
                Id = orderItem.Id,
                ManufacturersId = affidataId,
                CustomerId = customerId,
                PrivilegePrice = orderItem.PrivilegePrice,
                ProductDetailList = new List<Model.Order_product_mid>()
            };
            string searchproductids = "";
            // Unlike OrderCalculate, the id list here has no leading comma. It passes through
            // ReplacesSplitString for the IN clause, and "-10" is used when it comes out empty.
            orderItem.ProductDetailList.ForEach(p => { searchproductids += p.ProductId.ToString() + ","; });
            string productids = Utility.ReplacesSplitString(searchproductids, ',', ",");
            productids = productids == "" ? "-10" : productids;
            IList<Model.ProductData> proBaseInfo = productBll.GetModelList(string.Format(" Id in({0})", productids));//商品信息
            IList<Model.ProductData> productPromotionList = productBll.GetProductPromotionList(affidataId, customerId, (int)PromotionState.Effective, (int)PromotionCategory.ProductPromotion, (int)PromotionCategory.CombinedPromotion, searchproductids);//商品信息
            IList<Model.ProductSpecData> productSpecList = productBll.GetProductSpecNameValueList(searchproductids);
            // All units are loaded once, sorted by OrderIndex, and then matched by id for every
            // line and gift.
            IList<Model.UnitData> unitlist = unitBll.GetModelList().OrderBy(a => a.OrderIndex).ToList();
            Model.UnitData currentunit = null;
            List<Model.ProductData> productlist = new List<Model.ProductData>();
            Model.ProductData temppromodel = new Model.ProductData();
            Model.ProductData tempProModel = null;
            foreach (Model.Order_product_mid oproduct in orderItem.ProductDetailList)
            {
                // The base product is passed through Utility.ObjectToObject, and the result is
                // filled from the stored line: unit, counts, conversion, old and new price, edit
                // flag and member id.
                temppromodel = Utility.ObjectToObject<Model.ProductData>(proBaseInfo.Where(sp => sp.Id == oproduct.ProductId).FirstOrDefault());
                if (temppromodel != null && temppromodel.Id > 0)
                {
                    temppromodel.UnitId = oproduct.UnitId;
                    temppromodel.Count = oproduct.OrderCount;
                    temppromodel.UnitCount = oproduct.UnitCount;
                    temppromodel.Conversion1 = oproduct.Conversion;
                    temppromodel.OldOrderPrice = oproduct.OldPrice;
                    temppromodel.NewOrderPrice = oproduct.Price;
                    temppromodel.IsUpdatePrice = oproduct.IsUpdatePrice;
                    temppromodel.UpdateOrderPrice = oproduct.Price;
                    temppromodel.ReceiveAddressCustomerId = oproduct.ReceiveAddressCustomerId;
                    currentunit = unitlist.Where(u => u.Id == temppromodel.UnitId).FirstOrDefault();
                    // An unknown unit gives an empty UnitData, so UnitName is never read from
                    // null.
                    currentunit = currentunit == null ? new Model.UnitData() : currentunit;
                    temppromodel.UnitName = currentunit.Name;
                    tempProModel = productPromotionList.Where(p => p.Id == oproduct.ProductId).FirstOrDefault();
                    if (tempProModel != null && tempProModel.Id > 0)
                    {
                        temppromodel.Promotion = tempProModel.Promotion;
                        temppromodel.PromotionList = tempProModel.PromotionList;
                    }
                    productlist.Add(temppromodel);
                }
            }
            decimal sumOldPrice = 0m;
            bool productSelectGift = false;
            Model.PromotionRuleData tempSpeciesPromotionRule = new Model.PromotionRuleData();
            IList<Model.ProductData> pgiftslist = new List<Model.ProductData>();
            // Every product not under a combined promotion is priced here, including products with
            // no promotion, for which CountProductPromotion returns at once.
            foreach (Model.ProductData productmodel in productlist)
            {
                if (productmodel.Promotion == null || productmodel.Promotion.Category != (int)PromotionCategory.CombinedPromotion)
                {
                    string gifts = CountProductPromotion(productmodel.Promotion, productmodel.PromotionList, productmodel, out productSelectGift, out tempSpeciesPromotionRule);
                    pgiftslist = new List<Model.ProductData>();
                    // When the customer picks the gifts, the rule's full gift string replaces the
                    // empty one, so every choice is listed on the line.
                    if (productSelectGift && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0)
                    {
                        gifts = tempSpeciesPromotionRule.Gifts;
                    }
                    if (!string.IsNullOrEmpty(gifts))
                    {
                        List<NameValueGroup> giftsList = GetGiftList(gifts);
                        foreach (NameValueGroup value in giftsList)
                        {
                            pgiftslist.Add(new Model.ProductData()
                            {
                                Id = Transform.TransInt64(value.Name),
                                Count = Transform.TransDecimal(value.Value)
                            });
                        }
                    }
                    // For an edited line, Price takes the edited price and UpdatePrice takes the
                    // computed new price. For any other line, Price takes the new price and
                    // UpdatePrice is 0.
                    orderModel.ProductDetailList.Add(new Model.Order_product_mid()
                    {
                        ProductId = productmodel.Id,
                        Price = productmodel.IsUpdatePrice ? productmodel.UpdateOrderPrice : productmodel.NewOrderPrice,
                        UpdatePrice = productmodel.IsUpdatePrice ? productmodel.NewOrderPrice : 0,
                        OrderCount = productmodel.Count,
                        UnitId = productmodel.UnitId,
                        UnitCount = productmodel.UnitCount,
                        Conversion = productmodel.Conversion1,
                        UnitName = productmodel.UnitName,
                        IsProductSelectGift = productSelectGift && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0,
                        PromotionRuleData = tempSpeciesPromotionRule,
                        GiftProductList = pgiftslist,
                        IsParticipatePromotion = productmodel.IsParticipatePromotion,
                        IsPromotionedChangePrice = productmodel.IsPromotionedChangePrice,
                        PromotionId = productmodel.Promotion != null ? productmodel.Promotion.Id : 0,
                        ProductPrice = productmodel.ProductPrice,
                        ReceiveAddressCustomerId = productmodel.ReceiveAddressCustomerId//关联会员ID
                    });
                    sumOldPrice += productmodel.OldOrderPrice * productmodel.Count;
                    orderModel.ProductPrice += productmodel.ProductPrice;
                    // PrivilegePrice grows by the line's promotion drop. An edited line also adds
                    // its drop from the old price: old 20, edited 18, count 5 adds 10.
                    orderModel.PrivilegePrice += productmodel.ProductPrice;
                    if (productmodel.IsUpdatePrice)//订货会修改价格
                    {
                        orderModel.PrivilegePrice += (productmodel.OldOrderPrice - productmodel.UpdateOrderPrice) * productmodel.Count;
                    }
                }
            }
            //计算组合促销
            var querypromlist2 = from tp in productlist
                                 where tp.Promotion != null && tp.Promotion.Category == (int)PromotionCategory.CombinedPromotion
                                 group tp by tp.Promotion.ActivityId into promotiongroup
                                 select new
                                 {
                                     promId = promotiongroup.Key
                                 };
            List<Model.ProductData> combprolist = new List<Model.ProductData>();
            foreach (var promotionobj in querypromlist2)
            {
                // Each activity's products are priced together. CountCombinedPromotion sets
                // Release, NewOrderPrice and CombinedPrice on each of them.
                combprolist = productlist.Where(tp => tp.Promotion != null && tp.Promotion.ActivityId == promotionobj.promId).ToList();
                Dictionary<string, string> result = CountCombinedPromotion(combprolist, out productSelectGift, out tempSpeciesPromotionRule);
                List<Model.ProductData> combiprolist = combprolist.Where(cp => cp.Release).ToList();
                string gifts = result != null && result.ContainsKey("gifts") ? result["gifts"] : "";
                pgiftslist = new List<Model.ProductData>();
                if (productSelectGift && combiprolist != null && combiprolist.Count > 0 && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0)
                {
                    gifts = tempSpeciesPromotionRule.Gifts;
                }
                if (!string.IsNullOrEmpty(gifts))
                {
                    List<NameValueGroup> giftsList = GetGiftList(gifts);
                    foreach (NameValueGroup value in giftsList)
                    {
                        pgiftslist.Add(new Model.ProductData()
                        {
                            Id = Transform.TransInt64(value.Name),
                            Count = Transform.TransDecimal(value.Value)
                        });
                    }
                }
                bool hasrelease = false;
                // The gift list goes only to the first released product of the combination. Every
                // other line of the activity gets null, so the gifts are counted once.
                bool hasgiven = false;//赠品只给组合中第一个释放出来的商品
                foreach (Model.ProductData productmodel in combprolist)
                {
                    if (!hasgiven && combiprolist != null && combiprolist.Count > 0 && combiprolist.Where(ncp => ncp.Id == productmodel.Id).Count() > 0)
                    {
                        hasrelease = true;
                        hasgiven = true;
                    }
                    else
                    {
                        hasrelease = false;
                    }
                    orderModel.ProductDetailList.Add(new Model.Order_product_mid()
                    {
                        ProductId = productmodel.Id,
                        Price = productmodel.IsUpdatePrice ? productmodel.UpdateOrderPrice : productmodel.NewOrderPrice,
                        UpdatePrice = productmodel.IsUpdatePrice ? productmodel.NewOrderPrice : 0,
                        OrderCount = productmodel.Count,
                        UnitId = productmodel.UnitId,
                        UnitCount = productmodel.UnitCount,
                        Conversion = productmodel.Conversion1,
                        UnitName = productmodel.UnitName,
                        ActivityId = productmodel.Promotion.ActivityId,
                        IsProductSelectGift = productSelectGift && combiprolist != null && combiprolist.Count > 0 && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0,
                        PromotionRuleData = tempSpeciesPromotionRule,
                        GiftProductList = hasrelease ? pgiftslist : null,
                        IsParticipatePromotion = productmodel.IsParticipatePromotion,
                        IsPromotionedChangePrice = productmodel.IsPromotionedChangePrice,
                        CombinedPrice = productmodel.CombinedPrice,
                        PromotionId = productmodel.Promotion.Id,
                        ReceiveAddressCustomerId = productmodel.ReceiveAddressCustomerId//关联会员ID
                    });
                    sumOldPrice += productmodel.OldOrderPrice * productmodel.Count;
                    orderModel.CombinedPrice += productmodel.CombinedPrice;
                    // Each line's combined share counts toward both the order's CombinedPrice and
                    // its PrivilegePrice.
                    orderModel.PrivilegePrice += productmodel.CombinedPrice;
                    if (productmodel.IsUpdatePrice)//订货会修改价格
                    {
                        orderModel.PrivilegePrice += (productmodel.OldOrderPrice - productmodel.UpdateOrderPrice) * productmodel.Count;
                    }
                }
            }
            bool isOneMore = false;
            bool isFirst = false;
            orderModel.OldSumPrice = sumOldPrice;
            // NewSumPrice is set before CountOrderPromotion because that method starts from it.
            // The order-level reduction may then lower it again.
            orderModel.NewSumPrice = orderModel.OldSumPrice - orderModel.PrivilegePrice;
            string gifts2 = CountOrderPromotion(orderModel, orderModel.ProductDetailList, out isOneMore, out tempSpeciesPromotionRule, out isFirst, orderModel.Id);
            pgiftslist = new List<Model.ProductData>();
            // As with the line passes, a customer-chosen gift rule puts its full gift string on
            // the order.
            if (isOneMore && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0)
            {
                gifts2 = tempSpeciesPromotionRule.Gifts;
            }
            if (!string.IsNullOrEmpty(gifts2))
            {
                List<NameValueGroup> giftsList = GetGiftList(gifts2);
                foreach (NameValueGroup value in giftsList)
                {
                    pgiftslist.Add(new Model.ProductData()
                    {
                        Id = Transform.TransInt64(value.Name),
                        Count = Transform.TransDecimal(value.Value)
                    });
                }
            }
            orderModel.IsFirstSingle = isFirst;
            orderModel.IsProductSelectGift = isOneMore && tempSpeciesPromotionRule != null && tempSpeciesPromotionRule.Id > 0;
            orderModel.PromotionRuleData = tempSpeciesPromotionRule;
            orderModel.GiftProductList = pgiftslist;
            //"满件赠送赠品重新取最新赠品数据"
            string giftproductIds = "";
            if (orderModel.GiftProductList != null && orderModel.GiftProductList.Count > 0)
            {
                orderModel.GiftProductList.ToList().ForEach(pid => { giftproductIds += pid.Id.ToString() + ","; });
            }
            foreach (Model.Order_product_mid omodel in orderModel.ProductDetailList)
            {
                if (omodel.GiftProductList != null && omodel.GiftProductList.Count > 0)
                {
                    omodel.GiftProductList.ToList().ForEach(pid => { giftproductIds += pid.Id.ToString() + ","; });
                }
            }
            if (!string.IsNullOrEmpty(giftproductIds))
            {
                // The trailing comma of the collected ids is followed by -1 so the IN list ends in
                // a value. Specs are fetched with a leading comma, the comma-bounded form the spec
                // lookup receives elsewhere.
                IList<Model.ProductData> giftproductList = productBll.GetModelList(string.Format(" Id in({0})", giftproductIds + "-1"));//商品信息
                IList<Model.ProductSpecData> giftProSpecList = productBll.GetProductSpecNameValueList("," + giftproductIds);
                IList<Model.ProductData> gifttemplist = new List<Model.ProductData>();
                Model.ProductData productinfo = null;
                Model.ProductSpecData currentSpecPro = null;
                if (orderModel.GiftProductList != null && orderModel.GiftProductList.Count > 0)
                {
                    // Each gift becomes the full product record with unit name, spec name, spec
                    // value and the gift count. An unknown product still yields a blank record
                    // that carries the count.
                    foreach (Model.ProductData productgift in orderModel.GiftProductList)
                    {
                        productinfo = giftproductList.Where(p => p.Id == productgift.Id).FirstOrDefault();
                        productinfo = productinfo ?? new Model.ProductData();
                        currentunit = unitlist.Where(u => u.Id == productinfo.UnitId).FirstOrDefault();
                        currentunit = currentunit == null ? new Model.UnitData() : currentunit;
                        productinfo.UnitName = currentunit.Name;
                        currentSpecPro = giftProSpecList.Where(ps => ps.ProductId == productgift.Id).FirstOrDefault();
                        currentSpecPro = currentSpecPro == null ? new Model.ProductSpecData() : currentSpecPro;
                        productinfo.Count = productgift.Count;
                        productinfo.SpecsName = currentSpecPro.SpecName;
                        productinfo.SpeValue = currentSpecPro.SpecValue;
                        gifttemplist.Add(Utility.ObjectToObject<Model.ProductData>(productinfo));
                    }
                    orderModel.GiftProductList = gifttemplist;
                }
                foreach (Model.Order_product_mid omodel in orderModel.ProductDetailList)
                {
                    if (omodel.GiftProductList != null && omodel.GiftProductList.Count > 0)
                    {
                        gifttemplist = new List<Model.ProductData>();
                        foreach (Model.ProductData productgift in omodel.GiftProductList)
                        {
                            productinfo = giftproductList.Where(p => p.Id == productgift.Id).FirstOrDefault();
                            productinfo = productinfo ?? new Model.ProductData();
                            currentunit = unitlist.Where(u => u.Id == productinfo.UnitId).FirstOrDefault();
                            currentunit = currentunit == null ? new Model.UnitData() : currentunit;
                            productinfo.UnitName = currentunit.Name;
                            currentSpecPro = giftProSpecList.Where(ps => ps.ProductId == productgift.Id).FirstOrDefault();
                            currentSpecPro = currentSpecPro == null ? new Model.ProductSpecData() : currentSpecPro;
                            productinfo.Count = productgift.Count;
                            productinfo.SpecsName = currentSpecPro.SpecName;
                            productinfo.SpeValue = currentSpecPro.SpecValue;
                            gifttemplist.Add(Utility.ObjectToObject<Model.ProductData>(productinfo));
                        }
                        omodel.GiftProductList = gifttemplist;
                    }
                }
            }
            // Only the returned totals are rounded, to two decimals away from zero. Line amounts
            // keep the precision they were computed with.
            orderModel.PrivilegePrice = Math.Round(orderModel.PrivilegePrice, 2, MidpointRounding.AwayFromZero);
            orderModel.NewSumPrice = Math.Round(orderModel.NewSumPrice, 2, MidpointRounding.AwayFromZero);
            return orderModel;
        }
        /// <summary>
        /// 商品单一促销计算
        /// </summary>
        /// <param name="promotionItem">促销模型</param>
        /// <param name="promotionList">促销规则列表</param>
        /// <param name="productItem">商品模型</param>
        /// <returns>赠送赠品列表</returns>
        public string CountProductPromotion(Model.PromotionData promotionItem, List<Model.PromotionRuleData> promotionList, Model.ProductData productItem, out bool productSelectGift, out Model.PromotionRuleData speciesPromotionRule, List<long> diversionProIdList = null)
        {
            // The out values are set before any return, so callers always get false and an empty
            // rule when nothing applies.
            productSelectGift = false;
            speciesPromotionRule = new Model.PromotionRuleData();
            string giftlist = string.Empty;
            // A missing promotion or rule list returns an empty gift string and leaves the
            // product's price, Release and flags as they were.
            if (promotionItem == null || promotionList == null)
            {
                return giftlist;
            }
            if (productItem != null)
            {
                diversionProIdList = diversionProIdList ?? new List<long>();
                //略过分流商品
                if (diversionProIdList.Where(dp => dp == productItem.Id).Count() > 0)
                {
                    return giftlist;
                }
                productBll = new ProductDataBll(this._dbName);
                Model.ProductData currentProduct = productBll.GetModel(productItem.Id);//商品基本信息
                decimal sumUnitCount = 0;//活动有 商品议价 部分
                productItem.Release = false;//组合促销没有释放出来的商品是不参加促销计算的
                decimal proSalesUnitConversion = 0;
                decimal buySkuConversion = 0;
                if (currentProduct != null && currentProduct.Id > 0)
                {
                    // proSalesUnitConversion is the promotion unit's size in base units. It is 1
                    // for the base unit, for products that do not use several units, and when the
                    // promotion has no unit; an unmatched unit leaves it at 0.
                    if ((currentProduct.IsUnit && promotionItem.UnitId == currentProduct.UnitId) || (currentProduct.IsAllUnits == false) || promotionItem.UnitId <= 0)
                    {
                        proSalesUnitConversion = 1;
                    }
                    else if (currentProduct.IsUnit1 && promotionItem.UnitId == currentProduct.Unit1Id)
                    {
                        proSalesUnitConversion = currentProduct.Conversion1;
                    }
                    else if (currentProduct.IsUnit2 && promotionItem.UnitId == currentProduct.Unit2Id)
                    {
                        proSalesUnitConversion = currentProduct.Conversion2;
                    }
                    // buySkuConversion is computed in the same way for the unit the customer
                    // actually ordered in.
                    if ((currentProduct.IsUnit && productItem.UnitId == currentProduct.UnitId) || (currentProduct.IsAllUnits == false) || productItem.UnitId <= 0)
                    {
                        buySkuConversion = 1;
                    }
                    else if (currentProduct.IsUnit1 && productItem.UnitId == currentProduct.Unit1Id)
                    {
                        buySkuConversion = currentProduct.Conversion1;
                    }
                    else if (currentProduct.IsUnit2 && productItem.UnitId == currentProduct.Unit2Id)
                    {
                        buySkuConversion = currentProduct.Conversion2;
                    }
                    // The product takes part only when both sizes are known and the ordered unit
                    // is at least as large as the promotion unit. For example, a promotion in base
                    // units with 3 cartons of 12 ordered gives 36. With base units ordered against
                    // a carton promotion of 12, the product is not released and the count stays 0.
                    if (buySkuConversion > 0 && proSalesUnitConversion > 0 && buySkuConversion >= proSalesUnitConversion)//商品基本单位不为空，商品参加活动的单位未空
                    {
                        sumUnitCount += Math.Round(productItem.UnitCount * (buySkuConversion / proSalesUnitConversion), 2, MidpointRounding.AwayFromZero);//计算购买商品商品参加活动的单位的数量再进行计算
                        productItem.Release = true;
                    }
                }
                bool isParticipatePromotion = false;
                bool isPromotionedChangePrice = false;
                // The price starts from the old price, so only a rule that matches below can lower
                // it.
                productItem.NewOrderPrice = productItem.OldOrderPrice;
                // The first rule in list order that is met wins and ends the loop. Callers that
                // sort by condition from highest to lowest therefore get the largest threshold
                // reached.
                for (int index = 0; index < promotionList.Count(); index++)
                {
                    if (promotionList[index].PromotionRule == (int)PromotionRule.FullGift && !string.IsNullOrEmpty(promotionList[index].Gifts))
                    {
                        List<NameValueGroup> gitslist = GetGiftList(promotionList[index].Gifts);
                        int giftscount = (gitslist == null) ? 0 : gitslist.Count;
                        if (sumUnitCount >= promotionList[index].Condition)
                        {
                            // When SpeciesCount is 0 or not below the number of listed gifts,
                            // every gift is given. Otherwise the gift string stays empty and
                            // productSelectGift asks the customer to choose.
                            if (!(promotionList[index].SpeciesCount > 0 && promotionList[index].SpeciesCount < giftscount))
                            {
                                giftlist = promotionList[index].Gifts;
                            }
                            else
                            {
                                productSelectGift = true;
                            }

                            speciesPromotionRule = promotionList[index];
                            isParticipatePromotion = true;
                            break;
                        }
                    }
                    // The reduced-price rule skips edited prices. Privilege is the new price per
                    // promotion unit, divided by that unit's size: 120 per carton of 12 gives
                    // 10.00. ProductPrice is the drop times Count.
                    if (promotionList[index].PromotionRule == (int)PromotionRule.FullReduce && !productItem.IsUpdatePrice && sumUnitCount >= promotionList[index].Condition)
                    {
                        productItem.NewOrderPrice = Math.Round(promotionList[index].Privilege / ((proSalesUnitConversion > 0) ? proSalesUnitConversion : 1), 2, MidpointRounding.AwayFromZero);
                        productItem.ProductPrice = (productItem.OldOrderPrice - productItem.NewOrderPrice) * productItem.Count;
                        speciesPromotionRule = promotionList[index];
                        isParticipatePromotion = true;
                        isPromotionedChangePrice = true;
                        break;
                    }
                    // The discount rule keeps Privilege percent of the old price: 85 on a price of
                    // 20 gives 17.00. With Count 4, ProductPrice is 12.
                    if (promotionList[index].PromotionRule == (int)PromotionRule.FullDiscount && !productItem.IsUpdatePrice && sumUnitCount >= promotionList[index].Condition)
                    {
                        productItem.NewOrderPrice = Math.Round(productItem.OldOrderPrice * (promotionList[index].Privilege / 100), 2, MidpointRounding.AwayFromZero);
                        productItem.ProductPrice = (productItem.OldOrderPrice - productItem.NewOrderPrice) * productItem.Count;
                        speciesPromotionRule = promotionList[index];
                        isParticipatePromotion = true;
                        isPromotionedChangePrice = true;
                        break;
                    }
                }
                productItem.IsParticipatePromotion = isParticipatePromotion;
                productItem.IsPromotionedChangePrice = isPromotionedChangePrice;
                // The product records the promotion it was priced under, and the participation
                // flags reflect whether a rule was met.
                productItem.Promotion = promotionItem;
            }
            return giftlist;
        }
        /// <summary>
        /// 订单加促销
        /// </summary>
        /// <param name="orderItem">订单</param>
        /// <param name="orderSelectGift">是否可选赠品</param>
        /// <param name="speciesPromotionRule">规则</param>
        /// <param name="isFirstSingle">是否首单</param>
        /// <param name="orderId">订单ID</param>
        /// <returns>赠品</returns>
        public string CountOrderPromotion(Model.OrderData orderItem, List<Model.Order_product_mid> orderdetailList, out bool orderSelectGift, out Model.PromotionRuleData speciesPromotionRule, out bool isFirstSingle, long orderId)
        {
            // The out values default to no selection, an empty rule and not first order, so an
            // order without a promotion returns cleanly.
            speciesPromotionRule = new Model.PromotionRuleData();
            orderSelectGift = false;
            string giftlist = string.Empty;
            isFirstSingle = false;
            bool isparticipatePromotion = false;
            if (orderItem != null)
            {
                decimal resultPrice = orderItem.NewSumPrice;
                decimal combinedPrice = 0;
                // Lines that are both released and flagged IsAcross are taken out of the base the
                // order promotion applies to. Under a combined promotion whose first rule is the
                // fixed reduction, the line's CombinedPrice is deducted from its amount first. The
                // removed amount is added back after the reduction.
                var combinedList = orderdetailList.Where(x => x.Release && x.IsAcross).ToList();
                if (combinedList.Count > 0)
                {
                    promotionRuleBll = promotionRuleBll ?? new PromotionRuleData(this._dbName);
                    foreach (var item in combinedList)
                    {
                        if (item.PromotionId != 0)
                        {
                            Model.PromotionData model = base.GetModel(item.PromotionId);
                            if (model != null && model.Category == (int)PromotionCategory.CombinedPromotion)
                            {
                                List<Model.PromotionRuleData> rules = promotionRuleBll.GetModelList(string.Format("{0}{1} AND [Release]=1", "[PromotionId]=", item.PromotionId));
                                if (rules != null && rules.Count > 0 && rules[0].PromotionRule == (int)PromotionRule.AppreciablyNarrow)
                                {
                                    combinedPrice += (item.Price * item.OrderCount) - item.CombinedPrice;
                                }
                                else
                                {
                                    combinedPrice += item.Price * item.OrderCount;
                                }
                            }
                        }
                        else
                        {
                            combinedPrice += item.Price * item.OrderCount;
                        }
                    }
                    resultPrice -= combinedPrice;
                }
                // resultCount keeps the base before reduction, and the split below divides by it.
                decimal resultCount = resultPrice;
                decimal reduceCount = 0;//减少条数
                // The rules come sorted by condition from highest to lowest, so the first rule the
                // base reaches is the largest one that applies. The call also reports whether the
                // chosen promotion is a first-order one.
                List<Model.PromotionRuleData> list = GetOrderPromotionList(orderItem.CustomerId, orderItem.ManufacturersId, true, out isFirstSingle, orderId);//获取订单级的促销
                for (int index = 0; index < list.Count(); index++)
                {
                    // The amount gift rule gives all listed gifts, or asks the customer to choose
                    // when SpeciesCount is below the number of gifts. It changes no amounts.
                    if (list[index].PromotionRule == (int)PromotionRule.FullGiftMoney && !string.IsNullOrEmpty(list[index].Gifts) && resultPrice >= list[index].Condition)
                    {
                        List<NameValueGroup> gitslist = GetGiftList(list[index].Gifts);
                        int giftscount = (gitslist == null) ? 0 : gitslist.Count;
                        if (!(list[index].SpeciesCount > 0 && list[index].SpeciesCount < giftscount))
                        {
                            giftlist = list[index].Gifts;
                        }
                        else
                        {
                            orderSelectGift = true;
                        }
                        isparticipatePromotion = true;
                        speciesPromotionRule = list[index];
                        break;
                    }
                    else if (list[index].PromotionRule == (int)PromotionRule.AppreciablyNarrow && resultPrice >= list[index].Condition)
                    {
                        reduceCount = list[index].Privilege;
                        decimal temp = resultPrice - list[index].Privilege;
                        if (temp <= 0)
                        {
                            reduceCount = resultPrice;
                            temp = 0;
                        }
                        orderItem.NewSumPrice = temp + combinedPrice;
                        orderItem.PrivilegePrice += reduceCount;
                        orderItem.PromotionOrderPrice += reduceCount;
                        isparticipatePromotion = true;
                        break;
                    }
                    else if (list[index].PromotionRule == (int)PromotionRule.AppreciablyNarrowDiscount && resultPrice >= list[index].Condition)
                    {
                        // Privilege is the percentage kept, so the reduction is the rest, rounded
                        // to cents. For example, 90 on a base of 500 takes off 50.00.
                        reduceCount = Math.Round(resultPrice * ((100 - list[index].Privilege) / 100), 2, MidpointRounding.AwayFromZero);
                        decimal temp = resultPrice - reduceCount;
                        if (temp <= 0)
                        {
                            reduceCount = resultPrice;
                            temp = 0;
                        }
                        orderItem.NewSumPrice = temp + combinedPrice;
                        orderItem.PrivilegePrice += reduceCount;
                        orderItem.PromotionOrderPrice += reduceCount;
                        isparticipatePromotion = true;
                        break;
                    }
                }
                // The reduction is spread over lines not flagged IsAcross in proportion to each
                // line's amount over resultCount. Each share is rounded to cents, and the last
                // line in the sorted list takes the remainder so the shares add up to the
                // reduction. For example, 50 over lines of 300 and 200 on a base of 500 gives 30
                // and 20.
                if (reduceCount != decimal.Zero)//满足折扣要求 重新计算赠送总额
                {
                    Model.Order_product_mid promodel = null;
                    decimal dividShortPrice = 0;
                    decimal dividShortPrice2 = 0;
                    decimal dividShortPrice3 = 0;
                    // Sorting by ProductIdStr, highest first, fixes which line takes the rounding
                    // remainder.
                    List<Model.Order_product_mid> tempdetailList = orderdetailList.OrderByDescending(p => p.ProductIdStr).ToList();
                    for (int i = 0; i < tempdetailList.Count; i++)
                    {
                        promodel = tempdetailList[i];
                        if (!promodel.IsAcross)//完全不参加综合类型的促销活动的重算
                        {
                            if (promodel.IsPromotionedChangePrice)
                            {
                                // Lines whose price a promotion already lowered count at full
                                // amount. For the other lines, their combined share is taken off
                                // first.
                                dividShortPrice3 = promodel.Price * promodel.OrderCount;
                            }
                            else
                            {
                                dividShortPrice3 = (promodel.Price * promodel.OrderCount) - promodel.CombinedPrice;
                            }
                            dividShortPrice = Math.Round(reduceCount * (dividShortPrice3 / resultCount), 2, MidpointRounding.AwayFromZero);
                            if (i == tempdetailList.Count - 1)
                            {
                                promodel.PromotionOrderPrice = reduceCount - dividShortPrice2;
                            }
                            else
                            {
                                promodel.PromotionOrderPrice = dividShortPrice;
                            }
                            dividShortPrice2 += dividShortPrice;
                        }
                    }
                }
                orderItem.IsParticipatePromotion = isparticipatePromotion;
            }
            return giftlist;
        }
        /// <summary>
        /// 组合促销
        /// </summary>
        /// <param name="productlist">商品列表</param>
        /// <param name="productSelectGift">是否可选赠品</param>
        /// <param name="speciesPromotionRule">规则</param>
        /// <returns>字典</returns>
        public Dictionary<string, string> CountCombinedPromotion(List<Model.ProductData> productlist, out bool productSelectGift, out Model.PromotionRuleData speciesPromotionRule, List<long> diversionProIdList = null)
        {
            // The out values are reset first, so an early return reports no gift choice and an
            // empty rule.
            speciesPromotionRule = new Model.PromotionRuleData();
            productSelectGift = false;
            diversionProIdList = diversionProIdList ?? new List<long>();
            // Diversion ids are grouped before ToDictionary so that duplicate ids in the list
            // cannot make it throw. The dictionary is used only for lookups.
            var diversionpro = (from pid in diversionProIdList
                                group pid by new { pid } into g
                                select new { diversionproid = g.Key.pid }).ToDictionary(x => x.diversionproid, x => x.diversionproid);
            Dictionary<string, string> gifts = new Dictionary<string, string>();
            // An empty group, or a first product without a valid promotion or rules, returns an
            // empty dictionary and changes no prices.
            if (productlist == null || productlist.Count <= 0)
            {
                return gifts;
            }
            // The first product's promotion and rule list describe the whole group. Every member
            // shares the activity these came from.
            if (productlist[0].Promotion == null || productlist[0].Promotion.Id <= 0)
            {
                return gifts;
            }
            if (productlist[0].PromotionList == null || productlist[0].PromotionList.Count <= 0)
            {
                return gifts;
            }
            productBll = new ProductDataBll(this._dbName);
            string proStr = "";
            foreach (Model.ProductData p in productlist)
            {
                // Every product's price starts again from its old price before any rule is
                // applied.
                p.NewOrderPrice = p.OldOrderPrice;
                proStr += p.Id.ToString() + ",";
            }
            // The group's ids end with -1 after the trailing comma so the IN list ends in a value.
            IList<Model.ProductData> currentProductList = productBll.GetModelList(string.Format(" Id in({0})", proStr + "-1"));//商品信息
            decimal sumUnitCount = 0;//活动活动类型为金额时：活动有 商品议价 部分
            decimal combinedReduce = 0, sumComputePrice = 0;
            decimal proSalesUnitConversion = 1;
            decimal buySkuConversion = 1;
            Dictionary<long, decimal> dicList = new Dictionary<long, decimal>();
            foreach (Model.ProductData promodel in productlist)
            {
                // Release is cleared first, so only products whose units qualify below count
                // toward the quantity and the per-product price rules. Diversion products stay
                // unreleased and are left out of both sums.
                promodel.Release = false;//组合促销没有释放出来的商品是不参加促销计算的
                //略过分流商品
                if (diversionpro.ContainsKey(promodel.Id))
                {
                    continue;
                }
                Model.ProductData currentProduct = currentProductList.Where(pi => pi.Id == promodel.Id).FirstOrDefault();//商品基本信息
                if (currentProduct != null && currentProduct.Id > 0)
                {
                    #region 获取参加促销的在当前组合中释放出来的商品构成的数量
                    // Unit sizes follow the same rules as in CountProductPromotion. Released
                    // quantities of all products in the group add into one sumUnitCount, so 2
                    // cartons of 12 plus 6 single units give 30 when the promotion unit is the
                    // base unit.
                    proSalesUnitConversion = 0;
                    buySkuConversion = 0;
                    if ((currentProduct.IsUnit && promodel.Promotion.UnitId == currentProduct.UnitId) || (currentProduct.IsAllUnits == false) || promodel.Promotion.UnitId <= 0)
                    {
                        proSalesUnitConversion = 1;
                    }
                    else if (currentProduct.IsUnit1 && promodel.Promotion.UnitId == currentProduct.Unit1Id)
                    {
                        proSalesUnitConversion = currentProduct.Conversion1;
                    }
                    else if (currentProduct.IsUnit2 && promodel.Promotion.UnitId == currentProduct.Unit2Id)
                    {
                        proSalesUnitConversion = currentProduct.Conversion2;
                    }
                    if ((currentProduct.IsUnit && promodel.UnitId == currentProduct.UnitId) || (currentProduct.IsAllUnits == false) || promodel.UnitId <= 0)
                    {
                        buySkuConversion = 1;
                    }
                    else if (currentProduct.IsUnit1 && promodel.UnitId == currentProduct.Unit1Id)
                    {
                        buySkuConversion = currentProduct.Conversion1;
                    }
                    else if (currentProduct.IsUnit2 && promodel.UnitId == currentProduct.Unit2Id)
                    {
                        buySkuConversion = currentProduct.Conversion2;
                    }

                    if (buySkuConversion > 0 && proSalesUnitConversion > 0 && buySkuConversion >= proSalesUnitConversion)//商品基本单位不为空，商品参加活动的单位未空
                    {
                        sumUnitCount += Math.Round(promodel.UnitCount * (buySkuConversion / proSalesUnitConversion), 2, MidpointRounding.AwayFromZero);
                        promodel.Release = true;
                    }
                    // The promotion unit size is kept per product so that the reduced-price rule
                    // can turn the per-unit price into a per-base-unit price.
                    if (!dicList.ContainsKey(currentProduct.Id))
                    {
                        dicList.Add(currentProduct.Id, proSalesUnitConversion);
                    }
                    #endregion
                }
                // The amount total covers every non-diversion product, released or not. It uses
                // the edited price when one was set and the old price otherwise.
                if (promodel.IsUpdatePrice)//订货会价格修改
                {
                    sumComputePrice += promodel.UpdateOrderPrice * promodel.Count;
                }
                else
                {
                    sumComputePrice += (promodel.OldOrderPrice * promodel.Count);
                }
            }
            // Rules are tried from the highest condition down. The sales type and the rule kind
            // come from the first product's promotion and its first rule, and they apply to every
            // rule.
            List<Model.PromotionRuleData> list = productlist[0].PromotionList.OrderByDescending(pr => pr.Condition).ToList();//促销规则
            int proSalesType = productlist[0].Promotion.SalesType;//活动类型
            int promotionRule = productlist[0].PromotionList[0].PromotionRule;//规则类型

            bool flag = false;
            decimal privilege = 0;//降价金额
            int combineSalesType = 0;//数量1,金额2
            foreach (Model.PromotionRuleData rule in list)
            {
                // Quantity combinations compare the released quantity with each condition. Amount
                // combinations compare the amount total.
                if (proSalesType == (int)CombinedPromoSalesType.buyNumber)//数量
                {
                    combineSalesType = (int)CombinedPromoSalesType.buyNumber;
                    if (sumUnitCount >= rule.Condition)
                    {
                        // The gift rule fills "gifts" with the full gift string, or leaves it out
                        // and sets productSelectGift when fewer than all gifts may be chosen.
                        if (promotionRule == (int)PromotionRule.FullGift)
                        {
                            List<NameValueGroup> gitslist = GetGiftList(rule.Gifts);
                            int giftscount = (gitslist == null) ? 0 : gitslist.Count;
                            if (!(rule.SpeciesCount > 0 && rule.SpeciesCount < giftscount))
                            {
                                gifts.Add("gifts", rule.Gifts);
                            }
                            else
                            {
                                productSelectGift = true;
                            }
                            speciesPromotionRule = rule;
                            flag = true;
                            break;
                        }
                        else if (promotionRule == (int)PromotionRule.FullReduce)//满降
                        {
                            // The reduced-price rule changes only released products whose price
                            // was not edited. Privilege per promotion unit is divided by the
                            // stored unit size: 120 over 12 gives 10.00; at an old price of 12 and
                            // Count 24, CombinedPrice is 48.
                            List<Model.ProductData> tempProductList = productlist.Where(p => p.Release && (!p.IsUpdatePrice)).ToList();//订货会 修改了价格的商品单价不参加满降促销的计算
                            foreach (Model.ProductData pro in tempProductList)
                            {
                                //分流单品修改价格，享受组合促销
                                proSalesUnitConversion = 1;
                                dicList.TryGetValue(pro.Id, out proSalesUnitConversion);
                                pro.NewOrderPrice = Math.Round(rule.Privilege / proSalesUnitConversion, 2, MidpointRounding.AwayFromZero);//除以单位转换
                                pro.CombinedPrice = (pro.OldOrderPrice - pro.NewOrderPrice) * pro.Count;
                                combinedReduce += pro.CombinedPrice;//优惠的总额
                                pro.IsParticipatePromotion = true;
                                // Marking the price as changed makes the order-level split count
                                // the full line amount instead of deducting this share again.
                                pro.IsPromotionedChangePrice = true;//因为修改了商品价格，所以他分得的降价金额不再计算在订单级的促销里
                            }
                            speciesPromotionRule = rule;
                            // "reduce" holds the sum of the per-product drops. flag stays false
                            // here, because participation was already set on each changed product.
                            gifts.Add("reduce", combinedReduce.ToString());
                            break;
                        }
                        else if (promotionRule == (int)PromotionRule.FullDiscount)//满折
                        {
                            List<Model.ProductData> tempProductList = productlist.Where(p => p.Release && (!p.IsUpdatePrice)).ToList();//订货会 修改了价格的商品单价不参加满折促销的计算
                            foreach (Model.ProductData pro in tempProductList)
                            {
                                // The discount rule keeps Privilege percent of each eligible
                                // product's old price, rounded to cents. For example, 80 on a
                                // price of 25 gives 20.00, and with Count 3 the share is 15.
                                pro.NewOrderPrice = Math.Round(pro.OldOrderPrice * (rule.Privilege / 100), 2, MidpointRounding.AwayFromZero);
                                pro.CombinedPrice = (pro.OldOrderPrice - pro.NewOrderPrice) * pro.Count;
                                combinedReduce += pro.CombinedPrice;//优惠的总额
                                pro.IsParticipatePromotion = true;
                                pro.IsPromotionedChangePrice = true;//因为修改了商品价格，所以他分得的降价金额不再计算在订单级的促销里
                            }
                            speciesPromotionRule = rule;
                            gifts.Add("reduce", combinedReduce.ToString());
                            break;
                        }
                    }

                }
                else if (proSalesType == (int)CombinedPromoSalesType.sum)//金额，（订单总金额）满足条件才可进行活动
                {
                    combineSalesType = (int)CombinedPromoSalesType.sum;
                    // Amount combinations apply only when the computed total reaches the
                    // condition.
                    if (sumComputePrice >= rule.Condition)
                    {
                        if (promotionRule == (int)PromotionRule.FullGiftMoney)
                        {
                            List<NameValueGroup> gitslist = GetGiftList(rule.Gifts);
                            int giftscount = (gitslist == null) ? 0 : gitslist.Count;
                            if (!(rule.SpeciesCount > 0 && rule.SpeciesCount < giftscount))
                            {
                                gifts.Add("gifts", rule.Gifts);
                            }
                            else
                            {
                                productSelectGift = true;
                            }
                            speciesPromotionRule = rule;
                            flag = true;
                            break;
                        }
                        else if (promotionRule == (int)PromotionRule.AppreciablyNarrow)
                        {
                            // The fixed reduction is the rule's Privilege as it stands. It is
                            // spread over the products after the loop.
                            privilege = rule.Privilege;
                            gifts.Add("reduce", privilege.ToString());//降价金额总额
                            flag = true;
                            speciesPromotionRule = rule;
                            break;
                        }
                        else if (promotionRule == (int)PromotionRule.AppreciablyNarrowDiscount)
                        {
                            // The discount takes (100 − Privilege) percent of the total without
                            // rounding. For example, 80 on 1000 takes 200, which is then spread
                            // over the products.
                            privilege = sumComputePrice * ((100 - rule.Privilege) / 100);
                            gifts.Add("reduce", privilege.ToString());
                            flag = true;
                            speciesPromotionRule = rule;
                            break;
                        }
                    }
                }
            }
            //金额类型的组合促销，把降价金额按比例分摊到商品上
            if (privilege != decimal.Zero && proSalesType == (int)CombinedPromoSalesType.sum)
            {
                Model.ProductData promodel = null;
                decimal sumShortPrice = 0;
                decimal sumShortPrice2 = 0;
                decimal sumShortPrice3 = 0;
                // Under the amount type the Release part of the filter is always true, so released
                // and unreleased products both receive a share.
                List<Model.ProductData> tempList = productlist.Where(p => (p.Release || combineSalesType == (int)CombinedPromoSalesType.sum) && !p.IsPromotionedChangePrice).OrderByDescending(p => p.IdStr).ToList();//组合促销没有释放出来的商品是不参加促销计算的
                if (diversionProIdList != null && diversionProIdList.Count > 0)
                {
                    tempList = tempList.Where(x => !diversionProIdList.ToArray().Contains(x.Id)).ToList();//不参加分摊
                }
                for (int i = 0; i < tempList.Count; i++)
                {
                    promodel = tempList[i];
                    if (promodel.IsUpdatePrice)
                    {
                        sumShortPrice3 = promodel.UpdateOrderPrice * promodel.Count;
                    }
                    else
                    {
                        sumShortPrice3 = promodel.OldOrderPrice * promodel.Count;
                    }
                    sumShortPrice = Math.Round(privilege * (sumShortPrice3 / sumComputePrice), 2, MidpointRounding.AwayFromZero);
                    if (i == tempList.Count - 1)
                    {
                        promodel.CombinedPrice = privilege - sumShortPrice2;
                    }
                    else
                    {
                        promodel.CombinedPrice = sumShortPrice;
                    }
                    sumShortPrice2 += sumShortPrice;

                }

            }
            // After a gift or amount rule was met, every non-diversion product in the group is
            // marked as taking part, released or not.
            if (flag)
            {
                foreach (Model.ProductData promodel in productlist)
                {
                    if (!diversionpro.ContainsKey(promodel.Id))
                    {
                        promodel.IsParticipatePromotion = true;
                    }
                }
            }
            return gifts;
        }
        /// <summary>
        /// 为产品取促销模型
        /// </summary>
        /// <param name="customerId">会员id</param>
        /// <param name="item">商品模型</param>
        /// <param name="manuId">厂家id</param>
        public void SetProductPromotion(Guid customerId, Model.ProductData item, Guid manuId)
        {
            // Chooses the product's promotion in two steps: first the most recently updated active
            // promotion of any category, and then, if that one is a product promotion, the newest
            // product promotion alone.
            if (item != null)
            {
                promotionBll = new PromotionData(this._dbName);
                promotionRuleBll = new PromotionRuleData(this._dbName);
                customerDal = new DAL.CustomerData(this._dbName);
                orderDal = new OrderDataDal(this._dbName);
                //先获取所有级别的
                string wheres = string.Format(@"[ProductId]={0} AND 
                                            [State]={1} AND 
                                            '{2}' BETWEEN [BeginTime] AND [EndTime] AND 
                                            [ManufacturersId]='{3}' AND 
                                            [Release]=1", item.Id, (int)PromotionState.Effective, DateTime.Now, manuId);
                Model.CustomerData customerModel = customerDal.GetModel(customerId);
                if (customerModel != null)
                {
                    wheres = string.Format(@"[ProductId]={0} AND 
                                            [State]={1} AND 
                                            '{2}' BETWEEN [BeginTime] AND [EndTime] AND 
                                            [ManufacturersId]='{3}' AND 
                                            (([LevelIds] like '%{4}%' AND [AttributionAreaIds] like '%{5}%') OR [CustomerIds] like '%{6}%') AND 
                                            [Release]=1", item.Id, (int)PromotionState.Effective, DateTime.Now, manuId, customerModel.LevelId, customerModel.AttributionAreaId, customerModel.Id);
                }
                // Of all matching promotions, the one with the latest UpdateTime wins.
                Model.PromotionData promotionModel = promotionBll.GetModelList(wheres).OrderByDescending(a => a.UpdateTime).FirstOrDefault();
                if (promotionModel != null && promotionModel.Id > 0)
                {
                    if (promotionModel.Category == (int)PromotionCategory.ProductPromotion)//单品促销时，重新取单品促销
                    {
                        string productWheres = string.Empty;
                        if (customerModel != null)
                        {
                            productWheres = string.Format(@"[ProductId]={0} AND 
                                            [State]={1} AND 
                                            '{2}' BETWEEN [BeginTime] AND [EndTime] AND 
                                            [Category] = {3} AND 
                                            (([LevelIds] like '%{4}%' AND [AttributionAreaIds] like '%{5}%') OR [CustomerIds] like '%{6}%') AND 
                                            [ManufacturersId]='{7}' AND 
                                            [Release]=1", item.Id, (int)PromotionState.Effective, DateTime.Now, (int)PromotionCategory.ProductPromotion, customerModel.LevelId, customerModel.AttributionAreaId, customerModel.Id, manuId);
                        }
                        else
                        {
                            productWheres = string.Format(@"[ProductId]={0} AND 
                                            [State]={1} AND 
                                            '{2}' BETWEEN [BeginTime] AND [EndTime] AND 
                                            [Category] = {3} AND
                                            [ManufacturersId]='{4}' AND
                                            [Release]=1", item.Id, (int)PromotionState.Effective, DateTime.Now, (int)PromotionCategory.ProductPromotion, manuId);
                        }
                        promotionModel = promotionBll.GetModelList(productWheres).OrderByDescending(a => a.UpdateTime).FirstOrDefault();
                    }
                    // The product gets the promotion and its released rules sorted by condition
                    // from highest to lowest, the order CountProductPromotion expects for picking
                    // the largest threshold met.
                    if (promotionModel != null)
                    {
                        item.Promotion = promotionModel;
                        item.PromotionList = promotionRuleBll.GetModelList(string.Format("{0}{1} AND [Release]=1", "[PromotionId]=", promotionModel.Id)).OrderByDescending(a => a.Condition).ToList();
                    }
                }
            }
        }

        #endregion

        #region 订单再次计算重算优惠公用
        /// <summary>
        /// 获取订单促销
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="manuId">厂家ID</param>
        /// <param name="isDesc">是否降序排序</param>
        /// <param name="isFirstSingle">是否首单</param>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public List<Model.PromotionRuleData> GetOrderPromotionList(Guid customerId, Guid manuId, bool isDesc, out bool isFirstSingle, long orderId)
        {
            // Finds the single order-level promotion that applies to a customer and returns its
            // released rules sorted by condition. It also reports whether that promotion is a
            // first-order one.
            promotionBll = new PromotionData(this._dbName);
            promotionRuleBll = new PromotionRuleData(this._dbName);
            orderDal = new OrderDataDal(this._dbName);
            customerDal = new DAL.CustomerData(this._dbName);
            bool isHaveCustomer = false;
            isFirstSingle = false;
            Model.CustomerData cusModel = customerDal.GetModel(customerId);
            string wheres = string.Empty;
            // A known customer is checked for a first order against the manufacturer and the order
            // id, and is filtered by level and area or by customer id. An unknown customer gets no
            // audience filter and first-order promotions are left out.
            if (cusModel != null)
            {
                isHaveCustomer = true;
                isFirstSingle = orderDal.IsFirstSingle(manuId, customerId, orderId);
                wheres = string.Format(@"[state]={0} AND 
                                        '{1}' BETWEEN [beginTime] AND [endTime] AND 
                                        [category] = {2} AND 
                                        (([levelIds] like '%{3}%' AND [attributionAreaIds] like '%{4}%') OR ([customerIds] like '%{5}%')) AND
                                        [ManufacturersId]='{6}' AND
                                        [Release]=1", (int)PromotionState.Effective, DateTime.Now, (int)PromotionCategory.OrderPromotion, cusModel.LevelId, cusModel.AttributionAreaId, cusModel.Id, manuId);
            }
            else
            {
                wheres = string.Format(@"{0}{1} AND 
                                        '{2}' BETWEEN {3} AND {4} AND 
                                        {5} = {6} AND
                                        {7}'{8}' AND
                                        {9} and [IsFirstSingle]=0 ", "[State]=", (int)PromotionState.Effective, DateTime.Now, "[BeginTime]", "[EndTime]", "[Category]", (int)PromotionCategory.OrderPromotion,
                                        "[ManufacturersId]=", manuId, "[Release]=1");
            }
            Model.PromotionData model = null;
            // For a first-order customer, first-order promotions sort ahead of the rest, newest
            // first within each group. Everyone else only sees promotions that are not first-order
            // ones.
            if (isHaveCustomer && isFirstSingle)
            {
                model = promotionBll.GetModelList(wheres).OrderByDescending(a => a.IsFirstSingle).ThenByDescending(a => a.UpdateTime).FirstOrDefault();//先找首单优惠
            }
            else
            {
                wheres += " and [IsFirstSingle]=0";
                model = promotionBll.GetModelList(wheres).OrderByDescending(a => a.UpdateTime).FirstOrDefault();//找订单优惠
            }
            if (model != null)
            {
                // The reported flag is reset to the chosen promotion's own flag. A first-order
                // customer whose best match is an ordinary promotion therefore gets false.
                isFirstSingle = model.IsFirstSingle;//判断客户是否是首单客户
                if (isDesc)
                {
                    return promotionRuleBll.GetModelList(string.Format("{0}{1} AND [Release]=1", "[PromotionId]=", model.Id)).OrderByDescending(a => a.Condition).ToList();//按条件排序
                }
                else
                {
                    return promotionRuleBll.GetModelList(string.Format("{0}{1} AND [Release]=1", "[PromotionId]=", model.Id)).OrderBy(a => a.Condition).ToList();//按条件排序
                }
            }
            // With no matching promotion, the list is empty and isFirstSingle is false.
            isFirstSingle = false;
            return new List<Model.PromotionRuleData>();
        }
        /// <summary>
        /// 获取赠品列表
        /// </summary>
        /// <param name="gifts">赠品集合字符串</param>
        /// <returns>赠品列表</returns>
        public List<NameValueGroup> GetGiftList(string gifts)
        {
            // Parses a gift string of comma-separated "[id:count]" entries. Brackets are stripped
            // and each entry is split on ':'. For example, "[12:2],[15:1]" gives (12, "2") and
            // (15, "1"). Entries without a colon are dropped, and null or empty input gives an
            // empty list.
            List<NameValueGroup> giftslist = new List<NameValueGroup>();
            if (!string.IsNullOrEmpty(gifts))
            {
                string[] giftar = gifts.Split(',');
                foreach (string gift in giftar)
                {
                    string[] onegiftarr = gift.Replace("[", "").Replace("]", "").Split(':');
                    if (onegiftarr != null && onegiftarr.Length > 1)
                    {
                        giftslist.Add(new NameValueGroup()
                        {
                            Name = (onegiftarr[0]),
                            Value = (onegiftarr[1])
                        });
                    }
                }
            }
            return giftslist;
        }

        /// <summary>
        /// Finds the newest active product or combined promotion for a product and returns its rule
        /// text, or null when none matches or an error occurs. For customers, the customer's level,
        /// area and id filter it and the customer's ParentId is used as manufacturer. For
        /// suppliers, or when the id is not found, affDataId is used as manufacturer directly.
        /// </summary>
        public PromotionRuleAndContent GetPromotionData(long pid, string affDataId, bool isSupplier, string promoId)
        {
            promotionBll = new PromotionData(this._dbName);
            customerDal = new DAL.CustomerData(this._dbName);
            Model.CustomerData area = null;
            List<Model.PromotionData> modelList = null;
            string wheres = string.Empty;
            try
            {
                // Guid.Parse throws on text that is not a GUID. The catch below handles it and the
                // method returns null.
                area = customerDal.GetModel(Guid.Parse(affDataId));
                if (!isSupplier && area != null)
                {
                    wheres = string.Format(@"[ProductId]={0} AND 
                                            [State]={1} AND 
                                            '{2}' BETWEEN [BeginTime] AND [EndTime] AND( 
                                            [Category] ={3} or [Category]={4} )AND 
                                            (([LevelIds] like '%{5}%' AND [AttributionAreaIds] like '%{6}%') OR [CustomerIds] like '%{7}%') AND 
                                            [ManufacturersId]='{8}' AND 
                                            [Release]=1", pid, (int)PromotionState.Effective, DateTime.Now,
                                        (int)PromotionCategory.ProductPromotion, (int)PromotionCategory.CombinedPromotion, area.LevelId, area.AttributionAreaId, area.Id, area.ParentId);
                    // Only one row is fetched, sorted by updateTime from newest to oldest, so the
                    // most recently updated match supplies the rules.
                    modelList = base.GetModelList(1, " * ", wheres, "updateTime desc");
                }
                else
                {
                    wheres = string.Format(@"[ProductId]={0} AND 
                                            [State]={1} AND 
                                            '{2}' BETWEEN [BeginTime] AND [EndTime] AND (
                                            [Category]={3} or [Category]={4} )AND
                                            [ManufacturersId]='{5}' AND
                                            [Release]=1", pid, (int)PromotionState.Effective, DateTime.Now,
                                            (int)PromotionCategory.ProductPromotion, (int)PromotionCategory.CombinedPromotion, affDataId);
                    modelList = base.GetModelList(1, " * ", wheres, "updateTime desc");
                }
                if (modelList != null && modelList.Count > 0)
                {
                    return GetPromotionRuleAndContent(modelList[0].Id, AccountType.Customer);
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// 获取商品促销信息
        /// </summary>
        /// <param name="pid">商品ID</param>
        /// <param name="customerId">会员ID</param>
        /// <returns></returns>
        public PromotionRuleAndContent GetPromotion(long pid, string customerId)
        {
            // Takes the customer path of GetPromotionData, using the given id as a customer id.
            return GetPromotionData(pid, customerId, false, string.Empty);
        }
        public PromotionRuleAndContent GetPromotionSu(long pid, string manufacturersId)
        {
            // Takes the supplier path, where the given id is used directly as the manufacturer
            // filter.
            return GetPromotionData(pid, manufacturersId, true, string.Empty);
        }
        /// <summary>
        /// 同时删除多级促销信息
        /// </summary>
        /// <param name="promotionId"></param>
        /// <returns></returns>
        public bool DeleteWithSeries(long promotionId)
        {
            // The data layer removes the promotion together with its related rows.
            return promotionDal.DeleteWithSeries(promotionId);
        }
        #endregion

        /// <summary>
        /// 获取客户产品促销数据（查询单种商品实时促销）
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">归属ID</param>
        /// <param name="isAgency">是否是地区代理</param>
        /// <param name="where">查询条件</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总数</param>
        public IList<Model.ProductData> GetCustomerProductPromotionInfoList(Guid manufacturersId, Guid affidataId, bool isAgency, string @where, Guid customerId, int pageSize, int pageIndex, out int Counts)
        {
            productBll = new ProductDataBll(this._dbName);
            customerDal = new DAL.CustomerData(this._dbName);
            Counts = 0;
            IList<Model.ProductData> promotionList = new List<Model.ProductData>();
            Model.CustomerData customerModel = customerDal.GetModel(customerId);
            if (customerModel != null)
            {
                // The customer's level, area, id, parent and manufacturer are all passed along.
                // The table is then mapped to products by GetListForPromotion.
                DataTable dataTable = promotionDal.GetCustomerProductPromotionInfoList(manufacturersId, affidataId, where, isAgency, customerModel.LevelId, customerModel.AttributionAreaId, customerModel.Id, customerModel.ParentId, customerModel.ManufacturersId, pageSize, pageIndex, out Counts);
                promotionList = productBll.GetListForPromotion(dataTable);
            }
            return promotionList;
        }
        /// <summary>
        /// 获取客户订单促销数据（查询单个客户实时促销）
        /// </summary>
        /// <returns></returns>
        public IList<View_OrderPromotion> GetCustomerOrderPromotionInfoData(string where, Guid customerId, Guid activityId)
        {
            customerDal = new DAL.CustomerData(this._dbName);
            IList<View_OrderPromotion> modelList = new List<View_OrderPromotion>();
            // Produces the same listing rows as GetCusotmerOrderPromotionList, without paging and
            // from the unpaged data query. An unknown customer gives an empty list.
            Model.CustomerData customerModel = customerDal.GetModel(customerId);
            if (customerModel != null)
            {
                DataTable dt = promotionDal.GetCustomerOrderPromotionInfoList(where, customerModel.LevelId, customerModel.AttributionAreaId, customerId, customerModel.ParentId, activityId);
                int num = dt.Rows.Count;
                if (num > 0)
                {
                    for (int i = 0; i < num; i++)
                    {
                        View_OrderPromotion item = new View_OrderPromotion();
                        if (dt.Rows[i]["Id"].ToString() != "")
                        {
                            item.Id = long.Parse(dt.Rows[i]["Id"].ToString());
                        }
                        PromotionRuleAndContent promotionRuleContent = GetPromotionRuleAndContent(item.Id, AccountType.Customer);
                        List<string> rules = promotionRuleContent.RuleContentList;
                        List<string> keyvalues = promotionRuleContent.RuleKeyValue;
                        item.RuleName = promotionRuleContent.RuleName;
                        // Rule text is reversed from condition-descending to ascending order, as
                        // in the paged listing.
                        for (int ruleindex = rules.Count() - 1; ruleindex >= 0; ruleindex--)
                        {
                            item.RuleContent.Add(rules[ruleindex]);
                        }
                        for (int ruleindex = keyvalues.Count() - 1; ruleindex >= 0; ruleindex--)
                        {
                            item.RuleKeyvalue.Add(keyvalues[ruleindex]);
                        }
                        if (dt.Rows[i]["ManufacturersId"].ToString() != "")
                        {
                            item.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                        }
                        if (dt.Rows[i]["BeginTime"].ToString() != "")
                        {
                            item.BeignTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["BeginTime"].ToString()));
                        }
                        if (dt.Rows[i]["EndTime"].ToString() != "")
                        {
                            item.EndTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["EndTime"].ToString()));
                        }
                        if (dt.Rows[i]["UpdateTime"].ToString() != "")
                        {
                            item.UpdateTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["UpdateTime"].ToString()));
                        }
                        //促销窗体 是否第一单享受优惠
                        if (dt.Rows[i]["IsFirstSingle"].ToString() != "")
                        {
                            item.IsFirstSingle = Transform.TransBool(dt.Rows[i]["IsFirstSingle"].ToString());
                        }
                        if (dt.Rows[i]["State"].ToString() != "")
                        {
                            item.StateValue = int.Parse(dt.Rows[i]["State"].ToString());
                            switch (item.StateValue)
                            {
                                case (int)PromotionState.Effective: item.StateName = "促销中"; break;
                                case (int)PromotionState.NotStart: item.StateName = "未开始"; break;
                                case (int)PromotionState.Expired: item.StateName = "过期"; break;
                                case (int)PromotionState.Toinvalid: item.StateName = "作废"; break;
                            }
                        }
                        modelList.Add(item);
                    }
                }
            }
            return modelList;
        }
        /// <summary>
        /// 订单促销活动
        /// </summary>
        /// <param name="where"></param>
        public IList<View_OrderPromotion> GetOrderPromotionInfoData(string @where, Guid manuId)
        {
            IList<View_OrderPromotion> modelList = new List<View_OrderPromotion>();
            StringBuilder sb = new StringBuilder();
            // The filter keeps order promotions of this manufacturer with Release set. The
            // caller's where text is appended directly, so it has to begin with its own AND.
            sb.AppendFormat("[Category]={0}", (int)PromotionCategory.OrderPromotion);
            sb.AppendFormat(" AND [ManufacturersId]='{0}' AND [Release]=1", manuId);
            if (!string.IsNullOrEmpty(@where))
            {
                sb.Append(@where);
            }
            DataTable dt = promotionDal.GetList(sb.ToString());
            int num = dt.Rows.Count;
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    View_OrderPromotion item = new View_OrderPromotion();
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        item.Id = long.Parse(dt.Rows[i]["Id"].ToString());
                    }
                    // Each row triggers its own rule and product lookups through
                    // GetPromotionRuleAndContent.
                    PromotionRuleAndContent promotionRuleContent = GetPromotionRuleAndContent(item.Id, AccountType.Customer);
                    List<string> rules = promotionRuleContent.RuleContentList;
                    List<string> keyvalues = promotionRuleContent.RuleKeyValue;
                    item.RuleName = promotionRuleContent.RuleName;
                    for (int ruleindex = rules.Count() - 1; ruleindex >= 0; ruleindex--)
                    {
                        item.RuleContent.Add(rules[ruleindex]);
                    }
                    for (int ruleindex = keyvalues.Count() - 1; ruleindex >= 0; ruleindex--)
                    {
                        item.RuleKeyvalue.Add(keyvalues[ruleindex]);
                    }
                    if (dt.Rows[i]["ManufacturersId"].ToString() != "")
                    {
                        item.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[i]["BeginTime"].ToString() != "")
                    {
                        item.BeignTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["BeginTime"].ToString()));
                    }
                    if (dt.Rows[i]["EndTime"].ToString() != "")
                    {
                        item.EndTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["EndTime"].ToString()));
                    }
                    if (dt.Rows[i]["UpdateTime"].ToString() != "")
                    {
                        item.UpdateTime = Transform.TimeToString(DateTime.Parse(dt.Rows[i]["UpdateTime"].ToString()));
                    }
                    //促销窗体 是否第一单享受优惠
                    if (dt.Rows[i]["IsFirstSingle"].ToString() != "")
                    {
                        item.IsFirstSingle = Transform.TransBool(dt.Rows[i]["IsFirstSingle"].ToString());
                    }
                    if (dt.Rows[i]["State"].ToString() != "")
                    {
                        item.StateValue = int.Parse(dt.Rows[i]["State"].ToString());
                        switch (item.StateValue)
                        {
                            case (int)PromotionState.Effective: item.StateName = "促销中"; break;
                            case (int)PromotionState.NotStart: item.StateName = "未开始"; break;
                            case (int)PromotionState.Expired: item.StateName = "过期"; break;
                            case (int)PromotionState.Toinvalid: item.StateName = "作废"; break;
                        }
                    }
                    modelList.Add(item);
                }
                return modelList;
            }
            return modelList;
        }

        public Tuple<IList<Model.PromotionData>, IList<Model.PromotionData>, IList<Model.PromotionRuleData>, IList<Model.ProductData>> CustomerPromotionList(Guid affidataId, Guid customerId, int state, int propromCategory, int orderpromCategory, int combpromCategory, int pageIndex, int pageSize, out int count)
        {
            // The data layer returns four tables. They are mapped in the same order to product or
            // order promotions, rules and products.
            var dtuple = promotionDal.CustomerPromotionList(affidataId, customerId, state, propromCategory, orderpromCategory, combpromCategory, pageIndex, pageSize, out count);
            return Tuple.Create<IList<Model.PromotionData>, IList<Model.PromotionData>, IList<Model.PromotionRuleData>, IList<Model.ProductData>>(
                DataTableHelper.DataTableToList<Model.PromotionData>(dtuple.Item1),
                DataTableHelper.DataTableToList<Model.PromotionData>(dtuple.Item2),
                DataTableHelper.DataTableToList<Model.PromotionRuleData>(dtuple.Item3),
                DataTableHelper.DataTableToList<Model.ProductData>(dtuple.Item4));
        }
        /// <summary>
        /// 获取促销实体列表【不存储AreaId】
        /// </summary>
        public virtual List<Model.PromotionData> GetListNoAreaId(string strWhere)
        {
            var result = DataTableHelper.DataTableToList<Model.PromotionData>(promotionDal.GetListNoAreaId(strWhere));
            // A null mapping result becomes an empty list, so callers can iterate without
            // checking.
            return (result == null ? new List<Model.PromotionData>() : result.ToList());
        }

        /// <summary>
        /// 获取促销规则描述
        /// </summary>
        /// <param name="rule">规则值</param>
        /// <returns>规则描述</returns>
        public string GetPromotionRuleName(int rule)
        {
            // Gives the same labels as GetPromotionCategoryName, and an empty string for rules not
            // listed.
            string ruleStr = string.Empty;
            switch (rule)
            {
                case (int)PromotionRule.FullGift:
                case (int)PromotionRule.FullGiftMoney:
                    ruleStr = "满赠";
                    break;
                case (int)PromotionRule.FullReduce:
                    ruleStr = "满降";
                    break;
                case (int)PromotionRule.AppreciablyNarrow:
                    ruleStr = "满减";
                    break;
                case (int)PromotionRule.FullDiscount:
                case (int)PromotionRule.AppreciablyNarrowDiscount:
                    ruleStr = "满折";
                    break;
            }
            return ruleStr;
        }
        /// <summary>
        /// 判断是否促销活动冲突
        /// </summary>
        /// <returns></returns>
        public ReturnData CheckPromotionProductRule(Guid quarazoDataId, IList<Model.PromotionData> promotionList, int category)
        {
            // The result starts as success and turns false when any conflict is found. Each
            // conflicting promotion adds one message line naming the product's code and name, so a
            // product found several times is listed several times.
            ReturnData result = new ReturnData() { Result = true };
            var promotion = CheckPromotionProductRules(quarazoDataId, promotionList, category);
            if (promotion != null && promotion.Count > 0)
            {
                productBll = new ProductDataBll(this._dbName);
                result.Result = false;
                foreach (var item in promotion)
                {
                    Model.ProductData model = productBll.GetModel(item.ProductId);
                    result.Message += "商品【编码：" + model.ProductCode + " " + model.Name + "】已经参加其他营销活动\r\n<br>";
                }
            }
            return result;
        }

        /// <summary>
        /// 获取促销规则商品相同促销活动信息
        /// </summary>
        /// <param name="quarazoDataId">归属ID</param>
        /// <param name="promotionList">促销活动</param>
        /// <returns>商品集合</returns>
        public IList<Model.PromotionData> CheckPromotionProductRules(Guid quarazoDataId, IList<Model.PromotionData> promotionList, int category)
        {
            // Only combined and product promotions are checked; any other category returns an
            // empty list. A promotion goes into the result when its product already has another
            // active or pending promotion that overlaps in time, or one whose audience lists share
            // an entry.
            IList<Model.PromotionData> list = new List<Model.PromotionData>();
            //特惠，组合促销，活动，订货会都可以互相关联而且不能冲突
            if (category == (int)PromotionCategory.CombinedPromotion || category == (int)PromotionCategory.ProductPromotion)
            {
                salesPresellBll = new SalesPresellBll(this._dbName);
                string wheres = string.Format(" [Release]=1 AND [ManufacturersId]='{0}'  and (State={1} or State={2}) ", quarazoDataId, (int)SalesPresellState.inEffect, (int)SalesPresellState.waitStart);
                string wheresCommon = "";
                string wheresProToSalesPre = "";
                string wheresProToProm = "";
                foreach (var item in promotionList)
                {
                    // Rows from the promotion's own activity are excluded, so the promotion does
                    // not conflict with itself.
                    wheresCommon = wheres + string.Format(" and ProductId={0} and ActivityId <>'{1}'", item.ProductId, item.ActivityId);
                    //整合特惠
                    if (category == (int)PromotionCategory.ProductPromotion)//特惠
                    {
                        // A product promotion is checked only against combined promotions. A
                        // combined promotion is checked against every category.
                        wheresCommon += string.Format(" and Category={0}", (int)PromotionCategory.CombinedPromotion);
                    }
                    // Two time ranges overlap when the other promotion starts inside this range,
                    // starts before it and ends after its start, or ends inside it.
                    wheresProToSalesPre = wheresCommon + string.Format(" and((BeginTime >= '{0}' AND BeginTime <= '{1}')OR (BeginTime <= '{2}' AND EndTime >= '{3}') OR (EndTime >= '{4}' AND EndTime <= '{5}'))", item.BeginTime, item.EndTime, item.BeginTime, item.EndTime, item.BeginTime, item.EndTime);
                    // A presale hit on the product, or any overlapping promotion, marks a conflict
                    // at once.
                    if (salesPresellBll.CheckSalesPresell(0, quarazoDataId, item.ProductId.ToString(), item.BeginTime, item.EndTime).Result
                        || Exists(wheresProToSalesPre))
                    {
                        list.Add(item);
                    }
                    else
                    {
                        // Otherwise the remaining promotions on the product, those outside the
                        // time overlap, are compared by area, then level, then customer id lists.
                        // The promotion is added once for each one where Utility.RepeatCheck
                        // matches.
                        wheresProToProm = wheresCommon + string.Format(" and Id not in( select Id from PromotionData where {0})", wheresProToSalesPre);
                        foreach (var item1 in GetModelList(wheresProToProm))
                        {
                            if (!string.IsNullOrWhiteSpace(item.AttributionAreaIds) && !string.IsNullOrWhiteSpace(item1.AttributionAreaIds) && Utility.RepeatCheck(item.AttributionAreaIds.Split(','), item1.AttributionAreaIds.Split(',')))
                            {
                                list.Add(item);
                            }
                            else if (!string.IsNullOrWhiteSpace(item.LevelIds) && !string.IsNullOrWhiteSpace(item1.LevelIds) && Utility.RepeatCheck(item.LevelIds.Split(','), item1.LevelIds.Split(',')))
                            {
                                list.Add(item);
                            }
                            else if (!string.IsNullOrWhiteSpace(item.CustomerIds) && !string.IsNullOrWhiteSpace(item1.CustomerIds) && Utility.RepeatCheck(item.CustomerIds.Split(','), item1.CustomerIds.Split(',')))
                            {
                                list.Add(item);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 分配促销优惠
        /// </summary>
        /// <param name="quarazoDataId">归属ID</param>
        /// <param name="orderItem">订单模型</param>
        /// <param name="orderdetailList">订单明细</param>
        /// <returns>是否成功</returns>
        public bool PromotionSplit(Guid quarazoDataId, Model.OrderData orderItem, List<Model.Order_product_mid> orderdetailList)
        {
            try
            {
                // The combined split must run first because the order split reads each line's
                // CombinedPrice. Any exception is logged with a message and reported as false.
                CountCombinedPromotionSplit(quarazoDataId, orderItem, orderdetailList);
                CountOrderPromotionSplit(orderItem, orderdetailList);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("不启用重算促销，分摊订单商品促销金额错误：" + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 根据订单优惠 分摊到商品的促销金额
        /// </summary>
        /// <param name="orderItem">订单</param>
        /// <param name="orderdetailList">订单明细</param>
        /// <returns>是否成功</returns>
        public bool CountOrderPromotionSplit(Model.OrderData orderItem, List<Model.Order_product_mid> orderdetailList)
        {
            if (orderItem != null)
            {
                // The base is the total before the order reduction was taken off. For example,
                // NewSumPrice 450 with PromotionOrderPrice 50 gives a base of 500.
                decimal resultPrice = orderItem.NewSumPrice + orderItem.PromotionOrderPrice;
                decimal resultCount = orderItem.PromotionOrderPrice;
                // A zero order reduction leaves the lines untouched. Otherwise it is spread over
                // every line, IsAcross ones included.
                if (resultCount != decimal.Zero)//满足条件重新计算赠送总额
                {
                    Model.Order_product_mid promodel = null;
                    decimal dividShortPrice = 0;
                    decimal dividShortPrice2 = 0;
                    decimal dividShortPrice3 = 0;
                    // Sorting by ProductIdStr, highest first, fixes which line takes the rounding
                    // remainder.
                    List<Model.Order_product_mid> tempdetailList = orderdetailList.OrderByDescending(p => p.ProductIdStr).ToList();
                    for (int i = 0; i < tempdetailList.Count; i++)
                    {
                        promodel = tempdetailList[i];
                        // Lines whose price a promotion changed count at full amount. The others
                        // have their combined share taken off first.
                        if (promodel.IsPromotionedChangePrice)//订货价分摊
                        {
                            dividShortPrice3 = promodel.Price * promodel.OrderCount;
                        }
                        else
                        {
                            dividShortPrice3 = (promodel.Price * promodel.OrderCount) - promodel.CombinedPrice;
                        }
                        // Each share is the reduction times the line's part of the base, rounded
                        // to cents. The last line takes what is left, so 50 over lines of 300 and
                        // 200 gives 30 and 20.
                        dividShortPrice = Math.Round(resultCount * (dividShortPrice3 / resultPrice), 2, MidpointRounding.AwayFromZero);
                        if (i == tempdetailList.Count - 1)
                        {
                            promodel.PromotionOrderPrice = resultCount - dividShortPrice2;
                        }
                        else
                        {
                            promodel.PromotionOrderPrice = dividShortPrice;
                        }
                        dividShortPrice2 += dividShortPrice;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 根据商品组合优惠分摊到商品的促销金额
        /// </summary>
        /// <param name="quarazoDataId">归属ID</param>
        /// <param name="orderItem">订单</param>
        /// <param name="orderdetailList">订单明细</param>
        /// <returns>是否成功</returns>
        public bool CountCombinedPromotionSplit(Guid quarazoDataId, Model.OrderData orderItem, List<Model.Order_product_mid> orderdetailList)
        {
            productBll = new ProductDataBll(this._dbName);
            // Line-level data access bound to this instance's database name, used to read the
            // saved lines of the order.
            Order_product_mid omodel = new Order_product_mid(this._dbName);
            //获取非赠品的商品ID，然后根据前台提交的促销ActivityId进行组合商品其实价格的合计，然后按比例分摊到各商品上
            Dictionary<Guid, decimal> cdic = new Dictionary<Guid, decimal>();
            // Ids of submitted non-gift lines are combined with ids from the saved lines, so every
            // product in the order is looked up for promotions.
            List<long> proid = orderdetailList.Where(t => !t.IsGift).Select(t => t.ProductId).ToList();
            //用现有数据库数据，非最新，而非此次提交的商品
            List<Model.Order_product_mid> dborderlist = omodel.GetModelList(string.Format("[OrderId]={0} AND IsGift=0", orderItem.Id)).OrderBy(a => a.OrderIndex).ToList();

            // The saved non-gift lines of the order, in OrderIndex order, supply the combined
            // amounts that were stored with the order.
            foreach (Model.Order_product_mid o1 in dborderlist.Where(t => !t.IsGift))
            {
                if (!proid.Contains(o1.ProductId))
                {
                    proid.Add(o1.ProductId);
                }
            }
            string strprod = string.Join(",", proid);
            List<Model.ProductData> productlist = productBll.GetProductPromotionList(quarazoDataId, orderItem.CustomerId, (int)PromotionState.Effective, (int)PromotionCategory.ProductPromotion, (int)PromotionCategory.CombinedPromotion, ("," + strprod + ",")).ToList();//商品信息

            //根据获取后台数据库的该商品的在本订单中的组合促销信息
            foreach (Model.Order_product_mid o in dborderlist)
            {
                // Only amount-type combined promotions are collected here. Their stored line
                // shares are added up per ActivityId. Quantity types keep their per-product prices
                // and are not split again.
                Model.ProductData product = productlist.FirstOrDefault(t => t.Id == o.ProductId);
                if (product != null && product.Promotion != null)
                {
                    Model.PromotionData p = product.Promotion;
                    if (p.Category == (int)PromotionCategory.CombinedPromotion)
                    {
                        Guid aId = p.ActivityId;
                        if ( p.SalesType == (int)CombinedPromoSalesType.sum)
                        {
                            //重组（活动ID，金额合计）（组合优惠只取第一规则，所以可以这样）
                            if (cdic.ContainsKey(aId))
                            {
                                cdic[aId] = cdic[aId] + o.CombinedPrice;
                            }
                            else
                            {
                                cdic.Add(aId, o .CombinedPrice);
                            }
                        }
                    }
                }
            }
            decimal sumShortPrice = 0;//待分摊（还未计数量），唯一订单商品的优惠价格
            decimal sumShortPrice2 = 0;//上一个订单商品，已分摊的优惠价格累加，为了处理最后一个订单的分摊
            //实际金额=提交时订单商品级金额
            decimal realSumShortPrice = 0;//动态计算实际金额
            decimal sumShortPrice3 = 0;
            foreach (KeyValuePair<Guid, decimal> cc in cdic)
            {
                // For each activity, the stored total is spread over the submitted lines of its
                // products, in proportion to each line's amount. Edited lines use UpdatePrice and
                // others use Price.
                sumShortPrice2 = 0;
                //此活动ID下参加的商品
                List<long> combineProductIds = productlist.Where(t => t.Promotion.ActivityId == cc.Key).Select(t => t.Id).ToList();
                //组合满足的数量或金额应取最后一次提交的数据而不是此次提交（所以有cdic的重组；分组统计）
                List<Model.Order_product_mid> combindOrderProductList2 = orderdetailList.Where(t => combineProductIds.Contains(t.ProductId)).ToList();
                realSumShortPrice = combindOrderProductList2.Sum(o => o.IsUpdatePrice ? o.UpdatePrice * o.OrderCount : o.Price * o.OrderCount);

                //分摊是把原价（定义降幅计算）-优惠-改价；分摊优惠要保证原价-优惠>0；分摊时修改价格的不参于分摊
                for (int i = 0; i < combindOrderProductList2.Count; i++)
                {
                    //数量会有变化
                    Model.Order_product_mid ro = orderdetailList.FirstOrDefault(t => t.ProductId == combindOrderProductList2[i].ProductId) ?? new Model.Order_product_mid();
                    if (ro.IsUpdatePrice)
                    {
                        sumShortPrice3 = ro.UpdatePrice * ro.OrderCount;
                    }
                    else
                    {
                        sumShortPrice3 = ro.Price * ro.OrderCount;//这其中的小计未计数量
                    }
                    // Shares are rounded to cents, and the last line takes the remainder. For
                    // example, a stored total of 60 over lines of 200 and 100 gives 40 and 20.
                    sumShortPrice = Math.Round(cc.Value * (sumShortPrice3 / realSumShortPrice), 2, MidpointRounding.AwayFromZero);
                    if (i == combindOrderProductList2.Count - 1)
                    {
                        ro.CombinedPrice = cc.Value - sumShortPrice2;
                    }
                    else
                    {
                        ro.CombinedPrice = sumShortPrice;
                    }
                    sumShortPrice2 += sumShortPrice;

                }
            }
            return true;
        }
    }
}
