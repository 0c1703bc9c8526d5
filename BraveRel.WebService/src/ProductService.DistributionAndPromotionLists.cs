/*
 * Builds SQL WHERE fragments from storefront and back-office filters, passes them to the product
 * and promotion business-layer queries, and then fills extra per-customer fields into the results.
 * The distribution list and the promotion list each load the customer record first, because its
 * ManufacturersId and ParentId decide which query runs and which visibility filters apply. Both
 * text searches call GetSearchCategory, so a product also matches when one of its categories has a
 * matching name. The hot-product list ranks this month's sales and calls itself with a doubled row
 * count until it has enough products. No state is shared between calls: each method creates its
 * own business objects from dbkey.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Text;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using ProductData = BraveRel.Model.ProductData;

namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        /// <summary>
        /// 获取前端商品页面一级代理商品列表
        /// </summary>
        /// <param name="isStock">1,有库存,2没有库存</param>
        public ReturnData GetProductPageClientDistributionList(string dbkey, string customerId, string content
            , string orderby
            , int pagesize
            , int pageindex
            , string CategoryId
            , string LabelId
            , string BrandId
            , string productIdStr
            , int isStock
            , bool isSupplier
            , bool isSelectList
            , string isPack
            , bool isMatch
            , bool IsSeachNoStartSalesPresell)
        {
            // The result starts as a failure and is only marked successful when a non-empty list
            // comes back, so an error, a bad customer id and an empty page all return this same
            // object.
            var result = new ReturnData { Message = "失败" };
            try
            {
                // The text "undefined" from the client is treated as no customer. Guid.Parse
                // throws FormatException on any other non-GUID text, and the catch below turns
                // that into the failure result.
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined" || Guid.Parse(customerId) == Guid.Empty)
                {
                    return result;
                }
                var builder = new StringBuilder();
                var productBll = new ProductDataBll(dbkey);
                var customerBll = new CustomerDataBll(dbkey);
                // This customer record supplies ManufacturersId and ParentId, which pick the query
                // path and the visibility filter further down.
                var customerModel = customerBll.GetModel(Guid.Parse(customerId));
                var attachmentBll = new AttachmentDataBll(dbkey);
                //供应商过滤
                if (isSupplier)
                {
                    // Both branches start the condition with the put-away filter, so the builder
                    // is never empty after this point and every later clause is joined with and.
                    builder.Append(" [IsPutaway]=1 ");
                }
                else
                {
                    builder.Append(" [IsPutaway]=1 ");
                }
                if (isSupplier)
                {
                    // The supplier (back-office) view also requires orderable products with
                    // IsAllowPriceName=0.
                    builder.Append(string.Format(" AND [IsOrder]=1 and IsAllowPriceName=0"));
                }
                if (!string.IsNullOrEmpty(content))
                {
                    // Search text that contains SQL Server LIKE wildcard characters is first
                    // passed through likeselectContent. The result is then trimmed and its single
                    // quotes are doubled before it is placed in the pattern.
                    if (content.Contains('[') || content.Contains('_') || content.Contains('%'))
                    {
                        content = likeselectContent(content);
                    }
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        builder.Append(" and ");
                    }
                    // GetSearchCategory adds OR clauses inside the same parentheses, so a product
                    // matches on its own fields or on a category whose name contains the text. It
                    // receives the text after likeselectContent but before the trim.
                    builder.Append(string.Format(" (BrandName like '%{0}%' or LabelName like '%{0}%' or  Barcode like '%{0}%' or  ProductCode like '%{0}%' or ModelNum like '%{0}%' or keyword like '%{0}%' or [Name] like '%{0}%' {1})", content.Trim().Replace("'", "''"), GetSearchCategory(dbkey, content)));
                }
                if (!string.IsNullOrEmpty(productIdStr))
                {
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        builder.Append(" and ");
                    }
                    // The text built by GetProductSelectIdStr from productIdStr is placed directly
                    // after IN.
                    builder.Append(string.Format(" Id in {0}", GetProductSelectIdStr(productIdStr)));
                }
                // The lower-case categoryId is passed to the list methods as its own argument
                // instead of as part of the WHERE text. It stays empty when the front-end
                // CategoryId contains a comma.
                var categoryId = string.Empty;
                if (!string.IsNullOrEmpty(CategoryId))
                {
                    CategoryId = CategoryId.Trim();
                    var categoryWhere = string.Empty;
                    //后台
                    if (isSupplier)
                    {                        
                        CategoryId = Utility.RemoveSpecialCharacter(CategoryId);
                        if (!string.IsNullOrWhiteSpace(CategoryId))
                        {
                            categoryId = CategoryId;
                        }
                    }
                    else//前台
                    {
                        if (!string.IsNullOrEmpty(CategoryId))
                        {
                            if (CategoryId.Contains(','))
                            {
                                // A comma-separated front-end category list becomes a fragment
                                // from GetCategoryWhereIds. That fragment follows "1=1" directly,
                                // so it has to begin with its own connector to form valid SQL.
                                categoryWhere = GetCategoryWhereIds(dbkey, customerModel, CategoryId);
                                if (!string.IsNullOrEmpty(categoryWhere.ToString()))
                                {
                                    builder.Append(string.Format(" and 1=1 {0}", categoryWhere));
                                }
                            }
                            else
                            {
                                // A single category id is stripped by RemoveSpecialCharacter. If
                                // nothing is left, no category filter is applied.
                                CategoryId = Utility.RemoveSpecialCharacter(CategoryId);
                                if (!string.IsNullOrWhiteSpace(CategoryId))
                                {
                                    categoryId = CategoryId;
                                }
                            }
                        }
                    }
                }
                //添加库存查询
                if (isStock == 1)
                {
                    // isStock 1 keeps products in stock and 2 keeps products out of stock. Any
                    // other value adds no stock filter.
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        builder.Append(" and ");
                    }
                    builder.Append("   [StockQty]>0");
                }
                else if (isStock == 2)
                {
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        builder.Append(" and ");
                    }
                    builder.Append("   [StockQty]<=0");
                }
                ///LabelId
                if (!string.IsNullOrEmpty(LabelId))
                {
                    LabelId = LabelId.Trim();
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        builder.Append(" and ");
                    }

                    // The id goes through TransInt64 first, so a number is formatted into the SQL
                    // instead of the raw text.
                    builder.Append(string.Format(" LabelId={0}", Transform.TransInt64(LabelId)));
                }
                //BrandId
                if (!string.IsNullOrEmpty(BrandId))
                {
                    BrandId = BrandId.Trim();
                    if (!string.IsNullOrEmpty(builder.ToString()))
                    {
                        builder.Append(" and ");
                    }

                    builder.Append(string.Format(" BrandId={0}", Transform.TransInt64(BrandId)));
                }
                // These two clauses start with AND and have no emptiness check, because the
                // put-away clause already sits in the builder.
                builder.Append(" AND [Release]=1 ");
                // Only products of type CustomTypeEnum.普通商品 are listed here.
                builder.AppendFormat(" and CustomType = {0}", (int)CustomTypeEnum.普通商品);

                #region 商品--代理商指定看见的品牌分类

                // When the manufacturer has the ProductSpecialBrandAndCategory power, products
                // owned by the manufacturer itself show only if they have a visible item or a
                // visible category. Products with any other ProductCustomerId pass unchanged.
                if (new AccountBll().NonStandardCheckPower(customerModel.ManufacturersId, NonStandardFunctionType.ProductSpecialBrandAndCategory))
                {
                    builder.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", customerModel.ManufacturersId);
                }

                #endregion
                //先查厂家id，再查数据库对应的数据                
                int RecordCount = 0;
                List<ProductData> productModeList = null;
                //厂家客户
                if (customerModel.ParentId == customerModel.ManufacturersId)
                {
                    // isPack is compared case-insensitively with "true". A null isPack throws
                    // here, and the catch turns that into the failure result.
                    if (isPack.ToLower() == "true")
                    {
                        productModeList = productBll.GetCustimerQuarazoIdList(customerModel.Id, content, true, "", categoryId, "", builder.ToString(), orderby, pagesize, pageindex, out RecordCount, false);
                    }
                    else
                    {
                        if (isMatch)
                        {
                            // The IsMatch filter is only added on the non-pack paths. The pack
                            // queries ignore isMatch, although it is still passed on to
                            // GetProductInfo.
                            builder.Append(" and [IsMatch]=1");
                        }
                        productModeList = productBll.GetListFromView(customerModel.ManufacturersId, customerModel.Id, content, true, "", categoryId, "", true, Guid.Empty, builder.ToString(), orderby, pagesize, pageindex, out RecordCount, false);
                    }
                }
                else//普通代理商
                {
                    if (isPack.ToLower() == "true")
                    {
                        productModeList = productBll.GetQuarazoIdListForAgency(customerModel.Id, content, true, "", categoryId, "", builder.ToString(), orderby, pagesize, pageindex, out RecordCount, true);
                    }
                    else
                    {
                        if (isMatch)
                        {
                            builder.Append(" and [IsMatch]=1");
                        }
                        // For a sub-agent, the product view is limited to rows whose
                        // ManufacturersId is the customer's parent.
                        builder.AppendFormat(" and [ManufacturersId]='{0}'", customerModel.ParentId);
                        productModeList = productBll.GetListFromViewForAgency(customerModel.ParentId, customerModel.Id, true, content, true, "", categoryId, "", Guid.Empty, builder.ToString(), orderby, pagesize, pageindex, out RecordCount, false);
                    }
                }
                // Results are enriched in two passes, first GetProductInfo and then
                // GetProductIncome, each taking the list returned by the one before.
                // IsSeachNoStartSalesPresell is passed to both.
                productModeList = GetProductInfo(productModeList, dbkey, customerModel, isMatch, isPack, RecordCount, false, false, IsSeachNoStartSalesPresell);
                productModeList = GetProductIncome(productModeList, dbkey, customerModel, IsSeachNoStartSalesPresell);
                // A null or empty list leaves Result false with the failure message.
                if (productModeList != null && productModeList.Count > 0)
                {
                    result.Result = true;
                    result.ReturnObj = productModeList;
                }
            }
            catch (Exception e)
            {
                // The exception is logged through ExceptionHandler and not rethrown, so the caller
                // only sees the failure result.
                ExceptionHandler.HandleException(e);
            }
            return result;
        }

        /// <summary>
        /// Collects up to getCount products ranked by this month's sales for one customer, adding
        /// to modelList across recursive calls. Each call reads topCount sales rows, leaves out the
        /// ids listed in notPid, and asks again with double the count when the list is still short.
        /// Only the top-level call normally leaves isFirst true.
        /// </summary>
        public List<ProductData> GetOrderHotProcutTopList(string dbkey, string mid, string quarazoDataId, string customerId, int topCount, int getCount, string notPid, BraveRel.Model.CustomerData _Customer = null, List<ProductData> modelList = null, bool isFirst = true)
        {
            string OrderByStr = string.Empty;
            // With no dbkey, the database name is looked up from the manufacturer id mid, so mid
            // must then be a valid GUID.
            if (string.IsNullOrEmpty(dbkey))
            {
                dbkey = new AccountBll().GetDbName(Guid.Parse(mid));
            }
            var bll = new ProductDataBll(dbkey);
            //组织查询条件
            if (_Customer == null)
            {
                // Recursive calls pass the loaded customer on, so it is read only once.
                _Customer = new CustomerDataBll(dbkey).GetModel(Guid.Parse(customerId));
            }
            // The sales filter keeps orders of manufacturer quarazoDataId whose state is not 7 and
            // that were created in the current calendar month (a month difference of 0). Quotes in
            // the id are doubled.
            string orderStr = " od.ManufacturersId='" + quarazoDataId?.Replace("'", "''") + "'  and od.OrderState<>7  and datediff(month,CreateTime,getdate())=0 ";
            if (!string.IsNullOrEmpty(notPid))
            {
                // The last character of notPid is cut off, on the expectation of a trailing comma.
                // Each remaining part is parsed as a long, and parts that do not parse are
                // dropped. If none parse, no NOT IN clause is added.
                notPid = notPid.Substring(0, notPid.Length - 1);
                var excludedIds = new List<string>();
                foreach (var part in notPid.Split(','))
                {
                    long excludedId;
                    if (long.TryParse(part.Trim(), out excludedId))
                    {
                        excludedIds.Add(excludedId.ToString());
                    }
                }
                if (excludedIds.Count > 0)
                {
                    orderStr += " and op.ProductId not in(" + string.Join(",", excludedIds) + ")";
                }
            }
            // Only the ProductId column of the returned rows is read below.
            DataTable dt = new ProductDataBll(dbkey).GetProductSale(quarazoDataId, topCount, orderStr);
            //总销量为0
            if (isFirst)
            {
                // On the first call, having no sales returns modelList exactly as passed in, which
                // is null by default, with no enrichment.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return modelList;
                }
            }
            string orderWhereStr = string.Empty;
            //月度销量排行
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each sold id is quoted for the IN list and also appended to notPid with a
                    // trailing comma, so the next recursive call excludes it. For example, rows 5
                    // and 9 give "'5','9'" once the last comma is removed.
                    orderWhereStr += "'" + dr["ProductId"].ToString() + "',";
                    notPid += dr["ProductId"].ToString() + ",";
                }
            }
            StringBuilder builder = new StringBuilder();
            builder.Append(" [IsPutaway]=1 ");
            if (!string.IsNullOrEmpty(orderWhereStr) && orderWhereStr != "0")
            {
                orderWhereStr = orderWhereStr.Substring(0, orderWhereStr.Length - 1);
                if (!string.IsNullOrEmpty(builder.ToString()))
                {
                    builder.Append(" and ");
                }
                builder.Append(string.Format(" Id in {0}", GetProductSelectIdStr(orderWhereStr)));
            }
            // Only released products listed under this customer's own id are considered.
            builder.Append(string.Format(" AND [Release]=1  AND [CustomerId]='{0}'", _Customer.Id.ToString()));
            if (modelList == null)
            {
                modelList = new List<ProductData>();
            }
            int RecordCount = 0;
            //根据查询出来的产品ID集合去查询
            if (dt != null && dt.Rows.Count > 0 && modelList.Count < getCount)
            {
                //厂家客户
                IList<ProductData> List = null;
                if (_Customer.ParentId == _Customer.ManufacturersId)
                {
                    // An empty order string is passed, with page 1 and a page size of topCount.
                    List = bll.GetCustimerQuarazoIdList(_Customer.Id, "", false, "", "", "", builder.ToString(), OrderByStr, topCount, 1, out RecordCount, false);
                }
                else//普通代理商
                {
                    List = bll.GetQuarazoIdListForAgency(_Customer.Id, "", false, "", "", "", builder.ToString(), OrderByStr, topCount, 1, out RecordCount, false);
                }
                if (List != null)
                {
                    // number starts at the current count and rises for each candidate, so only the
                    // first getCount minus the existing count are added. With 3 already in the
                    // list, getCount 5 and 4 candidates, 2 are added.
                    int number = modelList.Count;
                    for (int i = 0; i < List.Count; i++)
                    {
                        number++;
                        if (number <= getCount)
                        {
                            modelList.Add(List[i]);
                        }
                    }
                }
            }
            else
            {
                return modelList;
            }
            //数据足够
            if (modelList.Count >= getCount || ((dt == null || dt.Rows.Count == 0) && !isFirst))
            {
                //组织数据
                modelList = GetProductInfo(modelList, dbkey, _Customer, false, "false", RecordCount, false, false, true);
            }
            else
            {
                //将上个月查询数量* 2进行查询
                topCount = topCount + topCount;
                //如果数据不够则进行递归调用
                if (modelList.Count < getCount)
                {
                    modelList = GetOrderHotProcutTopList(dbkey, mid, quarazoDataId, customerId, topCount, getCount, notPid, _Customer, modelList, false);
                }
            }
            return modelList;
        }

        /// <summary>
        /// Returns one " OR CHARINDEX(...)" clause for each category whose Name contains strSearch,
        /// or an empty string when none match. Because it starts with OR, it can only be placed
        /// inside an existing OR group, as both search builders do.
        /// </summary>
        public string GetSearchCategory(string dbkey, string strSearch)
        {
            var list = new ProductCategoryDataBll(dbkey).GetModelList(string.Format(" Name like '%{0}%'", strSearch?.Replace("'", "''")));
            var categoryConditions = new StringBuilder();
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Commas are wrapped around both the id and the stored list, so only whole ids
                    // match. Id 5 matches ",3,5," but not ",15,".
                    categoryConditions.AppendFormat(" OR CHARINDEX(',{0},',','+MultipleCategoryId+',')>0 ", item.Id);
                }
            }
            return categoryConditions.ToString();
        }

        #region 微信端商品列表(已增加分销库存相关操作)

        /// <summary>
        /// 获取前端商品促销商品
        /// </summary>
        string IProduct.GetPromotionList(string dbkey, string customerId, string content
            , string orderby
            , int pagesize
            , int pageindex
            , string CategoryId
            , string LabelId
            , string BrandId
            , string ActivityId
            , string isPack)
        {
            // The text "undefined" is treated as missing. A missing id and an empty result both
            // give an empty string, and any other result is serialized to JSON.
            if (string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(dbkey) || customerId == "undefined" || dbkey == "undefined")
            {
                return string.Empty;
            }
            List<ProductData> productModeList = new List<ProductData>();
            // ManufacturersId is passed as an empty string here.
            productModeList = GetProductPromoClient(dbkey, customerId, content, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, ActivityId, string.Empty, isPack);
            if (productModeList.Count > 0)
            {
                return JsonConvert.SerializeObject(productModeList);
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 获取前端商品页面代理商品列表
        /// </summary>
        /// <param name="CategoryId">多级分类code</param>
        public List<ProductData> GetProductPromoClient(string dbkey, string customerId, string content
            , string orderby
            , int pagesize
            , int pageindex
            , string CategoryId
            , string LabelId
            , string BrandId
            , string ActivityId
            , string ManufacturersId
            , string isPack)
        {
            ProductDataBll bll = new ProductDataBll(dbkey);
            DistributionMemberBll dmBll = new DistributionMemberBll(dbkey);
            // There is no try/catch in this method, so a malformed customerId makes Guid.Parse
            // throw to the caller.
            var customerModel = new CustomerDataBll(dbkey).GetModel(Guid.Parse(customerId));
            StringBuilder builder = new StringBuilder();
            // Every clause here begins with and, including this first one, so the whole fragment
            // can only be placed after some other condition.
            builder.Append(" and Release=1 ");
            //搜索内容
            if (!string.IsNullOrEmpty(content))
            {
                if (content.Contains('[') || content.Contains('_') || content.Contains('%'))
                {
                    content = likeselectContent(content);
                }
                // Unlike the distribution list, this search matches ProductName and does not trim
                // the text. Quotes are still doubled.
                builder.Append(string.Format(" and (BrandName like '%{0}%' or LabelName like '%{0}%' or Barcode like '%{0}%' or  ProductCode like '%{0}%' or ModelNum like '%{0}%' or keyword like '%{0}%' or ProductName like '%{0}%' {1})", content.Replace("'", "''"), GetSearchCategory(dbkey, content)));
            }
            if (!string.IsNullOrEmpty(LabelId))
            {
                builder.Append(string.Format(" and  LabelId={0}", Transform.TransInt64(LabelId)));
            }
            if (!string.IsNullOrEmpty(BrandId))
            {
                builder.Append(string.Format(" and BrandId={0}", Transform.TransInt64(BrandId)));
            }
            // The activity filter is applied only when ActivityId converts to a non-empty GUID.
            if (!string.IsNullOrEmpty(ActivityId) && Transform.TransGuid(ActivityId) != Guid.Empty)
            {
                builder.Append(string.Format(" and PromotionMainId='{0}'", ActivityId));
            }
            // CategoryId must not be null, because Trim runs before the emptiness check.
            if (!string.IsNullOrEmpty(CategoryId.Trim()))
            {
                string categoryWhere = GetCategoryQueryWhere(dbkey, CategoryId);
                if (!string.IsNullOrWhiteSpace(categoryWhere))
                {
                    builder.Append(string.Format(" and {0}", categoryWhere));
                }
            }

            //特殊规格过滤 
            var isOpenNoSpec = new AccountBll().NonStandardCheckPower(customerModel.ManufacturersId, NonStandardFunctionType.SpecialSpecProduct);
            var isOpenCustomSpec = ConfigHelper.IsOpenCustomSpec(customerModel.ManufacturersId);
            // Custom-type products are allowed only when both the SpecialSpecProduct power and the
            // custom spec setting are on. Otherwise only ordinary products are returned.
            if ((!isOpenNoSpec || !isOpenCustomSpec))
            {
                builder.Append(string.Format(" and CustomType = {0}", (int)CustomTypeEnum.普通商品));
            }

            #region 促销#商品--代理商指定看见的品牌分类

            if (new AccountBll().NonStandardCheckPower(customerModel.ManufacturersId, NonStandardFunctionType.ProductSpecialBrandAndCategory))
            {
                // With the ProductSpecialBrandAndCategory power, every promotion product needs a
                // VisibleItemId, whoever owns it.
                builder.AppendFormat(" AND (VisibleItemId IS NOT NULL)");

            }

            #endregion
            // true when the customer is a sub-agent, meaning its parent is not the manufacturer.
            bool hasChildAgency = customerModel.ManufacturersId != customerModel.ParentId;
            int RecordCount = 0;


            List<ProductData> productList = new List<ProductData>();
            // isPack must equal "true" exactly here, so the case matters.
            if (isPack == "true")
            {
                productList = new PromotionDataBll(dbkey).GetQuarazoIdCustomerProductPromotionData(pagesize, pageindex, builder.ToString(), Guid.Parse(customerId), hasChildAgency, out RecordCount);

            }
            else
            {
                productList = new PromotionDataBll(dbkey).GetCustomerProductPromotionData(pagesize, pageindex, builder.ToString(), Guid.Parse(customerId), hasChildAgency, out RecordCount);
            }
            var unitBll = new BraveRel.BLL.UnitData(dbkey);
            ProductDataBll productBll = new ProductDataBll(dbkey);
            PromotionDataBll promotionBll = new PromotionDataBll(dbkey);
            SystemSettingBll settingBll = new SystemSettingBll(dbkey);
            var returnData = new List<ProductData>();
            var shoppingBll = new ShoppingCartDataBll(dbkey);
            if (productList != null && productList.Count > 0)
            {
                string proBackValue = "0";
                string productIds = string.Empty;
                // ProductIdStr is wrapped in commas, e.g. ",1,2,". productIds and UnitIds end with
                // a comma that is cut off below, and affiliationIds holds quoted values.
                string ProductIdStr = ",";
                string affiliationIds = string.Empty;
                string UnitIds = string.Empty;
                for (int i = 0; i < productList.Count; i++)
                {
                    productIds += productList[i].IdStr + ",";
                    ProductIdStr += productList[i].IdStr + ",";
                    affiliationIds += "'" + productList[i].AffiliationId + "',";
                    UnitIds += productList[i].UnitId.ToString() + ",";
                }

                IList<ProductData> models = null, productPriceList = null;
                IList<BraveRel.Model.ShoppingCartData> shoppingCartList = null;
                IList<BraveRel.Model.UnitData> unitList;
                // Promotion details for the listed ids are loaded once and matched to each product
                // by Id in the loop.
                models = productBll.GetProductPromotionList(customerModel.ParentId, customerModel.Id, 1, 1, 3, ProductIdStr, false, false);
                // Order prices for this customer, its parent and the manufacturer are loaded in
                // one call and matched per product.
                productPriceList = productBll.GetProductOrderPriceList(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, ProductIdStr);

                if (!string.IsNullOrEmpty(productIds))
                {
                    productIds = productIds.Substring(0, productIds.Length - 1);
                    shoppingCartList = shoppingBll.GetModelList(string.Format(" customerId='{0}' and productId in ({1})", customerModel.Id, productIds));
                }
                if (!string.IsNullOrEmpty(UnitIds))
                {
                    UnitIds = UnitIds.Substring(0, UnitIds.Length - 1);
                    unitList = new BraveRel.BLL.UnitData(dbkey).GetModelList(string.Format(" Id in ({0}) and ManufacturersId='{1}'", UnitIds, customerModel.ManufacturersId));
                }
                // The isCkSurpass flag depends only on the parent, so it is read once and copied
                // onto every item.
                var isSurpass = new SystemService().isCkSurpass(dbkey, customerModel.ParentId);
                var specCountList = new Dictionary<string, int>();
                List<ShopSpecData> quarazoShopCountList = null;
                if (!string.IsNullOrWhiteSpace(affiliationIds))
                {
                    affiliationIds = affiliationIds.Substring(0, affiliationIds.Length - 1);
                    // Spec counts are keyed by AffiliationId. When the dictionary has any entries,
                    // each product's AffiliationId must be a key, because the indexer throws
                    // otherwise.
                    specCountList = bll.GetSpecCountList(affiliationIds);
                    quarazoShopCountList = shoppingBll.GetShoppingCartAffidList(customerModel.Id.ToString(), affiliationIds, productIds);
                }

                for (int i = 0; i < productList.Count; i++)
                {
                    #region
                    // Each result is a new ProductData that copies only selected fields from the
                    // query row.
                    ProductData pd = new ProductData();
                    pd.IsCkSurpass = isSurpass;
                    pd.SpecCount = (specCountList != null && specCountList.Count > 0) ? specCountList[productList[i].AffiliationId] : 0;
                    pd.RecordCount = RecordCount;
                    pd.Name = productList[i].Name;
                    pd.UnitName = productList[i].UnitName;
                    pd.Id = Transform.TransInt64(productList[i].IdStr);
                    pd.ProductCode = productList[i].ProductCode;
                    pd.SaveName = productList[i].ImgName;
                    pd.ModelNum = productList[i].ModelNum;
                    pd.AffiliationId = productList[i].AffiliationId;
                    // An empty CustomerId on the row falls back to ManufacturersId. Any other
                    // value is replaced by ProductCustomerId.
                    pd.CustomerId = productList[i].CustomerId == Guid.Empty ? productList[i].ManufacturersId : productList[i].ProductCustomerId;
                    pd.ProductCustomerId = productList[i].ProductCustomerId;
                    pd.CustomType = productList[i].CustomType;

                    pd.ImgNameUrl = bll.SetProductImgPath(customerModel.ManufacturersId, productList[i]);

                    // These share entries are priced all at once by SetProductSharePrice after the
                    // loop.
                    pd.ShareProductData.ProductId = productList[i].Id;
                    pd.ShareProductData.MarketPrice = productList[i].MarketPrice;
                    pd.ShareProductData.CostPrice = productList[i].CostPrice;
                    pd.ShareProductData.IsAllowSharePriceName = productList[i].IsAllowPriceName;

                    if (isOpenNoSpec && isOpenCustomSpec)
                    {
                        // SPUCustomType comes from GetSPKCustomType only when both spec switches
                        // are on. Otherwise it is 0.
                        pd.SPUCustomType = bll.GetSPKCustomType(productList[i].AffiliationId) ? 1 : 0;
                    }
                    else
                    {
                        pd.SPUCustomType = 0;
                    }
                    // With proBackValue at 1 or below, the cart count comes from the product's
                    // cart row, using UnitCount when it is non-zero and Count otherwise. The other
                    // branch counts by AffiliationId.
                    if (Transform.TransDecimal(proBackValue) <= 1)
                    {
                        if (shoppingCartList != null)
                        {
                            //购物车计数
                            var shoppingCart = shoppingCartList.Where(a => a.ProductId == productList[i].Id).FirstOrDefault();
                            if (shoppingCart != null)
                            {
                                pd.CartCount = shoppingCart.UnitCount == 0 ? shoppingCart.Count : shoppingCart.UnitCount;
                            }
                        }
                    }
                    else
                    {
                        if (quarazoShopCountList != null)
                        {
                            var shopping = quarazoShopCountList.Where(a => a.AffiliationId == productList[i].AffiliationId).FirstOrDefault();
                            pd.CartCount = shopping != null ? shopping.Count : 0;
                        }
                    }
                    var price= productPriceList?.Where(a => a.Id == productList[i].Id).FirstOrDefault();
                    // When an order price exists, its order fields are copied. Otherwise
                    // OrderPrice falls back to MarketPrice and the other order fields keep their
                    // defaults.
                    if (price != null)
                    {
                        pd.IsOrder = price.IsOrder;
                        pd.OrderPrice = price.OrderPrice;
                        pd.MaxOrderCount = price.MaxOrderCount;
                        pd.MinOrderCount = price.MinOrderCount;
                        pd.IsAllowPriceName = price.IsAllowPriceName;
                    }
                    else
                    {
                        pd.OrderPrice = productList[i].MarketPrice;
                    }
                    if (models != null && models.Count > 0)
                    {
                        var model = models.Where(p => p.Id == productList[i].Id).FirstOrDefault();
                        if (model != null && model.Id > 0 && model.PromotionList != null)
                        {
                            // Only the first promotion's rule is turned into the displayed name.
                            pd.PromotionName = Utility.GetPromotionRule(model.PromotionList[0].PromotionRule);
                        }
                    }
                    // Income and thrift are filled only when the customer is a released, audited
                    // distribution member of its parent with UseState 1. Presell products use
                    // PresellPrice as the base, and other products use OldOrderPrice.
                    var dmModel = dmBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState=1 ", customerModel.Id, customerModel.ParentId));
                    if (dmModel != null && dmModel.UseState == 1)
                    {
                        var info = bll.GetDisIncomeAndThrift(customerModel.ManufacturersId, productList[i].IdStr, customerModel.ParentId, customerModel.Id, productList[i].IsSalesPresell, productList[i].IsSalesPresell ? productList[i].PresellPrice : productList[i].OldOrderPrice);
                        if (info.Result)
                        {
                            // ReturnObj is cast to a list of string dictionaries, and only the
                            // first entry is read.
                            var prolist = (List<Dictionary<string, string>>)info.ReturnObj;
                            if (prolist.Count > 0)
                            {
                                pd.CommissionType = Transform.TransInt32(prolist[0]["CommissionType"]);
                                pd.ProductThrift = Transform.TransDecimal(prolist[0]["ProductThrift"]);
                                pd.ProductIncome = Transform.TransDecimal(prolist[0]["ProductIncome"]);
                                pd.ProductCommissionType = Transform.TransInt32(prolist[0]["ProductCommissionType"]);
                            }
                        }
                    }
                    returnData.Add(pd);
                    #endregion
                }

                //组织分享数据
                bll.SetProductSharePrice(customerModel.ManufacturersId, customerModel.ParentId, returnData.Select(x => x.ShareProductData).ToList());
            }
            // An empty list comes back when the promotion query returns no rows.
            return returnData;
        }

        #endregion
    }
}
