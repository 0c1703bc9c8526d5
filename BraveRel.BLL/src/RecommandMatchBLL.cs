/*
 * Builds the product lists shown next to a product page: products configured as recommended
 * matches for a product, and a same-category "guess you like" list. Each list method follows the
 * same steps. It builds where and order parameter lists and queries ProductDataBll. The multi-list
 * variant is used when the login enterprise differs from the mall enterprise, and the plain
 * variant otherwise. It then adds spec names, image URLs, price names, unit conversions and
 * promotion labels. Helper BLLs are created at the start of each call from the stored database
 * name. Exceptions go to ExceptionHandler, and whatever list was built before the failure is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;
using System.Web;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 供应商清单匹配设置(RecommandMatch)数据访问类
    /// </summary>
    public class RecommandMatchBll : RecommandMatch
    {
        /// <summary>
        /// Database name from the constructor, passed to every helper BLL the list methods create;
        /// it stays an empty string when the parameterless constructor is used.
        /// </summary>
        string _dbName = "";
        /// <summary>
        /// Data access object bound to the same database name; each constructor sets it.
        /// </summary>
        RecommandMatchDal dal;
        /// <summary>
        /// These helper fields are not set by the constructors; each list method assigns them at
        /// its start, so they hold whatever the most recent call created.
        /// </summary>
        ProductDataBll proBll;
        UnitDataBll unitBll;
        SystemSettingBll settingBll;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RecommandMatchBll()
        {
            dal = new RecommandMatchDal();
        }

        /// <summary>
        /// The name goes to the RecommandMatch base as well as to the field and the DAL, so the
        /// base class and the helpers created later work on the same database.
        /// </summary>
        public RecommandMatchBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new RecommandMatchDal(dbName);
        }

        /// <summary>
        /// 匹配推荐列表
        /// </summary>
        /// <param name="manufacturersId">登陆企业ID</param>
        /// <param name="quarazoDataId">商城企业ID</param>
        /// <param name="customerId">登陆用户ID</param>
        /// <param name="productId">产品ID</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageCount">显示数量</param>
        /// <returns>匹配推荐列表</returns>
        public List<ProductInfo_Promotion> GetRecommandProductList(System.Guid manufacturersId, Guid quarazoDataId, Guid customerId, long productId, int pageIndex, int pageCount, bool isOnlyProduct = false)
        {
            // Helpers are rebuilt on every call from _dbName.
            proBll = new ProductDataBll(_dbName);
            unitBll = new UnitDataBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);
            var list = new List<ProductInfo_Promotion>();
            List<Model.ProductData> _listProduct = new List<Model.ProductData>();
            try
            {
                int totalRecord = 0;
                List<Model.ProductData> listProduct = new List<Model.ProductData>();
                // Only released match rows (Release=1) for this product under the login enterprise
                // are read; when there are none, the method returns the empty list.
                var listRecommand = GetModelList(string.Format("ManufacturersId='{0}' AND ProductId={1} AND Release=1", manufacturersId, productId));
                //获取推荐产品列表
                if (listRecommand != null && listRecommand.Count > 0)
                {
                    // Duplicate target ids are removed, and the count becomes the page size with
                    // page 1, so all recommended products come back in one page. For example, rows
                    // pointing at products 10, 10 and 12 give [10,12], the filter value "10,12"
                    // and a page size of 2.
                    List<long> listRecommandProductId = listRecommand.Select(t => t.RecommandProductId).Distinct().ToList();
                    List<ProcParamJSON> where = new List<ProcParamJSON>();
                    List<ProcParamJSON> order = new List<ProcParamJSON>();
                    where.Add(new ProcParamJSON { FieldName = "IsPutaway", Value1 = "1" });
                    where.Add(new ProcParamJSON { FieldName = "IsPermission", Value1 = "1" });
                    where.Add(new ProcParamJSON { FieldName = "InProductId", Value1 = string.Join(",", listRecommandProductId) });
                    where.Add(new ProcParamJSON { FieldName = "IsOrderWhere", Value1 = "1" });
                    // Products are sorted by CreateTime in descending order.
                    order.Add(new ProcParamJSON { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });
                    // A login enterprise different from the mall enterprise selects the multi-list
                    // query; otherwise the single-enterprise query runs with the same filters and
                    // paging.
                    if (manufacturersId != quarazoDataId)
                    {
                        _listProduct = proBll.GetProductInfoMultiList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(order)), 1, listRecommandProductId.Count(), out totalRecord);
                    }
                    else
                    {
                        _listProduct = proBll.GetProductInfoList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(order)), 1, listRecommandProductId.Count(), out totalRecord);
                    }
                    // The price label is read once for the mall enterprise and copied only onto
                    // products whose IsAllowPriceName is set.
                    var PriceName = settingBll.PriceName(quarazoDataId);
                    if(_listProduct.Count>0)
                    {
                        // Both id strings start and end with a comma. Products 10 and 12 with
                        // affiliations 5 and 7 give ",10,12," and ",5,7,".
                        string productIds = ",", affIds = ",";
                        _listProduct.ForEach(r => { productIds = productIds + r.Id.ToString() + ","; affIds = affIds +r.AffiliationId+ ","; });
                        var _listSpecCount = proBll.GetProductSpecCountList(affIds);
                        var _listSpec = proBll.GetProductSpecNameValueList(productIds);
                        Model.ProductSpecData _specData = null; 
                        foreach (Model.ProductData productItem in _listProduct)
                        {
                            // A product with no spec row gets an empty ProductSpecData, so
                            // ConnectionProSpec and the SpecNameValue read still work on an
                            // object.
                            _specData = _listSpec.Where(ps => ps.ProductId == productItem.Id).FirstOrDefault();
                            _specData = _specData == null ? new Model.ProductSpecData() : _specData;
                            proBll.ConnectionProSpec(_specData);
                            productItem.SpecsName = _specData.SpecNameValue;
                            productItem.ImgNameUrl = proBll.SetProductImgUrl(manufacturersId, productItem, ImgSize.Img100_100);
                            if (productItem.IsAllowPriceName)
                            {
                                productItem.PriceName = PriceName;
                            }
                            // The copy is taken before the unit fields are set, so the unit id,
                            // name and conversion on the result come from the match row, not from
                            // the product.
                            var model = Utility.ObjectToObject<ProductInfo_Promotion>(productItem);
                            // When several match rows point at the same product, only the first
                            // one supplies the unit.
                            var rcmItem = listRecommand.FirstOrDefault(t => t.RecommandProductId == productItem.Id);
                            // For multi-unit products, each check compares the row's unit with one
                            // enabled, nonzero unit slot, and a later match overwrites an earlier
                            // one. If no slot matches, the row keeps its stored Conversion and
                            // UnitName. For example, Unit1Id 7 with Conversion1 12 and a row on
                            // unit 7 gives Conversion 12.
                            if (productItem.IsAllUnits)
                            {
                                if (productItem.IsUnit && productItem.UnitId != 0 && productItem.UnitId == rcmItem.UnitId)
                                {
                                    rcmItem.Conversion = 1;
                                    rcmItem.UnitName = productItem.UnitName;
                                }
                                if (productItem.IsUnit1 && productItem.Unit1Id != 0 && productItem.Unit1Id == rcmItem.UnitId)
                                {
                                    rcmItem.Conversion = productItem.Conversion1;
                                    rcmItem.UnitName = productItem.Unit1Name;
                                }
                                if (productItem.IsUnit2 && productItem.Unit2Id != 0 && productItem.Unit2Id == rcmItem.UnitId)
                                {
                                    rcmItem.Conversion = productItem.Conversion2;
                                    rcmItem.UnitName = productItem.Unit2Name;
                                }
                            }
                            else
                            {
                                // A single-unit product always uses conversion 1 and the product's
                                // base unit name, whatever UnitId the row holds.
                                rcmItem.Conversion = 1;
                                rcmItem.UnitName = productItem.UnitName;
                            }
                            model.UnitId = rcmItem.UnitId;
                            model.UnitName = rcmItem.UnitName;
                            model.Conversion = rcmItem.Conversion;
                            // The old price is scaled to the chosen unit: a base price of 2.5 with
                            // conversion 12 becomes 30.
                            model.OldOrderPrice = rcmItem.Conversion * productItem.OldOrderPrice;

                            list.Add(model);
                        }
                    }

                    // Running promotions are fetched for every recommended id, passed in the
                    // comma-wrapped form, including ids the product query did not return.
                    listProduct = proBll.GetProductPromotionList(quarazoDataId, customerId, (int)PromotionState.InProgress, (int)PromotionType.AllProduct, (int)IncludeProductType.Special, "," + string.Join(",", listRecommand.Select(t => t.RecommandProductId).Distinct()) + ",", false, false).ToList();
                    // Labels are applied in order, and each can override the one before: the
                    // presell label, then the first promotion rule, then "定制" for CustomType 1,
                    // which wins over both. PresellType 1 gives "预售"; any other value gives "秒杀".
                    foreach (var item in list)
                    {
                        if (item.IsSalesPresell)
                        {
                            item.IsAllowPriceName = false;
                            item.PromotionName = item.PresellType==1?"预售":"秒杀";
                        }
                        if (listProduct != null && listProduct.Count > 0)
                        {
                            var promotion = listProduct.Where(p => p.Id == item.Id).FirstOrDefault();
                            if(promotion!=null && promotion.Id>0)
                            {
                                if(promotion.PromotionList!=null)
                                {
                                    // Only the first entry of the promotion list supplies the
                                    // label.
                                    item.PromotionName = Utility.GetPromotionRule(promotion.PromotionList[0].PromotionRule);
                                }
                            }
                        }
                        if (item.CustomType == 1)
                        {
                            item.PromotionName = "定制";
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }

        /// <summary>
        /// Returns RecommandMatch rows instead of product models. It filters match rows by the mall
        /// enterprise (quarazoDataId) rather than the login enterprise and pages in memory with
        /// pageIndex and pageCount. When isOnlyProduct is true, the product query still runs but no
        /// rows are added, so an empty list is returned.
        /// </summary>
        public List<Model.RecommandMatch> GetRecommandProductList_bakup(System.Guid manufacturersId, Guid quarazoDataId, Guid customerId, long productId, int pageIndex, int pageCount, bool isOnlyProduct = false)
        {
            proBll = new ProductDataBll(_dbName);
            unitBll = new UnitDataBll(_dbName);
            var list =new List<Model.RecommandMatch>();
            try
            {
                int  totalRecord = 0;
                List<Model.ProductData> listProduct ,_listProduct = new List<Model.ProductData>();
                var listRecommand = GetModelList(string.Format("ManufacturersId='{0}' AND ProductId={1} AND Release=1", quarazoDataId, productId));
                //获取推荐产品列表
                if (listRecommand != null && listRecommand.Count > 0)
                {
                    // The product filter here has no IsPermission condition, unlike
                    // GetRecommandProductList.
                    List<long> listRecommandProductId = listRecommand.Select(t => t.RecommandProductId).Distinct().ToList();
                    List<ProcParamJSON> where = new List<ProcParamJSON>();
                    List<ProcParamJSON> order = new List<ProcParamJSON>();
                    where.Add(new ProcParamJSON { FieldName = "IsPutaway", Value1 = "1" });
                    where.Add(new ProcParamJSON { FieldName = "InProductId", Value1 = string.Join(",", listRecommandProductId) });            
                    where.Add(new ProcParamJSON { FieldName = "IsOrderWhere", Value1 = "1" });
                    order.Add(new ProcParamJSON { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });
                    if (manufacturersId != quarazoDataId)
                    {
                        _listProduct = proBll.GetProductInfoMultiList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(order)), 1,listRecommandProductId.Count(),out totalRecord);
                    }
                    else
                    {
                        _listProduct = proBll.GetProductInfoList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(order)), 1, listRecommandProductId.Count(), out totalRecord);
                    }
                    if (!isOnlyProduct)
                    {
                        // Spec names are attached to the products first, because the row loop
                        // below later copies SpecsName onto each row.
                        if (_listProduct.Count > 0)
                        {
                            string productIds = ",", affIds = ",";
                            _listProduct.ForEach(r => { productIds = productIds + r.Id.ToString() + ","; affIds = affIds + r.AffiliationId + ","; });
                            var _listSpecCount = proBll.GetProductSpecCountList(affIds);
                            var _listSpec = proBll.GetProductSpecNameValueList(productIds);
                            Model.ProductSpecData _specData = null; 
                            foreach (Model.ProductData productItem in _listProduct)
                            {
                                _specData =  _listSpec.Where(ps => ps.ProductId == productItem.Id).FirstOrDefault();
                                _specData = _specData == null ? new Model.ProductSpecData() : _specData;
                                proBll.ConnectionProSpec(_specData);
                                productItem.SpecsName = _specData.SpecNameValue;
                            }
                        }
                        // Walks the match rows; rows whose product did not come back from the
                        // query are dropped.
                        foreach (var item in listRecommand)
                        {
                            var product = _listProduct.FirstOrDefault(t => t.Id == item.RecommandProductId);
                            if (product != null)
                            {
                                // A row UnitId of 0 means the product's base unit, and it is
                                // replaced by that unit's id.
                                item.UnitId = item.UnitId == 0 ? product.UnitId : item.UnitId;
                                item.IsAllUnit = product.IsAllUnits;
                                // The unit name is looked up through UnitDataBll for each row
                                // after the UnitId default is applied.
                                item.UnitName = unitBll.GetUnitName(item.UnitId);
                                // The empty branch skips the row. For a multi-unit product, a row
                                // is dropped when its unit equals any slot that is disabled. For
                                // example, UnitId equal to Unit1Id with IsUnit1 false means the
                                // row is not added.
                                if (product.IsAllUnits && ((((item.UnitId == product.UnitId) && (!product.IsUnit)) ||
                                    ((item.UnitId == product.Unit1Id) && (!product.IsUnit1))) ||
                                    ((item.UnitId == product.Unit2Id) && (!product.IsUnit2))))
                                {
                                }
                                else
                                {
                                    // Conversion follows the same slot checks as
                                    // GetRecommandProductList; if no enabled slot matches, the row
                                    // keeps its stored Conversion.
                                    if (product.IsAllUnits)
                                    {
                                        if (product.IsUnit && product.UnitId != 0 && product.UnitId == item.UnitId)
                                        {
                                            item.Conversion = 1;
                                        }
                                        if (product.IsUnit1 && product.Unit1Id != 0 && product.Unit1Id == item.UnitId)
                                        {
                                            item.Conversion = product.Conversion1;
                                        }
                                        if (product.IsUnit2 && product.Unit2Id != 0 && product.Unit2Id == item.UnitId)
                                        {
                                            item.Conversion = product.Conversion2;
                                        }
                                    }
                                    else
                                    {
                                        item.Conversion = 1;
                                    }
                                    list.Add(item);
                                }
                            }
                        }
                        // Paging happens after filtering and is 1-based: pageIndex 2 with
                        // pageCount 10 keeps the filtered rows 11 through 20.
                        list = list.Skip((pageIndex - 1) * pageCount).Take(pageCount).ToList();
                        listProduct = proBll.GetProductPromotionList(quarazoDataId, customerId, (int)PromotionState.InProgress, (int)PromotionType.AllProduct, (int)IncludeProductType.Special, "," + string.Join(",", listRecommand.Select(t => t.RecommandProductId).Distinct()) + ",", false, false).ToList();
                        foreach (var item in list)
                        {
                            // A missing product gives an empty ProductData, so text fields take
                            // default values and OrderPrice becomes 0 times the conversion.
                            Model.ProductData pro = _listProduct.FirstOrDefault(t => t.Id == item.RecommandProductId) ?? new Model.ProductData { };
                            item.ImgName = pro.ImgName;
                            // The image path joins the manufacturer, product customer, attachment
                            // category, product id and image name; it is an empty string when
                            // there is no image name.
                            item.ProductImgUrl = String.IsNullOrEmpty(pro.ImgName) ? "" : string.Format(@"/Upload/{0}/{1}/{2}/{3}/{4}", pro.ManufacturersId, pro.ProductCustomerId, AttachmentCategory.Product, pro.Id, pro.ImgName);
                            item.ModelNum = pro.ModelNum;
                            item.ProductName = pro.Name;
                            item.SpecName = pro.SpecsName;
                            // The unit price is scaled by the row's conversion: 2 times 12 gives
                            // 24.
                            item.OrderPrice = pro.OrderPrice*item.Conversion;
                            item.ProductManufacturersId = pro.ManufacturersId;
                            item.ProductCustomerId = pro.ProductCustomerId;
                            // Presell applies only when the row's unit is the presell unit. The
                            // presell price then replaces the scaled price as it is, without the
                            // conversion.
                            if(pro.IsSalesPresell && item.UnitId==pro.PresellUnitId)
                            {
                                item.IsSalesPresell = true;
                                item.OrderPrice = pro.PresellPrice;
                                item.PromotionName = "预售";
                                item.IsAllowPriceName = false;
                                item.PresellEndTime = pro.PresellEndTime;
                                item.SoldPercent = pro.SoldPercent;
                            }
                            if (listProduct != null && listProduct.Count > 0)
                            {
                                // Promotions are matched on pro.Id, which is 0 for a missing
                                // product; the Id > 0 check then skips the label.
                                var promotion = listProduct.Where(p => p.Id == pro.Id).FirstOrDefault();
                                if (promotion != null && promotion.Id > 0)
                                {
                                    if (promotion.PromotionList != null)
                                    {
                                        item.PromotionName = Utility.GetPromotionRule(promotion.PromotionList[0].PromotionRule);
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
            return list;
        }
        /// <summary>
        /// Lists other products in the same category, excluding the given product, sorted by
        /// OrderIndex in descending order. The database does the paging with pageIndex and
        /// pageCount, and images use the 400×400 size. Promotion labels follow the same steps as
        /// GetRecommandProductList, minus the custom-type override.
        /// </summary>
        public List<ProductInfo_Promotion> GetGuessLikeList(System.Guid manufacturersId, Guid quarazoDataId, Guid customerId, long productId, long categotyId, int pageIndex, int pageCount)
        {
            proBll = new ProductDataBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);
            var list = new List<ProductInfo_Promotion>();
            List<Model.ProductData> _listProduct = new List<Model.ProductData>();
            List<Model.ProductData> listProduct = new List<Model.ProductData>();
            try
            {
                int totalRecord = 0;
                List<ProcParamJSON> where = new List<ProcParamJSON>();
                List<ProcParamJSON> order = new List<ProcParamJSON>();
                where.Add(new ProcParamJSON { FieldName = "IsPutaway", Value1 = "1" });
                where.Add(new ProcParamJSON { FieldName = "IsPermission", Value1 = "1" });
                where.Add(new ProcParamJSON { FieldName = "IsOrderWhere", Value1 = "1" });

                where.Add(new ProcParamJSON { FieldName = "NoProductId", Value1 = productId.ToString() });

                // The NoProductId filter added above keeps the product being viewed out of its own
                // suggestions.
                order.Add(new ProcParamJSON { FieldName = "OrderIndex", Value1 = "desc", Value2 = "1" });
                
                // A positive category id wins. Otherwise the product's MultipleCategoryId is used,
                // and when the product is not found, the value from an empty ProductData is used
                // instead.
                if (categotyId > 0)
                {
                    where.Add(new ProcParamJSON { FieldName = "ProCategoryIds", Value1 = categotyId.ToString() });
                }
                else 
                {
                    Model.ProductData proData = proBll.GetModel(productId) ?? new Model.ProductData();
                    where.Add(new ProcParamJSON { FieldName = "ProCategoryIds", Value1 = proData.MultipleCategoryId });
                }

                // The enterprise comparison selects the query variant, as in the other list
                // methods.
                if (manufacturersId != quarazoDataId)
                {
                    _listProduct = proBll.GetProductInfoMultiList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(order)), pageIndex, pageCount, out totalRecord);
                }
                else
                {
                    _listProduct = proBll.GetProductInfoList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(where), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(order)), pageIndex, pageCount, out totalRecord);
                }
                // The price label is read once for the mall enterprise, as in
                // GetRecommandProductList.
                var PriceName = settingBll.PriceName(quarazoDataId);
                if (_listProduct.Count > 0)
                {
                    // The comma-wrapped id strings are built the same way as in
                    // GetRecommandProductList.
                    string productIds = ",", affIds = ",";
                    _listProduct.ForEach(r => { productIds = productIds + r.Id.ToString() + ","; affIds = affIds + r.AffiliationId + ","; });
                    var _listSpecCount = proBll.GetProductSpecCountList(affIds);
                    var _listSpec = proBll.GetProductSpecNameValueList(productIds);
                    Model.ProductSpecData _specData = null; 
                    foreach (Model.ProductData productItem in _listProduct)
                    {
                        _specData = _listSpec.Where(ps => ps.ProductId == productItem.Id).FirstOrDefault();
                        _specData = _specData == null ? new Model.ProductSpecData() : _specData;
                        proBll.ConnectionProSpec(_specData);
                        productItem.SpecsName = _specData.SpecNameValue;
                        // The image URL here uses the 400×400 size, not the 100×100 used for
                        // recommendations.
                        productItem.ImgNameUrl = proBll.SetProductImgUrl(manufacturersId, productItem, ImgSize.Img400_400);
                        if (productItem.IsAllowPriceName)
                        {
                            productItem.PriceName = PriceName;
                        }
                        list.Add(Utility.ObjectToObject<ProductInfo_Promotion>(productItem));
                    }
                }
                // Promotions are queried only for products the page actually returned, so an empty
                // page makes no promotion call.
                if (_listProduct.Count > 0)
                {
                    var productIds = _listProduct.Select(t => t.Id).Distinct();
                    listProduct = proBll.GetProductPromotionList(quarazoDataId, customerId, (int)PromotionState.InProgress, (int)PromotionType.AllProduct, (int)IncludeProductType.Special, "," + string.Join(",", productIds) + ",", false, false).ToList();
                }

                // Presell and promotion labels follow the same order as in
                // GetRecommandProductList; CustomType is not checked here.
                foreach (var item in list)
                {
                    if (item.IsSalesPresell)
                    {
                        item.IsAllowPriceName = false;
                        item.PromotionName = item.PresellType == 1 ? "预售" : "秒杀";
                    }
                    if (listProduct != null && listProduct.Count > 0)
                    {
                        var promotion = listProduct.Where(p => p.Id == item.Id).FirstOrDefault();
                        if (promotion != null && promotion.Id > 0)
                        {
                            if (promotion.PromotionList != null)
                            {
                                item.PromotionName = Utility.GetPromotionRule(promotion.PromotionList[0].PromotionRule);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }

        /// <summary>
        /// Sets ImgNameUrl to an upload path of manufacturer, product customer, attachment category
        /// and product id, with imgSize placed directly before the image name and no separator; it
        /// uses "1.png" when there is no image name.
        /// </summary>
        private void SetImageUrl(Guid manufacturersId, Model.ProductData item, string imgSize = "")
        {
            item.ImgNameUrl = string.IsNullOrEmpty(item.ImgName) ? "1.png" : string.Format(@"/Upload/{0}/{1}/{2}/{3}/{4}{5}", manufacturersId, item.ProductCustomerId, AttachmentCategory.Product, item.Id, imgSize, item.ImgName);
        }
    }
}
