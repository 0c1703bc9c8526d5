/*
 * Adds product operations: deciding whether selected custom products may be listed on their own,
 * computing distribution income and savings per product, resolving price-name visibility,
 * comparing a product's market and cost prices with its parent tier's, fetching level prices,
 * filling share prices, building image URLs and folders, and applying due scheduled price records.
 * Most methods either forward straight to productDal or build the helper Bll objects they need
 * from _dbName. Several of these are stored in shared fields such as customerBll and
 * systemSettingBll, which each call replaces. The three price-comparison overloads all end in the
 * five-argument overload, which does the actual comparison.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public partial class ProductDataBll : ProductData
    {
        /// <summary>
        /// Returns Result true with an empty Message when no check fails. Otherwise Message names
        /// each failing custom product by its 1-based position in idList, followed by one closing
        /// sentence. Only custom products whose affiliation has no ordinary product in the same
        /// selection are checked. Each one passes only if some ordinary product of that affiliation
        /// is already listed.
        /// </summary>
        public ReturnData CheckCustomSpecProduct(string[] idList, Guid affidataId, bool isAgency)
        {
            ReturnData returnData = new ReturnData() { Result = true, Message = "" };
            mlProductBll = new MultiLevelProductBll(_dbName);
            MultiLevelProductNoPutawayBll mlnoPutawayBll = new MultiLevelProductNoPutawayBll(_dbName);
            // Cast once so it can be compared with the integer CustomType column and placed in SQL
            // text.
            int customType = (int)CustomTypeEnum.Custom;
            try
            {
                // The ids are converted to numbers before being joined into the IN list. Duplicate
                // ids only repeat a value inside IN, so each stored product is loaded once.
                List<Model.ProductData> lsProduct = this.GetModelList("ID IN (" + string.Join(",", idList.Select(t => Transform.TransInt64(t))) + ")");
                List<Model.ProductData> lsCustomProduct = new List<Model.ProductData>();
                // Products are grouped by AffiliationId so that custom products and their ordinary
                // siblings are judged together.
                var lsGroupProduct = lsProduct.GroupBy(t => t.AffiliationId);
                foreach (var grp in lsGroupProduct)
                {
                    // A group contributes only when every selected product in it is custom. For
                    // example, a group of one custom and one ordinary product is skipped, because
                    // the ordinary product is being listed in the same action.
                    if (grp.Count(t => t.CustomType != customType) == 0)
                    {
                        lsCustomProduct.AddRange(grp.Where(t => t.CustomType == customType));
                    }
                }
                //如果只选择的是定制商品，要先检查关联普通商品是否上架
                if (lsCustomProduct.Count == 0)
                {
                    return returnData;
                }
                // The loop runs over the caller's array, not the candidate list, so the reported
                // numbers match the caller's order, with non-candidate entries counted too. For
                // example, if only the second id is a failing candidate, the message says 2.
                for (var i = 0; i < idList.Length; i++)
                {
                    // Matching compares IdStr with the raw string from idList, so an id with extra
                    // characters such as spaces finds no product and is skipped.
                    var product = lsCustomProduct.FirstOrDefault(t => t.IdStr == idList[i]);
                    if (product != null)
                    {
                        var productStr = "";
                        if (isAgency)
                        {
                            // For agencies, listing state is kept per agency. So every released
                            // product of the same affiliation with CustomType 0 is loaded, and
                            // each one is asked about separately.
                            List<Model.ProductData> lsProductCustom = this.GetModelList("AffiliationId = '" + product.AffiliationId + "' and Release = 1 and CustomType = 0 ");//--普通商品列表
                            var custPutawayList = new List<bool>();
                            foreach (var item in lsProductCustom)
                            {
                                // One flag per ordinary product: whether it is listed for
                                // affidataId according to the no-putaway records.
                                var custNoPutway = mlnoPutawayBll.IsPutaway(affidataId, item.Id);
                                custPutawayList.Add(custNoPutway);
                            }
                            // An affiliation with no released ordinary product at all also fails,
                            // the same as one whose ordinary products are all unlisted.
                            if (custPutawayList.Count == 0 || custPutawayList.All(x => !x))
                            {
                                returnData.Result = false;
                                returnData.Message += string.Format("第{0}个定制商品，", i + 1);
                                // continue moves on to the next position; the failure is already
                                // recorded, and all failing products are collected before
                                // returning.
                                continue;
                            }
                        }
                        else
                        {
                            // For non-agency callers, a single existence query over the product
                            // table's own IsPutaway column is enough.
                            productStr = string.Format(" IsPutaway=1 AND CustomType<>{0} AND AffiliationId='{1}'", customType, product.AffiliationId);
                            if (!Exists(productStr))
                            {
                                returnData.Result = false;
                                returnData.Message += string.Format("第{0}个定制商品，", i + 1);
                                continue;
                            }
                        }
                    }
                }
                // The closing sentence is appended once, after all failing positions have been
                // listed.
                if (!returnData.Result)
                {
                    returnData.Message += "不可单独上架，请先操作其他商品上架";
                }
            }
            catch (Exception ex)
            {
                // On any exception the position list built so far is replaced by a generic error
                // message, and Result is false.
                ExceptionHandler.HandleException(ex);
                returnData.Result = false;
                returnData.Message = "检查上下架状态出错";
            }
            return returnData;
        }
        /// <summary>
        /// Count of products for the given affiliation, delegated to the data layer.
        /// </summary>
        public int ProductCount(System.Guid affidataId)
        {
            return productDal.ProductCount(affidataId);
        }

        /// <summary>
        /// The where text is passed to the data layer as is.
        /// </summary>
        public int ProductCount(string where)
        {
            return productDal.ProductCount(where);
        }

        public IList<Model.ProductData> GetProductListByProCodes(string productcodes)
        {
            return productDal.GetProductListByProCodes(productcodes);
        }

        public IList<Model.ProductData> GetProductIdCode()
        {
            return productDal.GetProductIdCode();
        }

        /// <summary>
        /// Returns, in ReturnObj, one string dictionary per commission record with the product id,
        /// commission type, income and thrift. A missing customer gives an empty list. When isSale
        /// is true, the amounts are recomputed from the price argument instead of being taken as
        /// stored.
        /// </summary>
        public ReturnData GetDisIncomeAndThrift(Guid mid, string pid, Guid quarazoDataId, Guid customerId, bool isSale, decimal price)//根据productid查询利润和省下的钱
        {
            ReturnData rd = new ReturnData();
            List<Dictionary<string, string>> disList = new List<Dictionary<string, string>>();
            try
            {
                customerBll = new CustomerDataBll(_dbName);
                DistributionCommissionBll bll = new DistributionCommissionBll(_dbName);
                var dismemberBll = new DistributionMember(_dbName);
                var dislevelBll = new DistributionLevel(_dbName);

                #region 去除错误productId

                // Quotes are stripped and the text is split on commas. Entries whose converted
                // value is not positive are dropped. For example, "12",0,7 becomes 12,7, provided
                // 0 converts to zero.
                string[] split = pid.Trim().Replace("\"", "").Split(',');
                string proid = string.Empty;
                for (int i = 0; i < split.Length; i++)
                {
                    if (Transform.TransInt64(split[i].ToString()) <= 0)
                        continue;

                    proid += split[i].Trim() + ",";
                }
                // Each kept id leaves a trailing comma, which is cut here. If no id is kept, proid
                // stays empty.
                if (proid.Contains(','))
                {
                    proid = proid.Substring(0, proid.Length - 1);
                }
                #endregion

                IList<Model.DistributionCommission> disList_1 = null;

                Model.CustomerData customer = customerBll.GetModel(customerId);

                // Commission data is loaded only for a known customer; otherwise disList_1 stays
                // null and the result list is empty.
                if (customer != null)
                {
                    disList_1 = bll.GetDistributionProductIncome(proid, quarazoDataId, customer.Id);
                }
                Model.DistributionCommission dis;
                // The customer's distribution membership under this supplier. It must be released
                // and audited; its level supplies the first-tier discount used for OnlyLevel
                // records.
                var dismember = dismemberBll.GetModel("Release = 1 AND AuditState = 1  and customerId='" + customerId + "' and QuarazoDataId = '" + quarazoDataId + "'");
                var level = dismember != null ? dislevelBll.GetModel(" Id='" + dismember.DistributionLevelId + "' ") : null;
                // The supplier's released level-two record supplies the second-tier discount for
                // OnlyLevel records, whoever the member is.
                var leveltwo = dislevelBll.GetModel(" QuarazoDataId = '" + quarazoDataId + "' and LevelNum = " + (int)DisLevelNumEnum.LevelTwo + " and  Release=1 ");
                if (disList_1 != null && disList_1.Count > 0)
                {
                    for (int i = 0; i < disList_1.Count; i++)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        // The lookup returns the first record with the same ProductId. It always
                        // finds at least disList_1[i]; with duplicate ProductIds, the first record
                        // is the one reused and changed.
                        dis = disList_1.Where(s => s.ProductId == disList_1[i].ProductId).FirstOrDefault();
                        if (dis != null)
                        {
                            // Without isSale, the Income and Thrift values loaded from the data
                            // layer are reported unchanged.
                            if (isSale)
                            {
                                // Rate treats the discounts as percentages of price. For example,
                                // price 200 with DisProductDiscount 5 gives Income and Thrift of
                                // 10 each.
                                if (dis.ProductCommissionType == (int)DisProductCommissionTypeEnum.Rate)
                                {
                                    dis.Income = Transform.TransDecimal(price) * (dis.DisProductDiscount / 100);
                                    dis.Income2 = Transform.TransDecimal(price) * (dis.DisProductDiscount2 / 100);
                                    dis.Thrift = Transform.TransDecimal(price) * (dis.DisProductDiscount / 100);
                                    dis.Thrift2 = Transform.TransDecimal(price) * (dis.DisProductDiscount2 / 100);
                                }
                                else if (dis.ProductCommissionType == (int)DisProductCommissionTypeEnum.Price)
                                {
                                    dis.Income = dis.DisProductDiscount;
                                    dis.Income2 = dis.DisProductDiscount2;
                                    dis.Thrift = dis.DisProductDiscount;
                                    dis.Thrift2 = dis.DisProductDiscount2;
                                }
                                else if (dis.Type == (int)DisCommissionTypeEnum.OnlyLevel)
                                {
                                    dis.Income = Transform.TransDecimal(price) * (level != null ? level.Discount / 100 : 0);
                                    dis.Income2 = Transform.TransDecimal(price) * (leveltwo != null ? leveltwo.Discount / 100 : 0);
                                    dis.Thrift = Transform.TransDecimal(price) * (level != null ? level.Discount / 100 : 0);
                                    dis.Thrift2 = Transform.TransDecimal(price) * (leveltwo != null ? leveltwo.Discount / 100 : 0);
                                }
                            }
                            // A level-one member viewing a record that sums all tiers gets both
                            // tiers added: Income 10 plus Income2 4 reports 14. The commission
                            // type becomes 0 when the two tiers' types differ.
                            if (dis.DistributionLevel == (int)DisProductLevelEnum.LevelTwo && dis.IsSumAll == true && dismember != null && dismember.DistributionLevel == (int)DisLevelNumEnum.LevelOne)
                            {
                                dis.ProductCommissionType = dis.ProductCommissionType == dis.ProductCommissionType2 ? dis.ProductCommissionType : 0;
                                dis.Income = dis.Income + dis.Income2;
                                dis.Thrift = dis.Thrift + dis.Thrift2;
                            }
                            // Values are stored with ToString, so decimals keep their scale, such
                            // as 10.00, in the strings.
                            dic.Add("ProductId", disList_1[i].ProductId.ToString());
                            dic.Add("ProductCommissionType", dis.ProductCommissionType.ToString());
                            dic.Add("ProductIncome", dis.Income.ToString());
                            dic.Add("ProductThrift", dis.Thrift.ToString());
                            dic.Add("CommissionType", dis.Type.ToString());
                        }
                        disList.Add(dic);
                    }
                }
                // disList is never null here, so a completed run always sets Result to true. After
                // an exception rd is returned with no Result or ReturnObj set by this method.
                rd.Result = disList != null ? true : false;
                rd.ReturnObj = disList;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }

        /// <summary>
        /// The switch is off unless the customer has a parent and that parent uses price names. An
        /// unknown customer has no parent and gets false.
        /// </summary>
        public bool GetCustomerIsAllowPriceName(Guid customerId, long productId)
        {
            systemSettingBll = new SystemSettingBll(_dbName);
            customerBll = new CustomerDataBll(_dbName);
            product_LeveBll = new Product_level_midBll(_dbName);
            Product_customerBll = new Product_customer_midBll(_dbName);

            bool isAllowPriceName = false;//设置是否显示开关
            Model.CustomerData cm = customerBll.GetModel(customerId);
            Guid parentId = cm == null ? Guid.Empty : cm.ParentId;
            if (parentId != Guid.Empty && systemSettingBll.IsUsePriceName(parentId))
            {
                // A customer-specific setting takes precedence; the level-based setting is used
                // only when the customer entry has no value.
                bool? isAllow = Product_customerBll.GetCustomerIsAllowPriceName(customerId, productId);
                if (isAllow.HasValue)
                {
                    isAllowPriceName = isAllow.Value;
                }
                else
                {
                    isAllowPriceName = product_LeveBll.GetCustomerIsAllowPriceName(customerId, productId);
                }
            }
            return isAllowPriceName;
        }

        /// <summary>
        /// Converts the data layer's price table for the listed products into typed rows.
        /// </summary>
        public IList<MultiLevelProductMarketCostOrderPrice> GetProductMarketCostOrderPrice(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, List<long> ProductIdList)
        {
            return DataTableHelper.DataTableToList<MultiLevelProductMarketCostOrderPrice>(productDal.GetProductMarketCostOrderPrice(ManufacturersId, QuarazoDataId, CustomerId, ProductIdList));
        }
        /// <summary>
        /// Same conversion, with the product ids given as text.
        /// </summary>
        public IList<MultiLevelProductMarketCostOrderPrice> GetProductMarketCostOrderPrice(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, string ProductIds)
        {
            return DataTableHelper.DataTableToList<MultiLevelProductMarketCostOrderPrice>(productDal.GetProductMarketCostOrderPrice(ManufacturersId, QuarazoDataId, CustomerId, ProductIds));
        }
        /// <summary>
        /// Single-product form. It returns null when no row comes back or the row's ProductId is
        /// not positive, so callers can test for null alone.
        /// </summary>
        public MultiLevelProductMarketCostOrderPrice GetProductMarketCostOrderPrice(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, long ProductId)
        {
            IList<MultiLevelProductMarketCostOrderPrice> ProductMCOPList = GetProductMarketCostOrderPrice(ManufacturersId, QuarazoDataId, CustomerId, new List<long>() { ProductId });
            var ProductMCOP = (ProductMCOPList ?? new List<MultiLevelProductMarketCostOrderPrice>()).FirstOrDefault();
            if (ProductMCOP != null && ProductMCOP.ProductId > 0)
            {
                return ProductMCOP;
            }
            return null;
        }
        /// <summary>
        /// 根据供货商ID 供应商ID 判断产品的市场价，采购价是否与父级大于可行价相同
        /// 判断当前产品是否是原来的市场价和进货价
        /// </summary>
        /// <param name="ManufacturersId">供货商</param>
        /// <param name="QuarazoDataId">供应商</param>
        /// <param name="Product">产品</param>
        /// <returns>经销商价格是否和父辈下价格一样</returns>
        public Tuple<bool, bool> GetProductMarketCostPriceIsParentRelated(Guid ManufacturersId, Guid QuarazoDataId, Model.ProductData Product)
        {
            Tuple<bool, bool> result = new Tuple<bool, bool>(false, false);
            // The same id for manufacturer and supplier, or a missing or non-positive product,
            // returns (false, false) without any query.
            if (ManufacturersId != QuarazoDataId && Product != null && Product.Id > 0)//供货商和供应商不一样 产品不为空
            {
                // The stored record decides ownership. Its prices serve as the reference, while
                // the prices on the Product argument are the ones being tested.
                Model.ProductData SearchProduct = GetModel(Product.Id);
                if (SearchProduct != null && SearchProduct.Id > 0)//查询是否有产品
                {
                    if (SearchProduct.CustomerId == QuarazoDataId) //同其父级下级产品购买价一致的产品
                    {
                        // A product owned by QuarazoDataId itself is compared with its own stored
                        // prices. (true, 0) forces a direct market-price comparison.
                        result = GetProductMarketCostPriceIsParentRelated(ManufacturersId, QuarazoDataId, Product, new MultiLevelProductMarketCostOrderPrice()
                        {
                            ProductId = Product.Id,
                            MarketPrice = SearchProduct.MarketPrice,
                            OrderPrice = SearchProduct.CostPrice
                        }
                        , new Tuple<bool, decimal>(true, 0));
                    }
                    else
                    {
                        // Fresh helpers are created for this call only, overwriting the shared
                        // fields.
                        customerBll = new CustomerDataBll(_dbName);
                        systemSettingBll = new SystemSettingBll(_dbName);
                        Model.CustomerData customer = customerBll.GetModel(QuarazoDataId);//供应商
                        // A supplier with no parent has no parent price to compare with, so result
                        // stays (false, false).
                        if (customer!=null && customer.Id != Guid.Empty && customer.ParentId!=Guid.Empty)
                        {
                            MultiLevelProductMarketCostOrderPrice ParentProductMCOP = GetProductMarketCostOrderPrice(ManufacturersId, customer.ParentId, QuarazoDataId, Product.Id);
                            // A missing parent row becomes a default object. The comparison
                            // overload returns (false, false) for it unless its ProductId is
                            // positive.
                            ParentProductMCOP = ParentProductMCOP ?? new MultiLevelProductMarketCostOrderPrice();
                            // The supplier's market-price setting decides whether the market price
                            // is compared directly or as a multiple of the parent's order price.
                            var marketsetting = systemSettingBll.MarketPriceSetting(QuarazoDataId);
                            result = GetProductMarketCostPriceIsParentRelated(ManufacturersId, QuarazoDataId, Product, ParentProductMCOP, marketsetting);
                        }
                    }
                }       
            }
            // A new tuple with the same two flags is returned.
            return new Tuple<bool, bool>(result.Item1, result.Item2);//该产品具有可行价与市场价
        }
        /// <summary>
        /// 根据供货商ID 供应商ID 和产品数组判断产品是否是原来的市场价和进货价
        /// </summary>
        /// <param name="ManufacturersId">供货商</param>
        /// <param name="QuarazoDataId">供应商</param>
        /// <param name="ProductIdList">产品ID数组</param>
        /// <param name="DicMarketPrice">市场价(不能为空)</param>
        /// <param name="DicCostPrice">成本价 (不能为空)</param>
        /// <returns>key 为产品ID value为产品是否且具可行价与市场价</returns>
        public Dictionary<long, Tuple<bool, bool>> GetProductMarketCostPriceIsParentRelated(Guid ManufacturersId, Guid QuarazoDataId,
            List<long> ProductIdList, Dictionary<long, decimal> DicMarketPrice, Dictionary<long, decimal> DicCostPrice)
        {
            // Batch form. Products owned by QuarazoDataId are compared with their stored prices.
            // All others are compared with the parent tier's prices, fetched in one query.
            // Products that are not found, or have no parent price row, get no key.
            Dictionary<long, Tuple<bool, bool>> result = new Dictionary<long, Tuple<bool, bool>>();
            if (ManufacturersId != QuarazoDataId && ProductIdList != null && ProductIdList.Count > 0)
            {
                // One query loads every listed product; the ids are numbers joined into the IN
                // list.
                List<Model.ProductData> ProductList = GetModelList(string.Format("Id in({0})", string.Join<long>(",", ProductIdList)));
                if (ProductList != null && ProductList.Count > 0)
                {
                    decimal MarketPrice = 0;
                    decimal CostPrice = 0;
                    var NeedSearchParentProductIdList = new List<long>();
                    foreach (var p in ProductList)
                    {
                        if (p.CustomerId == QuarazoDataId) //同其父级下级产品购买价一致的产品
                        {
                            // A product missing from the dictionaries is tested with 0, so any
                            // non-zero stored price makes its flag true.
                            MarketPrice = DicMarketPrice.ContainsKey(p.Id) ? DicMarketPrice[p.Id] : 0;
                            CostPrice = DicCostPrice.ContainsKey(p.Id) ? DicCostPrice[p.Id] : 0;
                            // The guard keeps Add from throwing if the same product comes back
                            // twice.
                            if (!result.ContainsKey(p.Id))
                            {
                                // The new prices go on a temporary ProductData; the stored prices
                                // act as the parent row, with the same direct-comparison setting
                                // that the single-product overload uses for owned products.
                                result.Add(p.Id, GetProductMarketCostPriceIsParentRelated(ManufacturersId, QuarazoDataId, new Model.ProductData()
                                {
                                    Id = p.Id,
                                    MarketPrice = MarketPrice,
                                    CostPrice = CostPrice
                                }, new MultiLevelProductMarketCostOrderPrice()
                                {
                                    ProductId = p.Id,
                                    MarketPrice = p.MarketPrice,
                                    OrderPrice = p.CostPrice
                                },
                            new Tuple<bool, decimal>(true, 0)));
                            }
                        }
                        else
                        {
                            // Non-owned products are collected so that the parent prices can be
                            // fetched in a single call.
                            NeedSearchParentProductIdList.Add(p.Id);
                        }
                    }
                    if (NeedSearchParentProductIdList.Count > 0)
                    {
                        customerBll = new CustomerDataBll(_dbName);
                        systemSettingBll = new SystemSettingBll(_dbName);
                        Model.CustomerData customer = customerBll.GetModel(QuarazoDataId);//供应商
                        // Without a parent supplier, none of the collected products gets an entry.
                        if (customer != null && customer.Id != Guid.Empty && customer.ParentId != Guid.Empty)
                        {
                            var marketsetting = systemSettingBll.MarketPriceSetting(QuarazoDataId);
                            // Parent prices are looked up under the supplier's parent, with the
                            // supplier itself as the customer.
                            var CustomerPriceList = GetProductMarketCostOrderPrice(ManufacturersId, customer.ParentId, QuarazoDataId, NeedSearchParentProductIdList);
                            if (CustomerPriceList != null && CustomerPriceList.Count > 0)
                            {
                                foreach (var p in CustomerPriceList)
                                {
                                    // Products already answered in the first pass, or repeated in
                                    // the price rows, are not added again.
                                    if (!result.ContainsKey(p.ProductId))
                                    {
                                        MarketPrice = DicMarketPrice.ContainsKey(p.ProductId) ? DicMarketPrice[p.ProductId] : 0;
                                        CostPrice = DicCostPrice.ContainsKey(p.ProductId) ? DicCostPrice[p.ProductId] : 0;
                                        result.Add(p.ProductId, GetProductMarketCostPriceIsParentRelated(ManufacturersId, QuarazoDataId, new Model.ProductData()
                                        {
                                            Id = p.ProductId,
                                            MarketPrice = MarketPrice,
                                            CostPrice = CostPrice
                                        }, p, marketsetting));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Item1 is true when the product's market price differs from what the parent implies.
        /// Item2 is true when its cost price differs from the parent's order price. Invalid or
        /// missing inputs give (false, false).
        /// </summary>
        public Tuple<bool, bool> GetProductMarketCostPriceIsParentRelated(Guid ManufacturersId, Guid QuarazoDataId,
            Model.ProductData Product, MultiLevelProductMarketCostOrderPrice ParentMulProductMCOP, Tuple<bool, decimal> marketsetting)
        {
            if (ParentMulProductMCOP != null && ParentMulProductMCOP.ProductId > 0 && Product != null && Product.Id > 0)
            {
                bool MarketPriceIsSame = false;//市场价是否与上级不同
                bool CostPriceIsSame = false;//购买价是否与上级不同 （可行价）

                // With Item1 set, the expected market price is the parent's market price itself.
                if (marketsetting.Item1)
                {
                    MarketPriceIsSame = ParentMulProductMCOP.MarketPrice != Product.MarketPrice;
                }
                else
                {
                    // Otherwise the expected market price is the parent's order price times Item2.
                    // For example, order price 50 with a multiplier of 1.5 expects 75, so a market
                    // price of 80 sets the flag.
                    MarketPriceIsSame = ParentMulProductMCOP.OrderPrice * marketsetting.Item2 != Product.MarketPrice;//--判断是否低于市场价倍数拿货
                }
                // The cost check never depends on the market setting; for example, parent order
                // price 50 and product cost 50 give false.
                CostPriceIsSame = ParentMulProductMCOP.OrderPrice != Product.CostPrice;
                return new Tuple<bool, bool>(MarketPriceIsSame, CostPriceIsSame);
            }
            return new Tuple<bool, bool>(false, false);
        }

        /// <summary>
        /// The level order price is resolved by the data layer from the supplier's own setting.
        /// </summary>
        public decimal GetProductLevelOrderPrice(Guid quarazoDataId, Model.LevelData level, decimal marketPrice, decimal costPrice)
        {
            return productDal.GetProductLevelOrderPrice(quarazoDataId, level, marketPrice, costPrice);
        }
        /// <summary>
        /// Same calculation, with the sale-price setting passed in rather than looked up.
        /// </summary>
        public decimal GetProductLevelOrderPrice(bool salepriceSetting, Model.LevelData level, decimal marketPrice, decimal costPrice)
        {
            return productDal.GetProductLevelOrderPrice(salepriceSetting, level, marketPrice, costPrice);
        }

        /// <summary>
        /// Whether a level price record counts as deleted for the given price is decided by the
        /// data layer.
        /// </summary>
        public bool GetProductLevelPriceIsDelete(decimal levelPrice, Model.Product_level_mid plm)
        {
            return productDal.GetProductLevelPriceIsDelete(levelPrice, plm);
        }
        /// <summary>
        /// Builds or fetches the level price record for one product and level through the data
        /// layer.
        /// </summary>
        public Model.Product_level_mid GetProductLevelMid(Guid ManufacturersId, Guid QuarazoDataId, bool SalePriceSetting, Model.LevelData level, long productId, decimal marketPrice, decimal costPrice)
        {
            return productDal.GetProductLevelMid(ManufacturersId, QuarazoDataId, SalePriceSetting, level, productId, marketPrice, costPrice);
        }
        /// <summary>
        /// isAll is passed through to the data layer together with the level and product id
        /// filters.
        /// </summary>
        public List<Model.Product_level_mid> GetProductLevelPrice(Guid ManufacturersId, Guid QuarazoDataId, List<long> LevelIdList, List<long> ProductIdList, bool isAll = false)
        {
            return productDal.GetProductLevelPrice(ManufacturersId, QuarazoDataId, LevelIdList, ProductIdList, isAll);
        }
        /// <summary>
        /// 获取商品级价格
        /// </summary>
        /// <param name="ManufacturersId">供货商</param>
        /// <param name="QuarazoDataId">供应商</param>
        /// <param name="SalePriceSetting">销售价设置 false市场价 True可行价</param>
        /// <param name="levelList">级别</param>
        /// <param name="proMPMList">产品</param>
        /// <param name="levelpricelist">商品等级专享价</param>
        /// <returns>商品级差价格集合</returns>
        public List<Model.Product_level_mid> GetProductLevelPrice(
            Guid ManufacturersId, Guid QuarazoDataId, bool SalePriceSetting,
            IList<Model.LevelData> levelList,
            IList<MultiLevelProductMarketCostOrderPrice> proMPMList,
            IList<Model.Product_level_mid> levelpricelist)
        {
            // Forwards the already-loaded levels, prices and exclusive level prices so that the
            // data layer can combine them without further lookups.
            return productDal.GetProductLevelPrice(ManufacturersId, QuarazoDataId, SalePriceSetting, levelList, proMPMList, levelpricelist);
        }


        /// <summary>
        /// 设置商品分享价
        /// </summary>
        /// <param name="mid">生产商id</param>
        /// <param name="quarazoDataId">供应商id</param>
        /// <param name="sharedatas">被分享的商品集合</param>
        public void SetProductSharePrice(Guid mid, Guid quarazoDataId, List<ShareProductData> sharedatas)
        {
            // Unlike the other methods, these helpers are created only when the fields are still
            // null, so existing instances are reused.
            if (customerBll == null)
            {
                customerBll = new CustomerDataBll(_dbName);
            }
            if (sysbll == null)
            {
                sysbll = new SystemSettingBll(_dbName);
            }
            // Share prices come from the guest account for the supplier, whose name is guest-
            // followed by the supplier id.
            string account = "guest-" + quarazoDataId;
            var customer = customerBll.GetModelContainGuest("[manufacturersId] = '" + mid + "' and [account] = '" + account + "'"); // 取出代理商　的订货价
            // Without that guest customer, every share item keeps the values it came with.
            if (customer != null)
            {
                for (int i = 0; i < sharedatas.Count; i++)
                {
                    var product = sharedatas[i];
                    // The guest's order price under its parent is used for each product; products
                    // with no price row are left as they are.
                    var pmp = GetProductMarketCostOrderPrice(customer.ManufacturersId, customer.ParentId, customer.Id, product.ProductId);
                    if (pmp != null)
                    {
                        product.SharePrice = pmp.OrderPrice;
                        // The price name may be shown only when the guest's parent uses price
                        // names and the price row allows it.
                        product.IsAllowSharePriceName = sysbll.IsUsePriceName(customer.ParentId) ? pmp.IsAllowPriceName : false;
                        product.SharePriceName = sysbll.PriceName(customer.ParentId);
                    }
                }
            }

        }

        /// <summary>
        /// 2016-05-17 商品搜索 查找分销数据
        /// </summary>
        public List<Model.ProductData> GetAcrossSelectProductInfo(Guid manufacturersId, Guid quarazoDataId, int showShieldAgencyLevel, string showShieldQuarazoDataIds, string wheres, bool isShowShield, string orderBy, int pageSize, int pageIndex, out int Counts, bool isPromotion)
        {
            // Counts comes from the data layer, and the rows are converted with the multi-level
            // mapper before being returned.
            return DataTableToListForMultiLevel(productDal.GetAcrossSelectProductInfo(manufacturersId, quarazoDataId, showShieldAgencyLevel, showShieldQuarazoDataIds, wheres, isShowShield, orderBy, pageSize, pageIndex, out Counts, isPromotion));
        }

        /// <summary>
        /// 修改分类
        /// </summary>
        /// <param name="proId">商品id</param>
        /// <param name="newCategoryId">新分类id</param>
        /// <returns></returns>
        public bool UpdateCategory(long proId, string newCategoryId)
        {
            // The category id is passed through as text.
            return productDal.UpdateCategory(proId, newCategoryId);
        }

        public bool DeleteAndAddCategory(List<Model.ProductData> proList)
        {
            // The replacement of categories for the listed products is left to the data layer.
            return productDal.DeleteAndAddCategory(proList);
        }

        /// <summary>
        /// 组建完整图片路径
        /// </summary>
        public string SetProductImgUrl(bool isFromSupply, Guid manufacturersId, Guid affidataId, Guid supplierId, long itemId, string imgName, ImgSize imgSize = ImgSize.原图)
        {
            // An empty or null image name gives an empty string rather than a partial path.
            string url = string.Empty;
            if (!string.IsNullOrEmpty(imgName))
            {
                // Supplied products use the supplier id for both owner segments. Other products
                // use the manufacturer and affiliation ids.
                if (isFromSupply)
                {
                    // A size other than the original is prefixed to the file name. The category
                    // segment is the AttachmentCategory enum name. For example, item 42 gives
                    // /Upload/S/S/<category>/42/<size><name>.
                    url = string.Format("/Upload/{0}/{1}/{2}/{3}/{4}{5}", supplierId, supplierId, AttachmentCategory.图片, itemId, imgSize == ImgSize.原图 ? "" : imgSize.ToString(), imgName);
                }
                else
                {
                    url = string.Format("/Upload/{0}/{1}/{2}/{3}/{4}{5}", manufacturersId, affidataId, AttachmentCategory.图片, itemId, imgSize == ImgSize.原图 ? "" : imgSize.ToString(), imgName);
                }
            }
            return url;
        }

        /// <summary>
        /// ProductCustomerId fills the affiliation segment, and the product's own flag picks the
        /// branch.
        /// </summary>
        public string SetProductImgUrl(Guid manufacturersId, Model.ProductData item, ImgSize imgSize = ImgSize.原图)
        {
            return SetProductImgUrl(item.IsFromSupply, manufacturersId, item.ProductCustomerId, item.SupplierId, item.Id, item.ImgName, imgSize);
        }

        /// <summary>
        /// 组建图片存储路径
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public string SetProductImgPath(Guid manufacturersId, Model.ProductData item)
        {
            // Same arguments as the URL builder, minus size, so both resolve to the same folder.
            return SetProductImgPath(item.IsFromSupply, manufacturersId, item.ProductCustomerId, item.SupplierId, item.Id, item.ImgName);
        }

        /// <summary>
        /// Returns only the folder, ending with a slash. A URL built with the original size equals
        /// this folder plus imgName; an empty name again yields an empty string.
        /// </summary>
        public string SetProductImgPath(bool isFromSupply, Guid manufacturersId, Guid affidataId, Guid supplierId, long itemId, string imgName)
        {
            string url = string.Empty;
            if (!string.IsNullOrEmpty(imgName))
            {
                if (isFromSupply)
                {
                    url = string.Format("/Upload/{0}/{1}/{2}/{3}/", supplierId, supplierId, AttachmentCategory.图片, itemId);
                }
                else
                {
                    url = string.Format("/Upload/{0}/{1}/{2}/{3}/", manufacturersId, affidataId, AttachmentCategory.图片, itemId);
                }
            }
            return url;
        }


        /// <summary>
        /// Applies every pending price record (EffectState -1) whose EffectTime is at or before
        /// excuteTime. It returns false if any step throws and true otherwise.
        /// </summary>
        public bool ScheduleUpdateProductPrice(string excuteTime)
        {
            ProductPriceRecordBll productpricerecordBll = new ProductPriceRecordBll(_dbName);
            Product_level_mid_Wait productlevelwaitBll = new Product_level_mid_Wait(_dbName);
            Product_customer_mid_Wait productcustomerwaitBll = new Product_customer_mid_Wait(_dbName);
            try
            {
                string levelRecordIds = string.Empty;
                List<Model.Product_level_mid_Wait> productlevelwaitlist = new List<Model.Product_level_mid_Wait>();
                List<Model.Product_customer_mid_Wait> productcustomerwaitlist = new List<Model.Product_customer_mid_Wait>();
                // excuteTime is compared as text inside the SQL, with single quotes doubled; null
                // is treated as an empty string.
                List<Model.ProductPriceRecord> updateList = productpricerecordBll.GetModelList("EffectState=-1 AND EffectTime<='" + (excuteTime ?? "").Replace("'", "''") + "'");
                // Waiting level rows are loaded in one query for all due level records, before any
                // record is applied.
                if (updateList.Exists(t => t.Type == (int)ProductPriceType.级别))
                {
                    foreach (var item in updateList.Where(t => t.Type == (int)ProductPriceType.级别))
                    {
                        levelRecordIds += string.Format("'{0}',", item.Id);
                    }
                    // The quoted record ids are joined into the IN list after the trailing comma
                    // is trimmed.
                    productlevelwaitlist = productlevelwaitBll.GetModelList("ProductPriceRecordId IN (" + levelRecordIds.Trim(',') + ")");
                }
                if (updateList.Exists(t => t.Type == (int)ProductPriceType.客户))
                {
                    foreach (var item in updateList.Where(t => t.Type == (int)ProductPriceType.客户))
                    {
                        // The id string is not cleared, so the customer query's IN list also holds
                        // the ids of any level records collected above.
                        levelRecordIds += string.Format("'{0}',", item.Id);
                    }
                    productcustomerwaitlist = productcustomerwaitBll.GetModelList("ProductPriceRecordId IN (" + levelRecordIds.Trim(',') + ")");
                }
                // Records are applied in the order they were loaded. Each type is routed to its
                // update, and unknown types are ignored.
                foreach (var updateItem in updateList)
                {
                    switch (updateItem.Type)
                    {
                        case (int)ProductPriceType.市场进货价://1:市场进货价
                        // Alias records go through the same update as market and cost price
                        // records.
                        case (int)ProductPriceType.别名:
                            productDal.ScheduleUpdateMarketCostPrice(updateItem);
                            break;
                        case (int)ProductPriceType.级别://3：级别
                            // Each level record gets the full preloaded wait list for its update.
                            productDal.ScheduleUpdateLevelPrice(updateItem, productlevelwaitlist);
                            break;
                        case (int)ProductPriceType.客户://4:专享客户价
                            // Customer records likewise get the full preloaded customer wait list.
                            productDal.ScheduleUpdateCustomerPrice(updateItem, productcustomerwaitlist);
                            break;
                        default:
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }

    }
}
