/*
 * Builds the promotion, activity, home-page, recommendation, browsing-history, image-path and
 * brand-delete answers for ProductService, and returns most of them as JSON strings.
 * GetActivityProductList loads one promotion and fills its product list through
 * GetViewActivityProduct. GetActivityInfo combines GetOrderPromotionList with
 * GetProductPromoClient, and GetSalesPromotion and GetActivityProductListPage wrap those same two
 * helpers. The methods keep no state between calls: each one creates its BLL objects from the
 * dbkey it is given, or from the database name that AccountBll.GetDbName resolves for a
 * manufacturer id. Most methods catch exceptions, log them through ExceptionHandler, and then
 * return an empty string or a default result object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using System.Text;
using BraveRel.Model;
using BraveRel.BLL;
using System.Drawing.Imaging;
using System.Drawing;
using BraveRel.Comm;

using BraveRel.Model.Enum;

namespace BraveRel.WebService
{
    /// <summary>
    /// ProductService 的摘要说明
    /// </summary>
    public partial class ProductService:IProduct
    {
        #region 获取促销商品列表
        /// <summary>
        /// 获取促销商品列表
        /// </summary>
        /// <returns></returns>
        public List<View_Product> GetViewActivityProduct(string dbkey, string customerId, string ActivityId, string ManufacturersId)
        {
            // The list starts empty and is returned unchanged when no promotion rows match, so
            // callers get an empty list rather than null.
            List<View_Product> list = new List<View_Product>();
            CustomerDataBll customerbll = new CustomerDataBll(dbkey);
            // With no customerId, the fresh CustomerData stays in place, and the SQL filters and
            // price lookups below use its default ManufacturersId, ParentId and Id values.
            Model.CustomerData customerinfo = new Model.CustomerData();
            if (!string.IsNullOrEmpty(customerId))
            {
                customerinfo = customerbll.GetModel(Transform.TransGuid(customerId));
            }
            ProductDataBll probll = new ProductDataBll(dbkey);
            PromotionDataBll promotionBLL = new PromotionDataBll(dbkey);
            UnitDataBll unBll = new UnitDataBll(dbkey);
            // Picks the activity's promotion rows with Category 3 that the database function
            // fun_isCanSee reports as visible (returns 1) for this manufacturer, product and
            // customer. The where clause is assembled by string concatenation.
            List<Model.PromotionData> prlist = promotionBLL.GetModelList(" ActivityId='" + Transform.TransGuid(ActivityId) + "' and Category=3 AND dbo.fun_isCanSee('" + customerinfo.ManufacturersId + "',[ProductId],'" + customerinfo.Id + "')=1");
            ShoppingCartDataBll bll = new ShoppingCartDataBll(dbkey);
            IList<Model.ShoppingCartData> shoplist = null;
            List<Model.ProductData> prodlist = null;
            List<ShopSpecData> listdata=null;
            if (prlist != null && prlist.Count > 0)
            {

                string listview = "0";
                Model.Product_customer_mid promoData = null;
                Model.ProductData productItem = null;
                PromotionRuleAndContent rule = null;
                Model.ShoppingCartData cartitem = null;
                Model.ProductData pro = null;
                Model.UnitData un = null;
                ShopSpecData shopSpec = null;
                SystemSettingBll systembll = new SystemSettingBll(dbkey);
                LevelDataBll levelBll = new LevelDataBll(dbkey);

                IList<Model.ProductData> promproductList = null;
                Dictionary<string, int> specList = new Dictionary<string, int>();
                List<Model.UnitData> unitlist = new List<Model.UnitData>();
                string productIds = string.Empty;
                string unitids = string.Empty;

                //产品促销关系表
                for (int i = 0; i < prlist.Count; i++)
                {
                    // Collects the product ids with a trailing comma; for example, products 11 and
                    // 12 give "11,12,".
                    productIds += prlist[i].ProductIdStr + ",";
                }
                // The promotion lookup is called while the list still ends in a comma, because the
                // trailing comma is trimmed only in the next block.
                promproductList = probll.GetProductPromotionList(customerinfo.ParentId, customerinfo.Id, 1, 1, 3, productIds, false, false);
                if (!string.IsNullOrEmpty(productIds))
                {
                    // Drops the trailing comma so the list fits an IN clause, so "11,12," becomes
                    // "11,12".
                    productIds = productIds.Substring(0, productIds.Length - 1);//购物车
                    // Loads this customer's cart rows and the product rows for the same ids; the
                    // cart rows are matched per product further down.
                    shoplist = bll.GetModelList(" customerId='" + customerinfo.Id + "' and productId in (" + productIds + ")");//产品列表
                    prodlist = probll.GetModelList(" Id in (" + productIds + ")");
                }

                string SPUIds = string.Empty;

                // Builds two lists from the loaded products: SPU ids quoted for string comparison,
                // as 'a','b',, and unit ids unquoted. Products that share an AffiliationId add
                // that SPU id more than once.
                for (int i = 0; i < prodlist.Count; i++)
                {
                    SPUIds += "'" + prodlist[i].AffiliationId + "',";
                    unitids = unitids + prodlist[i].UnitId.ToString() + ",";
                }

                if (!string.IsNullOrEmpty(SPUIds))
                {
                    SPUIds = SPUIds.Substring(0, SPUIds.Length - 1);
                    // Gets a dictionary keyed by AffiliationId that holds each SPU's specification
                    // count; it supplies SpecCount for every product in the main loop.
                    specList = probll.GetSpecCountList(SPUIds);//规格列表
                }

                if (!string.IsNullOrEmpty(unitids))
                {
                    unitids = unitids.Substring(0, unitids.Length - 1);
                    // Loads unit names only for units that belong to the customer's manufacturer,
                    // so a unit from another manufacturer leaves UnitName empty.
                    unitlist = new UnitDataBll(dbkey).GetModelList(" Id in (" + unitids + ") and ManufacturersId='" + customerinfo.ManufacturersId + "'");
                }

                // Gets cart totals grouped by SPU. These are read only in the branch that counts
                // the cart at SPU level instead of per product.
                listdata = bll.GetShoppingCartAffidList(customerinfo.Id.ToString(), SPUIds, productIds);

                for (int i = 0; i < prlist.Count; i++)
                {
                    View_Product pinfo = new View_Product();
                    // Each promotion row is matched to its product row by ProductId. The loop runs
                    // over the promotion rows, so the output follows their order.
                    productItem = prodlist.Where(a => a.Id == prlist[i].ProductId).FirstOrDefault();

                    // SpecCount is read from the SPU dictionary and becomes "0" when the
                    // dictionary is empty.
                    pinfo.SpecCount = specList != null && specList.Count > 0 ? specList[productItem.AffiliationId].ToString() : "0";

                    // Looks for a customer-specific price setting first; when customerId is null,
                    // the empty Guid's string is passed instead.
                    promoData = probll.GetProduct_SpecificCustomer(customerId ?? Guid.Empty.ToString(), productItem.IdStr, ManufacturersId);
                    // A result with a non-empty ManufacturersId counts as a customer-specific
                    // setting, and its price, order limits and order flag replace the general
                    // pricing.
                    if (promoData != null && promoData.ManufacturersId != Guid.Empty)
                    {
                        pinfo.OrderPrice = promoData.OrderPrice;
                        pinfo.MaxOrderCount = promoData.MaxOrderCount;
                        pinfo.MinOrderCount = promoData.MinOrderCount;
                        pinfo.IsOrder = promoData.IsOrder;
                    }
                    else
                    {
                        // Because this replaces the parameter itself, later iterations of the loop
                        // also pass the empty-Guid string to the customer-specific lookup.
                        if (string.IsNullOrEmpty(customerId))
                        {
                            customerId = Guid.Empty.ToString();
                        }
                        // General pricing is resolved from the manufacturer, parent and customer
                        // together. A null result falls through to the product's own market price
                        // in the else branch.
                        var proType = probll.GetProductMarketCostOrderPrice(customerinfo.ManufacturersId, customerinfo.ParentId, customerinfo.Id, productItem.Id);
                        if (proType != null)//parentId==useraccountid,如非全渠道类型
                        {
                            pinfo.MarketPrice = proType.MarketPrice;
                            pinfo.CostPrice = proType.CostPrice;
                            pinfo.OrderPrice = proType.OrderPrice;
                            pinfo.MaxOrderCount = proType.MaxOrderCount;
                            pinfo.MinOrderCount = proType.MinOrderCount;
                            pinfo.IsOrder = proType.IsOrder;
                            pinfo.IsAllowPriceName = proType.IsAllowPriceName;
                            MultiLevelProductNoPutawayBll multiLevelProductNoPutawayBll = new MultiLevelProductNoPutawayBll(dbkey);
                            // Put-away state is checked against the customer's ParentId, so it
                            // reflects the listing of the account above the customer.
                            pinfo.IsPutaway = multiLevelProductNoPutawayBll.IsPutaway(customerinfo.ParentId, productItem.Id);

                            // When price changes are not allowed for products that are not put
                            // away, such a product is skipped with continue and left out of the
                            // result. When they are allowed, it is returned either way.
                            if (!proType.IsAllowPriceName)//不允许未上架改价
                            {
                                //不允许未上架商品改价,需要判断商品是否上架
                                if (!pinfo.IsPutaway)
                                {
                                    continue;
                                }
                            }
                            else//允许未上架商改价
                            {
                                //上架与否都返回
                            }
                        }
                        else
                        {
                            //如果是全渠道型平台 ,取商品表中的信息                        
                            pinfo.OrderPrice = productItem.MarketPrice;
                        }
                    }

                    //促销信息
                    if (promproductList != null && promproductList.Count > 0)
                    {
                        // The promoted product is found by parsing IdStr to long; a product with
                        // no matching promotion keeps the prices set above without promotion text.
                        pro = promproductList.Where(p => p.Id == long.Parse(productItem.IdStr)).FirstOrDefault();
                        if (pro != null && pro.Id > 0 && pro.PromotionList != null)
                        {
                            // Only the first entry of PromotionList supplies the rule text, and
                            // the same text goes into both PromotionState and PromotionName.
                            pinfo.PromotionState = Utility.GetPromotionRule(pro.PromotionList[0].PromotionRule);
                            pinfo.PromotionName = Utility.GetPromotionRule(pro.PromotionList[0].PromotionRule);
                        }
                    }

                    // listview is parsed as a decimal; a value up to 1 counts the cart per
                    // product, and a larger value counts it per SPU.
                    if (Transform.TransDecimal(listview) <= 1)
                    {
                        if (shoplist != null && shoplist.Count > 0)
                        {
                            cartitem = shoplist.Where(a => a.ProductId == prlist[i].ProductId).FirstOrDefault();
                            if (cartitem != null)
                            {
                                // The cart count prefers UnitCount and uses Count only when
                                // UnitCount is zero; for example, UnitCount 0 and Count 5 gives 5.
                                pinfo.CartCount = cartitem.UnitCount == 0 ? cartitem.Count : cartitem.UnitCount;
                            }
                        }
                    }
                    else
                    {
                        if (listdata != null)
                        {
                            shopSpec = listdata.Where(a => a.AffiliationId == productItem.AffiliationId).FirstOrDefault();
                        }

                        // When no SPU-level cart row is found, the cart count is 0.
                        pinfo.CartCount = shopSpec != null ? shopSpec.Count : 0;
                    }


                    un = unitlist.Where(a => a.Id == productItem.UnitId).FirstOrDefault();

                    pinfo.affiliationId = productItem.AffiliationId;
                    pinfo.PromotionState = rule != null ? rule.RuleName : "";
                    pinfo.Name = productItem.Name;
                    pinfo.Id = productItem.IdStr;
                    pinfo.ProductCode = productItem.ProductCode;
                    pinfo.SaveName = productItem.ImgName;
                    pinfo.ModelNum = productItem.ModelNum;
                    pinfo.UnitName = un != null ? un.Name : string.Empty;
                    // The owner shown is the product's CustomerId, or its ManufacturersId when
                    // CustomerId is Guid.Empty.
                    pinfo.CustomerId = productItem.CustomerId == Guid.Empty ? productItem.ManufacturersId : productItem.CustomerId;

                    // Both checks depend only on the customer's manufacturer, so every iteration
                    // gets the same answers.
                    bool result = new AccountBll().NonStandardCheckPower(customerinfo.ManufacturersId, 327);//是否开启了自定义SKU
                    bool isCustomSpec = ConfigHelper.IsOpenCustomSpec(customerinfo.ManufacturersId);//是否开启自定义规格

                    // With custom SKU and custom specification both on, SPUCustomType records
                    // whether the SPU is custom as 1 or 0.
                    if (result && isCustomSpec)
                    {
                        pinfo.SPUCustomType = probll.GetSPKCustomType(productItem.AffiliationId) ? 1 : 0;
                    }
                    else
                    {
                        // Without both switches, products whose CustomType is 1 are dropped from
                        // the list.
                        if (productItem.CustomType == 1)
                        {
                            continue;
                        }
                    }

                    // Only products that pass every skip above are added, so the result can be
                    // shorter than the number of promotion rows.
                    list.Add(pinfo);

                }
            }
            return list;
        }
        #endregion

        #region 获取促销单品
        /// <summary>
        /// 根据促销Id 返回商品集
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ManufacturersId"></param>
        /// <param name="proId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        string IProduct.GetActivityProductList(string dbkey, string ManufacturersId, string proId, string customerId)
        {
            // Returns an empty string when dbkey, ManufacturersId or proId is missing, without
            // touching the database.
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(ManufacturersId) || string.IsNullOrEmpty(proId))
            {
                return string.Empty ;
            }
            Model.PromotionData pro = new Model.PromotionData();
            // The promotion is loaded by its numeric id. When none is found, pro is null and the
            // method serializes null at the end.
            pro = new PromotionDataBll(dbkey).GetModel(" Id='" + Transform.TransInt64(proId) + "'  ");
            Model.CustomerData c = new Model.CustomerData();
            // Without a customer, the record whose key is the ManufacturersId value is loaded, and
            // its Id replaces ManufacturersId for the product lookup at the end.
            if (string.IsNullOrEmpty(customerId))
            {
                c = new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(ManufacturersId));
                if (c != null)
                {
                    ManufacturersId = c.Id.ToString();
                }
            }
            if (pro != null)
            {
                Model.PromotionRuleData r = new BLL.PromotionRuleData(dbkey).GetModel(" PromotionId='" + Transform.TransInt64(proId) + "'");
                // The promotion's rule text is stored in SalesTypeStr; it comes from the
                // PromotionRuleData row with the same PromotionId.
                pro.SalesTypeStr = Utility.GetPromotionRule(r.PromotionRule);
                PromotionRuleAndContent t = new PromotionRuleAndContent();
                // Rule content is read from the customer's view when a customerId is given, and
                // from the user's view otherwise.
                if (!string.IsNullOrEmpty(customerId))
                {
                    t = new PromotionDataBll(dbkey).GetPromotionRuleAndContent(
                        Transform.TransInt64(proId), AccountType.Customer);
                }
                else
                {
                    t = new PromotionDataBll(dbkey).GetPromotionRuleAndContent(
                       Transform.TransInt64(proId), AccountType.User);
                }
                pro.AttributionAreaIds = string.Empty;
                // ActivityContent becomes an empty list, not null, when no rule content is
                // returned.
                pro.ActivityContent = t != null ? t.RuleContentList : new List<string>();
                // Products are listed for the promotion's ActivityId, not for proId itself,
                // through GetViewActivityProduct.
                pro.ProductList = GetViewActivityProduct(dbkey, customerId, pro.ActivityId.ToString(), ManufacturersId);
            }
            // Dates are formatted with the converter that CustomerOrderService.GetFormatDate
            // supplies; a missing promotion gives the JSON text "null".
            return JsonConvert.SerializeObject(pro, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
        }
        #endregion

        #region  获取O2O客户端首页需要的统计数据
        /// <summary>
        /// 获取首页统计数据
        /// </summary>
        /// <param name="cusotmerId"></param>
        /// <param name="IsSeachNoStartSalesPresell">是否查询还没开始的预售</param>
        /// <returns></returns>
        public string GetIndexCount(string dbkey,string cusotmerId, bool IsSeachNoStartSalesPresell)
        {
            // An empty indexCount is serialized when dbkey or the customer id is missing, but a
            // customer id with no record returns an empty string, so callers must handle both
            // results.
            indexCount indexData = new indexCount();

            if (string.IsNullOrEmpty(dbkey))
            {
                return JsonConvert.SerializeObject(indexData);
            }

            // A customer id that converts to Guid.Empty counts as missing, which is why Guid.Parse
            // below cannot be reached with empty input.
            if (cusotmerId == "" || Transform.TransGuid(cusotmerId) == Guid.Empty)
            {
                return JsonConvert.SerializeObject(indexData);
            }

            var bll = new CustomerDataBll(dbkey);
            var customerinfo = bll.GetModel(Guid.Parse(cusotmerId));
            if (customerinfo == null)
            {
                return string.Empty;
            }
            try
            {
                ProductService proServe = new ProductService();
                // A customer counts as a sub-account when its ManufacturersId differs from its
                // ParentId; only the presell count below uses this flag.
                bool IsSubAccount = customerinfo.ManufacturersId != customerinfo.ParentId;

                #region 促销
                // Active activities (State 1) are counted for the customer's ParentId, so a
                // sub-account sees the activities of the account above it.
                string whereSql = string.Format(" PromotionMainData.[State] = {0} AND [ManufacturersId]='{1}'", 1, customerinfo.ParentId);

                // SalesCount holds the number of activities, while PromCount below holds the
                // product promotions visible to this customer.
                indexData.SalesCount = new PromotionMainDataBll(dbkey).GetPromotionMainCount(whereSql);

                indexData.PromCount = new PromotionDataBll(dbkey).GetCustomerProductPromotionCount(customerinfo.ManufacturersId,
                    customerinfo.ParentId, customerinfo.Id, "");

                #endregion

                #region  订单

                // Counts released orders that are paid and not in state 7. The next count takes
                // released orders in state 5.
                indexData.OutPutOrderCount = new OrderDataBll(dbkey).GetOrderCount(" Release=1 and customerId='" + Guid.Parse(cusotmerId) + "' and paymentState=1 and orderState<>7 ");

                indexData.ShipmentsOrderCount = new OrderDataBll(dbkey).GetOrderCount(" Release=1 and customerId='" + Guid.Parse(cusotmerId) + "' and orderState=5 and orderState<>7 ");

                indexData.CouponCount = new CouponBll(dbkey).GetNoLeadQty(customerinfo.ParentId, customerinfo.Id);   //优惠卷
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append(" IsPutaway=1 ");
                // Unless unstarted presales are requested, only presales with PresellType 1 and
                // PresellState 1 are counted.
                if (!IsSeachNoStartSalesPresell)
                {
                    strWhere.Append(" and PresellType = 1 and PresellState = 1 ");
                }
                // With the product-visibility power on, the manufacturer's own products count only
                // when they carry a visible item or category id, while products of other owners
                // are not restricted.
                if (new AccountBll().NonStandardCheckPower(customerinfo.ManufacturersId, (long)NonStandardPowerEnum.商品可视))
                {
                    strWhere.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", customerinfo.ManufacturersId);
                }
                // The presell count receives the sub-account flag together with the where text
                // built above.
                indexData.SalesPresellProCount = new SalesPresellBll(dbkey).GetCustomerSalesPresellProductCount(IsSubAccount, customerinfo.ParentId, customerinfo.Id, strWhere.ToString());
                #endregion
            }
            catch (Exception e)
            {
                // After an exception, the counts filled in before the failure stay in indexData
                // and are still returned.
                ExceptionHandler.HandleException(e);
            }
            return JsonConvert.SerializeObject(indexData);
        }
        #endregion

        #region 获得下单满送列表 不再使用 已经由 GetActivityList 取代
        /// <summary>
        /// 获取订单优惠
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="customerId"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        string IProduct.GetSalesPromotion(string dbkey,int pageSize, int pageIndex, string customerId, out int count)
        {
            // An empty ActivityId asks for every activity; only the first page is built, and count
            // is not filled in.
            List<View_OrderPromotion> list = GetOrderPromotionList(dbkey, pageSize, pageIndex, customerId, string.Empty);
            count = 0;//取消计算总数

            // An empty or null list returns an empty string rather than "[]".
            if (list != null && list.Count > 0)
            {
                return JsonConvert.SerializeObject(list);
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 获取促销列表 ,如果不传客户ID,则返回传入供应商的促销活动列表 ;如果传入客户ID,则返回该店铺订阅的供应商的促销活动列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="customerId">客户ID</param>
        /// <param name="ActivityId">活动ID,如为空,表示返回全部活动列表</param>
        /// <returns></returns>
        public List<View_OrderPromotion> GetOrderPromotionList(string dbkey, int pageSize, int pageIndex, string customerId, string ActivityId)
        {
            // count receives the paging total but is not returned; the caller only gets the
            // filtered list.
            int count = 0;
            PromotionDataBll ps = new PromotionDataBll(dbkey);//促销的BLL类实例
            var prBLL = new BLL.PromotionRuleData(dbkey);//促销内规则的BLL

            Model.PromotionRuleData prData = null;
            Guid customerGuid = Guid.Empty;//客户ID

            if (!string.IsNullOrEmpty(customerId))
            {
                // Guid.Parse sits outside the try block, so a malformed customerId throws to the
                // caller instead of being logged.
                customerGuid = Guid.Parse(customerId);
            }

            List<View_OrderPromotion> list = null;
            List<View_OrderPromotion> orderList = new List<View_OrderPromotion>();//活动列表
            try
            {
                //客户获取的还是那个供应商的活动，需要传入供应商ID给改为供应商账户id  供应商账户id可以调用CustomerData 的 GetModel （Guid SuId） 返回CustomerId
                list = ps.GetCustomerOrderPromotionPage(pageSize, pageIndex, customerGuid, Transform.TransGuid(ActivityId), out count);//获取已完成的促销活动列表
                // Without a customer, customerGuid stays Guid.Empty, and the doc comment above
                // states that the manufacturer's own activities are returned in that case.
                if (list != null && list.Count > 0)
                {
                    // Activities are filtered by their display state text, so only entries whose
                    // StateName is "促销中" are kept.
                    orderList = list.Where(a => a.StateName == "促销中").ToList();//过滤出将要进行或进行中的活动
                    for (var i = 0; i < orderList.Count; i++)
                    {
                        prData = prBLL.GetModel(" PromotionId ='" + orderList[i].Id + "'");//取出促销规则
                        // The gift list parsed from the rule's Gifts field supplies the gift count
                        // used in the multi-select rule.
                        int giftCount = ps.GetGiftList2(prData.Gifts).Count;//赠品数量
                        // IsMultiselect is true only when SpeciesCount is positive and differs
                        // from the gift count. For example, 2 species with 3 gifts gives true, 3
                        // with 3 gives false, and 0 gives false.
                        orderList[i].IsMultiselect = (prData.SpeciesCount > 0 && (giftCount != prData.SpeciesCount)) ? true : false;
                        // First-order-only promotions get the "首单" prefix in front of their rule
                        // name.
                        orderList[i].RuleName = orderList[i].IsFirstSingle ? "首单" + orderList[i].RuleName : orderList[i].RuleName;

                    }
                }
            }
            catch (Exception e)
            {
                // After an exception, the list is returned as processed so far, so some entries
                // may lack the multi-select flag or the name prefix.
                ExceptionHandler.HandleException(e);
            }
            return orderList; ;
        }

        #endregion

        #region 获取促销列表 ,替代原有的需要多次才能获取促销列表方法
        string IProduct.GetActivityList(string dbkey,int pagesize, int pageIndex, string orderBy, string customerId, string ManufacturersId)
        {
            try
            {
                // Guid.Parse runs inside the try block, so a null or malformed customerId is
                // logged and the method returns an empty string.
                if (string.IsNullOrEmpty(dbkey) || Guid.Parse(customerId) == Guid.Empty)
                {
                    return string.Empty;
                }
                Model.CustomerData CustomerInfo=new CustomerDataBll(dbkey).GetModel(Transform.TransGuid(customerId));
                int count = 0;
                if (string.IsNullOrEmpty(orderBy))
                {
                    // Without an explicit order, activities are sorted newest first by CreateTime.
                    orderBy = "[CreateTime] DESC";
                }

                List<Model.PromotionMainData> list = new List<Model.PromotionMainData>();
                //进行或完成的促销活动
                string whereSql = string.Format(" PromotionMainData.[State] = {0} AND [ManufacturersId]='{1}'", 1, CustomerInfo.ParentId);

                // Paging happens in the database before the state filter, so a returned page can
                // hold fewer than pagesize activities.
                list = new PromotionMainDataBll(dbkey).GetModelList(whereSql, orderBy, pagesize, pageIndex, out count);
                //只需进行中的促销活动
                for (int i = 0; i < list.Count; i++)
                {                   
                    // StateName is computed from State here and drives the removal test.
                    list[i].StateName = Utility.GetActivityState(list[i].State);
                    if(list[i].StateName!="促销中")
                    {
                        // Stepping i back after Remove keeps the element that shifts into slot i
                        // from being skipped. In A, B, C with B ended, removing B at i=1 resets i
                        // to 0, so C is checked next at i=1.
                        list.Remove(list[i]);
                        i--;
                    }
                }
                // The filtered list is serialized with the same date formatting as the other
                // activity results.
                return JsonConvert.SerializeObject(list, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        #endregion

        #region 活动详情
        /// <summary>
        /// 返回活动详细信息
        /// </summary>
        /// <param name="ManufacturersId">供应商ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="ActivityId">活动ID</param>
        /// <returns></returns>
        string IProduct.GetActivityInfo(string dbkey,string ManufacturersId, string customerId, string ActivityId)
        {
            try
            {
                // Returns an empty string when any id is missing or when ActivityId does not
                // convert to a non-empty Guid.
                if (string.IsNullOrEmpty(ManufacturersId) || string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(ActivityId) || Transform.TransGuid(ActivityId) == Guid.Empty)
                {
                    return string.Empty;
                }
                var bll = new PromotionDataBll(dbkey);
                var mbll = new PromotionMainDataBll(dbkey);//活动main表的bll
                Model.PromotionMainData mainData = new Model.PromotionMainData();

                mainData = mbll.GetModel(Transform.TransGuid(ActivityId));

                if (mainData == null)
                {
                    return string.Empty;
                }

                mainData.StateName = Utility.GetActivityState(mainData.State);
                // Order promotions are taken as one page of up to 100 and already filtered to
                // running ones by GetOrderPromotionList.
                mainData.OrderPromotionList = GetOrderPromotionList(dbkey,100, 1, customerId, ActivityId);//订单优惠
                // Product promotions are taken as one page of up to 1000 for the same activity and
                // manufacturer.
                mainData.ProductPromotionList = GetProductPromoClient(dbkey, customerId, string.Empty, "", 1000, 1, string.Empty, string.Empty, string.Empty, ActivityId, ManufacturersId, "false");//商品优惠
                return JsonConvert.SerializeObject(mainData, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            return string.Empty;
        }
        #endregion 

        #region 获取促销列表中的商品 ，替代原有的需要多次才能获取促销商品方法
        public string GetActivityProductListPage(string dbkey, string customerId, int pageSeize, int pageIndex, string ActivityId, string ManufacturersId)
        {
            try
            {
                // Paged form of the product-promotion lookup that GetActivityInfo uses; any
                // exception gives an empty string.
                return JsonConvert.SerializeObject(GetProductPromoClient(dbkey, customerId, string.Empty, "", pageSeize, pageIndex, string.Empty, string.Empty, string.Empty, ActivityId , ManufacturersId, "false"));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        #endregion

        #region 获得广告列表
        /// <summary>
        /// 获得广告列表
        /// </summary>
        /// <param name="manufacturersId">厂商id</param>
        /// <returns></returns>
        string IProduct.GetAdvertisement(string dbkey,string ManufacturersId)
        {
            // Guid.Parse is not guarded here, so a malformed ManufacturersId throws to the caller;
            // an empty result gives an empty string.
            IList<View_Advertisement> viewAdvertisementList = new AdvertisementDataBll(dbkey).GetAdvertisementList(" ManufacturersId='" + Guid.Parse(ManufacturersId) + "'");

            if (viewAdvertisementList != null && viewAdvertisementList.Count > 0)
            {
                return JsonConvert.SerializeObject(viewAdvertisementList);
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region  猜你喜欢商品列表

        /// <summary>
        ///  猜你喜欢商品列表
        /// </summary>
        ///<param name="manufacturersId">供应商Id</param>
        /// <param name="customerId">传入客户Id，供应商下单时传供应商用户Id</param>
        /// <param name="productId">商品Id</param>
        /// <param name="pagesize">获取商品个数</param>
        /// <param name="pageindex">获取商品页数索引</param>
        /// <returns></returns>
        public string GetRecommandProductList(string manufacturersId, string customerId, string productId, int pagesize, int pageindex)
        {
            try
            {
                // The manufacturer id resolves which database to use; an unknown manufacturer
                // gives an empty string.
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(manufacturersId));
                if (string.IsNullOrEmpty(dbName))
                {
                    return string.Empty;
                }
                CustomerDataBll bll = new CustomerDataBll(dbName);
                RecommandMatchBll recommandBll = new RecommandMatchBll(dbName);
                // A list is returned only when non-standard power 335 is enabled for the
                // manufacturer and the customer exists; otherwise the method returns an empty
                // string.
                bool isRecommandMatch = new AccountBll().NonStandardCheckPower(Transform.TransGuid(manufacturersId), 335);
                if (isRecommandMatch)
                {
                    Model.CustomerData cust = bll.GetModel(Transform.TransGuid(customerId));
                    if (cust != null)
                    {
                        // The call passes pageindex before pagesize, reversing this method's
                        // parameter order.
                        List<BraveRel.Model.ProductInfo_Promotion> proList = recommandBll.GetRecommandProductList(cust.ManufacturersId, cust.ParentId, cust.Id, Transform.TransInt64(productId), pageindex, pagesize, false);
                        //根据客户Id获取推荐的商品集合
                        proList = GetProductIncome1(proList, dbName, cust, true);
                        // Id and prices are copied into each ShareProductData before
                        // SetProductSharePrice runs, because that call works only on the share
                        // objects collected from this list.
                        foreach (ProductInfo_Promotion item in proList)
                        {
                            item.ShareProductData.ProductId = item.Id;
                            item.ShareProductData.MarketPrice = item.MarketPrice;
                            item.ShareProductData.CostPrice = item.CostPrice;
                        }
                        //根据商品信息推荐的商品信息设置商品价格
                        new ProductDataBll(dbName).SetProductSharePrice(cust.ManufacturersId, cust.ParentId, proList.Select(t => t.ShareProductData).ToList<BraveRel.Model.ShareProductData>());
                        // The serialized list carries the share prices that the previous call set
                        // on its ShareProductData entries.
                        return JsonConvert.SerializeObject(proList);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        #endregion

        #region 猜你喜欢
        /// <summary>
        ///  猜你喜欢
        /// </summary>
        /// <param name="customerId">客户Id</param>
        /// <param name="manufacturersId">供应商Id</param>
        /// <param name="cataegoryId">分类Id</param>
        /// <param name="pagesize">获取个数</param>
        /// <param name="pageindex">页码</param>
        /// <returns></returns>
        public string  GetGuessLikeProductList(string manufacturersId, string customerId, string productId, string categoryId, int pagesize, int pageindex)
        {
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(manufacturersId));
                if (string.IsNullOrEmpty(dbName))
                {
                    return string.Empty;
                }
                CustomerDataBll bll = new CustomerDataBll(dbName);
                RecommandMatchBll recommandBll = new RecommandMatchBll(dbName);
                Model.CustomerData customerinfo = bll.GetModel(Transform.TransGuid(customerId));
                if (customerinfo != null)
                {
                    // Only the first of a comma-separated category list is used; for example,
                    // "15,22" gives 15. A null categoryId throws, is logged, and gives an empty
                    // string.
                    long cid = Transform.TransInt64(categoryId.Split(',')[0]);
                    //获取配置智能推荐页码数量10
                    int maxPagIndex = Transform.TransInt32(ConfigHelper.GetConfig("utility", "GuessLike", "pageindex"), 10);
                    List<ProductInfo_Promotion> list = new List<ProductInfo_Promotion>();
                    // Pages past the configured maximum, 10 by default, return "[]" rather than an
                    // empty string, so paging simply stops.
                    if (pageindex <= maxPagIndex)
                    {
                        list = recommandBll.GetGuessLikeList(customerinfo.ManufacturersId, customerinfo.ParentId, customerinfo.Id, Transform.TransInt64(productId),cid, pageindex, pagesize);
                    }
                    return JsonConvert.SerializeObject(list);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        #endregion

        #region 浏览记录
        /// <summary>
        /// 浏览足迹
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public string GetProductFootmarks(string manufacturersId, string customerId, int pageSize, int pageIndex)
        {
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(manufacturersId));
                if (string.IsNullOrEmpty(dbName))
                {
                    return string.Empty ;
                }
                int count = 0;
                // The total from the out parameter is dropped; only the page of visit records is
                // serialized.
                return JsonConvert.SerializeObject(new ProductVisitRecordBll(dbName).GetProductVisitList(Transform.TransGuid(customerId), pageSize, pageIndex, out count));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据Id删除对应的浏览记录
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public string DeleteProductVisitRecord(string manufacturersId, string recordId)
        {
            ReturnData returnD = new ReturnData();
            // The result starts as a failure, so every early return and the exception path report
            // "删除失败" unless the delete succeeds.
            returnD.Message = "删除失败";
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(manufacturersId));
                if (string.IsNullOrEmpty(dbName))
                {
                    returnD.Message = "参数错误";
                    return JsonConvert.SerializeObject(returnD);
                }
                ProductVisitRecordBll bll = new ProductVisitRecordBll(dbName);
                Model.ProductVisitRecord record = bll.GetModel(Transform.TransInt64(recordId));
                if (record == null)
                {
                    // The reason is appended to the failure text, which gives "删除失败,浏览记录不存在".
                    returnD.Message = returnD.Message + ",浏览记录不存在";
                    return JsonConvert.SerializeObject(returnD);
                }
                //删除记录
                returnD.Result = bll.DeleteRecord(record);
                // The message changes only on success; a failed delete keeps the failure text with
                // Result false.
                if (returnD.Result)
                {
                    returnD.Message = "删除成功";
                }
                return JsonConvert.SerializeObject(returnD);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
            }
            // Reached only after an exception, returning the failure result built so far.
            return JsonConvert.SerializeObject(returnD);
        }
        #endregion

        #region 获取图片路径
        public string SetProductImgUrl1(bool isFromSupply, Guid manufacturersId, Guid affidataId, Guid supplierId, long itemId, string imgName, ImgSize imgSize = 0)
        {
            // An empty or null imgName gives an empty string instead of a path.
            string imgUrl = string.Empty;
            if (!string.IsNullOrEmpty(imgName))
            {
                if (isFromSupply)
                {
                    // Supply images use the supplier id for both path segments; a non-default size
                    // puts the size name in front of the file name.
                    imgUrl = string.Format("/Upload/{0}/{1}/{2}/{3}/{4}{5}", supplierId, supplierId, AttachmentCategory.Image, itemId, imgSize == ImgSize.Default ? "" : imgSize.ToString(), imgName);
                }
                else
                {
                    // Otherwise the path is built from manufacturersId and affidataId, then the
                    // attachment category, item id, optional size prefix and file name.
                    imgUrl = string.Format("/Upload/{0}/{1}/{2}/{3}/{4}{5}", manufacturersId, affidataId, AttachmentCategory.Image, itemId, imgSize == ImgSize.Default ? "" : imgSize.ToString(), imgName);
                }
            }
            return imgUrl;
        }
        #endregion

        #region 删除品牌
        /// <summary>
        /// 删除品牌
        /// </summary>
        /// <param name="mid">厂商id</param>
        /// <param name="brandId">品牌id</param>
        /// <returns></returns>
        string IProduct.DeleteBrand(string mid, string brandId)
        {
            ReturnData r = new ReturnData();
            try
            {
                // A whitespace-only brandId returns a default ReturnData without deleting
                // anything; a null brandId throws at Trim, is logged, and gives the same default.
                if (!string.IsNullOrWhiteSpace(brandId.Trim()))
                {
                    string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                    // The check and the delete both happen in CheckAndDelete, and its ReturnData
                    // is returned as produced.
                    r = new BrandDataBll(dbName).CheckAndDelete(Transform.TransInt64(brandId));//删除品牌
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(r);
        }
        #endregion
    }
}
