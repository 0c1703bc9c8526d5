/*
 * Builds the product detail JSON that one customer sees for one product, and returns it as a
 * one-element array, or an empty string on bad input or any exception. The account id picks the
 * database, and every business object below is built against that database. The customer's parent
 * and manufacturer ids choose how the product is filtered and whose prices, put-away state and
 * stock apply. The product id is resolved first through spec and presell data, then the product is
 * loaded with visibility conditions. If it is hidden or missing, a stripped product that cannot be
 * ordered is returned. Otherwise a fresh ProductData is filled in stages (distributor prices, live
 * price, share price, specs, promotions, presell, per-unit prices and limits, default unit, stock
 * text, favourite and shop data), and then the customer's visit is recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.WeixinSDK;
using System.Net.Mail;
using System.Xml;
using System.Data;
using System.Web;
using System.Web.Security;
using LitJson;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using Newtonsoft.Json;
using System.Security.Cryptography;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;
using System.Web.SessionState;
using System.Xml.Serialization;

namespace BraveRel.WebService
{
    public partial class ProductService : BraveRel.WebService.IProduct
    {
        /// <summary>
        /// mid selects the database, customerId is the viewer, and pid is the requested product,
        /// which may be replaced by the spec lookup. imgUrl must be non-null because Trim is called
        /// on it; if it is null, the outer catch returns an empty string. isClient switches on the
        /// custom-type filter, the live click record, the visit records and the client form of the
        /// stock text. liveId or roomId select a live broadcast. source is only passed on to the
        /// visit records.
        /// </summary>
        string IProduct.GetProductDetail(string mid, string customerId, string pid, string SpecData, string affid, string imgUrl, bool isClient, long liveId, bool IsSeachNoStartSalesPresell, int source, int roomId)
        {
            // Any exception anywhere below is passed to ExceptionHandler, and control then falls
            // through to the final return of string.Empty.
            try
            {
                StringBuilder sbWhere = new StringBuilder();
                BLL.ProductDataBll bllProduct = null;
                Model.ProductData modelProduct = null;
                Model.MultiLevelProduct mlpModel = null;
                Model.SalesPresell salesPresellModel = null;
                Model.CustomerData modelCustomer = null;
                BLL.ProductCategoryDataBll pcbll = null;
                // The result always holds exactly one product, so callers receive a JSON array of
                // length one rather than a single object.
                List<Model.ProductData> obj = new List<ProductData>();
                //是否从厂家中搜索商品
                bool isSeachFromManu = false;

                // The literal text "undefined" counts as missing, as does the empty GUID for the
                // customer. Guid.Parse throws on a customerId that is not a GUID, and the outer
                // catch turns that into an empty result.
                if (string.IsNullOrEmpty(mid) || mid == "undefined" || string.IsNullOrEmpty(customerId) || customerId == "undefined"
                    || Guid.Parse(customerId) == Guid.Empty || string.IsNullOrEmpty(pid) || pid == "undefined")
                {
                    return string.Empty;
                }
                // mid is parsed here, so a mid that is not a GUID also ends in the outer catch.
                // The returned name is passed to every BLL constructor that follows.
                string dbName = new BLL.AccountBll().GetDbName(Guid.Parse(mid));
                bllProduct = new BLL.ProductDataBll(dbName);
                pcbll = new BLL.ProductCategoryDataBll(dbName);

                #region 预售中心
                // UpdateState runs before GetSpecProductId2 reads presell data. Its failure is
                // only logged, so a detail request still proceeds with whatever presell state is
                // stored.
                BLL.SalesPresellBll bllSalesPresell = new BLL.SalesPresellBll(dbName);
                try
                {
                    bllSalesPresell.UpdateState();

                }
                catch (Exception ex) { ExceptionHandler.HandleException(ex); }
                #endregion

                // If the customer lookup or the filter building throws, the error is logged and
                // execution continues with sbWhere as far as it got. An empty sbWhere skips the
                // product query and leads to the placeholder path.
                try
                {
                    modelCustomer = new BLL.CustomerData(dbName).GetModel(Guid.Parse(customerId));
                    // For a known customer, pid is next replaced by GetSpecProductId2, which also
                    // returns the presell record through salesPresellModel. The filter below is
                    // built from that resolved id, which may be empty.
                    if (modelCustomer != null)
                    {
                        // True when the customer's parent is not the manufacturer. The product is
                        // then read from the manufacturer's catalogue, while price, put-away,
                        // order index and home-show values come from the parent's
                        // MultiLevelProduct row further down.
                        isSeachFromManu = modelCustomer.ParentId != modelCustomer.ManufacturersId;
                        //获取产品id
                        pid = GetSpecProductId2(dbName, SpecData, affid, pid, isSeachFromManu, modelCustomer.ParentId, modelCustomer.ManufacturersId, modelCustomer.Id, false, false, false, isClient, IsSeachNoStartSalesPresell, out salesPresellModel);

                        //厂家中添加一条只查询当前客户的查询条件
                        if (!string.IsNullOrEmpty(pid))
                        {
                            // Both branches require fun_isCanSee to return 1 for the manufacturer,
                            // product and customer. Only the non-manufacturer branch also pins
                            // CustomerId to the parent, so the parent must own the product row.
                            if (isSeachFromManu)
                            {
                                sbWhere.Append(string.Format(" id={0} and dbo.fun_isCanSee('{1}',[Id],'{2}')=1", Transform.TransInt64(pid), modelCustomer.ManufacturersId, modelCustomer.Id));
                            }
                            else
                            {
                                sbWhere.Append(string.Format(" id={0} and dbo.fun_isCanSee('{1}',[Id],'{2}')=1 and CustomerId='{3}'", Transform.TransInt64(pid), modelCustomer.ManufacturersId, modelCustomer.Id, modelCustomer.ParentId));
                            }
                        }
                        else
                        {
                            // With an empty resolved id, only the id clause is used, without
                            // visibility or owner conditions.
                            sbWhere.Append(string.Format(" id={0} ", Transform.TransInt64(pid)));
                        }
                        BLL.AccountBll bllAccount = new BLL.AccountBll();
                        // Power 327 and the per-manufacturer config must both be on before client
                        // requests may see products whose CustomType is not the plain one.
                        bool isCustoSpec = bllAccount.NonStandardCheckPower(modelCustomer.ManufacturersId, 327);
                        bool isOpenCustomSpec = ConfigHelper.IsOpenCustomSpec(modelCustomer.ManufacturersId);
                        // Non-client callers are never restricted by CustomType here.
                        if (isClient)
                        {
                            if (!isCustoSpec || !isOpenCustomSpec)
                            {
                                sbWhere.AppendFormat(" and CustomType = {0}", (int)CustomTypeEnum.普通商品);
                            }
                        }

                        //是否开启产品可见性
                        if (bllAccount.NonStandardCheckPower(modelCustomer.ManufacturersId, (long)NonStandardPowerEnum.商品可视)
                            && !new BLL.ProductVisibleBll(dbName).CheckProductVisible(modelCustomer.ManufacturersId, modelCustomer.Id, Transform.TransInt64(pid)))
                        {
                            // Appending a condition that is never true makes GetModel find
                            // nothing, so a product hidden by the visibility power goes down the
                            // same placeholder path as a missing one.
                            sbWhere.Append(" AND 1=0");
                        }
                    }
                    else
                    {
                        // An unknown customer is replaced by a stub whose parent and manufacturer
                        // are both mid and whose Id keeps its default. Because sbWhere stays empty
                        // in this case, the product query is skipped and the placeholder is
                        // returned.
                        modelCustomer = new CustomerData();
                        modelCustomer.ParentId = Transform.TransGuid(mid);
                        modelCustomer.ManufacturersId = Transform.TransGuid(mid);
                    }
                }
                catch (Exception ex) { ExceptionHandler.HandleException(ex); }

                // The query runs only when a filter was built; otherwise modelProduct stays null.
                if (!string.IsNullOrEmpty(sbWhere.ToString()))
                {
                    modelProduct = bllProduct.GetModel(sbWhere.ToString());
                }

                //客在厂家小程序中搜索未上架分销店的商品 就不显示该商品
                if (modelProduct != null && !string.IsNullOrEmpty(pid) && salesPresellModel == null)
                {
                    // A product that is not put away for the parent is treated as not found. This
                    // check is skipped for presell products, which are shown even when not put
                    // away.
                    if (!new BLL.MultiLevelProductNoPutawayBll(dbName).IsPutaway(modelCustomer.ParentId, Transform.TransInt64(pid)))
                    {
                        modelProduct = null;
                    }
                }
                // Placeholder path: the product is read by raw id without visibility conditions,
                // or is created empty, and all order, price-name, put-away, release and match
                // flags are cleared so the client can display it but not order it.
                if (modelProduct == null)
                {
                    Model.ProductData modelProduct2 = bllProduct.GetModel(Transform.TransInt64(pid)) ?? new ProductData();
                    modelProduct2.IsOrder = false;
                    modelProduct2.IsAllowPriceName = false;
                    modelProduct2.IsPutaway = false;
                    modelProduct2.Release = false;
                    modelProduct2.IsMatch = false;
                    modelProduct2.LoadingFee = 0;
                    modelProduct2.SpecNameList = new List<object>();
                    // An empty AffiliationId on the placeholder is filled from the affid
                    // parameter.
                    if (string.IsNullOrEmpty(modelProduct2.AffiliationId))
                    {
                        modelProduct2.AffiliationId = affid;
                    }
                    // Spec data is attached only when a product id was resolved.
                    if (!string.IsNullOrEmpty(pid))
                    {
                        SetProductSpecData(modelCustomer.ManufacturersId, modelCustomer.ParentId, modelCustomer.Id, modelProduct2, SpecData, false);
                    }
                    obj.Add(modelProduct2);
                    // This path serializes with default settings, without the indented date
                    // formatting used for the full result at the end.
                    return JsonConvert.SerializeObject(obj);
                }
                //是否开启分销店 搜索的是厂家的商品 分销店显示自己的价格和上架状态
                if (isSeachFromManu)
                {
                    // Only a released MultiLevelProduct row for this product and parent is used.
                    // An empty one is created when none exists, so the copies at 193 to 224 read
                    // default values instead of failing.
                    mlpModel = new BLL.MultiLevelProduct(dbName).GetModel(string.Format(" Release=1 and ManuProductId='{0}' and CustomerId='{1}'", Transform.TransInt64(pid), modelCustomer.ParentId));
                    if (mlpModel == null)
                    {
                        mlpModel = new MultiLevelProduct();
                    }
                    // Market and cost prices are replaced from GetProductMarketCostOrderPrice,
                    // called with Guid.Empty as the customer. IsPutaway is recalculated for the
                    // parent only when that call returns a value; otherwise the MultiLevelProduct
                    // value, or its default, is kept.
                    var mlpMarketCostOrderModel = bllProduct.GetProductMarketCostOrderPrice(modelCustomer.ManufacturersId, modelCustomer.ParentId, Guid.Empty, Transform.TransInt64(pid));
                    if (mlpMarketCostOrderModel != null)
                    {
                        mlpModel.MarketPrice = mlpMarketCostOrderModel.MarketPrice;
                        mlpModel.CostPrice = mlpMarketCostOrderModel.CostPrice;
                        mlpModel.IsPutaway = new BLL.MultiLevelProductNoPutawayBll(dbName).IsPutaway(modelCustomer.ParentId, Transform.TransInt64(pid));
                    }
                }
                //客户设置了物流费用权限 客户有门店再为客户搜索物流费
                bool checkNonStandardLogisticsFee = new BLL.AccountBll().NonStandardCheckPower(modelCustomer.ManufacturersId, 30505);
                // Controls whether the three loading fees are copied at 235. When it is off,
                // productModel keeps the defaults of a new ProductData, and those defaults flow
                // into every unit's LoadingFee.
                bool isLoadlingFee = new BLL.AccountBll().IsLoadingFeePower(modelCustomer.ManufacturersId, modelCustomer.ParentId);
                Model.UnitData modelUnit = new UnitData();
                BLL.UnitData bllUnit = new BLL.UnitData(dbName);
                BLL.BrandData bllBrand = new BLL.BrandData(dbName);
                BLL.ProductLabelData bllLabel = new BLL.ProductLabelData(dbName);
                BrandData modelBrand = new BrandData();
                ProductLabelData modelProductLabel = new ProductLabelData();
                // productModel is a fresh object filled field by field, so only copied or computed
                // fields reach the JSON. modelProduct is still read later for unit flags, supplier
                // and shop data.
                ProductData productModel = new ProductData();
                BLL.AttachmentData bllAttac = new BLL.AttachmentData(dbName);
                BLL.SystemSettingBll ssbll = new BLL.SystemSettingBll(dbName);
                BLL.StockBll stockbll = new BLL.StockBll(dbName);
                BLL.PromotionDataBll bllPromotion = new BLL.PromotionDataBll(dbName);
                BLL.SupplierBll bllSupplier = new BLL.SupplierBll(dbName);
                BLL.CompanyDataBll bllComDbName = new BLL.CompanyDataBll(dbName);
                // Holds the base unit name. It is used as the suffix of the stock text even after
                // productModel.UnitName has been switched to the chosen unit.
                var unit = "";
                // modelProduct is non-null at this point, because the null case already returned
                // at 145.
                if (modelProduct != null)
                {
                    productModel.VRUrl = modelProduct.VRUrl;
                    productModel.CustomType = modelProduct.CustomType;
                    productModel.IsMatch = modelProduct.IsMatch;
                    productModel.Id = modelProduct.Id;
                    productModel.Name = modelProduct.Name;
                    productModel.AffiliationId = modelProduct.AffiliationId;
                    productModel.ManufacturersId = modelProduct.ManufacturersId;
                    // A Guid.Empty owner means the manufacturer owns the product, so both owner
                    // fields fall back to ManufacturersId.
                    productModel.CustomerId = modelProduct.CustomerId == Guid.Empty ? modelProduct.ManufacturersId : modelProduct.CustomerId;
                    productModel.ProductCustomerId = modelProduct.CustomerId == Guid.Empty ? modelProduct.ManufacturersId : modelProduct.CustomerId;
                    productModel.ProductCode = modelProduct.ProductCode;
                    productModel.Barcode = modelProduct.Barcode;
                    // With isSeachFromManu set, the parent's values from mlpModel replace the
                    // manufacturer's values for market price, cost price, put-away state, order
                    // index and home-show.
                    productModel.MarketPrice = !isSeachFromManu ? modelProduct.MarketPrice : mlpModel.MarketPrice;
                    productModel.CostPrice = !isSeachFromManu ? modelProduct.CostPrice : mlpModel.CostPrice;
                    productModel.IsPutaway = !isSeachFromManu ? modelProduct.IsPutaway : mlpModel.IsPutaway;
                    productModel.ModelNum = modelProduct.ModelNum;
                    productModel.CategoryId = modelProduct.CategoryId;
                    // The category name is built from MultipleCategoryId, not from the single
                    // CategoryId copied above.
                    productModel.CategoryName = pcbll.GetMultipleCategoryName(modelProduct.MultipleCategoryId);
                    productModel.UnitId = modelProduct.UnitId;
                    modelUnit = bllUnit.GetModel(modelProduct.UnitId);
                    unit = modelUnit != null ? modelUnit.Name : string.Empty;
                    productModel.UnitName = unit;
                    productModel.BrandId = modelProduct.BrandId;
                    modelBrand = bllBrand.GetModel(modelProduct.BrandId);
                    productModel.BrandName = modelBrand != null ? modelBrand.Name : string.Empty;
                    // Set only when power 30505 is on and the brand's ItemId converts to a
                    // positive number; otherwise it is an empty string.
                    productModel.BrandItemId = checkNonStandardLogisticsFee && modelBrand != null && Transform.TransInt64(modelBrand.ItemId) > 0 ? modelBrand.ItemId : string.Empty;
                    productModel.LabelId = modelProduct.LabelId;
                    productModel.LabelName = string.Empty;
                    productModel.SpeValue = bllProduct.GetSpecByService(modelProduct.Id);
                    // The label name stays empty when the label id is 0 or the label row is
                    // missing.
                    if (modelProduct.LabelId > 0)
                    {
                        modelProductLabel = bllLabel.GetModel(modelProduct.LabelId);
                        if (modelProductLabel != null)
                        {
                            productModel.LabelName = modelProductLabel.Name;
                        }
                    }

                    productModel.Keyword = modelProduct.Keyword;
                    productModel.OrderIndex = !isSeachFromManu ? modelProduct.OrderIndex : mlpModel.OrderIndex;
                    productModel.Description = modelProduct.Description;
                    productModel.CreateTime = modelProduct.CreateTime;
                    productModel.Release = modelProduct.Release;
                    productModel.IsHomeShow = !isSeachFromManu ? modelProduct.IsHomeShow : mlpModel.IsHomeShow;
                    productModel.HomeOrderIndex = modelProduct.HomeOrderIndex;
                    productModel.ImgName = modelProduct.ImgName;
                    productModel.ImgNameUrl = bllProduct.SetProductImgPath(modelProduct.ManufacturersId, modelProduct);
                    productModel.Conversion1 = modelProduct.Conversion1;
                    productModel.Conversion2 = modelProduct.Conversion2;
                    productModel.Unit1Id = modelProduct.Unit1Id;
                    productModel.Unit2Id = modelProduct.Unit2Id;
                    productModel.IsUnit = modelProduct.IsUnit;
                    productModel.IsUnit1 = modelProduct.IsUnit1;
                    productModel.IsUnit2 = modelProduct.IsUnit2;
                    if (isLoadlingFee)
                    {
                        productModel.LoadingFee = modelProduct.LoadingFee;
                        productModel.LoadingFee1 = modelProduct.LoadingFee1;
                        productModel.LoadingFee2 = modelProduct.LoadingFee2;
                    }
                    // The setting text must equal "True" exactly, because the comparison is
                    // case-sensitive.
                    productModel.IsShowMarkPrice = ssbll.GetModelByCode("AllowShowCProductInfoMarketPrice", modelCustomer.ParentId).Equals("True") ? true : false;
                    productModel.IsCkSurpass = new SystemService().isCkSurpass(dbName, modelCustomer.ParentId);
                    // This numeric stock for the parent feeds both the cargo period text and the
                    // final stock text at 718.
                    productModel.StockQty = stockbll.GetStockQty(modelCustomer.ManufacturersId, modelCustomer.ParentId, Transform.TransInt64(pid));
                    // Presell products get no cargo period text; the presell block below clears it
                    // again.
                    productModel.CargoPeriodContent = salesPresellModel != null ? string.Empty : GetCargoPeriodContent(dbName, modelCustomer.ManufacturersId.ToString(), modelCustomer.ParentId.ToString(), productModel.StockQty);
                    #region  图片轮播
                    //轮播图
                    if (!string.IsNullOrEmpty(imgUrl.Trim()))
                    {

                        // Attachments are read only when imgUrl is non-blank, filtered by product
                        // id and owner, and sorted by OrderIndex. Category 1 rows feed the
                        // carousel and category 43 rows feed the detail list, so both lists keep
                        // that order.
                        var attachMentList = bllAttac.GetModelList(string.Format(" itemId={0} and ManufacturersId='{1}' ", productModel.Id, productModel.CustomerId)).OrderBy(a => a.OrderIndex).ToList();

                        productModel.ProductImgList = getProductImg(attachMentList.Where(a => a.Category == 1).ToList(), imgUrl, pid, productModel.ManufacturersId.ToString());
                        foreach (AttachmentData ar in productModel.ProductImgList)
                        {
                            // fileUrl is reassigned for every carousel image using the
                            // supply-aware overload, which takes the supplier, owner and product
                            // ids, so this value replaces whatever getProductImg set.
                            ar.fileUrl = bllProduct.SetProductImgPath(modelProduct.IsFromSupply, modelProduct.ManufacturersId, modelProduct.ProductCustomerId, modelProduct.SupplierId, modelProduct.Id, ar.SaveName);
                        }
                        //详情图
                        productModel.AttachmentList = attachMentList.Where(a => a.Category == 43).ToList();

                    }
                    #endregion
                    // ProductFiltration receives productModel with the manufacturer, parent and
                    // customer ids. It runs before the price name, live price and share price
                    // steps, so those steps work on the object after this call.
                    bllProduct.ProductFiltration(modelCustomer.ManufacturersId, modelCustomer.ParentId, modelCustomer.Id, productModel);
                    productModel.PriceName = ssbll.PriceName(modelCustomer.ParentId);
                    //直播产品覆盖价格
                    var isLiving = false;
                    // A liveId takes priority over roomId. A room lookup only matches diversion
                    // lives with LivingStyle 1 in state 1 or 3, and copies the matched live's Id
                    // into liveId for the click record at 724.
                    if (liveId > 0 || roomId > 0)
                    {
                        var bllLiveBroadcast = new BLL.LiveBroadcast(dbName);
                        Model.LiveBroadcast liveModel = null;
                        if (liveId > 0)
                        {
                            liveModel = bllLiveBroadcast.GetModel(liveId);
                        }
                        else
                        {
                            liveModel = bllLiveBroadcast.GetModel(string.Format("WxRoomId={0} AND IsDiversionLive=1 AND LivingStyle=1 AND State IN (1,3)", roomId));
                            if (liveModel != null)
                            {
                                liveId = liveModel.Id;
                            }
                        }
                        // States 1 and 3 count as live. Any other state, or a missing live, resets
                        // liveId to 0, which suppresses the click record.
                        if (liveModel != null && (liveModel.State == 1 || liveModel.State == 3))//直播中
                        {
                            // A live that is in state 1 or 3 but is not a diversion live keeps its
                            // liveId for the click record, but does not change prices.
                            if (liveModel.IsDiversionLive)
                            {
                                isLiving = true;
                                var bllLiveProduct = new BLL.LiveProduct(dbName);
                                var strWLiveProduct = string.Format("LiveId = '{0}' and ProductId = '{1}'", liveId, productModel.Id);
                                var liveProductModel = bllLiveProduct.GetModel(strWLiveProduct);
                                // The LiveProduct row may be null when the product is not in this
                                // live. SetProductLivePrice receives it as is, and its result can
                                // set LiveUnitId, which is used at 638.
                                bllProduct.SetProductLivePrice(productModel, liveProductModel);
                            }
                        }
                        else
                        {
                            liveId = 0;
                        }
                        //直播的预售 直播中预售取消
                        if (isLiving)
                        {
                            // A live price cancels presell, so none of the presell fields below
                            // are set for this request.
                            salesPresellModel = null;
                        }
                    }
                    //多规格处理
                    productModel.ShareProductData.ProductId = productModel.Id;
                    productModel.ShareProductData.MarketPrice = productModel.MarketPrice;
                    productModel.ShareProductData.CostPrice = productModel.CostPrice;
                    productModel.ShareProductData.IsAllowSharePriceName = productModel.IsAllowPriceName;
                    bllProduct.SetProductSharePrice(modelCustomer.ManufacturersId, modelCustomer.ParentId, new List<Model.ShareProductData>() { productModel.ShareProductData });
                    // Specs are attached after the share price is set; the unit list below then
                    // reads OldOrderPrice and SharePrice from productModel.
                    SetProductSpecData(modelCustomer.ManufacturersId, modelCustomer.ParentId, modelCustomer.Id, productModel, SpecData, false);
                    productModel.ProductCustomerItemDataList = (new BLL.ProductCustomItemData(dbName).GetModelList(string.Format("productId={0}", modelProduct.Id))).OrderBy(a => a.OrderIndex).ToList();
                    // The promotion is looked up with the raw customerId string. IsMultiselect is
                    // true only when a rule row exists and its SpeciesCount is above 0.
                    productModel.PromotionContent = bllPromotion.GetPromotion(productModel.Id, customerId);
                    if (productModel.PromotionContent != null)
                    {
                        var promotionRule = new BLL.PromotionRuleData(dbName).GetModel(string.Format(" PromotionId ='{0}'", productModel.PromotionContent.PromotionId));
                        productModel.PromotionContent.IsMultiselect = promotionRule != null && promotionRule.SpeciesCount > 0;
                    }
                    // Only a state-1, category-3 promotion record for this product and parent that
                    // has an ActivityId counts; ActivityId is that record's Id.
                    var model = bllPromotion.GetModel(string.Format(" ProductId='{0}' and ManufacturersId='{1}' and State=1  and Category=3 and ActivityId is not null ", productModel.Id, modelCustomer.ParentId));
                    if (model != null)
                    {
                        productModel.ActivityId = model.Id.ToString();
                    }
                    productModel.IsSalesPresell = false;
                    productModel.SalesPresellIdStr = string.Empty;
                    if (salesPresellModel != null)
                    {
                        // saleCount is the quantity this customer has already ordered in this
                        // presell. The next line replaces a conversion of 0 or less with 1 before
                        // any division by it.
                        decimal saleCount = new BLL.OrderDetailBll(dbName).GetSalespresellProductCount(modelCustomer.ManufacturersId, modelCustomer.ParentId, 0, salesPresellModel.Id, modelCustomer.Id);
                        salesPresellModel.Conversion = salesPresellModel.Conversion <= 0 ? 1 : salesPresellModel.Conversion;

                        productModel.IsAcross = salesPresellModel.IsAcross;
                        productModel.PointThreshold = salesPresellModel.PointThreshold;
                        productModel.IsSalesPresell = true;
                        productModel.PresellUnitId = salesPresellModel.UnitId;
                        productModel.PresellType = salesPresellModel.Type;
                        productModel.SalesPresellIdStr = salesPresellModel.IdStr;
                        productModel.PresellMinOrderCount = salesPresellModel.MinOrderCount;
                        productModel.IsAllSaleCustomer = !salesPresellModel.IsOpen;
                        // A MaxOrderCount of 0 or less falls back to SaleQty. Otherwise the
                        // customer's ordered amount, converted into presell units, is subtracted.
                        // Example: MaxOrderCount 10, saleCount 24, Conversion 12 gives 10 − 2.00 =
                        // 8.
                        productModel.PresellMaxOrderCount = salesPresellModel.MaxOrderCount <= 0 ? salesPresellModel.SaleQty : salesPresellModel.MaxOrderCount - Math.Round(saleCount / salesPresellModel.Conversion, 2);//预售最大购买 减去 已申请的预售件数
                        productModel.PresellTotalNumber = salesPresellModel.TotalNumber;
                        // Sold count shown is TotalNumber minus VirtualQty, and the virtual
                        // quantity itself is reported as 0 while the presell state is 0.
                        productModel.PresellSoldQty = salesPresellModel.TotalNumber - salesPresellModel.VirtualQty;
                        // Both presell times are shifted forward by three seconds.
                        productModel.PresellEndTime = salesPresellModel.EndTime.AddSeconds(3);
                        productModel.PresellStartTime = salesPresellModel.StartTime.AddSeconds(3);
                        productModel.PresellPrice = salesPresellModel.PresellPrice;
                        productModel.PresellVirtualQty = (salesPresellModel.State == 0 ? 0 : salesPresellModel.VirtualQty);
                        productModel.PresellState = salesPresellModel.State;
                        productModel.PresellStateText = Utility.GetPresState(salesPresellModel.State);
                        // Presell products are always shown as put away; the cargo period and
                        // ordinary promotion are cleared because presell replaces them.
                        productModel.IsPutaway = true;
                        productModel.PresellTitle = salesPresellModel.Title;
                        productModel.IsAllowPriceName = false;//售价组不用了
                        productModel.ShipmentsStartTime = salesPresellModel.ShipmentsStartTime;
                        productModel.TotalNumber = salesPresellModel.TotalNumber;
                        productModel.CargoPeriodContent = string.Empty;
                        productModel.PromotionContent = null;
                        decimal cuCount = 0;
                        DataTable dt = new BLL.SalesPresellBll(dbName).GetSalePressCustomerList(salesPresellModel, out cuCount);
                        // The customer list and count are assigned only when the list query
                        // returns a table.
                        if (dt != null)
                        {
                            productModel.SaleCuCount = Transform.TransInt32(cuCount);
                            productModel.SaleCustomerList = dt;
                        }

                        // These blocks rewrite the unit flags on modelProduct, not on
                        // productModel, so that the presell unit becomes the only enabled unit.
                        // Those flags drive the unit id list at 396 and the default unit at 660.
                        // If the presell unit matches none of the three units, the flags stay as
                        // stored. If the ids coincide, the last matching block wins.
                        if (salesPresellModel.UnitId == productModel.UnitId)
                        {
                            productModel.UnitId = salesPresellModel.UnitId;
                            modelProduct.IsUnit = true;
                            modelProduct.IsUnit1 = false;
                            modelProduct.IsUnit2 = false;
                        }

                        if (salesPresellModel.UnitId == productModel.Unit1Id)
                        {
                            productModel.Unit1Id = salesPresellModel.UnitId;
                            modelProduct.IsUnit1 = true;
                            modelProduct.IsUnit = false;
                            modelProduct.IsUnit2 = false;
                        }

                        if (salesPresellModel.UnitId == productModel.Unit2Id)
                        {
                            productModel.Unit2Id = salesPresellModel.UnitId;
                            modelProduct.IsUnit2 = true;
                            modelProduct.IsUnit1 = false;
                            modelProduct.IsUnit = false;
                        }
                        // Only the two presell types listed here get a PromotionName; other types
                        // leave it unset.
                        if (productModel.PresellType == (int)ProductPresellEnum.销售预售)
                        {
                            productModel.PromotionName = "预售";
                        }
                        else if (productModel.PresellType == (int)ProductPresellEnum.秒杀)
                        {
                            productModel.PromotionName = "秒杀";
                        }

                    }
                    #region 商品显示默认基本单位 副单位2 副单位1的顺序
                    // The list holds the enabled units in base, unit 1, unit 2 order. When no flag
                    // is set, only the base unit is used. Example: UnitId 5 with IsUnit and
                    // Unit1Id 7 with IsUnit1 gives "5,7," and then "5,7" after the trailing comma
                    // is cut.
                    var IdList = string.Empty;
                    if (modelProduct.IsUnit || modelProduct.IsUnit1 || modelProduct.IsUnit2)
                    {
                        if (modelProduct.UnitId > 0 && modelProduct.IsUnit)
                        {
                            IdList += modelProduct.UnitId + ",";
                        }
                        if (modelProduct.Unit1Id > 0 && modelProduct.IsUnit1)
                        {
                            IdList += modelProduct.Unit1Id + ",";
                        }
                        if (modelProduct.Unit2Id > 0 && modelProduct.IsUnit2)
                        {
                            IdList += modelProduct.Unit2Id + ",";
                        }
                    }
                    else
                    {
                        if (modelProduct.UnitId > 0)
                        {
                            IdList += modelProduct.UnitId + ",";
                        }
                    }
                    List<Model.UnitData> productUnitList = null;
                    if (!string.IsNullOrEmpty(IdList))
                    {
                        IdList = IdList.Substring(0, IdList.Length - 1);
                        // The query result is ordered by Id descending. This order decides the
                        // loop order below and the fallback default unit at 659.
                        productUnitList = bllUnit.GetModelList(string.Format(" Id in ({0})", IdList)).OrderByDescending(a => a.Id).ToList();
                    }
                    if (productUnitList != null && productUnitList.Count > 0)
                    {
                        // Each unit is checked against unit 1, unit 2 and the base unit with
                        // separate ifs, not else-if, so a unit whose id equals more than one of
                        // them is written again by each later block, and the base block is last.
                        for (int i = 0; i < productUnitList.Count; i++)
                        {
                            if (productUnitList[i].Id == productModel.Unit1Id)
                            {
                                productUnitList[i].LoadingFee = productModel.LoadingFee1;
                                // A zero conversion is treated as 1, and the prices and limits
                                // below use that adjusted conversion.
                                productUnitList[i].Conversion = productModel.Conversion1 == 0 ? 1 : productModel.Conversion1;
                                // Prices scale with the unit's conversion. Example: OldOrderPrice
                                // 2.50 with Conversion1 12 gives 30.00 for both CusPrice and
                                // Price. SharePrice scales the same way.
                                productUnitList[i].CusPrice = productModel.OldOrderPrice * productUnitList[i].Conversion;
                                productUnitList[i].SharePrice = productModel.ShareProductData.SharePrice * productUnitList[i].Conversion;
                                // The label reads Name(1Name=N base), and the "0.##" format drops
                                // trailing zeros, so 12.50 shows as 12.5.
                                productUnitList[i].ConversionUnitName = productUnitList[i].Name + "(1" + productUnitList[i].Name + "=" + productUnitList[i].Conversion.ToString("0.##") + productModel.UnitName + ")";
                                productUnitList[i].IsEnableUnit = modelProduct.IsUnit1;
                                if (productModel.IsSalesPresell)
                                {
                                    // This changes the shared presell object. Every later unit in
                                    // the loop, and the base-unit division at 591, use the
                                    // conversion value left by earlier iterations.
                                    if (salesPresellModel.UnitId != productModel.Unit1Id)
                                    {
                                        salesPresellModel.Conversion = 1;
                                    }
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    // Each matched unit assigns PresellUnitName in turn, so the
                                    // name of the last processed unit is the one that remains.
                                    productModel.PresellUnitName = productUnitList[i].Name;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    // During presell the market price scales by the presell
                                    // conversion, while Price is the flat PresellPrice and the
                                    // order limits come from the presell record instead of being
                                    // converted.
                                    productUnitList[i].Markprice = productModel.MarketPrice * salesPresellModel.Conversion;
                                }
                                else
                                {
                                    productUnitList[i].Markprice = productModel.MarketPrice * productUnitList[i].Conversion;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].Price = salesPresellModel.PresellPrice;
                                }
                                else
                                {
                                    productUnitList[i].Price = productModel.OldOrderPrice * productUnitList[i].Conversion;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].MinOrderCount = salesPresellModel.MinOrderCount;
                                }
                                else
                                {
                                    // Order limits are kept in base units and turned into this
                                    // unit. Example: min 24 with Conversion1 12 gives 2.00. A raw
                                    // conversion of 0 is divided as 1.
                                    productUnitList[i].MinOrderCount = Math.Round(productModel.MinOrderCount / productUnitList[i].Conversion, 2);
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].MaxOrderCount = productModel.PresellMaxOrderCount;
                                }
                                else
                                {
                                    // Example: MaxOrderCount 120 in base units with Conversion1 12
                                    // gives 10.00.
                                    productUnitList[i].MaxOrderCount = Math.Round(productModel.MaxOrderCount / productUnitList[i].Conversion, 2);
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].ConversionUnitName = productUnitList[i].Name + "(1" + productUnitList[i].Name + "=" + salesPresellModel.Conversion.ToString("0.##") + productModel.UnitName + ")";
                                }
                            }
                            // Same calculations as unit 1, but with Conversion2, LoadingFee2 and
                            // IsUnit2.
                            if (productUnitList[i].Id == productModel.Unit2Id)
                            {
                                productUnitList[i].LoadingFee = productModel.LoadingFee2;
                                productUnitList[i].Conversion = productModel.Conversion2 == 0 ? 1 : productModel.Conversion2;
                                productUnitList[i].CusPrice = productModel.OldOrderPrice * productUnitList[i].Conversion;
                                productUnitList[i].SharePrice = productModel.ShareProductData.SharePrice * productUnitList[i].Conversion;
                                productUnitList[i].ConversionUnitName = productUnitList[i].Name + "(1" + productUnitList[i].Name + "=" + productUnitList[i].Conversion.ToString("0.##") + productModel.UnitName + ")";
                                productUnitList[i].IsEnableUnit = modelProduct.IsUnit2;
                                if (productModel.IsSalesPresell)
                                {
                                    if (salesPresellModel.UnitId != productModel.Unit2Id)
                                    {
                                        salesPresellModel.Conversion = 1;
                                    }
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productModel.PresellUnitName = productUnitList[i].Name;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].Markprice = productModel.MarketPrice * salesPresellModel.Conversion;
                                }
                                else
                                {
                                    productUnitList[i].Markprice = productModel.MarketPrice * productUnitList[i].Conversion;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].Price = salesPresellModel.PresellPrice;
                                }
                                else
                                {
                                    productUnitList[i].Price = productModel.OldOrderPrice * productUnitList[i].Conversion;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].MinOrderCount = salesPresellModel.MinOrderCount;
                                }
                                else
                                {
                                    productUnitList[i].MinOrderCount = Math.Round(productModel.MinOrderCount / productUnitList[i].Conversion, 2);
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].MaxOrderCount = productModel.PresellMaxOrderCount;
                                }
                                else
                                {
                                    productUnitList[i].MaxOrderCount = Math.Round(productModel.MaxOrderCount / productUnitList[i].Conversion, 2);
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].ConversionUnitName = productUnitList[i].Name + "(1" + productUnitList[i].Name + "=" + salesPresellModel.Conversion.ToString("0.##") + productModel.UnitName + ")";
                                }
                            }
                            // The base unit always has conversion 1 and unscaled prices, and it is
                            // marked as the minimum unit.
                            if (productUnitList[i].Id == productModel.UnitId)
                            {
                                productUnitList[i].LoadingFee = productModel.LoadingFee;
                                productUnitList[i].SharePrice = productModel.ShareProductData.SharePrice;
                                productUnitList[i].IsMinUnitName = true;
                                productUnitList[i].Conversion = 1;
                                productUnitList[i].IsEnableUnit = modelProduct.IsUnit;
                                productUnitList[i].ConversionUnitName = productUnitList[i].Name;
                                productUnitList[i].CusPrice = productModel.OldOrderPrice;
                                if (productModel.IsSalesPresell)
                                {
                                    if (salesPresellModel.UnitId != productModel.UnitId)
                                    {
                                        salesPresellModel.Conversion = 1;
                                    }
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productModel.PresellUnitName = productUnitList[i].Name;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].Markprice = productModel.MarketPrice * salesPresellModel.Conversion;
                                }
                                else
                                {
                                    productUnitList[i].Markprice = productModel.MarketPrice;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].Price = salesPresellModel.PresellPrice;
                                }
                                else
                                {
                                    productUnitList[i].Price = productModel.OldOrderPrice;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].MinOrderCount = salesPresellModel.MinOrderCount;
                                }
                                else
                                {
                                    productUnitList[i].MinOrderCount = productModel.MinOrderCount;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    // The divisor is never 0 here, because 327 replaces values of
                                    // 0 or less with 1 and the resets above also set it to 1.
                                    productUnitList[i].MaxOrderCount = productModel.PresellMaxOrderCount / salesPresellModel.Conversion;
                                }
                                else
                                {
                                    productUnitList[i].MaxOrderCount = productModel.MaxOrderCount;
                                }
                                if (productModel.IsSalesPresell)
                                {
                                    productUnitList[i].ConversionUnitName = productUnitList[i].Name + "(1" + productUnitList[i].Name + "=" + salesPresellModel.Conversion.ToString("0.##") + productModel.UnitName + ")";
                                }
                            }
                        }
                    }
                    // The exposed list is sorted by ascending conversion. productUnitList itself
                    // stays in Id-descending order, and that order is what productUnitList[0]
                    // refers to at 659.
                    productModel.ProductUnitDataList = productUnitList != null ? productUnitList.OrderBy(a => a.Conversion).ToList() : null;
                    #endregion

                    //根据规格设置返回单位
                    BLL.ShoppingCartDataBll bllCart = new BLL.ShoppingCartDataBll(dbName);
                    // The customer's cart row for this product decides CartCount, which is
                    // UnitCount unless that is 0, in which case it is Count. It can also choose
                    // the unit shown.
                    var shopcartModel = bllCart.GetModel(string.Format(" customerId='{0}' and ProductId='{1}' ", customerId, Transform.TransInt64(pid)));
                    if (shopcartModel != null)
                    {
                        productModel.CartCount = shopcartModel.UnitCount == 0 ? shopcartModel.Count : shopcartModel.UnitCount;
                    }
                    if (productUnitList != null && productUnitList.Count > 0)
                    {
                        var isFromShopCart = false;
                        //购物车扩展单位
                        if (shopcartModel != null && !productModel.IsSalesPresell)
                        {
                            var carUnite = productUnitList.Where(x => x.Id == shopcartModel.UnitId).FirstOrDefault();
                            if (carUnite != null)
                            {
                                isFromShopCart = true;
                                productModel.LoadingFee = carUnite.LoadingFee;
                                productModel.UnitName = !string.IsNullOrEmpty(carUnite.Name) ? carUnite.Name : string.Empty;
                                productModel.UnitId = shopcartModel.UnitId;
                                productModel.Conversion = shopcartModel.Conversion;
                                productModel.OldOrderPrice = carUnite.Price;
                                productModel.CusOrderPrice = carUnite.CusPrice;
                                productModel.ShareProductData.SharePrice = carUnite.SharePrice;
                                productModel.MarketPrice = carUnite.Markprice;
                                productModel.MinOrderCount = carUnite.MinOrderCount;
                                productModel.MaxOrderCount = carUnite.MaxOrderCount;
                            }
                        }
                        //直播扩展单位
                        var isFromLiveUnit = false;
                        // The live unit is applied after the cart unit, so during a diversion live
                        // it takes priority over the cart unit when both are present.
                        if (isLiving && productModel.LiveUnitId != 0)
                        {
                            var carUnite = productUnitList.Where(x => x.Id == productModel.LiveUnitId).FirstOrDefault();
                            if (carUnite != null)
                            {
                                isFromLiveUnit = true;
                                productModel.LoadingFee = carUnite.LoadingFee;
                                productModel.UnitName = !string.IsNullOrEmpty(carUnite.Name) ? carUnite.Name : string.Empty;
                                productModel.UnitId = carUnite.Id;
                                productModel.Conversion = carUnite.Conversion;
                                productModel.OldOrderPrice = carUnite.Price;
                                productModel.CusOrderPrice = carUnite.CusPrice;
                                productModel.ShareProductData.SharePrice = carUnite.SharePrice;
                                productModel.MarketPrice = carUnite.Markprice;
                                productModel.MinOrderCount = carUnite.MinOrderCount;
                                productModel.MaxOrderCount = carUnite.MaxOrderCount;
                            }
                        }
                        //没有规格数据
                        if (!isFromShopCart && !isFromLiveUnit)
                        {
                            var defaultUnit = productUnitList[0];
                            if (modelProduct.IsUnit)
                            {
                                defaultUnit = productUnitList.Where(x => x.Id == productModel.UnitId).FirstOrDefault();
                            }
                            else if (modelProduct.IsUnit1)
                            {
                                defaultUnit = productUnitList.Where(x => x.Id == productModel.Unit1Id).FirstOrDefault();
                            }
                            else if (modelProduct.IsUnit2)
                            {
                                defaultUnit = productUnitList.Where(x => x.Id == productModel.Unit2Id).FirstOrDefault();
                            }
                            productModel.LoadingFee = defaultUnit.LoadingFee;
                            productModel.UnitName = defaultUnit.Name != string.Empty ? defaultUnit.Name : string.Empty;
                            productModel.UnitId = defaultUnit.Id;
                            productModel.Conversion = defaultUnit.Conversion;
                            productModel.OldOrderPrice = defaultUnit.Price;
                            productModel.CusOrderPrice = defaultUnit.CusPrice;
                            productModel.ShareProductData.SharePrice = defaultUnit.SharePrice;
                            productModel.MarketPrice = defaultUnit.Markprice;
                            productModel.MinOrderCount = defaultUnit.MinOrderCount;
                            productModel.MaxOrderCount = defaultUnit.MaxOrderCount;
                        }
                    }
                    #region 库存
                    //库存格式化
                    var stockDisplayCode = new BLL.SystemSettingBll(dbName).GetModelByCode("StockDisplay", modelCustomer.ManufacturersId, modelCustomer.ParentId);
                    string stockQty = stockbll.GetStockContent(modelCustomer.ManufacturersId, modelCustomer.ParentId, Transform.TransInt64(pid), Guid.Empty);
                    bool checkNonSupplierStock = false;
                    // Only customers directly under the manufacturer, with power 814 on the
                    // product's manufacturer, switch to supplier stock text. That text is then
                    // shown with the base unit name appended.
                    if (modelCustomer.ManufacturersId == modelCustomer.ParentId)
                    {
                        //检查是否有供应商 商品库存权限
                        checkNonSupplierStock = new BLL.AccountBll().ManufacturerCheckPower(modelProduct.ManufacturersId, 814);
                        if (checkNonSupplierStock)
                        {
                            stockQty = stockbll.GetStockContentSupplier(modelCustomer.ManufacturersId, productModel.Id);
                        }
                    }
                    if (string.IsNullOrEmpty(stockQty) && stockDisplayCode == "StockDisplay_None")
                    {
                        stockQty = "";
                    }
                    if (string.IsNullOrEmpty(stockQty) && stockDisplayCode != "StockDisplay_None")
                    {
                        stockQty = "0";
                    }
                    if (!string.IsNullOrEmpty(stockQty))
                    {
                        // The two literal availability words are shown without a unit. In the
                        // ordinary case the numeric StockQty from 243 is used instead of the
                        // returned text. Example: StockQty 35 with base unit U gives " 库存：35U".
                        if (stockQty == "有" || stockQty == "无")
                        {
                            stockQty = " 库存：" + stockQty;
                        }
                        else if (checkNonSupplierStock)
                        {
                            stockQty = " 库存：" + stockQty + unit;
                        }
                        else
                        {
                            stockQty = " 库存：" + productModel.StockQty + unit;
                        }
                    }
                    // CustomType 1 products show no stock to clients and a zero stock text to
                    // others. Presell products show no stock text.
                    productModel.StockContent = productModel.CustomType == 1 ? (isClient ? "" : " 库存：0") : productModel.IsSalesPresell ? "" : stockQty;
                    #endregion
                    //保存直播商品点击记录
                    if (liveId > 0 & isClient)
                    {
                        var liveCustomerModel = BLL.RedisBll.GetLiveCommentAccountInfo(modelCustomer.ParentId, modelCustomer.Id);
                        if (liveCustomerModel == null)
                        {
                            liveCustomerModel = new BLL.LiveBroadcastBll(dbName).GetLiveCustomerAccountInfo(modelCustomer.ManufacturersId,
                            modelCustomer.ParentId, modelCustomer.Id, ConfigHelper.GetConfig("utility", "SystemUrl", "DHFileWebUrl"));
                            BLL.RedisBll.SetLiveCommentAccountInfo(modelCustomer.ParentId, modelCustomer.Id, liveCustomerModel);
                        }
                        new BraveRel.BLL.WebSocket.LiveWebSocketBll(dbName).SendCustomerProductShop(liveId, liveCustomerModel);
                    }
                    //是否收藏
                    var collectModel = new BLL.FacoritesBll(dbName).GetModel(string.Format("CustomerId='{0}' AND itemId={1} AND Type={2}", customerId, productModel.Id, 2)) ?? new Model.Facorites();
                    productModel.FacoritesId = collectModel.Id;
                    //获取商品所在门店
                    bllProduct.SetShopInfo(modelProduct);
                    productModel.SupplierId = modelProduct.SupplierId;
                    productModel.ShopName = modelProduct.ShopName;
                }
                //非标权限-验货报告
                var checkNonstandardReport = new BLL.AccountBll().NonStandardCheckPower(modelCustomer.ManufacturersId, 212);
                productModel.ShopRealName = "-";
                if (checkNonstandardReport && modelProduct != null)
                {
                    //查询客服和客户往来表
                    var bllCsr = new BraveRel.BLL.CustomerServiceRecordBll(dbName);
                    var customerGuid = Transform.TransGuid(customerId);
                    if (modelProduct.SupplierId != Guid.Empty)
                    {
                        productModel.ShopRealName = bllCsr.GetShopName(modelProduct.SupplierId, customerGuid, true);
                    }
                    else
                    {
                        productModel.ShopRealName = bllCsr.GetShopName(modelProduct.ProductCustomerId, customerGuid, false);
                    }
                }
                // This is the only product added, matching the single-element result of the
                // placeholder path.
                obj.Add(productModel);

                if (obj != null)
                {
                    // Visits are recorded only for client callers. The product visit record and
                    // the recent-visitor record both carry the source value.
                    if (isClient)
                    {
                        new BraveRel.BLL.ProductVisitRecordBll(dbName).AddRecord(modelCustomer.ParentId, Transform.TransGuid(customerId), Transform.TransInt64(pid), source);
                        //增加访客最近浏览商品数据
                        new BLL.VisitorRecordBll(dbName).AddVisitRecord(modelCustomer.ParentId, modelCustomer.Id, modelProduct.Id, source);
                    }
                    // The full result is indented and uses the date settings from GetFormatDate2.
                    return JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate2());
                }
            }
            catch (Exception ex) { BraveRel.Comm.ExceptionHandler.HandleException(ex); }
            // Reached only after an exception was logged, because every other path returns
            // earlier.
            return string.Empty;
        }
    }
}
