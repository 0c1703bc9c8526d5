/*
 * Runs a paged, filtered product search for one customer and turns the rows into display data.
 * GetProductPageClientMegreListNew checks the customer, cleans the sort expression with
 * GetSortExpression and builds a SQL WHERE string from the flags and id lists, using
 * GetProductSelectIdStr for the product id list. It then calls one of four data-access methods,
 * chosen by whether the customer's ParentId equals its ManufacturersId and by isPack. Unless only
 * counts are asked for, it adds cart counts, promotion names, unit lists, presale state (through
 * JumpIsSalesPresell) and share prices to each item. GetProductPageClientMegreList and
 * GetMatchProductPageList turn results into indented JSON, and exceptions go to ExceptionHandler
 * and end as null or an empty string.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.WeixinSDK;
using CustomerData = BraveRel.Model.CustomerData;
using ProductData = BraveRel.Model.ProductData;
using AttachmentData = BraveRel.Model.AttachmentData;
using UnitData = BraveRel.Model.UnitData;
using ShoppingCartData = BraveRel.Model.ShoppingCartData;

namespace BraveRel.WebService
{
    /// <summary>
    /// 商品信息接口
    /// </summary>
    public partial class ProductService : IProduct
    {

        /// <summary>
        /// 获取选项选中状态生存SQL查询语句
        /// </summary>
        /// <param name="pidStr">格式为1,2,</param>
        /// <returns></returns>
        public string GetProductSelectIdStr(string pidStr)
        {
            // With a comma, the input is split, blank pieces are skipped and the rest is wrapped
            // in parentheses. Without a comma the whole text is wrapped unchanged, so "5" gives
            // "(5)" and "" gives "()".
            if (pidStr.Contains(','))
            {
                // idStr starts empty. The first non-blank piece opens the parenthesis and later
                // pieces are appended, each followed by a comma, so "1,2," goes "(1," then "(1,2,"
                // and ends as "(1,2)".
                string idStr = string.Empty;
                string[] pidStrArr = pidStr.Split(',');
                for (int i = 0; i < pidStrArr.Length; i++)
                {
                    if (!string.IsNullOrEmpty(pidStrArr[i].Trim()))
                    {
                        // The opening parenthesis is how the loop knows the first item has already
                        // been written.
                        if (!idStr.Contains('('))
                        {
                            idStr = "(" + pidStrArr[i].Trim() + ",";
                        }
                        else
                        {
                            idStr += pidStrArr[i].Trim() + ",";
                        }
                    }
                }
                // The trailing comma is cut and the parenthesis closed. If every piece was blank,
                // as in ",,", idStr stays empty and an empty string is returned with no
                // parentheses at all.
                if (!string.IsNullOrEmpty(idStr) && idStr.Length > 0)
                {
                    idStr = idStr.Substring(0, idStr.Length - 1);
                    idStr += ")";
                }
                return idStr;
            }
            else
            {
                return "(" + pidStr + ")";
            }
        }

        /// <summary>
        /// 商品筛选搜索接口T_Product_Release SP_PageView
        /// </summary>
        /// <param name="dbkey">数据库</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="content">模糊查询</param>
        /// <param name="imgHash">图搜搜索值</param>
        /// <param name="orderby">排序</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="pageindex">页码</param>
        /// <param name="CategoryId">品牌Id组</param>
        /// <param name="LabelId">热销标签Id</param>
        /// <param name="BrandId">分类Id组</param>
        /// <param name="productIdStr">商品Id组</param>
        /// <param name="isStock">是否有库存</param>
        /// <param name="isSupplier">供应商上下架商品筛选</param>
        /// <param name="isSelectList">代销申请商品筛选</param>
        /// <param name="isPack">是否启用套餐筛选</param>
        /// <param name="isMatch">开启穿搭模式所需内容</param>
        /// <param name="isClientSearchCount">仅返回列表及记录总数</param>
        /// <param name="IsSeachNoStartSalesPresell">筛选预售</param>
        /// <returns></returns>
        public string GetProductPageClientMegreList(string dbkey, string customerId, string content, string imgHash, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, bool isSupplier, bool isSelectList, string isPack, bool isMatch, bool isClientSearchCount, bool IsSeachNoStartSalesPresell)
        {
            // All filtering and enrichment happen in GetProductPageClientMegreListNew. This method
            // only serializes the result.
            IList<ProductData> modelList = GetProductPageClientMegreListNew(dbkey, customerId, content, imgHash, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isSupplier, isSelectList, isPack, isMatch, isClientSearchCount, IsSeachNoStartSalesPresell);
            // A null list, which the inner method returns on a bad customer, an empty page or an
            // exception, becomes an empty string rather than JSON.
            if (modelList != null)
            {
                // Indented JSON, with serializer settings taken from
                // CustomerOrderService.GetFormatDate2.
                return Newtonsoft.Json.JsonConvert.SerializeObject(modelList, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate2());
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// 商品筛选搜索接口T_Product_Release
        /// </summary>
        /// <param name="dbkey">数据库</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="content">模糊查询</param>
        /// <param name="imgHash">图搜搜索值</param>
        /// <param name="orderby">排序</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="pageindex">页码</param>
        /// <param name="CategoryId">品牌Id组</param>
        /// <param name="BrandId">分类Id组</param>
        /// <param name="productIdStr">商品Id组</param>
        /// <param name="isStock">是否有库存</param>
        /// <param name="isSupplier">供应商上下架商品筛选</param>
        /// <param name="isSelectList">代销申请商品筛选</param>
        /// <param name="isPack">是否启用套餐筛选</param>
        /// <param name="isMatch">开启穿搭模式所需内容</param>
        /// <param name="isClientSearchCount">仅返回列表及记录总数</param>
        /// <param name="IsSeachNoStartSalesPresell">筛选预售</param>
        /// <returns></returns>
        public IList<ProductData> GetProductPageClientMegreListNew(string dbkey, string customerId, string content, string imgHash, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, bool isSupplier, bool isSelectList, string isPack, bool isMatch, bool isClientSearchCount, bool IsSeachNoStartSalesPresell)
        {
            try
            {
                // An empty id, the literal text "undefined", or an id that Transform.TransGuid
                // turns into Guid.Empty ends the search with null before any database work.
                if (String.IsNullOrEmpty(customerId) || customerId == "undefined" || Transform.TransGuid(customerId) == Guid.Empty) { return null; }

                // Any sort text that is not a plain list of column names with optional ASC/DESC is
                // replaced by an empty string here, before other text is added to it.
                orderby = GetSortExpression(orderby);

                StringBuilder where = new StringBuilder();

                ProductDataBll productBll = new ProductDataBll(dbkey);
                CustomerDataBll customerBll = new CustomerDataBll(dbkey);
                AttachmentDataBll attachmentBll = new AttachmentDataBll(dbkey);

                // Guid.Parse is reached only after the TransGuid check above has accepted the id.
                CustomerData _Customer = customerBll.GetModel(Guid.Parse(customerId));
                if (_Customer == null) { return null; }

                // The base filter always keeps put-away, released products. Supplier and
                // select-list modes also require IsOrder=1 and IsAllowPriceName=0. Because where
                // is never empty after this, every later clause starts with "and".
                if (isSupplier || isSelectList)
                {//供应商
                    where.Append(" [IsPutaway]=1 AND [Release]=1 and IsOrder=1 and IsAllowPriceName=0 ");
                }
                else
                {
                    where.Append(" [IsPutaway]=1 AND [Release]=1 ");
                }

                int minValue = Transform.TransInt32(ConfigHelper.GetConfig("utility", "SearchImage", "MinSimilar"));

                if (!string.IsNullOrEmpty(content))
                {
                    // Only text holding one of the SQL Server LIKE wildcard characters [, _ or %
                    // goes through likeselectContent. Other text is passed to the data calls
                    // unchanged.
                    if (content.Contains('[') ||
                        content.Contains('_') ||
                        content.Contains('%')
                        )
                        content = likeselectContent(content);
                }

                // imgHash holds a JSON array of SearchProductInfo. When it is given, its matching
                // ids replace any productIdStr the caller passed.
                if (!string.IsNullOrEmpty(imgHash))
                {
                    try
                    {
                        imgHash = imgHash.Trim();
                        List<SearchProductInfo> proList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SearchProductInfo>>(imgHash);
                        if (proList != null && proList.Count > 0)
                        {
                            // Only entries whose AffId equals the customer's ParentId or
                            // ManufacturersId are kept. Each Id is converted with
                            // Transform.TransInt64 and the ids are joined with commas.
                            var imgproductIdStr = string.Join(",", proList.Where(p => p.AffId == _Customer.ParentId.ToString() || p.AffId == _Customer.ManufacturersId.ToString())
                                                              .Select(p => Transform.TransInt64(Convert.ToString(p.Id).Trim())).ToArray());

                            productIdStr = (imgproductIdStr.Length > 0 ? imgproductIdStr : "");
                            if (!string.IsNullOrEmpty(productIdStr))
                            {
                                // The first sort key is the position of the Id text inside the id
                                // list. For "12,5", Id 12 is found at 1 and Id 5 at 4, so results
                                // follow the image-search order. A cleaned caller sort is kept as
                                // a second key.
                                orderby = string.Format(" CHARINDEX(CONVERT(VARCHAR(50),Id),'{0}') ", productIdStr) + (string.IsNullOrEmpty(orderby) ? "" : "," + orderby);
                            }
                            else
                            {
                                where.Append(" and 1=2 ");
                            }
                        }
                        else
                        {
                            where.Append(" and 1=2 ");
                        }
                    }
                    catch (Exception ex)
                    {
                        where.Append(" and 1=2 ");
                        // A JSON parse error is logged, and the search goes on with the
                        // always-false clause added in the catch.
                        ExceptionHandler.HandleException(ex);
                    }
                }

                // Ids from the caller or from the image search are trimmed, blanks are dropped and
                // each is converted with TransInt64. For example " 3, ,4" becomes "3,4" and then "
                // Id in (3,4)".
                if (!string.IsNullOrEmpty(productIdStr))
                {
                    // where always holds the base filter by now, so this check always adds " and
                    // ".
                    if (!string.IsNullOrEmpty(where.ToString()))
                    {
                        where.Append(" and ");
                    }
                    productIdStr = string.Join(",", productIdStr.Split(',').Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => Transform.TransInt64(s.Trim())));
                    where.Append(string.Format(" Id in {0}", GetProductSelectIdStr(productIdStr)));
                }

                //品牌ID
                string _CategoryId = "";
                // CategoryId is used in two ways. A single value, or any value in supplier mode,
                // is cleaned by Utility.RemoveSpecialCharacter and passed to the data call as
                // _CategoryId. A comma list outside supplier mode becomes a WHERE fragment
                // instead.
                if (!string.IsNullOrEmpty(CategoryId))
                {
                    CategoryId = CategoryId.Trim();
                    string whereIds = string.Empty;
                   // Supplier mode takes the cleaned text as one value even when it contains
                   // commas.
                   if(isSupplier)
                    {
                        CategoryId = Utility.RemoveSpecialCharacter(CategoryId);
                        if (!string.IsNullOrWhiteSpace(CategoryId))
                        {
                            _CategoryId = CategoryId;
                        }
                    }else
                    if (!string.IsNullOrEmpty(CategoryId))
                    {
                        if (CategoryId.Contains(','))
                        {
                            // GetCategoryWhereIds builds the fragment from the customer and the id
                            // list. It is appended after " and 1=1 " only when it is not empty.
                            whereIds = GetCategoryWhereIds(dbkey, _Customer, CategoryId, null);
                            if (!string.IsNullOrEmpty(whereIds.ToString()))
                            {
                                where.Append(string.Format(" and 1=1 {0}", whereIds));
                            }
                        }
                        else
                        {
                            CategoryId = Utility.RemoveSpecialCharacter(CategoryId);
                            if (!string.IsNullOrWhiteSpace(CategoryId))
                            {
                                _CategoryId = CategoryId;
                            }
                        }
                    }
                }

                // isStock 1 keeps products with stock above zero, 2 keeps those at or below zero,
                // and any other value adds no stock filter.
                if (isStock == 1)
                {
                    //有库存
                    if (!string.IsNullOrEmpty(where.ToString()))
                    {
                        where.Append(" and ");
                    }
                    where.Append("   [StockQty]>0");
                }
                else if (isStock == 2)
                {
                    //无库存
                    if (!string.IsNullOrEmpty(where.ToString()))
                    {
                        where.Append(" and ");
                    }
                    where.Append("   [StockQty]<=0");
                }

                //热销标签
                if (!string.IsNullOrEmpty(LabelId))
                {
                    LabelId = LabelId.Trim();
                    // A single id becomes an equality test and a list becomes an IN clause. Either
                    // way each piece goes through TransInt64, so the SQL text receives formatted
                    // numbers.
                    if (LabelId.Contains(","))
                    {
                        string[] ids = LabelId.Split(',');
                        // Each id is converted to a number. For example, "3,4"
                        // gives "LabelId in (3,4)".
                        string _ids = string.Join(",", ids.Select(x => Transform.TransInt64(x)));
                        if (!string.IsNullOrEmpty(where.ToString()))
                        {
                            where.Append(" and ");
                        }
                        where.Append(string.Format(" LabelId in ({0})", _ids));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(where.ToString()))
                        {
                            where.Append(" and ");
                        }
                        where.Append(string.Format(" LabelId={0}", Transform.TransInt64(LabelId)));
                    }
                }

                //分类
                if (!string.IsNullOrEmpty(BrandId))
                {
                    BrandId = BrandId.Trim();
                    // Same rules as the label filter: a single id gives "BrandId=", a comma list
                    // gives "BrandId in (...)", and each piece is converted with TransInt64.
                    if (BrandId.Contains(","))
                    {
                        string[] ids = BrandId.Split(',');
                        // Built in the same way as the label list, so "7,8" gives
                        // "BrandId in (7,8)".
                        string _ids = string.Join(",", ids.Select(x => Transform.TransInt64(x)));
                        if (!string.IsNullOrEmpty(where.ToString()))
                        {
                            where.Append(" and ");
                        }
                        where.Append(string.Format(" BrandId in ({0})", _ids));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(where.ToString()))
                        {
                            where.Append(" and ");
                        }
                        where.Append(string.Format(" BrandId={0}", Transform.TransInt64(BrandId)));
                    }
                }

                    // These two per-manufacturer switches decide whether non-standard products may
                    // appear. Outside supplier, select-list and match modes, CustomType is always
                    // limited to the CustomTypeEnum.普通商品 value.
                    bool isCustomProductPower = new AccountBll().NonStandardCheckPower(_Customer.ManufacturersId, (int)MePower.非標商品開關);//非標自制商品开关
                    bool isOpenCustomSpec = ConfigHelper.IsOpenCustomSpec(_Customer.ManufacturersId); //非标自定义规格

                    if (isSupplier || isSelectList || isMatch)
                    {
                        // In supplier, select-list or match mode, CustomType is limited when
                        // either switch is off. With both on, it is still limited for plain
                        // supplier mode, but select-list or match mode then sees every CustomType.
                        if (!isCustomProductPower || !isOpenCustomSpec)
                            where.AppendFormat(" and CustomType = {0}", (int)CustomTypeEnum.普通商品);
                        else
                        if (!isSelectList && !isMatch)
                        {
                            where.AppendFormat(" and CustomType = {0}", (int)CustomTypeEnum.普通商品);
                        }
                    }
                    else { where.AppendFormat(" and CustomType = {0}", (int)CustomTypeEnum.普通商品); }


                    //可见隔离
                    bool IsVisibility = new AccountBll().NonStandardCheckPower(_Customer.ManufacturersId, (int)MePower.可见隔离);
                    // With this permission, products owned by the customer's manufacturer pass
                    // only when VisibleItemId or VisibleCategoryProId is set. Products with any
                    // other ProductCustomerId always pass.
                    if (IsVisibility)
                    {
                        where.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')", _Customer.ManufacturersId);
                    }

                    // recordCount receives the total row count from whichever data call runs. It
                    // is copied onto items below so the client can page.
                    int recordCount = 0;
                    IList<ProductData> modelList = null;
                    // Customers whose ParentId equals ManufacturersId use GetCustimerQuarazoIdList
                    // or GetListFromView. All others use the ...ForAgency versions, which also
                    // restrict ManufacturersId to the customer's ParentId outside pack mode.
                    if (_Customer.ParentId == _Customer.ManufacturersId)
                    {
                        //代销查看联营
                        if (isSupplier)
                        {
                            // isPack is compared as text, ignoring case. Any value other than
                            // "true" takes the non-pack path.
                            if (isPack.ToLower() == "true")
                            {
                                modelList = productBll.GetCustimerQuarazoIdList(_Customer.Id, content, true, "", _CategoryId, "", where.ToString(), orderby, pagesize, pageindex, out recordCount, true);
                            }
                            else
                            {
                                modelList = productBll.GetListFromView(_Customer.ManufacturersId, _Customer.Id, content, true, "", _CategoryId, "", true, Guid.Empty, where.ToString(), orderby, pagesize, pageindex, out recordCount, false);
                            }
                        }
                        else if (isPack.ToLower() == "true")
                        {
                            modelList = productBll.GetCustimerQuarazoIdList(_Customer.Id, content, true, "", _CategoryId, "", where.ToString(), orderby, pagesize, pageindex, out recordCount, false);
                        }
                        else
                        {
                            // The IsMatch filter is added only in non-supplier, non-pack mode,
                            // before where is turned into a string for the call.
                            if (isMatch) { where.Append(" and [IsMatch]=1"); }
                            modelList = productBll.GetListFromView(_Customer.ManufacturersId, _Customer.Id, content, true, "", _CategoryId, "", true, Guid.Empty, where.ToString(),orderby, pagesize, pageindex, out recordCount,false);
                        }
                    }
                    else
                    {
                        if (isSupplier)
                        {
                            if (isPack.ToLower() == "true")
                            {
                                //代销查看总部套餐
                                modelList = productBll.GetQuarazoIdListForAgency(_Customer.Id, content, true, "", _CategoryId, "", where.ToString(), orderby, pagesize, pageindex, out recordCount, true);
                            }
                            else
                            {
                                //代销查看联营
                                where.AppendFormat(" and [ManufacturersId]='{0}'", _Customer.ParentId);
                                // Supplier mode outside pack mode sends the ParentId both as a
                                // WHERE clause and as the first argument of
                                // GetListFromViewForAgency.
                                modelList = productBll.GetListFromViewForAgency(_Customer.ParentId, _Customer.Id, true, content, true, "", _CategoryId, "", Guid.Empty, where.ToString(), orderby, pagesize, pageindex, out recordCount, false);
                            }
                        }
                        else if (isPack.ToLower() == "true")
                        {
                            modelList = productBll.GetQuarazoIdListForAgency(_Customer.Id, content, true, "", _CategoryId, "", where.ToString(), orderby, pagesize, pageindex, out recordCount, true);
                        }
                        else
                        {
                            if (isMatch) { where.Append(" and [IsMatch]=1"); }
                            where.AppendFormat(" and [ManufacturersId]='{0}'", _Customer.ParentId);
                            modelList = productBll.GetListFromViewForAgency(_Customer.ParentId, _Customer.Id, true, content, true, "", _CategoryId, "", Guid.Empty, where.ToString(), orderby, pagesize, pageindex, out recordCount, false);
                        }
                    }

                    // In count-only mode the raw rows are returned without enrichment. The total
                    // is stored only on the first item, and an empty page is returned as is.
                    if (isClientSearchCount)
                    {
                        if (modelList != null && modelList.Count > 0)
                        {
                            modelList[0].RecordCount = recordCount;
                        }
                        return modelList;
                    }

                        // Enrichment runs only for a non-empty page. A null or empty list falls
                        // through to the final return null.
                        if (modelList != null && modelList.Count > 0)
                        {
                            string priceName = string.Empty;

                            // One price-name lookup for the customer's ParentId serves every item
                            // on the page.
                            priceName = new SystemSettingBll(dbkey).PriceName(_Customer.ParentId);

                            string pIdStr = string.Empty;
                            string aIdStr = string.Empty;
                            // The three id strings differ in shape. For ids 7 and 9, pIdStr
                            // becomes "7,9," (trimmed later to "7,9"), pidStr keeps its leading
                            // and trailing commas as ",7,9,", and aIdStr quotes AffiliationIds as
                            // "'a','b'".
                            string pidStr = ",";
                            string presellUnitIdStr = string.Empty;
                            for (int i = 0; i < modelList.Count; i++)
                            {
                                pIdStr += modelList[i].IdStr + ",";
                                pidStr += modelList[i].IdStr + ",";
                                aIdStr += "'"+modelList[i].AffiliationId + "',";
                                // Presale unit ids are gathered only for products flagged
                                // IsSalesPresell, so all their units load in one query below.
                                if (modelList[i].IsSalesPresell)
                                {
                                    presellUnitIdStr += modelList[i].PresellUnitId.ToString() + ",";
                                }
                            }
                            ProductData productModel = null;
                            ProductData prodItem = null;
                            UnitData presellUnit = null;
                            List<AttachmentData> attachments = null;
                            IList<ProductData> promotionList = null;
                            List<ShopSpecData> prodSpecList = null;
                            List<UnitData> produnitList = null;
                            if (!string.IsNullOrEmpty(presellUnitIdStr))
                            {
                                presellUnitIdStr = presellUnitIdStr.Substring(0, presellUnitIdStr.Length - 1);
                                // produnitList is filled only when some product on the page was
                                // flagged presale. The presale step later relies on this, because
                                // it reads the list only for products that were flagged here.
                                produnitList = new BraveRel.BLL.UnitData(dbkey).GetModelList(string.Format(" Id in ({0})", presellUnitIdStr));
                            }
                            Dictionary<string, string> specValuetable = null;
                            ShoppingCartData shopItem = null;
                            ShopSpecData specItem = null;
                            // Promotions are looked up only outside match mode. In match mode
                            // promotionList stays null and the per-item promotion step is skipped.
                            if (!isMatch)
                            {
                                //查询促销信息promo
                                promotionList = productBll.GetProductPromotionList(_Customer.ParentId, _Customer.Id, 1, 1, 3, pidStr, false, false);
                            }


                            // The page has at least one item, so both strings end in a comma that
                            // can be cut.
                            pIdStr = pIdStr.Substring(0, pIdStr.Length - 1);
                            aIdStr = aIdStr.Substring(0, aIdStr.Length - 1);
                            //查询出购物车中已存在的商品Id 请求购物车
                            var cartProdList = new ShoppingCartDataBll(dbkey).GetModelList(string.Format(" customerId='{0}' and productId in ({1})", _Customer.Id, pIdStr));
                            if (isPack.ToLower() == "true")
                            {
                                //套装商品
                                prodSpecList = new ShoppingCartDataBll(dbkey).GetShoppingCartAffidList(_Customer.Id.ToString(), aIdStr, pIdStr);
                            }

                            // proMList holds the full product records, which the loop matches to
                            // each row by Id to read units, conversions and AffiliationId.
                            var proMList = productBll.GetModelList(string.Format(" Id in ({0})", pIdStr));
                            if (isMatch)
                            {
                                //查询图片
                                attachments = attachmentBll.GetModelList(string.Format(" [Release]=1 AND [ManufacturersId]='{0}' and [ItemId] in ({1}) and [IsMatch] = 1", _Customer.ManufacturersId, pIdStr));
                            }
                            // This value is read once for the ParentId and set on every item.
                            bool IsCkSurpass = new SystemService().isCkSurpass(dbkey, _Customer.ParentId);
                           // Spec text is keyed by IdStr. Items with no entry get an empty
                           // SpeValue.
                           specValuetable = productBll.GetSpecByService(pIdStr);
                            //循环
                            for (int i = 0; i < modelList.Count; i++)
                            {
                                // ShareProductData receives the prices that SetProductSharePrice
                                // reads after the loop.
                                modelList[i].ShareProductData.ProductId = modelList[i].Id;
                                modelList[i].ShareProductData.MarketPrice = modelList[i].MarketPrice;
                                modelList[i].ShareProductData.CostPrice = modelList[i].CostPrice;
                                modelList[i].ShareProductData.IsAllowSharePriceName = modelList[i].IsAllowPriceName;
                                // An empty ProductCustomerId falls back to ManufacturersId. The
                                // next line tests the already updated value, so CustomerId always
                                // ends equal to ProductCustomerId.
                                modelList[i].ProductCustomerId = modelList[i].ProductCustomerId == Guid.Empty ? modelList[i].ManufacturersId : modelList[i].ProductCustomerId;
                                modelList[i].CustomerId = modelList[i].ProductCustomerId == Guid.Empty ? modelList[i].ManufacturersId : modelList[i].ProductCustomerId;

                                prodItem = proMList.Where(a => a.Id == modelList[i].Id).FirstOrDefault();
                                modelList[i].IsCkSurpass = IsCkSurpass;

                                modelList[i].RecordCount = recordCount;
                                modelList[i].PriceName = priceName;
                                modelList[i].SpeValue = specValuetable!=null && specValuetable.Count>0 && specValuetable.ContainsKey(modelList[i].IdStr) ? specValuetable[modelList[i].IdStr] : string.Empty;

                                //获取图片地址
                                modelList[i].ImgNameUrl = productBll.SetProductImgPath(_Customer.ManufacturersId, modelList[i]);


                                AttachmentData attItem = null;
                                // In match mode an item with a match attachment shows that
                                // attachment's SaveName. Every other item uses its own ImgName.
                                attItem = attachments != null && attachments.Count > 0 ? attachments.Where(a => a.ItemId == modelList[i].Id).FirstOrDefault() : null;
                                if (isMatch && attItem != null)
                                {
                                    modelList[i].SaveName = attItem.SaveName;
                                }
                                else
                                {
                                    modelList[i].SaveName = modelList[i].ImgName;
                                }

                                // Cart counts are filled only outside supplier and select-list
                                // modes.
                                if (!isSupplier && !isSelectList)
                                {
                                    // For products with at most one spec, a cart row with Count 0
                                    // gives CartCount 0. Otherwise CartCount takes UnitCount, so
                                    // Count 3 with UnitCount 6 gives 6.
                                    if (modelList[i].SpecCount <= 1)
                                    {
                                        if (cartProdList != null && cartProdList.Count > 0)
                                        {
                                            //cart
                                            shopItem = cartProdList.Where(a => a.ProductId == long.Parse(modelList[i].IdStr)).FirstOrDefault();
                                            if (shopItem != null)
                                            {
                                                //-- 0 或大于0
                                                modelList[i].CartCount = shopItem.Count == 0 ? shopItem.Count : shopItem.UnitCount;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Multi-spec products outside pack mode use the same
                                        // Count/UnitCount rule as single-spec ones.
                                        if (isPack.ToLower() == "false")
                                        {

                                            if (cartProdList != null && cartProdList.Count > 0)
                                            {
                                                shopItem = cartProdList.Where(a => a.ProductId == long.Parse(modelList[i].IdStr)).FirstOrDefault();
                                            }

                                            if (shopItem != null)
                                            {
                                                modelList[i].CartCount = shopItem.Count == 0 ? shopItem.Count : shopItem.UnitCount;
                                            }
                                        }
                                        else
                                        {
                                            // In pack mode, CartCount comes from the spec row
                                            // sharing the product's AffiliationId, and is 0 when
                                            // none is found.
                                            if (prodSpecList != null)
                                            {
                                                specItem = prodSpecList.Where(a => a.AffiliationId == prodItem.AffiliationId).FirstOrDefault();
                                            }

                                            modelList[i].CartCount = specItem != null ? specItem.Count : 0;
                                        }
                                    }
                                }

                                //促销启用才查询促销信息
                                if (promotionList != null && promotionList.Count > 0)
                                {
                                    // The first promotion entry for the item supplies
                                    // PromotionName, through Utility.GetPromotionRule on the first
                                    // rule in its PromotionList.
                                    productModel = promotionList.Where(p => p.Id == (long.Parse(modelList[i].IdStr))).FirstOrDefault();
                                    if (productModel != null && productModel.Id > 0 && productModel.PromotionList != null)
                                    {
                                        modelList[i].PromotionName = Utility.GetPromotionRule(productModel.PromotionList[0].PromotionRule);
                                    }
                                }

                                //产地查销是时单位为商品库存单位
                                if (isSelectList)
                                {
                                    // Select-list mode builds a list of the product's units. Only
                                    // units with a positive id and their enabled flag set are
                                    // collected.
                                    string Ids = string.Empty;
                                    if (prodItem.UnitId > 0 && prodItem.IsUnit)
                                    {
                                        Ids += prodItem.UnitId + ",";
                                    }
                                    if (prodItem.Unit1Id > 0 && prodItem.IsUnit1)
                                    {
                                        Ids += prodItem.Unit1Id + ",";
                                    }

                                    if (prodItem.Unit2Id > 0 && prodItem.IsUnit2)
                                    {
                                        Ids += prodItem.Unit2Id + ",";
                                    }
                                    List<UnitData> unitModelList = null;
                                    if (!string.IsNullOrEmpty(Ids))
                                    {
                                        Ids = Ids.Substring(0, Ids.Length - 1);
                                        // The units load in one query per product, newest Id
                                        // first, and are reordered by Conversion at the end.
                                        unitModelList = new BraveRel.BLL.UnitData(dbkey).GetModelList(string.Format(" Id in ({0})", Ids)).OrderByDescending(a => a.Id).ToList();
                                    }

                                    if (unitModelList != null && unitModelList.Count > 0)
                                    {
                                        // The base unit gets Conversion 1 and the item's own
                                        // prices and limits. Unit1 and Unit2 prices are multiplied
                                        // by their conversion, and order limits are divided and
                                        // rounded to two places. For example, MarketPrice 2 with
                                        // Conversion1 12 gives Markprice 24, and MinOrderCount 30
                                        // gives 2.5.
                                        for (int j = 0; j < unitModelList.Count; j++)
                                        {
                                            unitModelList[j].MinUnitName = modelList[i].UnitName;
                                            if (unitModelList[j].Id == prodItem.Unit1Id)
                                            {
                                                unitModelList[j].LoadingFee = prodItem.LoadingFee1;
                                                unitModelList[j].Conversion = prodItem.Conversion1;
                                                unitModelList[j].Markprice = modelList[i].MarketPrice * prodItem.Conversion1;
                                                unitModelList[j].Price = modelList[i].OldOrderPrice * prodItem.Conversion1;
                                                unitModelList[j].MinOrderCount = Math.Round(modelList[i].MinOrderCount / prodItem.Conversion1, 2);
                                                unitModelList[j].MaxOrderCount = Math.Round(modelList[i].MaxOrderCount / prodItem.Conversion1, 2);
                                            }

                                            if (unitModelList[j].Id == prodItem.Unit2Id)
                                            {
                                                unitModelList[j].LoadingFee = prodItem.LoadingFee2;
                                                unitModelList[j].Conversion = prodItem.Conversion2;
                                                unitModelList[j].Markprice = modelList[i].MarketPrice * prodItem.Conversion2;
                                                unitModelList[j].Price = modelList[i].OldOrderPrice * prodItem.Conversion2;
                                                unitModelList[j].MinOrderCount = Math.Round(modelList[i].MinOrderCount / prodItem.Conversion2, 2);
                                                unitModelList[j].MaxOrderCount = Math.Round(modelList[i].MaxOrderCount / prodItem.Conversion2, 2);
                                            }
                                            if (unitModelList[j].Id == prodItem.UnitId)
                                            {
                                                unitModelList[j].LoadingFee = prodItem.LoadingFee;
                                                unitModelList[j].Markprice = modelList[i].MarketPrice;
                                                unitModelList[j].Price = modelList[i].OldOrderPrice;
                                                unitModelList[j].MinOrderCount = modelList[i].MinOrderCount;
                                                unitModelList[j].MaxOrderCount = modelList[i].MaxOrderCount;
                                                unitModelList[j].IsMinUnitName = true;
                                                unitModelList[j].Conversion = 1;
                                            }
                                        }
                                    }

                                    // The final list is ordered by Conversion ascending, so
                                    // conversions 1, 6 and 24 list the base unit first. When no
                                    // unit qualifies, the list is null.
                                    modelList[i].ProductUnitDataList = unitModelList != null ? unitModelList.OrderBy(a => a.Conversion).ToList() : null;
                                }


                                //预售
                                if (modelList[i].IsSalesPresell && !isSupplier)
                                {
                                    //-2、过期，组建对象，JSON传输
                                    modelList[i].IsSalesPresell = JumpIsSalesPresell(modelList[i], IsSeachNoStartSalesPresell);
                                    // JumpIsSalesPresell may clear the presale flag first. Items
                                    // still flagged take PresellPrice as their order price,
                                    // IsAllowPriceName false, and the presale unit when it is
                                    // found, with an empty unit name otherwise.
                                    if (modelList[i].IsSalesPresell)
                                    {
                                        //是预售
                                        presellUnit = produnitList.Where(s => s.Id == modelList[i].PresellUnitId).FirstOrDefault();
                                        modelList[i].OldOrderPrice = modelList[i].PresellPrice;//预售价格
                                        modelList[i].IsAllowPriceName = false;
                                        modelList[i].UnitId = presellUnit != null ? presellUnit.Id : modelList[i].UnitId;
                                        modelList[i].UnitName = presellUnit != null ? presellUnit.Name : string.Empty;
                                        // Two presale types replace any promotion name set earlier
                                        // with a fixed label. Other types keep what was set
                                        // before.
                                        if (modelList[i].PresellType == (int)ProductPresellEnum.销售预售)
                                        {
                                            modelList[i].PromotionName = "预售";
                                        }
                                        else if (modelList[i].PresellType == (int)ProductPresellEnum.秒杀)
                                        {
                                            modelList[i].PromotionName = "秒杀";
                                        }
                                    }
                                }
                            }


                            //管库單價計算
                            productBll.SetProductSharePrice(_Customer.ManufacturersId, _Customer.ParentId, modelList.Select(x => x.ShareProductData).ToList());


                        // Runs after SetProductSharePrice and the item loop, and works on the
                        // whole page at once.
                        productBll.SetShopInfo(modelList);


                        return modelList;

                        }
                
            }
            catch (Exception ex)
            {
                // Any exception is logged, and the method returns null.
                ExceptionHandler.HandleException(ex);
            }

            // Also reached for an empty page and for the null-customer case, so callers see null
            // for all of these.
            return null;
        }

        /// <summary>
        /// 穿搭列表uni-搭配列表
        /// </summary>
        /// <returns></returns>
        public string GetMatchProductPageList(string dbkey, string customerId, string content, string imgHash, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, bool isSupplier, bool isSelectList, string isPack, bool isMatch, bool isClientSearchCount, bool IsSeachNoStartSalesPresell)
        {
            try
            {
                // A missing dbkey or customer id returns an empty string. A malformed id makes
                // Guid.Parse throw, which the catch below also turns into an empty string.
                if (string.IsNullOrEmpty(dbkey)) { return string.Empty; }
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined" || Guid.Parse(customerId) == Guid.Empty) { return string.Empty; }

                ProductDataBll productBll = new ProductDataBll(dbkey);
                CustomerDataBll customerBll = new CustomerDataBll(dbkey);

                CustomerData _Customer = customerBll.GetModel(Guid.Parse(customerId));
                orderby = GetSortExpression(orderby);
                int recordCount = 0;
                // Unlike the main search, filtering happens inside
                // GetProductPageClientBaseListSKUSPU, called with the "matchlist" mode text and
                // isMatch passed as 1 or 0.
                List<ProductData> modelList = productBll.GetProductPageClientBaseListSKUSPU(customerId, content, imgHash, orderby, pagesize, pageindex,CategoryId, LabelId, BrandId, productIdStr, isStock, isPack, "matchlist", (isMatch ? 1 : 0), "", out recordCount);

                // GetProductInfo then enriches the rows with the total count, using false for its
                // two flag arguments.
                modelList = GetProductInfo(modelList, dbkey, _Customer, isMatch, isPack, recordCount, false, false,IsSeachNoStartSalesPresell);
                if (modelList != null)
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(modelList, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate2());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 排序仅允许列名及ASC/DESC，否则使用默认排序
        /// </summary>
        private static string GetSortExpression(string orderby)
        {
            // Null or blank text is returned unchanged, so the data call falls back to its own
            // default order.
            if (string.IsNullOrWhiteSpace(orderby)) { return orderby; }
            // Each item is an optional "table." prefix and a column name, either one optionally in
            // brackets, with optional ASC/DESC. So "[Sort] desc, p.Id" passes, while "Price*2" or
            // anything with parentheses becomes an empty string.
            const string item = @"\s*(\[?\w+\]?\.)?\[?\w+\]?(\s+(asc|desc))?\s*";
            return Regex.IsMatch(orderby, "^" + item + "(," + item + ")*$", RegexOptions.IgnoreCase) ? orderby : string.Empty;
        }

        //规则
        //2：因为统一增加前台预展，新增PresellState允许预售状态0、不允许预售（预展），1、允许预售，检查要求增加多一层
        //1：QueryByEntity,若有加入预售筛选，查价格表，最低价，判断是否在预售期内，过期修改预售状态为0；
        private bool JumpIsSalesPresell(ProductData model, bool IsSeachNoStartSalesPresell)
        {
            // Only an item flagged presale, in a search that does not ask for not-yet-started
            // presales, can be changed. It loses the flag when its type is ProductPresellEnum.秒杀
            // or its PresellState is 0.
            if (model.IsSalesPresell && !IsSeachNoStartSalesPresell)
            {
                //true,不查询预展
                if (model.PresellType == (int)ProductPresellEnum.秒杀 || model.PresellState == 0)
                {
                    //秒杀、非预展状态
                    model.IsSalesPresell = false;
                }
            }
            // The model itself is changed as well as the flag being returned. For example,
            // PresellState 0 with the search flag false returns false, while the same item with
            // the flag true stays presale.
            return model.IsSalesPresell;
        }
    }
}
