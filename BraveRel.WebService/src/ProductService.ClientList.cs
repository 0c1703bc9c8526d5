/*
 * Builds a page of products for a client customer and fills each row with the data the client list
 * needs. The first method checks the customer and fetches one page from the base list query,
 * returning early when only the count is wanted. Otherwise it makes one pass to build
 * comma-separated id lists and runs batched lookups for promotions, cart rows, spec cart counts,
 * product rows, attachments, spec names and presale units. A second pass copies those results onto
 * each row, with the listFlag mode deciding which parts run, and the whole list then gets share
 * prices and shop info. The distribution variant fetches the same kind of page, sends it through
 * GetProductInfo and then GetProductIncome, and wraps the result in a ReturnData.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using ThoughtWorks.QRCode.Codec;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using ProductData = BraveRel.Model.ProductData;

namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        public string str = string.Empty;

        /// <summary>
        /// Returns the filled page, or null when the customer id is rejected, no customer row is
        /// found, the page is empty, or an exception is caught. listFlag chooses the enrichment and
        /// is compared after ToLower: "productlist" fills cart counts and presale pricing,
        /// "matchlist" takes images from match attachments and skips the promotion lookup, and
        /// "selectlist" builds each row's list of sale units.
        /// </summary>
        public IList<ProductData> GetProductPageClientList(string dbkey, string customerId, string content,
                                                               string imgHash, string orderby, int pagesize,
                                                               int pageindex, string CategoryId, string LabelId,
                                                               string BrandId, string productIdStr, int isStock, string isPack,
                                                               bool isClientSearchCount, bool IsSeachNoStartSalesPresell,
                                                               string listFlag, string shopAffidataId)
        {
            try
            {
                // Rejects an empty id, the literal text "undefined", and any value that
                // Transform.TransGuid maps to Guid.Empty.
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined" || Transform.TransGuid(customerId) == Guid.Empty)
                {
                    return null;
                }

                var sql = new StringBuilder();
                var bll = new ProductDataBll(dbkey);
                var localCustomer = new CustomerDataBll(dbkey).GetModel(Guid.Parse(customerId));
                var attbll = new AttachmentDataBll(dbkey);

                if (localCustomer == null)
                {
                    return null;
                }

                // An empty flag falls back to the default product-list mode, so the ToLower calls
                // below always have a string to work on.
                if (string.IsNullOrEmpty(listFlag))
                {
                    listFlag = "productlist";
                }

                var isProductListFlag = listFlag.ToLower().Equals("productlist");
                var isMatchListFlag = listFlag.ToLower().Equals("matchlist");
                var isSelectListFlag = listFlag.ToLower().Equals("selectlist");
                var isOrderProListFlag = listFlag.ToLower().Equals("orderprolist");

                int recordCount = 0;

                // The total number of matching rows comes back through recordCount and is later
                // copied onto the rows. The page itself is limited by pagesize and pageindex.
                var modelList = bll.GetProductPageClientBaseListSKUSPU(customerId, content, imgHash, orderby, pagesize,
                                                                   pageindex, CategoryId, LabelId, BrandId, productIdStr,isStock,isPack,listFlag,-1,shopAffidataId,out recordCount);

                // In count-only mode the total is put on the first row's RecordCount, so callers
                // can read it without any of the per-row lookups. A null or empty list is returned
                // unchanged.
                if (isClientSearchCount)
                {
                    if (modelList != null && modelList.Count > 0)
                    {
                        modelList[0].RecordCount = recordCount;
                    }
                    return modelList;
                }

                var dataBll = new ProductDataBll(dbkey);
                var syssetBll = new SystemSettingBll(dbkey);
                var cartBll = new ShoppingCartDataBll(dbkey);
                var unitBll = new BLL.UnitData(dbkey);

                Model.ShoppingCartData cartModel = null;
                var stockBll = new StockBll(dbkey);

                if (modelList != null && modelList.Count > 0)
                {
                    var customlevelName = syssetBll.PriceName(localCustomer.ParentId);
                    var productIdStrs = string.Empty;
                    var affiliationIdStrs = string.Empty;
                    var delimitedProductIds = ",";
                    var preSalesunitIdStrs = string.Empty;

                    // Builds all the id lists in one pass. For ids 5 and 9 with affiliations A and
                    // B, productIdStrs becomes "5,9,", delimitedProductIds becomes ",5,9," and
                    // affiliationIdStrs becomes "'A','B',", which suits SQL IN clauses over string
                    // values.
                    for (int i = 0; i < modelList.Count; i++)
                    {
                        productIdStrs += modelList[i].IdStr + ",";
                        delimitedProductIds += modelList[i].IdStr + ",";
                        affiliationIdStrs += "'" + modelList[i].AffiliationId + "',";

                        //预售单位标识
                        if (modelList[i].IsSalesPresell)
                        {
                            // Only presale rows add a unit id, so the presale unit lookup below
                            // runs only when at least one row on the page is presale.
                            preSalesunitIdStrs += modelList[i].PresellUnitId + ",";
                        }
                    }

                    var pmodel = new ProductData();
                    var puModel = new Model.UnitData();
                    var attlist = new List<Model.AttachmentData>();
                    IList<ProductData> pmodelbyAff = null;
                    var listSpecInfo=new List<ShopSpecData>();
                    var puModelList = new List<Model.UnitData>();

                    if (!string.IsNullOrEmpty(preSalesunitIdStrs))
                    {
                        // Drops the trailing comma, so "7,8," becomes "7,8" before it goes into
                        // the IN clause.
                        preSalesunitIdStrs = preSalesunitIdStrs.Substring(0, preSalesunitIdStrs.Length - 1);
                        puModelList = unitBll.GetModelList(string.Format(" Id in ({0})", preSalesunitIdStrs));
                    }

                    Dictionary<string, string> dicSpecName = null;
                    ShopSpecData shopSpecModel = null;
                    // Promotions for the whole page are loaded in one call, using the list that
                    // keeps its leading and trailing commas. In matchlist mode pmodelbyAff stays
                    // null and no promotion names are set.
                    if (!isMatchListFlag) {
                        pmodelbyAff =
                            dataBll.GetProductPromotionList(localCustomer.ParentId, localCustomer.Id, 1, 1, 3,
                                                                delimitedProductIds, false, false);
                    }
                    // Trimmed only after delimitedProductIds has been used. The page is known to
                    // be non-empty here, so there is always a trailing comma to remove.
                    productIdStrs = productIdStrs.Substring(0, productIdStrs.Length - 1);
                    affiliationIdStrs = affiliationIdStrs.Substring(0, affiliationIdStrs.Length - 1);

                    // Loads this customer's cart rows for the products on the page in one query.
                    // Each row is matched to its cart row later by ProductId.
                    var cartmodelList = cartBll.GetModelList(string.Format(" customerId='{0}' and productId in ({1})",
                                                                           localCustomer.Id, productIdStrs));

                    // Per-affiliation cart counts are loaded only when isPack is "true". They are
                    // read later just for multi-spec products in product-list mode.
                    if (isPack.ToLower() == "true")
                    {
                        #region 商品规格购物车数量
                        listSpecInfo =
                        cartBll.GetShoppingCartAffidList(localCustomer.Id.ToString(), affiliationIdStrs, productIdStrs);
                        #endregion
                    }

                    // Full product rows for the page. They are matched per row as prodItem, and
                    // the unit fields and AffiliationId read below come from them.
                    var productList = dataBll.GetModelList(string.Format(" Id in ({0})", productIdStrs));

                    // Match attachments are loaded only in matchlist mode. Otherwise attlist stays
                    // empty, att is null, and SaveName falls back to ImgName.
                    if (isMatchListFlag)
                    {
                        attlist = attbll.GetModelList(string.Format(" [Release]=1 AND [ManufacturersId]='{0}' and [ItemId] in ({1}) and [IsMatch] = 1",
                                                                    localCustomer.ManufacturersId, productIdStrs));
                    }

                    // Worked out once per call and copied onto every row.
                    var IsSurpass = new SystemService().isCkSurpass(dbkey, localCustomer.ParentId);

                    // Spec names are keyed by IdStr. A row with no entry gets an empty SpeValue.
                    dicSpecName = dataBll.GetSpecByService(productIdStrs);

                    // Second pass: copies the batched results onto each row. Later steps can
                    // overwrite fields set by earlier ones, for example PromotionName and
                    // OldOrderPrice in the presale step.
                    for (int i = 0; i < modelList.Count; i++)
                    {
                        //摄入分享参数
                        modelList[i].ShareProductData.ProductId = modelList[i].Id;
                        modelList[i].ShareProductData.MarketPrice = modelList[i].MarketPrice;
                        modelList[i].ShareProductData.CostPrice = modelList[i].CostPrice;
                        modelList[i].ShareProductData.IsAllowSharePriceName = modelList[i].IsAllowPriceName;

                        // An empty ProductCustomerId falls back to ManufacturersId. CustomerId
                        // then reads the value that was just updated, so after these two
                        // statements both fields hold the same id.
                        modelList[i].ProductCustomerId = modelList[i].ProductCustomerId == Guid.Empty
                                                             ? modelList[i].ManufacturersId
                                                             : modelList[i].ProductCustomerId;

                        modelList[i].CustomerId = modelList[i].ProductCustomerId == Guid.Empty
                                                  ? modelList[i].ManufacturersId
                                                  : modelList[i].ProductCustomerId;

                        #region 查询产品相关数据

                        // Matched in memory against the batched product rows instead of running
                        // one query per row.
                        var prodItem = productList.Where(a => a.Id == modelList[i].Id).FirstOrDefault();

                        modelList[i].IsCkSurpass = IsSurpass;
                        modelList[i].RecordCount = recordCount;
                        modelList[i].PriceName = customlevelName;

                            modelList[i].SpeValue = dicSpecName != null && dicSpecName.Count > 0 && dicSpecName.ContainsKey(modelList[i].IdStr)
                                                        ? dicSpecName[modelList[i].IdStr]
                                                        : string.Empty;

                        modelList[i].ImgNameUrl = dataBll.SetProductImgPath(localCustomer.ManufacturersId, modelList[i]);

                        var att = attlist != null && attlist.Count > 0
                                      ? attlist.Where(a => a.ItemId == modelList[i].Id).FirstOrDefault()
                                      : null;
                        if (isMatchListFlag && att != null)
                        {
                            modelList[i].SaveName = att.SaveName;
                        }
                        else
                        {
                            modelList[i].SaveName = modelList[i].ImgName;
                        }

                        // Cart counts are filled only in product-list mode. Single-spec products,
                        // and multi-spec products when isPack is not "true", take the count from
                        // the product's own cart row. Multi-spec products with isPack "true" take
                        // it from the spec totals matched by AffiliationId.
                        if (isProductListFlag)
                        {
                            if (modelList[i].SpecCount <= 1)
                            {
                                if (cartmodelList != null && cartmodelList.Count > 0)
                                {
                                    cartModel =
                                         cartmodelList.Where(a => a.ProductId == long.Parse(modelList[i].IdStr))
                                                      .FirstOrDefault();
                                    if (cartModel != null)
                                    {
                                        // When the cart row's Count is zero, that zero is used;
                                        // otherwise UnitCount becomes the row's CartCount.
                                        modelList[i].CartCount = cartModel.Count == 0.00M ? cartModel.Count : cartModel.UnitCount;
                                    }
                                }
                            }
                            else
                            {
                                if (isPack.ToLower() == "false")
                                {
                                    if (cartmodelList != null && cartmodelList.Count > 0)
                                    {
                                        cartModel =
                                            cartmodelList.Where(a => a.ProductId == long.Parse(modelList[i].IdStr))
                                                         .FirstOrDefault();
                                    }

                                    if (cartModel != null)
                                    {
                                        modelList[i].CartCount = cartModel.Count == 0.00M ? cartModel.Count : cartModel.UnitCount;
                                    }
                                }
                                else
                                {
                                    if (listSpecInfo != null)
                                    {
                                        shopSpecModel =
                                           listSpecInfo.Where(a => a.AffiliationId == prodItem.AffiliationId)
                                                       .FirstOrDefault();
                                    }

                                    // A multi-spec product with no matching spec entry shows a
                                    // cart count of 0.
                                    modelList[i].CartCount = shopSpecModel != null ? shopSpecModel.Count : 0.00M;
                                }
                            }
                        }

                        #endregion

                        #region 查找促销

                        // Takes the rule of the first promotion attached to the matching product,
                        // formatted through Utility.GetPromotionRule.
                        if (pmodelbyAff != null && pmodelbyAff.Count > 0)
                        {
                            pmodel = pmodelbyAff.Where(p => p.Id == long.Parse(modelList[i].IdStr))
                                                .FirstOrDefault();

                            if (pmodel != null
                                && pmodel.Id > 0
                                && pmodel.PromotionList != null)
                            {
                                modelList[i].PromotionName = Utility.GetPromotionRule(pmodel.PromotionList[0].PromotionRule);
                            }
                        }

                        #endregion

                        #region 查询单位
                        // In select-list mode, gathers up to three unit ids: the base unit, Unit1
                        // and Unit2. Each is added only when its id is positive and its enable
                        // flag is set.
                        if (isSelectListFlag)
                        {
                            var unitIdStrs = string.Empty;

                            if (prodItem.UnitId > 0 && prodItem.IsUnit)
                            {
                                unitIdStrs += prodItem.UnitId + ",";
                            }

                            if (prodItem.Unit1Id > 0 && prodItem.IsUnit1)
                            {
                                unitIdStrs += prodItem.Unit1Id + ",";
                            }

                            if (prodItem.Unit2Id > 0 && prodItem.IsUnit2)
                            {
                                unitIdStrs += prodItem.Unit2Id + ",";
                            }

                            List<Model.UnitData> pudataList = null;

                            if (!string.IsNullOrEmpty(unitIdStrs))
                            {
                                unitIdStrs = unitIdStrs.Substring(0, unitIdStrs.Length - 1);
                                // Loads the units in one query, ordered by Id descending. Each
                                // unit is then given the prices and limits for that unit.
                                pudataList = unitBll.GetModelList(string.Format(" Id in ({0})", unitIdStrs)).OrderByDescending(a => a.Id).ToList();
                            }

                            if (pudataList != null && pudataList.Count > 0)
                            {
                                for (int j = 0; j < pudataList.Count; j++)
                                {
                                    pudataList[j].MinUnitName = modelList[i].UnitName;

                                    // Larger units scale the base-unit values by their conversion.
                                    // With MarketPrice 2.50 and Conversion1 12, Markprice is
                                    // 30.00; a MinOrderCount of 24 base units becomes 2.00 of this
                                    // unit, rounded to 2 decimals.
                                    if (pudataList[j].Id == prodItem.Unit1Id)
                                    {
                                        pudataList[j].LoadingFee = prodItem.LoadingFee1;
                                        pudataList[j].Conversion = prodItem.Conversion1;
                                        pudataList[j].Markprice = modelList[i].MarketPrice * prodItem.Conversion1;
                                        pudataList[j].Price = modelList[i].OldOrderPrice * prodItem.Conversion1;
                                        pudataList[j].MinOrderCount = Math.Round(modelList[i].MinOrderCount / prodItem.Conversion1, 2);
                                        pudataList[j].MaxOrderCount = Math.Round(modelList[i].MaxOrderCount / prodItem.Conversion1, 2);
                                    }
                                    if (pudataList[j].Id == prodItem.Unit2Id)
                                    {
                                        pudataList[j].LoadingFee = prodItem.LoadingFee2;
                                        pudataList[j].Conversion = prodItem.Conversion2;
                                        pudataList[j].Markprice = modelList[i].MarketPrice * prodItem.Conversion2;
                                        pudataList[j].Price = modelList[i].OldOrderPrice * prodItem.Conversion2;
                                        pudataList[j].MinOrderCount = Math.Round(modelList[i].MinOrderCount / prodItem.Conversion2, 2);
                                        pudataList[j].MaxOrderCount = Math.Round(modelList[i].MaxOrderCount / prodItem.Conversion2, 2);
                                    }
                                    // The base unit keeps the values without scaling and gets
                                    // Conversion 1, and it is flagged as the smallest unit.
                                    if (pudataList[j].Id == prodItem.UnitId)
                                    {
                                        pudataList[j].LoadingFee = prodItem.LoadingFee;
                                        pudataList[j].Markprice = modelList[i].MarketPrice;
                                        pudataList[j].Price = modelList[i].OldOrderPrice;
                                        pudataList[j].MinOrderCount = modelList[i].MinOrderCount;
                                        pudataList[j].MaxOrderCount = modelList[i].MaxOrderCount;

                                        pudataList[j].IsMinUnitName = true;
                                        pudataList[j].Conversion = 1;
                                    }
                                }
                            }

                            // The final order is by Conversion ascending, so the base unit (1)
                            // comes before the larger packs. OrderBy is stable, so units with
                            // equal conversions keep their descending-Id order.
                            modelList[i].ProductUnitDataList = pudataList != null ? pudataList.OrderBy(a => a.Conversion).ToList() : null;
                        }
                        #endregion

                        // Applies only to presale rows in product-list mode. JumpIsSalesPresell
                        // decides, given IsSeachNoStartSalesPresell, whether the row is still
                        // shown as presale, and its result replaces the flag.
                        if (modelList[i].IsSalesPresell & isProductListFlag)
                        {
                            modelList[i].IsSalesPresell = JumpIsSalesPresell(modelList[i], IsSeachNoStartSalesPresell);

                            if (modelList[i].IsSalesPresell)
                            {
                                // Uses the presale units loaded before the loop. If no unit
                                // matches, UnitId is kept but UnitName becomes empty.
                                puModel = puModelList.Where(s => s.Id == modelList[i].PresellUnitId).FirstOrDefault();

                                // The order price becomes the presale price, and the price-level
                                // name is hidden for this row.
                                modelList[i].OldOrderPrice = modelList[i].PresellPrice;
                                modelList[i].IsAllowPriceName = false;

                                modelList[i].UnitId = puModel != null ? puModel.Id : modelList[i].UnitId;
                                modelList[i].UnitName = puModel != null ? puModel.Name : string.Empty;
                                // For the two matched presale types this replaces any promotion
                                // name set above. Other types keep the earlier name.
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

                    // Share data collected on every row during the loop is priced in one call for
                    // the whole page.
                    dataBll.SetProductSharePrice(localCustomer.ManufacturersId, localCustomer.ParentId,
                                                    modelList.Select(x => x.ShareProductData).ToList());

                    dataBll.SetShopInfo(modelList);

                    return modelList;
                }
            }
            catch (Exception ex)
            {
                // The error is passed to the handler and the method then falls through to return
                // null.
                ExceptionHandler.HandleException(ex);
            }

            return null;
        }

        /// <summary>
        /// Always returns a ReturnData. Result becomes true and ReturnObj holds the list only when
        /// a non-empty list comes back; otherwise Message keeps its failure text. The base query
        /// always runs in product-list mode with an empty image hash and an empty shop affiliation
        /// id, and listFlag only decides isMatchListFlag.
        /// </summary>
        public ReturnData GetProductPageClientList_Distribution(string dbkey, string customerId, string content,
                                                      string orderby, int pagesize,
                                                      int pageindex, string CategoryId, string LabelId,
                                                      string BrandId, string productIdStr, int isStock, string isPack, bool IsSeachNoStartSalesPresell,
                                                      string listFlag)
        {
            var model = new ReturnData
            {
                Message = "失败"
            };

            try
            {
                // Guid.Parse throws on text that is not a GUID. The catch below handles that, and
                // the default failure result is returned.
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined" || Guid.Parse(customerId) == Guid.Empty)
                {
                    return model;
                }
                var sql = new StringBuilder();
                var bll = new ProductDataBll(dbkey);
                var localCustomer = new CustomerDataBll(dbkey).GetModel(Guid.Parse(customerId));

                int recordCount = 0;

                var modelList = bll.GetProductPageClientBaseListSKUSPU(customerId, content, string.Empty, orderby, pagesize,
                                                                   pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isPack, "productlist", -1, "", out recordCount);

                bool isMatchListFlag = listFlag.ToLower().Equals("matchlist");
                // The page goes through GetProductInfo first, and GetProductIncome then works on
                // that result, with the same customer and presale setting passed to both.
                modelList = GetProductInfo(modelList, dbkey, localCustomer, isMatchListFlag, isPack, recordCount, false, false, IsSeachNoStartSalesPresell);
                modelList = GetProductIncome(modelList, dbkey, localCustomer, IsSeachNoStartSalesPresell);
                if (modelList != null && modelList.Count > 0)
                {
                    model.Result = true;
                    model.ReturnObj = modelList;
                }

                return model;
            }
            catch (Exception ex)
            {
                // Exceptions go to the handler, and the failure result built at the start is
                // returned.
                ExceptionHandler.HandleException(ex);
            }

            return model;
        }
    }
}
