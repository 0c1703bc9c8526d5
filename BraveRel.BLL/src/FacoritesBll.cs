/*
 * Adds, removes and lists a customer's saved items, which are either products or life-decorate
 * entries told apart by a type number, on top of the inherited record methods. Adding looks for an
 * existing record for the same customer, item and type before inserting, so repeat calls return
 * the existing Id. The two list methods read the customer's released records, fetch the matching
 * products or entries, and enrich each one with specs, labels, prices and image paths. Helper
 * business objects are created at the start of each list call using the database name kept from
 * construction.
 */
using System;
using System.Transactions;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using BraveRel.WeixinSDK;
using BraveRel.DAL;

/// <summary>
/// 模块描述：会员收藏/收藏商品/收藏生活志
/// </summary>
namespace BraveRel.BLL
{
    /// <summary>
    /// 收藏 业务逻辑
    /// </summary>
    public class FacoritesBll : Facorites
    {
        /// <summary>
        /// Database name passed on to every helper business object that the list methods create;
        /// the parameterless constructor leaves it as an empty string.
        /// </summary>
        private string _dbName;
        private FacoritesDal facoritesDal;

        /// <summary>
        /// These helper fields are reassigned at the start of each list call rather than in the
        /// constructors, so they are only usable after such a call.
        /// </summary>
        private ProductDataBll proBll;
        private CustomerDataBll customerBll;
        private LifeDecorateBll lifeDecorateBll;
        private SystemSettingBll settingBll;

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public FacoritesBll()
        {
            _dbName = "";
            facoritesDal = new FacoritesDal();
        }


        /// <summary>
        /// Hands the database name to the inherited record base and keeps it so that helpers
        /// created later use the same database.
        /// </summary>
        public FacoritesBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            facoritesDal = new FacoritesDal(dbName);
        }
        #endregion

        #region 添加收藏
        /// <summary>
        /// 添加收藏
        /// </summary>
        /// <param name="quarazoId">店铺Id</param>
        /// <param name="customerId">会员Id</param>
        /// <param name="itemId">收藏对象Id</param>
        /// <param name="type">收藏类型:1=生活志 2=商品</param>
        /// <returns></returns>
        public ReturnData AddFacorites(Guid quarazoId, Guid customerId, long itemId, int type)
        {
            // Starts as a failure so that an Add returning false leaves Result false with this
            // message.
            ReturnData retD = new ReturnData() { Result = false, Message = "添加失败" };

            // The duplicate check matches only customer, item and type, so the shop Id affects
            // only a newly inserted record; a record found under any shop is treated as already
            // present.
            Model.Facorites fac = GetModel(string.Format("CustomerId='{0}' AND itemId={1} AND type={2}", customerId, itemId, type));
            // A record that already exists counts as success, and ReturnObj carries its Id just as
            // for a new insert, so callers can treat both cases the same way.
            if (fac != null)
            {
                retD.Result = true;
                retD.Message = "已存在收藏记录";
                retD.ReturnObj = fac.IdStr;
            }
            else
            {
                Model.Facorites newModel = new Model.Facorites();
                // The new record gets its Id from GetRandomId.CreateModelId rather than from the
                // database, which is why its IdStr can be returned straight after Add.
                newModel.Id = GetRandomId.CreateModelId();
                newModel.ManufacturersId = quarazoId;
                newModel.CustomerId = customerId;
                newModel.ItemId = itemId;
                newModel.Type = type;
                newModel.CreateTime = DateTime.Now;
                // Release is set to true because both list methods only read records with
                // Release=1; without it the new record would not be listed.
                newModel.Release = true;
                newModel.Remark = "";

                retD.Result = Add(newModel);
                if (retD.Result)
                {
                    retD.Message = "添加成功";
                    retD.ReturnObj = newModel.IdStr;
                }
            }

            return retD;
        }
        #endregion

        #region 取消收藏
        /// <summary>
        /// 取消收藏
        /// </summary>
        /// <param name="id">收藏记录Id</param>
        /// <returns></returns>
        public ReturnData CancelFacorites(long id)
        {
            // Failure is the default; only a successful Delete turns Result true.
            ReturnData retD = new ReturnData() { Result = false, Message = "操作失败" };
            // Looks up the record before deleting so a missing Id gets its own message; in that
            // case Result stays false.
            if (this.GetModel(id) == null)
            {
                retD.Message = "没有收藏记录";
            }
            else
            {
                retD.Result = Delete(id);
                if (retD.Result)
                {
                    retD.Message = "操作成功";
                }
            }
            return retD;
        }
        #endregion

