/*
 * Builds the product data that a customer's product list shows. GetCategoryIdStr expands category
 * ids into a flat list of their child ids with no duplicates. GetProductInfo fills each product in
 * a page in place from a few batched lookups: price name, images, cart counts, promotion and
 * presale labels, and per-unit prices. GetProductIncome adds distribution commission and saving
 * figures, and GetProductIncome1 applies that to ProductInfo_Promotion items by copying them. The
 * two public entry points check customerId, then send distribution members and other customers
 * down separate list builders; the count variant returns only the total record count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using BraveRel.Comm;
using BraveRel.BLL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data.SqlTypes;
using Newtonsoft.Json;
using System.Web.SessionState;
using System.Security.Cryptography.X509Certificates;
using ThoughtWorks.QRCode.Codec;
using ProductData = BraveRel.Model.ProductData;
using UnitData = BraveRel.Model.UnitData;
using ShoppingCartData = BraveRel.Model.ShoppingCartData;
using AttachmentData = BraveRel.Model.AttachmentData;
using DistributionCommission = BraveRel.Model.DistributionCommission;
using DistributionMember = BraveRel.Model.DistributionMember;
using DistributionLevel = BraveRel.Model.DistributionLevel;
using CustomerData = BraveRel.Model.CustomerData;



namespace BraveRel.WebService
{
    public partial class ProductService : IProduct
    {
        #region 获取商品得所有分类关系
        /// <summary>
        /// 获取商品得所有分类关系
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="CategroyIdStr"></param>
        /// <returns></returns>
        private string GetCategoryIdStr(string dbkey, string CategroyIdStr)
        {
            // result stays empty when no id is collected or when anything below throws, because
            // the catch reports the error and falls through to return it.
            string result = string.Empty;
            try
            {
                List<Model.ProductCategoryData> pcList = new List<Model.ProductCategoryData>();
                // Each comma-separated entry is passed through RemoveSpecialCharacter before its
                // children are looked up; an empty entry still goes through the lookup.
                string[] categoryIds = CategroyIdStr.Split(',');
                foreach (string item in categoryIds)
                {
                    string CategoryIdLv = GetCategoryChinld(dbkey, Utility.RemoveSpecialCharacter(item));
                    // The child string loses its last character here and its first on the next
                    // line, so an input such as ",12,15," becomes "12,15". An empty return makes
                    // Substring throw, and the catch then turns the whole call into an empty
                    // result.
                    CategoryIdLv = CategoryIdLv.Substring(0, CategoryIdLv.Length - 1);
                    CategoryIdLv = CategoryIdLv.Substring(1);

                    string[] childCategoryIds = CategoryIdLv.Split(',');
                    for (int i = 0; i < childCategoryIds.Length; i++)
                    {
                        string val = childCategoryIds[i];
                        // Ids already in pcList are skipped, so a child reached from several
                        // parents appears once, in first-seen order; the else branch only avoids
                        // searching an empty list.
                        if (pcList != null && pcList.Count > 0)
                        {
                            Model.ProductCategoryData model = pcList.Where(s => s.Id == Transform.TransInt64(val)).FirstOrDefault();
                            if (model == null)
                            {
                                pcList.Add(new Model.ProductCategoryData() { Id = Transform.TransInt64(val) });
                            }
                        }
                        else
                        {
                            pcList.Add(new Model.ProductCategoryData() { Id = Transform.TransInt64(val) });
                        }
                    }
                }
                if (pcList != null && pcList.Count > 0)
                {
                    // The output is a plain comma-joined list of IdStr values, with no leading or
                    // trailing comma, e.g. "12,15,20".
                    string[] idlist = pcList.Select(o => o.IdStr).ToArray();
                    result = string.Join(",", idlist);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        #endregion

        #region 获取商品信息

        #region  获取商品信息
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="modelList">商品列表</param>
        /// <param name="_Customer">当前用户</param>
        /// <returns></returns>

        private List<ProductData> GetProductInfo(List<ProductData> modelList, string dbkey, CustomerData _Customer, bool isMatch, string isPack, int RecoudCount, bool isSelectList, bool isSupplier, bool IsSeachNoStartSalesPresell)
        {
            // Enriches every ProductData in modelList in place and returns the same list. Ids are
            // first gathered into comma strings so each lookup runs once for the whole page, and
            // the second loop matches each product against those results. Nothing here catches
            // exceptions, and _Customer is read at once, so it must not be null.
            ProductDataBll bll = new ProductDataBll(dbkey);
            SystemSettingBll sbll = new SystemSettingBll(dbkey);
            ShoppingCartDataBll sdbll = new ShoppingCartDataBll(dbkey);
            BraveRel.BLL.UnitData unitBll = new BraveRel.BLL.UnitData(dbkey);

            ShoppingCartData _shoppingCart = null;
            AttachmentDataBll attbll = new AttachmentDataBll(dbkey);
            StockBll stockbll = new StockBll(dbkey);
            AccountBll ac = new AccountBll();   
            // Both the permission check (code 327) and the custom-spec switch for the manufacturer
            // must pass before the per-product SPUCustomType lookup runs in the loop.
            bool CheckNonStandardPower = ac.NonStandardCheckPower(_Customer.ManufacturersId, 327);
            bool IsOpenCustomSpec = ConfigHelper.IsOpenCustomSpec(_Customer.ManufacturersId);
            // IsMatchFlag is true only when isMatch is set and the configured ManuList text
            // contains the manufacturer id as a case-insensitive substring; when false,
            // SaveNameMatch gets the "XXL" prefix.
            bool IsMatchFlag = false;
            if (isMatch)
            {
                string ProManuShow = ConfigHelper.GetConfig("utility", "MatchProduct", "ManuList");
                if (!string.IsNullOrEmpty(ProManuShow))
                {
                    IsMatchFlag = ProManuShow.IndexOf(_Customer.ManufacturersId.ToString(), StringComparison.CurrentCultureIgnoreCase) > -1 ? true : false;
                }
            }
            // A null or empty list is returned as is, without any lookups.
            if (modelList != null && modelList.Count > 0)
            {
                string priceName = sbll.PriceName(_Customer.ParentId);
                string productIdStr = string.Empty;
                string spkIdList = string.Empty;
                // ProductCarIdStr starts and ends with a comma (",5,9,"), while productIdStr ends
                // with one trailing comma that is trimmed later ("5,9"); spkIdList quotes each
                // AffiliationId, e.g. "'a','b'".
                string ProductCarIdStr = ",";
                string unitIdStr = string.Empty;
                for (int i = 0; i < modelList.Count; i++)
                {
                    productIdStr += modelList[i].IdStr + ",";
                    ProductCarIdStr += modelList[i].IdStr + ",";
                    spkIdList += "'" + modelList[i].AffiliationId + "',";
                    // Only presale products add their PresellUnitId, so unitList stays null when
                    // the page has no presale item.
                    if (modelList[i].IsSalesPresell)
                    {
                        unitIdStr += modelList[i].PresellUnitId.ToString() + ",";
                    }
                }
                ProductData ProductModel = null;
                ProductData prodItem = null;
                UnitData unitItem = null;
                List<AttachmentData> aList = null;
                IList<ProductData> listpro = null;
                List<ShopSpecData> slist = null;
                List<UnitData> unitList = null;
                if (!string.IsNullOrEmpty(unitIdStr))
                {
                    unitIdStr = unitIdStr.Substring(0, unitIdStr.Length - 1);
                    unitList = unitBll.GetModelList(string.Format(" Id in ({0})", unitIdStr));
                }
                Dictionary<string, string> Specification = null;
                ShopSpecData spkData = null;
                // Promotions are loaded only when isMatch is false, so matched lists never get a
                // PromotionName from a promotion rule.
                if (!isMatch)
                {
                    listpro = bll.GetProductPromotionList(_Customer.ParentId, _Customer.Id, 1, 1, 3, ProductCarIdStr, false, false);
                }

                // The list is non-empty here, so each id string ends with exactly one trailing
                // comma, and this removes it.
                productIdStr = productIdStr.Substring(0, productIdStr.Length - 1);
                spkIdList = spkIdList.Substring(0, spkIdList.Length - 1);
                var cartList = sdbll.GetModelList(string.Format(" customerId='{0}' and productId in ({1})", _Customer.Id, productIdStr));
                // isPack is compared case-insensitively with "true"; only then is the per-spec
                // cart list (slist) loaded for the pack branch below.
                if (isPack.ToLower() == "true")
                {
                    slist = sdbll.GetShoppingCartAffidList(_Customer.Id.ToString(), spkIdList, productIdStr);
                }
                // Fresh product rows supply the unit ids, unit flags, conversions and
                // AffiliationId that the loop reads through prodItem.
                var Productlist = bll.GetModelList(string.Format(" Id in ({0})", productIdStr));
                if (isMatch)
                {
                    // Match attachments are fetched only for isMatch, so aList stays null
                    // otherwise and every product falls back to its own ImgName.
                    aList = attbll.GetModelList(string.Format(" [Release]=1 AND [ManufacturersId]='{0}' and [ItemId] in ({1}) and [IsMatch] = 1", _Customer.ManufacturersId, productIdStr));
                }
                SystemService sysService = new SystemService();
                bool isCKState = sysService.isCkSurpass(dbkey, _Customer.ParentId);

                // The spec map is keyed by IdStr; a product missing from it gets an empty
                // SpeValue.
                Specification = bll.GetSpecByService(productIdStr);

                for (int i = 0; i < modelList.Count; i++)
                {
                    if (CheckNonStandardPower && IsOpenCustomSpec)
                    {
                        // SPUCustomType is 1 when the spec lookup for the product's AffiliationId
                        // returns true, otherwise 0.
                        modelList[i].SPUCustomType = bll.GetSPKCustomType(modelList[i].AffiliationId) ? 1 : 0;
                    }
                    else
                    {
                        modelList[i].SPUCustomType = 0;
                    }
                    // Links the share data to the product id so the batch share-price call after
                    // the loop can apply its prices.
                    modelList[i].ShareProductData.ProductId = modelList[i].Id;
                    prodItem = Productlist.Where(a => a.Id == modelList[i].Id).FirstOrDefault();
                    modelList[i].IsCkSurpass = isCKState;
                    modelList[i].RecordCount = RecoudCount;
                    modelList[i].PriceName = priceName;
                    modelList[i].SpeValue = Specification != null && Specification.Count > 0 && Specification.ContainsKey(modelList[i].IdStr) ? Specification[modelList[i].IdStr] : string.Empty;
                    modelList[i].ImgNameUrl = bll.SetProductImgPath(_Customer.ManufacturersId, modelList[i]);
                    AttachmentData matAttModel = aList != null && aList.Count > 0 ? aList.Where(a => a.ItemId == modelList[i].Id).FirstOrDefault() : null;
                    // The match attachment's SaveName is used only with isMatch and a matching
                    // attachment; otherwise ImgName is used. In both cases SaveNameMatch is the
                    // same name with the optional prefix.
                    if (isMatch && matAttModel != null)
                    {
                        modelList[i].SaveName = matAttModel.SaveName;
                        modelList[i].SaveNameMatch = (IsMatchFlag ? "" : "XXL") + matAttModel.SaveName;
                    }
                    else
                    {
                        modelList[i].SaveName = modelList[i].ImgName;
                        modelList[i].SaveNameMatch = (IsMatchFlag ? "" : "XXL") + modelList[i].ImgName;
                    }
                    // Cart counts are set only for buyers. Single-spec products and multi-spec
                    // products with isPack "false" read the cart row by product id; any other
                    // isPack value reads the per-spec row by the product's AffiliationId.
                    if (!isSupplier)
                    {
                        if (modelList[i].SpecCount <= 1)
                        {
                            if(cartList != null && cartList.Count > 0)
                            {
                                _shoppingCart = cartList.Where(a => a.ProductId == long.Parse(modelList[i].IdStr)).FirstOrDefault();
                                if (_shoppingCart != null)
                                {
                                    // CartCount is 0 when the cart row's Count is 0, otherwise
                                    // UnitCount; e.g. Count 3 and UnitCount 36 give 36.
                                    modelList[i].CartCount = (_shoppingCart.Count == 0) ? _shoppingCart.Count : _shoppingCart.UnitCount;
                                }
                            }
                        }
                        else if (isPack.ToLower() == "false")
                        {
                            if (cartList != null && cartList.Count > 0)
                            {
                                _shoppingCart = cartList.Where(a => a.ProductId == long.Parse(modelList[i].IdStr)).FirstOrDefault();
                            }
                            if (_shoppingCart != null)
                            {
                                modelList[i].CartCount = (_shoppingCart.Count == 0) ? _shoppingCart.Count : _shoppingCart.UnitCount;
                            }
                        }
                        else
                        {
                            // slist is loaded only when isPack is "true", so any other value
                            // except "false" leaves slist null here and CartCount becomes 0.
                            ShopSpecData _shopSpecCart = null;
                            if (slist != null)
                            {
                                _shopSpecCart = slist.Where(a => a.AffiliationId == prodItem.AffiliationId).FirstOrDefault();
                            }
                            modelList[i].CartCount = (_shopSpecCart != null) ? _shopSpecCart.Count : 0;
                        }
                    }
                    if (listpro != null && listpro.Count > 0)
                    {
                        ProductModel = listpro.Where(p => p.Id == long.Parse(modelList[i].IdStr)).FirstOrDefault();
                        if (ProductModel != null && ProductModel.Id > 0 && ProductModel.PromotionList != null)
                        {
                            // Only the first promotion's rule is turned into the displayed name.
                            modelList[i].PromotionName = Utility.GetPromotionRule(ProductModel.PromotionList[0].PromotionRule);
                        }
                    }
                    // Builds the list of selectable units from those of UnitId, Unit1Id and
                    // Unit2Id that are non-zero and enabled, then loads them in one query.
                    if (isSelectList)
                    {
                        string unStr = string.Empty;
                        if (prodItem.UnitId > 0 && prodItem.IsUnit)
                        {
                            unStr += prodItem.UnitId + ",";
                        }
                        if (prodItem.Unit1Id > 0 && prodItem.IsUnit1)
                        {
                            unStr += prodItem.Unit1Id + ",";
                        }
                        if (prodItem.Unit2Id > 0 && prodItem.IsUnit2)
                        {
                            unStr += prodItem.Unit2Id + ",";
                        }
                        List<UnitData> ulist = null;
                        if (!string.IsNullOrEmpty(unStr))
                        {
                            unStr = unStr.Substring(0, unStr.Length - 1);
                            // This descending order is replaced later by the sort on Conversion,
                            // so only that final order reaches the caller.
                            ulist = unitBll.GetModelList(string.Format(" Id in ({0})", unStr)).OrderByDescending(a => a.Id).ToList();
                        }
                        if (ulist != null && ulist.Count > 0)
                        {
                            for (int k = 0; k < ulist.Count; k++)
                            {
                                // Every unit carries the product's base unit name so the client
                                // can show the conversion against it.
                                ulist[k].MinUnitName = modelList[i].UnitName;
                                if (ulist[k].Id == prodItem.Unit1Id)
                                {
                                    ulist[k].Conversion = prodItem.Conversion1;
                                    // Larger units multiply prices and divide order limits by the
                                    // conversion; e.g. OldOrderPrice 2.5, Conversion1 12 and
                                    // MinOrderCount 24 give Price 30 and MinOrderCount 2.
                                    ulist[k].Markprice = modelList[i].MarketPrice * prodItem.Conversion1;
                                    ulist[k].Price = modelList[i].OldOrderPrice * prodItem.Conversion1;
                                    ulist[k].MinOrderCount = Math.Round(modelList[i].MinOrderCount / prodItem.Conversion1, 2);
                                    ulist[k].MaxOrderCount = Math.Round(modelList[i].MaxOrderCount / prodItem.Conversion1, 2);
                                }
                                if (ulist[k].Id == prodItem.Unit2Id)
                                {
                                    ulist[k].Conversion = prodItem.Conversion2;
                                    ulist[k].Markprice = modelList[i].MarketPrice * prodItem.Conversion2;
                                    ulist[k].Price = modelList[i].OldOrderPrice * prodItem.Conversion2;

                                    ulist[k].MinOrderCount = Math.Round(modelList[i].MinOrderCount / prodItem.Conversion2, 2);
                                    ulist[k].MaxOrderCount = Math.Round(modelList[i].MaxOrderCount / prodItem.Conversion2, 2);
                                }
                                // The base-unit check comes last, so if a unit id also equals
                                // Unit1Id or Unit2Id, the base values and conversion 1 win.
                                if (ulist[k].Id == prodItem.UnitId)
                                {
                                    ulist[k].Markprice = modelList[i].MarketPrice;
                                    ulist[k].Price = modelList[i].OldOrderPrice;
                                    ulist[k].MinOrderCount = modelList[i].MinOrderCount;
                                    ulist[k].MaxOrderCount = modelList[i].MaxOrderCount;
                                    ulist[k].IsMinUnitName = true;
                                    ulist[k].Conversion = 1;
                                }

                            }
                        }
                        // Sorting by Conversion puts the base unit (conversion 1) first when no
                        // larger unit has a smaller conversion.
                        modelList[i].ProductUnitDataList = ulist != null ? ulist.OrderBy(a => a.Conversion).ToList() : null;
                    }
                    // For buyers, JumpIsSalesPresell can switch the presale flag off, depending on
                    // IsSeachNoStartSalesPresell. If the flag stays on, the price becomes
                    // PresellPrice, the price name is hidden and the unit name comes from the
                    // presale unit (empty if not found).
                    if (modelList[i].IsSalesPresell && !isSupplier)
                    {
                        modelList[i].IsSalesPresell = JumpIsSalesPresell(modelList[i], IsSeachNoStartSalesPresell);
                        if (modelList[i].IsSalesPresell)
                        {
                            unitItem = unitList.Where(s => s.Id == modelList[i].PresellUnitId).FirstOrDefault();
                            modelList[i].OldOrderPrice = modelList[i].PresellPrice;
                            modelList[i].IsAllowPriceName = false;
                            modelList[i].UnitName = unitItem != null ? unitItem.Name : string.Empty;
                            // The presale-type label overwrites any promotion name set above;
                            // other presale types keep that name.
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
                // Share prices are set in one batch call, after the loop, on the ShareProductData
                // objects linked to each product.
                bll.SetProductSharePrice(_Customer.ManufacturersId, _Customer.ParentId, modelList.Select(x => x.ShareProductData).ToList());
            }
            return modelList;
        }
        #endregion

        #region 获取商品的收益数据
        /// <summary>
        /// 获取商品的收益数据
        /// </summary>
        /// <param name="modelList"></param>
        /// <param name="dbkey"></param>
        /// <param name="_Customer"></param>
        /// <returns></returns>
        private List<ProductData> GetProductIncome(List<ProductData> modelList, string dbkey, CustomerData _Customer, bool IsSeachNoStartSalesPresell)
        {
            // Fills the income and saving fields only when the parent has a commission setup and
            // the customer is an approved, usable, released distribution member under that parent;
            // otherwise the list comes back unchanged.
            DistributionMemberBll memberBll = new DistributionMemberBll(dbkey);
            DistributionCommissionBll discomBLL = new DistributionCommissionBll(dbkey);
            BraveRel.BLL.DistributionLevel levelBll = new BraveRel.BLL.DistributionLevel(dbkey);
            string productId = string.Empty;
            if (modelList != null && modelList.Count > 0)
            {
                List<long> pidList = modelList.Select(x => x.Id).ToList();
                // Product ids are joined as plain numbers, e.g. "5,9", for the batch commission
                // query.
                productId = string.Join(",", pidList);
                DistributionCommission discom = discomBLL.GetModel(string.Format("CustomerId = '{0}'", _Customer.ParentId));
                DistributionMember dismem = memberBll.GetModel(string.Format("AuditState=1 AND UseState={0} and QuarazoDataId='{1}' and CustomerId = '{2}' AND Release = 1", 1, _Customer.ParentId, _Customer.Id));
                DistributionCommission disModel = null;
                if (discom != null && dismem != null)
                {
                    // disLevel is the member's own level; highDisLevel is the parent's released
                    // level 2 and may be null, in which case the second-level rates below count as
                    // 0.
                    DistributionLevel disLevel = levelBll.GetModel(string.Format(" Id='{0}' ", dismem.DistributionLevelId));
                    DistributionLevel highDisLevel = levelBll.GetModel(string.Format(" QuarazoDataId = '{0}' and LevelNum = 2 and  Release=1 ", _Customer.ParentId));
                    IList<DistributionCommission> commissionList = discomBLL.GetDistributionProductIncome(productId, _Customer.ParentId, _Customer.Id);

                    foreach (var item in modelList)
                    {
                        // A product with no commission row gets a new DistributionCommission, so
                        // its fields keep their default values.
                        disModel = commissionList.Where(x => x.ProductId == item.Id).FirstOrDefault();
                        disModel = disModel == null ? new DistributionCommission() : disModel;
                        //预售时改变价格
                        if (item.IsSalesPresell)
                        {
                            // Only presale products are recalculated from PresellPrice. Other
                            // products keep the figures returned by GetDistributionProductIncome.
                            decimal oldOrderPrice = item.PresellPrice;
                            if (disModel.ProductCommissionType == 1) //设置为商品佣金
                            {
                                // Type 1 treats the discounts as percentages of the presale price;
                                // e.g. PresellPrice 200 and DisProductDiscount 5 give Income 10,
                                // and Thrift gets the same value.
                                disModel.Income = Transform.TransDecimal(oldOrderPrice) * (disModel.DisProductDiscount / 100); //设置返佣比例
                                disModel.Income2 = Transform.TransDecimal(oldOrderPrice) * (disModel.DisProductDiscount2 / 100);
                                disModel.Thrift = Transform.TransDecimal(oldOrderPrice) * (disModel.DisProductDiscount / 100); //设置节省比例
                                disModel.Thrift2 = Transform.TransDecimal(oldOrderPrice) * (disModel.DisProductDiscount2 / 100);
                            }
                            else if (disModel.ProductCommissionType == 2) //设置为商品固定金额
                            {
                                // Type 2 uses the discount values directly as fixed amounts for
                                // both income and saving.
                                disModel.Income = disModel.DisProductDiscount;//设置返佣金额
                                disModel.Income2 = disModel.DisProductDiscount2;
                                disModel.Thrift = disModel.DisProductDiscount; //设置节省金额
                                disModel.Thrift2 = disModel.DisProductDiscount2;
                            }
                            else
                            {
                                // Without a product-level type, a percentage setting uses the
                                // member's level discount for the first level and the parent's
                                // level 2 discount for the second; other types keep the returned
                                // figures.
                                if (disModel.Type == 1)  //返佣比例
                                {
                                    disModel.Income = Transform.TransDecimal(oldOrderPrice) * (disLevel.Discount / 100);   //设置返佣比例
                                    disModel.Income2 = Transform.TransDecimal(oldOrderPrice) *( highDisLevel != null ? (highDisLevel.Discount / 100) : 0);  //第二级返佣比例
                                    disModel.Thrift = Transform.TransDecimal(oldOrderPrice) * (disLevel.Discount / 100); //设置节省比例
                                    disModel.Thrift2 = Transform.TransDecimal(oldOrderPrice) * (highDisLevel != null ? (highDisLevel.Discount / 100) : 0);  //第二级返佣比例
                                }
                            }
                        }

                        //发展会员状态
                        item.CommissionType = discom.Type;
                        // CommissionType comes from the parent's overall setup, while the income,
                        // saving and type fields come from the product's commission model.
                        item.ProductIncome = disModel.Income;
                        item.ProductIncome2 = disModel.Income2;
                        item.ProductThrift = disModel.Thrift;
                        item.ProductThrift2 = disModel.Thrift2;
                        item.ProductCommissionType = disModel.ProductCommissionType;
                        item.ProductCommissionType2 = disModel.ProductCommissionType2;

                        // When the parent runs two levels with IsSumAll and the member is at level
                        // 1, both levels are added, e.g. Income 10 and Income2 4 give 14; the type
                        // is kept only when both levels share it, otherwise 0.
                        if (discom.DistributionLevel == 2 && discom.IsSumAll && dismem.DistributionLevel == 1)
                        {
                            item.ProductIncome = item.ProductIncome + item.ProductIncome2;
                            item.ProductThrift = item.ProductThrift + item.ProductThrift2;
                            item.ProductCommissionType = item.ProductCommissionType == item.ProductCommissionType2 ?
                                item.ProductCommissionType : 0;
                        }
                    }
                }
            }
            return modelList;
        }
        public List<ProductInfo_Promotion> GetProductIncome1(List<ProductInfo_Promotion> modelList, string dbkey, CustomerData _Customer, bool IsSeachNoStartSalesPresell)
        {
            // Each ProductInfo_Promotion is copied into a ProductData so GetProductIncome can work
            // on it, and the results are copied back below.
            List<ProductData> list = new List<ProductData>();
            foreach (var item in modelList)
            {
                list.Add(Utility.ObjectToObject<ProductData>(item));
            }

            list = GetProductIncome(list, dbkey, _Customer, IsSeachNoStartSalesPresell);

            foreach (var item in modelList)
            {
                // Results are matched back by Id; with duplicate ids the first match is used, and
                // an item with no match keeps its old values.
                ProductData model = list.FirstOrDefault(t => t.Id == item.Id);

                if (model != null)
                {
                    item.CommissionType = model.CommissionType;
                    item.ProductIncome = model.ProductIncome;
                    item.ProductIncome2 = model.ProductIncome2;
                    item.ProductThrift = model.ProductThrift;
                    item.ProductThrift2 = model.ProductThrift2;
                    item.ProductCommissionType = model.ProductCommissionType;
                    item.ProductCommissionType2 = model.ProductCommissionType2;
                }
            }
            return modelList;
        }
        #endregion

        /// <summary>
        /// 获取商品列表（首页商品搜索&详情搜索商品）【优化官端商品，去除推广优良品牌字段】
        /// </summary>
        /// <param name="dbkey">数据库</param>
        /// <param name="customerId">当前用户ID</param>
        /// <param name="content">搜索内容</param>
        /// <param name="imgHash">是否存在图片(容易返回的图片)</param>
        /// <param name="orderby">排序方式 default 系统自动排序(如果有searchType则按searchType分类) ,newest最新产品, priceAsc 价格从低到高  priceDesc 价格从高到低 markpriceAsc 市场价从低到高 markpriceDesc 市场价从高到低 buyAsc 购买次数从低到高  buyDesc 购买次数从高到低  visitsAsc 浏览次数从低到高   visitsDesc 浏览次数从高到低  newest 创建日期从新到旧,hot 取按热门产品排序的字段 DisPrice 折扣</param>
        /// <param name="pagesize">每页显示数量</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="BrandId">品牌</param>
        /// <param name="CategoryId">分类</param>
        /// <param name="LabelId">标签</param>
        /// <param name="productIdStr">批量删除时需传入产品Id字符串</param>
        /// <param name="isSupplier">是否供应商，true表示是供应商，false表示是采购商(也为true是传入_Customer.ParentId查询)</param>
        /// <param name="isStock">是否有库存，1表示：有库存， 2表示：无货需订，3表示：在途</param>
        /// <param name="isSelectList">是否返回更多单位(';'拆分后第一个字符串为选择的单位集合)</param>
        /// <param name="isPack">是否以组显示</param>
        /// <returns>页面数据JSON</returns>
        public string GetProductPageUserMegreList(string dbkey, string customerId, string content, string imgHash, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, bool isSupplier, bool isSelectList, string isPack, bool isMatch, bool isClientSearchCount, bool IsSeachNoStartSalesPresell)
        {
            try
            {
                // A missing id, the literal "undefined" or an empty Guid returns an empty string
                // before any query.
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined" || Transform.TransGuid(customerId) == Guid.Empty)
                {
                    return string.Empty;
                }

                DistributionMemberBll memberBll = new DistributionMemberBll(dbkey);
                // Distribution members take the distribution list path, which is not passed
                // imgHash or isClientSearchCount; other customers get JSON from the merge-list
                // method.
                if (memberBll.IsDistributionMember(Transform.TransGuid(customerId)))
                {
                    ReturnData res = GetProductPageClientDistributionList(dbkey, customerId, content, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isSupplier, isSelectList, isPack, isMatch, IsSeachNoStartSalesPresell);
                    if (res.Result)
                    {
                        // The result object is serialized as indented JSON, using the date
                        // settings from CustomerOrderService.GetFormatDate2.
                        return JsonConvert.SerializeObject(res.ReturnObj, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate2());
                    }
                    else
                    {
                        // A failed distribution result gives an empty string rather than an empty
                        // JSON list.
                        return "";
                    }
                }
                else
                {
                    return GetProductPageClientMegreList(dbkey, customerId, content, imgHash, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isSupplier, isSelectList, isPack, isMatch, isClientSearchCount, IsSeachNoStartSalesPresell);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Reached only after an exception has been reported.
            return string.Empty;
        }

        /// <summary>
        /// 获取商品列表数量(首页商品搜索&详情搜索商品)【统计使用 优化官端商品，去除推广优良品牌字段】
        /// </summary>
        /// <param name="dbkey">数据库</param>
        /// <param name="customerId">当前用户ID</param>
        /// <param name="content">搜索内容</param>
        /// <param name="imgHash">是否存在图片(容易返回的图片)</param>
        /// <param name="orderby">排序方式 default 系统自动排序(如果有searchType则按searchType分类) ,newest最新产品, priceAsc 价格从低到高  priceDesc 价格从高到低 markpriceAsc 市场价从低到高 markpriceDesc 市场价从高到低 buyAsc 购买次数从低到高  buyDesc 购买次数从高到低  visitsAsc 浏览次数从低到高   visitsDesc 浏览次数从高到低  newest 创建日期从新到旧,hot 取按热门产品排序的字段 DisPrice 折扣</param>
        /// <param name="pagesize">每页显示数量</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="BrandId">品牌</param>
        /// <param name="CategoryId">分类</param>
        /// <param name="LabelId">标签</param>
        /// <param name="productIdStr">批量删除时需传入产品Id字符串</param>
        /// <param name="isSupplier">是否供应商，true表示是供应商，false表示是采购商(也为true是传入_Customer.ParentId查询)</param>
        /// <param name="isStock">是否有库存，1表示：有库存， 2表示：无货需订，3表示：在途</param>
        /// <param name="isSelectList">是否返回更多单位(';'拆分后第一个字符串为选择的单位集合)</param>
        /// <param name="isPack">是否以组显示</param>
        /// <returns>页面数据JSON</returns>
        public string GetProductPageUserMegreListCount(string dbkey, string customerId, string content, string imgHash, string orderby, int pagesize, int pageindex, string CategoryId, string LabelId, string BrandId, string productIdStr, int isStock, bool isSupplier, bool isSelectList, string isPack, bool isMatch, bool isClientSearchCount, bool IsSeachNoStartSalesPresell)
        {
            try
            {
                // The same customerId guard as the list method; an invalid id gives an empty
                // string, not "0".
                if (string.IsNullOrEmpty(customerId) || customerId == "undefined" || Transform.TransGuid(customerId) == Guid.Empty)
                {
                    return string.Empty;
                }
                DistributionMemberBll memberBll = new DistributionMemberBll(dbkey);
                if (memberBll.IsDistributionMember(Transform.TransGuid(customerId)))
                {
                    ReturnData res = GetProductPageClientDistributionList(dbkey, customerId, content, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isSupplier, isSelectList, isPack, isMatch, IsSeachNoStartSalesPresell);
                    if (res.Result)
                    {
                        // The total is read from RecordCount on the first item instead of from the
                        // page size, so an empty page gives "0".
                        List<ProductData> modelList = (List<ProductData>)res.ReturnObj;
                        return modelList == null || modelList.Count <= 0 ? "0" : modelList[0].RecordCount.ToString();
                    }
                    else
                    {
                        return "0";
                    }
                }
                else
                {
                    // Non-members use the method that returns a list instead of JSON, so the count
                    // can be read from its first item.
                    IList<ProductData> retPDuctlist = GetProductPageClientMegreListNew(dbkey, customerId, content, imgHash, orderby, pagesize, pageindex, CategoryId, LabelId, BrandId, productIdStr, isStock, isSupplier, isSelectList, isPack, isMatch, isClientSearchCount, IsSeachNoStartSalesPresell);
                    if (retPDuctlist != null && retPDuctlist.Count > 0)
                    {
                        return retPDuctlist[0].RecordCount.ToString();
                    }
                    return "0";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // An exception gives an empty string, which callers can tell apart from the "0" of an
            // empty result.
            return string.Empty;
        }
        #endregion
    }
}