        #region 获取商品收藏列表

        /// <summary>
        /// 获取商品收藏列表
        /// </summary>
        /// <param name="customerId">会员Id</param>
        /// <param name="pageIndex">分页索引</param>
        /// <param name="pageSize">分页数量</param>
        /// <returns></returns>
        public List<Model.ProductData> GetFacoritesProductList( Guid customerId, int pageIndex, int pageSize)
        {
            //总条数
            int pTotal = 0;
            // All three helpers are built from the stored database name on every call, which
            // replaces any instances left by earlier calls.
            proBll = new ProductDataBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);

            List<Model.ProductData> proList = new List<Model.ProductData>();
            List<Model.ProductData> promotionList = new List<Model.ProductData>();
            try
            {
                // Reads every released product record of the customer with no paging; pageIndex
                // and pageSize are applied only later, in the product query. A null result becomes
                // an empty list, so the count check below returns an empty list.
                List<Model.Facorites> fcList = GetModelList(string.Format("CustomerId='{0}' AND type={1} AND Release=1",
                    customerId, (int)FacoritesType.Product)) ?? new List<Model.Facorites>();
                //从收藏表获取新加的商品
                List<long> fcProList = fcList.OrderByDescending(t => t.CreateTime).Select(t => t.ItemId).ToList<long>();
                // The Id list was sorted newest first by CreateTime, and that order is what goes
                // into both the InProductId filter and the ImgId order parameter below.
                if (fcProList.Count > 0)
                {
                    var cust = customerBll.GetModel(customerId);
                    // Without a customer record there is no shop context, so an empty list is
                    // returned.
                    if (cust == null)
                        return proList;
                    // ManufacturersId and ParentId of the customer pick the query below: if they
                    // differ the multi-list query is used, otherwise the single-list one.
                    Guid manufacturersId = cust.ManufacturersId,
                        quarazoDataId = cust.ParentId;

                    List<ProcParamJSON> pWhereList = new List<ProcParamJSON>();
                    List<ProcParamJSON> pOtherList = new List<ProcParamJSON>();

                    pWhereList.Add(new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                    pWhereList.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = string.Join(",", fcProList) });
                    pWhereList.Add(new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });
                    pWhereList.Add(new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });
                    // The same newest-first Id list goes into the order parameter, passed through
                    // ProcParamJsonOrderIndex; the total count returned in pTotal is not used by
                    // this method.
                    pOtherList.Add(new ProcParamJSON() { FieldName = "ImgId", Value3 = string.Join(",", fcProList) });

                    if (manufacturersId != quarazoDataId)
                    {
                        proList = proBll.GetProductInfoMultiList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(pWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(pOtherList)), pageIndex, pageSize, out pTotal);
                    }
                    else
                    {
                        proList = proBll.GetProductInfoList_SKUSPU(manufacturersId, quarazoDataId, customerId, false, true, SQLHelper.ProcParamJsonToStr(pWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(pOtherList)), pageIndex, pageSize, out pTotal);
                    }

                    // The price label is read once for the parent shop and later applied only to
                    // products whose IsAllowPriceName is set.
                    string priceName = settingBll.PriceName(quarazoDataId);

                    // The product Ids are wrapped in leading and trailing commas; for example Ids
                    // 5 and 9 become ",5,9,".
                    promotionList = proBll.GetProductPromotionList(quarazoDataId, customerId, (int)PromotionStatus.Open, 1,
                        (int)PromotionType.All, "," + string.Join(",", fcProList) + ",", false, false).ToList();

                    if (proList != null && proList.Count > 0)
                    {
                        // Both strings are built in the same comma-wrapped form, e.g. ",5,9,";
                        // manufIds may repeat an AffiliationId when several products share one.
                        string productidlist = ",";
                        string manufIds = ",";
                        foreach (Model.ProductData p in proList)
                        {
                            productidlist = productidlist + p.Id.ToString() + ",";
                            manufIds = manufIds + p.AffiliationId + ",";
                        }
                        var specCountMaps = proBll.GetProductSpecCountList(manufIds);

                        IList<Model.ProductSpecData> specs = proBll.GetProductSpecNameValueList(productidlist);
                        Model.ProductSpecData prosd = null;
                        foreach (Model.ProductData productItem in proList)
                        {
                            // Uses the first spec row for the product; a product with no row gets
                            // an empty ProductSpecData, so ConnectionProSpec and SpecNameValue
                            // never see null.
                            prosd = specs.Where(ps => ps.ProductId == productItem.Id).FirstOrDefault();
                            prosd = prosd == null ? new Model.ProductSpecData() : prosd;
                            proBll.ConnectionProSpec(prosd);
                            
                            //SPEC
                            productItem.SpecsName = prosd.SpecNameValue;

                            //FacoritesId
                            var fac = fcList.FirstOrDefault(t => t.ItemId == productItem.Id) ?? new Model.Facorites();
                            // Sets the record Id so callers can cancel this saved item; with no
                            // matching record it is 0 from the empty Facorites placeholder.
                            productItem.FacoritesId = fac.Id;

                            // 设置预售信息
                            if (productItem.IsSalesPresell)
                            {
                                productItem.PromotionName = "预售";
                            }

                            //活动标签
                            if (promotionList != null && promotionList.Count > 0)
                            {
                                // Any promotion label is applied after the presale label, so a
                                // product that is both presale and in a promotion ends up with the
                                // promotion rule text.
                                Model.ProductData proPromotion = promotionList.Where(p => p.Id == productItem.Id).FirstOrDefault();
                                if (proPromotion != null && proPromotion.Id > 0 && proPromotion.PromotionList != null)
                                {
                                    // Only the first entry of the product's PromotionList supplies
                                    // the label.
                                    productItem.PromotionName = Utility.GetPromotionRule(proPromotion.PromotionList[0].PromotionRule);
                                }
                            }

                            // Products not allowed a price name get an empty string rather than
                            // the shop's label.
                            productItem.PriceName = productItem.IsAllowPriceName ? priceName:"";

                            // Image paths are built for the 400x400 size with the customer's
                            // ManufacturersId.
                            productItem.ImgNameUrl = proBll.SetProductImgUrl(manufacturersId, productItem, ImgSize.Size_400X400);
                        }
                    }

                    // Each product's ShareProductData is filled with its Id, market price and cost
                    // price before the whole set is passed to SetProductSharePrice.
                    foreach (Model.ProductData proTemp in proList)
                    {
                        proTemp.ShareProductData.ProductId = proTemp.Id;
                        proTemp.ShareProductData.MarketPrice = proTemp.MarketPrice;
                        proTemp.ShareProductData.CostPrice = proTemp.CostPrice;
                    }
                    proBll.SetProductSharePrice(manufacturersId, quarazoDataId, proList.Select(t => t.ShareProductData).ToList());
                }
            }
            catch (Exception exp)
            {
                // Any exception is handed to ExceptionHandler and swallowed; the method then
                // returns proList as it stood, which may be empty or partly enriched.
                ExceptionHandler.HandleException(exp);
            }
            // Holds at most one page of products, in the order the product query returned.
            return proList;
        }
        #endregion

        #region 获取生活志收藏列表

        /// <summary>
        /// 获取生活志收藏列表
        /// </summary>
        /// <param name="customerId">会员Id</param>
        /// <param name="pageIndex">分页索引</param>
        /// <param name="pageSize">分页数量</param>
        /// <returns></returns>
        public List<Model.LifeDecorate> GetFacoritesDecorateList(Guid customerId, int pageIndex, int pageSize)
        {
            int pTotal = 0;

            // All helpers use the stored database name; this method also creates its own product,
            // image and image-label record objects locally.
            lifeDecorateBll = new LifeDecorateBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            proBll = new ProductDataBll(_dbName);
            LifeDecorateProduct lifeDecorateProductBll = new LifeDecorateProduct(_dbName);
            LifeDecorateImage lifeDecorateImageBll = new LifeDecorateImage(_dbName);
            LifeDecorateImageLabel lifeDecorateImageLabelBll = new LifeDecorateImageLabel(_dbName);

            List<Model.LifeDecorate> defaultList = new List<Model.LifeDecorate>();
            List<long> productIds = new List<long>();
            List<Model.ProductData> packageProList = new List<Model.ProductData>();
            List<Model.ProductData> promotionList = new List<Model.ProductData>();
            List<Model.LifeDecorateProduct> decorateProductList = new List<Model.LifeDecorateProduct>();
            List<Model.LifeDecorateImage> decorateImgList = new List<Model.LifeDecorateImage>();
            List<Model.LifeDecorateImageLabel> decorateImgLabelList = new List<Model.LifeDecorateImageLabel>();
            try
            {
                string _where = string.Format("CustomerId='{0}' AND type={1} AND Release=1",
                    customerId, (int)FacoritesType.Decorate);
                string _order = " CreateTime DESC";
                // Unlike the product list, paging is applied here to the saved records themselves,
                // newest first, so one page of records gives one page of entries.
                List<Model.Facorites> fcList = GetModelList(_where, _order, pageSize, pageIndex, out pTotal) ?? new List<Model.Facorites>();

                List<long> fcDecList = fcList.Select(t => t.ItemId).ToList<long>();
                if (fcDecList.Count > 0)
                {
                    // Fetches the life-decorate entries whose Ids are on the saved-record page.
                    _where = "Id IN (" + string.Join(",", fcDecList) + ")";
                    // Orders by where each Id first appears in the comma-joined list, keeping the
                    // saved-record order; for "12,7", entry 12 is found at position 1 and entry 7
                    // at position 4, so 12 comes first.
                    _order = string.Format(" CHARINDEX(CONVERT(VARCHAR(50),Id),'{0}')", string.Join(",", fcDecList));
                    // Page size equals the Id count and page index is 1, so all matching entries
                    // come back in a single page.
                    defaultList = lifeDecorateBll.GetListByView(_where, _order, fcDecList.Count, 1, out pTotal);
                    // The customer may be null; later steps then skip the product query and the
                    // filtering and leave the product list empty.
                    Model.CustomerData custModel = customerBll.GetModel(customerId);
                    foreach (Model.LifeDecorate item in defaultList)
                    {
                        // Links each entry to its saved-record Id; entries with no matching record
                        // get 0 from the empty placeholder.
                        Model.Facorites fac = fcList.FirstOrDefault(t => t.ItemId == item.Id) ?? new Model.Facorites();
                        item.FacoritesId = fac.Id;
                    }
                    if (defaultList.Count > 0)
                    {
                        string decorateIds = string.Join(",", defaultList.Select(t => t.Id));
                        // Products, images and image labels for every entry on the page are loaded
                        // in three queries and split per entry later, each sorted by OrderIndex.
                        decorateProductList = lifeDecorateProductBll.GetModelList("DecorateId in (" + decorateIds + ")").OrderBy(t => t.OrderIndex).ToList<Model.LifeDecorateProduct>();
                        decorateImgList = lifeDecorateImageBll.GetModelList("DecorateId in (" + decorateIds + ")").OrderBy(t => t.OrderIndex).ToList<Model.LifeDecorateImage>();
                        decorateImgLabelList = lifeDecorateImageLabelBll.GetModelList("DecorateId in (" + decorateIds + ")").OrderBy(t => t.OrderIndex).ToList<Model.LifeDecorateImageLabel>();

                        // Collects the products linked directly to entries plus those tagged on
                        // image labels; an Id can appear more than once here.
                        productIds = decorateProductList.Select(t => t.ProductId).ToList<long>();
                        productIds.AddRange(decorateImgLabelList.Select(t => t.ProductId));
                        if (productIds.Count > 0)
                        {
                            // The customer is never null on the paths that reach the product
                            // query; a null customer only changes which state is chosen here.
                            int isPutaway = custModel == null ? (int)IsPutawayState.AllState : (int)IsPutawayState.ByPutaway;

                            List<ProcParamJSON> pWhereList = new List<ProcParamJSON>();
                            List<ProcParamJSON> pOtherList = new List<ProcParamJSON>();

                            pWhereList.Add(new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                            pWhereList.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = string.Join(",", productIds) });
                            pWhereList.Add(new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });
                            // The IsOrderWhere filter is added only when the chosen state equals
                            // 1.
                            if (isPutaway == 1)
                            {
                                pWhereList.Add(new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });
                            }
                            // Same query choice as in the product list: the multi-list query when
                            // the customer's ManufacturersId differs from ParentId. The page size
                            // equals the Id count, so every product comes back on page 1.
                            if (custModel != null && custModel.ManufacturersId != custModel.ParentId)
                            {
                                packageProList = proBll.GetProductInfoMultiList_SKUSPU(custModel.ManufacturersId, custModel.ParentId, customerId, false, true, SQLHelper.ProcParamJsonToStr(pWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(pOtherList)), 1, productIds.Count, out pTotal);
                            }
                            else if (custModel != null)
                            {
                                packageProList = proBll.GetProductInfoList_SKUSPU(custModel.ManufacturersId, custModel.ParentId, customerId, false, true, SQLHelper.ProcParamJsonToStr(pWhereList), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(pOtherList)), 1, productIds.Count, out pTotal);
                            }

                            // FilterProduct works on a temporary LifeDecorate holding the fetched
                            // products, the linked products and the labels, and its filtered lists
                            // then replace the local ones. It runs on a LifeDecorateBll made with
                            // the parameterless constructor, not with the stored database name.
                            if (custModel != null)
                            {
                                Model.LifeDecorate tempLifeDecorate = new Model.LifeDecorate();
                                tempLifeDecorate.LifeProductList = packageProList;
                                tempLifeDecorate.LifeDecorateProductList = decorateProductList;
                                tempLifeDecorate.LifeImgLabelList = decorateImgLabelList;
                                new LifeDecorateBll().FilterProduct(tempLifeDecorate);

                                decorateProductList = tempLifeDecorate.LifeDecorateProductList;
                                decorateImgLabelList = tempLifeDecorate.LifeImgLabelList;
                            }
                        }
                    }
                    // Promotions are read only when there are products and a customer; duplicate
                    // Ids are removed and the list is comma-wrapped as in the product list.
                    if (productIds.Count > 0 && custModel != null)
                    {
                        promotionList = proBll.GetProductPromotionList(custModel.ParentId, customerId, (int)PromotionStatus.Open, 1,
                        (int)PromotionType.All, "," + String.Join(",", productIds.Distinct()) + ",", false, false).ToList();
                    }

                    foreach (Model.LifeDecorate item in defaultList)
                    {
                        item.CoverImgURL = GetImgURL(item.ManufacturersId, item.ManufacturersId, item.IdStr, item.CoverImg, AttachmentCategory.LifeDecorate);
                        // The share image name is the size enum's name put in front of the cover
                        // file name, e.g. "Size_200X200" + "a.jpg" gives "Size_200X200a.jpg".
                        item.CoverImgShareURL = GetImgURL(item.ManufacturersId, item.ManufacturersId, item.IdStr, ImgSize.Size_200X200.ToString() + item.CoverImg, AttachmentCategory.LifeDecorate);
                        // Each entry takes from the shared lists only the rows whose DecorateId
                        // matches its own Id, keeping the OrderIndex order.
                        item.LifeDecorateProductList = decorateProductList.Where(t => t.DecorateId == item.Id).ToList<Model.LifeDecorateProduct>();
                        item.LifeDecorateImgList = decorateImgList.Where(t => t.DecorateId == item.Id).ToList<Model.LifeDecorateImage>();
                        foreach (var img in item.LifeDecorateImgList)
                        {
                            img.SpaceImageURL = GetImgURL(item.ManufacturersId, item.ManufacturersId, item.IdStr, img.SaveName, AttachmentCategory.LifeDecorateImg);
                            // Labels are matched to their image by DecorateImageId, and LabelCount
                            // reflects the list after filtering.
                            img.LabelList = decorateImgLabelList.Where(t => t.DecorateImageId == img.Id).ToList<Model.LifeDecorateImageLabel>();
                            img.LabelCount = img.LabelList.Count;
                        }

                        if (item.LifeDecorateProductList != null)
                        {
                            // 获取商品对应推荐商品信息
                            foreach (var decpratePro in item.LifeDecorateProductList)
                            {
                                var pro = packageProList.FirstOrDefault(x => x.Id == decpratePro.ProductId) ?? new Model.ProductData();
                                // A linked product with no unit of its own takes the product's
                                // base unit; a product not among the fetched ones is an empty
                                // ProductData, so its values are defaults.
                                decpratePro.UnitId = decpratePro.UnitId == 0 ? pro.UnitId : decpratePro.UnitId;
                                decpratePro.IsAllUnit = pro.IsAllUnits;
                                if (pro.IsAllUnits)
                                {
                                    //全单位换算
                                    if (pro.IsUnit && pro.UnitId != 0 && pro.UnitId == decpratePro.UnitId) { decpratePro.Conversion = decimal.One; }
                                    // Checks run in the order base unit, unit 1, unit 2 and a
                                    // later match overwrites an earlier one; if none match,
                                    // Conversion keeps its earlier value.
                                    if (pro.IsUnit1 && pro.Unit1Id != 0 && pro.Unit1Id == decpratePro.UnitId) { decpratePro.Conversion = pro.Conversion1; }
                                    if (pro.IsUnit2 && pro.Unit2Id != 0 && pro.Unit2Id == decpratePro.UnitId) { decpratePro.Conversion = pro.Conversion2; }
                                }
                                else
                                {
                                    //独立单位
                                    decpratePro.Conversion = decimal.One;
                                }
                            }
                        }

                        //设置推荐商品的相关信息

                        foreach (var decPro in item.LifeDecorateProductList)
                        {
                            Model.ProductData pro = packageProList.FirstOrDefault(t => t.Id == decPro.ProductId) ?? new Model.ProductData();

                            decPro.ImgName = pro.ImgName;
                            decPro.ProductName = pro.Name;
                            decPro.SpecName = pro.SpecsName;
                            // The unit price is scaled by the unit factor; for example an order
                            // price of 10 with a conversion of 12 gives 120.
                            decPro.OrderPrice = pro.OrderPrice * decPro.Conversion;
                            decPro.ProductManufacturersId = pro.ManufacturersId;
                            decPro.ProductCustomerId = pro.ProductCustomerId;
                            decPro.ProductImgUrl = proBll.SetProductImgUrl(custModel == null ? item.ManufacturersId : custModel.ManufacturersId, pro,
                                default(ImgSize));

                            // 设置预售信息
                            if (pro.IsSalesPresell)
                            {
                                // Presale pricing applies only when the chosen unit is the presale
                                // unit, and then the presale price replaces the converted price
                                // unscaled.
                                if (decPro.UnitId == pro.PresellUnitId)
                                {
                                    decPro.IsSalesPresell = true;
                                    decPro.OrderPrice = pro.PresellPrice;
                                    decPro.PromotionName = "预售";
                                    decPro.IsAllowPriceName = false;
                                }
                            }                            

                            //活动标签
                            if (promotionList != null && promotionList.Count > 0)
                            {
                                // As in the product list, a promotion label found here overwrites
                                // the presale label set just above.
                                Model.ProductData proPromotion = promotionList.Where(p => p.Id == pro.Id).FirstOrDefault();
                                if (proPromotion != null && proPromotion.Id > 0 && proPromotion.PromotionList != null)
                                {
                                    decPro.PromotionName = Utility.GetPromotionRule(proPromotion.PromotionList[0].PromotionRule);
                                }
                            }
                        }

                        //设置推荐商品的价格及数量
                        item.ProductCount = item.LifeDecorateProductList.Count;

                        // The total adds only converted or presale prices of linked products that
                        // were fetched, are on the shelf and are not marked IsAllowPriceName.
                        decimal sumPrice = Decimal.Zero;
                        foreach (var lifepro in item.LifeDecorateProductList)
                        {
                            Model.ProductData proTemp = packageProList.FirstOrDefault(t => t.Id == lifepro.ProductId);
                            if (proTemp != null && proTemp != null && proTemp.IsPutaway && !proTemp.IsAllowPriceName)
                            {
                                // Presale products with PresellType 1 and PresellState 0, and
                                // presale products at 100 percent sold or more, add nothing to the
                                // total.
                                if (proTemp.IsSalesPresell && proTemp.PresellType == 1 && proTemp.PresellState == 0)
                                {
                                }
                                else if (proTemp.IsSalesPresell && proTemp.SoldPercent >= 100)
                                {
                                }
                                else if (proTemp.IsOrder && proTemp.CustomType != 1)
                                {
                                    // Only orderable products whose CustomType is not 1 add to the
                                    // total; for example two such products priced 120 and 30 give
                                    // 150.
                                    sumPrice += lifepro.OrderPrice;
                                }
                            }
                        }
                        item.ProductTotalPrice = sumPrice;
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
            }
            return defaultList;
        }
        #endregion

        #region 获取图片路径
        private string GetImgURL(Guid manufacturersId, Guid quarazoDataId, string itemId, string fileName, AttachmentCategory category)
        {
            // Builds a relative upload path with the category enum's name as one segment, e.g.
            // "/Upload/{m}/{q}/LifeDecorate/{itemId}/a.jpg" for category LifeDecorate.
            return string.Format("/Upload/{0}/{1}/{2}/{3}/{4}", manufacturersId, quarazoDataId, category, itemId, fileName);
        }
        #endregion
    }
}
