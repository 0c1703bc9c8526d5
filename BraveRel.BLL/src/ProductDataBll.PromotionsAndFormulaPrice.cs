/*
 * Partial product business-logic class that formats product spec text, looks up promotions with
 * their rules, reads stock totals, maps promotion rows to models and applies batch price formulas.
 * The promotion lookups load promotions and collect their ids into one comma list. They fetch all
 * released rules in a single query, then wrap each promotion in a ProductData whose PromotionList
 * holds that promotion's rules, highest Condition first. Helper BLL fields such as specNameBll,
 * promotionRuleBll and levelBll are instance state shared by these methods; some are created once
 * and kept, others are replaced on every call. BatchUpdatePriceByFormula picks the products and
 * level prices to change by price type, applies the "+", "-" or "*" rule with factor2, rounds to
 * two decimals and passes the lists to productDal.BatchUpdatePriceByFormula to write.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data;

namespace BraveRel.BLL
{
    public partial class ProductDataBll : ProductData
    {
        /// <summary>
        /// 单个商品规格处理
        /// </summary>
        /// <param name="prospec"></param>
        /// <param name="customspec"></param>
        public void ConnectionProSpec(Model.ProductSpecData prospec, string customspec)
        {
            // A null spec ends the call and nothing is changed.
            if (prospec == null)
                return;
            string[] names = null;
            string[] values = null;
            string[] customvalue = null;
            long[] nameids = null;
            long[] dataids = null;

            // Both lists start empty, so the FirstOrDefault lookups below find nothing, rather
            // than failing, when no custom pairs were given.
            List<Model.ProductSpecName> specNameList = new List<Model.ProductSpecName>();
            List<Model.ProductSpecCustomData> specDataList = new List<Model.ProductSpecCustomData>();
            // The helper BLLs are created only on first use and kept in fields for later calls on
            // this instance.
            if (specNameBll == null)
                specNameBll = new ProductSpecNameBll(_dbName);
            if (specDataBll == null)
                specDataBll = new ProductSpecCustomDataBll(_dbName);
            try
            {
                //拼接
                prospec.SpecNameValue = "";
                // SpecNameValue is cleared before this check, so a spec missing its name or value
                // list ends with an empty string and no brackets.
                if (!string.IsNullOrEmpty(prospec.SpecName) && !string.IsNullOrEmpty(prospec.SpecValue))
                {
                    customspec = customspec ?? string.Empty;
                    // customspec is read as comma-separated "nameId:dataId" pairs. For example,
                    // "12:340,15:401" gives nameids {12,15} and dataids {340,401}, kept at
                    // matching positions.
                    customvalue = customspec.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    nameids = new long[customvalue.Length];
                    dataids = new long[customvalue.Length];
                    for (int i = 0; i < customvalue.Length; i++)
                    {
                        if (customvalue[i].Length > 0)
                        {
                            nameids[i] = Transform.TransInt64(customvalue[i].Split(new char[] { ':' })[0]);
                            dataids[i] = Transform.TransInt64(customvalue[i].Split(new char[] { ':' })[1]);
                        }
                    }

                    // nameids has one slot per pair. With no pairs the two lookups are skipped and
                    // both lists stay empty.
                    if (nameids.Length > 0)
                    {
                        specNameList = specNameBll.GetModelList("Id In (" + string.Join(",", nameids) + ")");
                        specDataList = specDataBll.GetModelList("Id In (" + string.Join(",", dataids) + ")");
                    }

                    // SpecName and SpecValue are parallel comma lists: name i goes with value i.
                    // Empty entries are kept here so the positions stay aligned.
                    names = prospec.SpecName.Split(new char[] { ',' });
                    values = prospec.SpecValue.Split(new char[] { ',' });
                    // If the counts differ, the error is logged and SpecNameValue stays empty, so
                    // the bracket step below adds nothing.
                    if (names.Length == values.Length)
                    {
                        for (int i = 0; i < names.Count(); i++)
                        {
                            if (!string.IsNullOrEmpty(names[i]))
                            {
                                // The spec name is matched by its Name text against the records
                                // loaded for the custom pairs.
                                Model.ProductSpecName specNameModel = specNameList.FirstOrDefault(t => t.Name == names[i]);
                                // For a custom spec whose name matched, the stored custom value
                                // replaces SpecValue and the entry is prefixed with "定制".
                                // Otherwise the plain name and value are used.
                                if (prospec.IsCustom && specNameModel != null)
                                {
                                    // Array.IndexOf finds the pair position of this name id, and
                                    // the data id at that same position is taken.
                                    long specdataId = dataids[Array.IndexOf(nameids, specNameModel.Id)];
                                    // When no custom-data record has that id, a blank model stands
                                    // in, so the entry is written with its default Value.
                                    Model.ProductSpecCustomData specModel = specDataList.FirstOrDefault(t => t.Id == specdataId) ?? new Model.ProductSpecCustomData();
                                    prospec.SpecNameValue += string.Format("定制{0}：{1}", names[i], specModel.Value);
                                }
                                else
                                {
                                    prospec.SpecNameValue += string.Format("{0}：{1}", names[i], values[i]);
                                }
                                // The separator is added after every index but the last. For
                                // example, names "颜色,尺码" and values "红,L" build "颜色：红，尺码：L", which
                                // then becomes "【颜色：红，尺码：L】".
                                if (names.Count() - 1 > i)  //最后一个不加“，”
                                {
                                    prospec.SpecNameValue += "，";
                                }
                            }
                        }
                    }
                    else
                    {
                        ExceptionHandler.HandleException("商品规格格式化(ProductDataBll.ConnectionProSpec)出错【" + prospec.ProductIdStr + "】");
                    }
                    // Brackets are added only when some text was written.
                    if (!string.IsNullOrEmpty(prospec.SpecNameValue))
                        prospec.SpecNameValue = "【" + prospec.SpecNameValue + "】";
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the product id. The one-argument ConnectionProSpec
                // overload is then called on the same spec instead.
                ExceptionHandler.HandleException(ex, "定制商品规格格式化(ProductDataBll.ConnectionProSpec)出错【" + prospec.ProductIdStr + "】");
                ConnectionProSpec(prospec);
            }
        }

        public bool GetSPKCustomType(string AffiliationId)
        {
            // Single quotes in the id are doubled before the id goes into the quoted literal, and
            // null is treated as empty. The result tells whether a record exists with CustomType=1
            // and IsPutaway=1 for that affiliation.
            string str = String.Format(" CustomType=1 and IsPutaway=1 and AffiliationId = '{0}'", (AffiliationId ?? string.Empty).Replace("'", "''"));
            return productDal.Exists(str);
        }

        /// <summary>
        /// 商品规格数量
        /// </summary>
        /// <returns></returns>
        public IList<Model.ProductData> GetProductSpecCountList(string affidataIds)
        {
            IList<Model.ProductData> products = new List<Model.ProductData>();
            DataTable dt = productDal.GetProductSpecCountList(affidataIds);
            // A null table or one with no rows gives an empty list, never null.
            if (dt != null && dt.Rows.Count > 0)
            {
                products = DataTableHelper.DataTableToList<Model.ProductData>(dt);
            }
            return products;
        }

        /// <summary>
        /// 商品促销实体
        /// 先获取促销状态的商品促销方案，然后获取其他条件（显示、状态）的促销规则
        /// </summary>
        /// <param name="affidataId">商家ID</param>
        /// <param name="customerId">用户ID</param>
        /// <param name="state">促销状态</param>
        /// <param name="propromCategory">单品促销=1</param>
        /// <param name="combpromCategory">组合促销=3</param>
        /// <param name="productIds">商品ID字符串</param>
        /// <param name="isRepeated">是否去掉重复</param>
        /// <param name="isAllCustomerPro">是否全部用户促销</param>
        /// <returns></returns>
        public IList<Model.ProductData> GetProductPromotionList(Guid affidataId, Guid customerId, int state, int propromCategory, int combpromCategory, string productIds, bool isRepeated = false, bool isAllCustomerPro = false)
        {
            // These helper BLLs are replaced with new instances on every call.
            promotionRuleBll = new PromotionRuleBll(_dbName);
            levelBll = new LevelDataBll(_dbName);
            attributionareaBll = new AttributionAreaDataBll(_dbName);
            IList<Model.ProductData> products = new List<Model.ProductData>();
            IList<Model.PromotionData> promotionList = new List<Model.PromotionData>();
            IList<Model.PromotionData> proms = new List<Model.PromotionData>();

            // The data layer does the filtering by merchant, customer, state, category and product
            // ids. This method only post-filters, deduplicates and attaches rules.
            DataTable dt = productDal.GetProductPromotionList(affidataId, customerId, state, propromCategory, combpromCategory, productIds);
            if (dt != null && dt.Rows.Count > 0)
            {
                proms = DataTableHelper.DataTableToList<Model.PromotionData>(dt);
            }

            // With isAllCustomerPro, a promotion is kept only if it names no specific customers.
            // Its level ids and area ids must each be empty or pass Utility.AllRepeatCheck against
            // the merchant's own level and area ids.
            if (proms != null && proms.Count > 0 && isAllCustomerPro)
            {
                List<Model.PromotionData> allCustomerproms = new List<Model.PromotionData>();
                List<Model.LevelData> levelList = levelBll.GetModelList(string.Format("ManufacturersId='{0}'", affidataId));
                string levelIds = "";
                if (levelList != null)
                {
                    // The id strings are built as "a,b," with a trailing comma, so Split yields a
                    // trailing empty element that goes into the check as well.
                    levelList.ForEach(l => { levelIds += l.IdStr + ","; });
                }
                List<Model.AttributionAreaData> areaList = attributionareaBll.GetModelList(String.Format("ManufacturersId='{0}'", affidataId));
                string areaIds = "";
                if (areaList != null)
                {
                    areaList.ForEach(a => { areaIds += a.IdStr + ","; });
                }
                foreach (Model.PromotionData item in proms)
                {
                    if (string.IsNullOrWhiteSpace(item.CustomerIds))
                    {
                        if (string.IsNullOrWhiteSpace(item.LevelIds) || Utility.AllRepeatCheck(item.LevelIds.Split(','), levelIds.Split(',')))
                        {
                            if (string.IsNullOrWhiteSpace(item.AttributionAreaIds) || Utility.AllRepeatCheck(item.AttributionAreaIds.Split(','), areaIds.Split(',')))
                            {
                                allCustomerproms.Add(item);
                            }
                        }
                    }
                }
                proms = allCustomerproms;
            }

            //组合商品促销去重处理
            Dictionary<Guid, Guid> pactIds = new Dictionary<Guid, Guid>();
            // With isRepeated, only the first combination promotion of each ActivityId is kept,
            // and the dictionary records the activity ids already seen. Promotions of other
            // categories, and all promotions when isRepeated is false, pass through in their
            // original order.
            foreach (Model.PromotionData item in proms)
            {
                if (isRepeated && item.Category == combpromCategory)
                {
                    if (pactIds.ContainsKey(item.ActivityId))
                        continue;
                    pactIds.Add(item.ActivityId, item.ActivityId);
                }
                promotionList.Add(item);
            }

            //获取所有促销的规则
            string promIds = "";
            // Ids are joined with a trailing comma, which is then cut off. For example, ids 5 and
            // 9 give "5,9," and then "5,9".
            foreach (Model.PromotionData item in promotionList)
            {
                promIds += item.Id.ToString() + ",";
            }
            if (promIds.Length > 1)
            {
                promIds = promIds.Substring(0, promIds.Length - 1);
            }

            IList<Model.PromotionRuleData> promrules = new List<Model.PromotionRuleData>();
            // With no promotions the rule query is skipped, and no products are produced either.
            if (!string.IsNullOrEmpty(promIds))
            {
                promrules = promotionRuleBll.GetModelList(string.Format("[PromotionId] in({0}) AND [Release]=1", promIds));
            }

            // Each promotion yields its own ProductData, so a product with several promotions
            // appears several times. Only released rules of that promotion are attached, highest
            // Condition first.
            foreach (Model.PromotionData prommodel in promotionList)
            {
                products.Add(new Model.ProductData()
                {
                    Id = prommodel.ProductId,
                    Promotion = prommodel,
                    //取出此促销的促销规则,并且对其重新排序
                    PromotionList = (from pr in promrules where pr.PromotionId == prommodel.Id select pr).OrderByDescending(a => a.Condition).ToList()
                });
            }
            return products;
        }

        /// <summary>
        /// 商品促销实体
        /// 先获取商品可以参与的促销，
        /// 然后获取促销规则,并随机促销方案的优先级对其排序
        /// </summary>
        /// <param name="affidataId">商家ID</param>
        /// <param name="productId">商品ID</param>
        /// <returns></returns>
        public IList<Model.ProductData> GetProductPromotionList(Guid affidataId, long productId)
        {
            promotionBll = new PromotionDataBll(_dbName);
            promotionRuleBll = new PromotionRuleBll(_dbName);
            levelBll = new LevelDataBll(_dbName);
            IList<Model.ProductData> products = new List<Model.ProductData>();
            // Only state-1 promotions of this merchant and product are loaded, sorted so the most
            // recently updated comes first.
            IList<Model.PromotionData> promotionList = promotionBll.GetModelList(string.Format("ManufacturersId='{0}' and ProductId = {1} and State = {2}",
                                                                        affidataId, productId, 1));
            promotionList = promotionList.OrderByDescending(p => p.UpdateTime).ToList();
            string promIds = "";
            string levelIds = "";

            //适用范围的处理
            List<Model.LevelData> levelList = levelBll.GetModelList(string.Format("[Release]=1 AND [ManufacturersId]='{0}'", affidataId)).OrderBy(a => a.OrderIndex).ToList();
            levelList.ForEach(lp => { levelIds += lp.Id.ToString() + ","; });
            foreach (Model.PromotionData item in promotionList)
            {
                promIds += item.Id.ToString() + ",";
                // IsAllCustomer is true only when the promotion has both level ids and area ids
                // and its level ids pass Utility.AllRepeatCheck against the merchant's levels. The
                // area ids themselves are not compared.
                item.IsAllCustomer = !string.IsNullOrWhiteSpace(item.LevelIds) && !string.IsNullOrWhiteSpace(item.AttributionAreaIds) && Utility.AllRepeatCheck(item.LevelIds.Split(','), levelIds.Split(','));
            }
            // The trailing comma is removed as in the overload above, so the IN list is "5,9"
            // rather than "5,9,".
            if (promIds.Length > 1)
            {
                promIds = promIds.Substring(0, promIds.Length - 1);
            }

            IList<Model.PromotionRuleData> promrules = new List<Model.PromotionRuleData>();
            if (!string.IsNullOrEmpty(promIds))
            {
                promrules = promotionRuleBll.GetModelList(string.Format("[PromotionId] in({0}) AND [Release]=1", promIds));
            }

            // One ProductData per promotion, in UpdateTime order, with its released rules sorted
            // by Condition descending.
            foreach (Model.PromotionData prommodel in promotionList)
            {
                products.Add(new Model.ProductData()
                {
                    Id = prommodel.ProductId,
                    Promotion = prommodel,
                    //取出此促销的促销规则,并且对其重新排序
                    PromotionList = (from pr in promrules where pr.PromotionId == prommodel.Id select pr).OrderByDescending(a => a.Condition).ToList()
                });
            }
            return products;
        }

        public IList<Model.ProductData> GetProductPromotionList(Guid affidataId, Guid customerId, List<Model.Order_product_mid> orderproList)
        {
            // A null or empty order list returns an empty list without touching the database.
            if (orderproList == null || orderproList.Count <= 0)
                return new List<Model.ProductData>();
            // The id string starts and ends with a comma. For example, products 7 and 8 give
            // ",7,8,".
            string searchproductids = ",";
            orderproList.ForEach(p => { searchproductids += p.ProductId.ToString() + ","; });
            // Delegates with state 1, single-product category 1 and combination category 3.
            // isRepeated and isAllCustomerPro keep their false defaults.
            return GetProductPromotionList(affidataId, customerId, 1,
                1, 3, searchproductids);
        }

        public IList<Model.ProductData> GetProductPromotionList1(Guid affidataId, long productId)
        {
            // Follows the same steps as the two-argument GetProductPromotionList: load state-1
            // promotions, set IsAllCustomer, then attach released rules.
            promotionBll = new PromotionDataBll(_dbName);
            promotionRuleBll = new PromotionRuleBll(_dbName);
            levelBll = new LevelDataBll(_dbName);
            IList<Model.ProductData> products = new List<Model.ProductData>();
            IList<Model.PromotionData> promotionList = promotionBll.GetModelList(string.Format("ManufacturersId='{0}' and ProductId = {1} and State = {2}",
                                                                        affidataId, productId, 1));
            promotionList = promotionList.OrderByDescending(p => p.UpdateTime).ToList();
            string promIds = "";
            string levelIds = "";

            //适用范围的处理
            List<Model.LevelData> levelList = levelBll.GetModelList(string.Format("[Release]=1 AND [ManufacturersId]='{0}'", affidataId)).OrderBy(a => a.OrderIndex).ToList();
            levelList.ForEach(lp => { levelIds += lp.Id.ToString() + ","; });
            foreach (Model.PromotionData item in promotionList)
            {
                promIds += item.Id.ToString() + ",";
                // IsAllCustomer requires non-empty level and area ids, but only the level ids are
                // checked against the merchant's released levels.
                item.IsAllCustomer = !string.IsNullOrWhiteSpace(item.LevelIds) && !string.IsNullOrWhiteSpace(item.AttributionAreaIds) && Utility.AllRepeatCheck(item.LevelIds.Split(','), levelIds.Split(','));
            }
            if (promIds.Length > 1)
            {
                promIds = promIds.Substring(0, promIds.Length - 1);
            }

            IList<Model.PromotionRuleData> promrules = new List<Model.PromotionRuleData>();
            if (!string.IsNullOrEmpty(promIds))
            {
                promrules = promotionRuleBll.GetModelList(string.Format("[PromotionId] in({0}) AND [Release]=1", promIds));
            }

            // Builds one ProductData per promotion with its rules ordered by Condition descending.
            foreach (Model.PromotionData prommodel in promotionList)
            {
                products.Add(new Model.ProductData()
                {
                    Id = prommodel.ProductId,
                    Promotion = prommodel,
                    //取出此促销的促销规则,并且对其重新排序
                    PromotionList = (from pr in promrules where pr.PromotionId == prommodel.Id select pr).OrderByDescending(a => a.Condition).ToList()
                });
            }
            return products;
        }


        /// <summary>
        /// 获取商品库存数量（指定仓库，或所有仓库合计）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="roomId"></param>
        /// <param name="productIds"></param>
        /// <returns></returns>
        public IList<Model.ProductData> GetProductSaleStockList(Guid manufacturersId, Guid affidataId, Guid roomId, string productIds)
        {
            systemSettingBll = new SystemSettingBll(_dbName);
            IList<Model.ProductData> products = new List<Model.ProductData>();
            string sql = "";
            // Each comma-separated piece passes through Transform.TransInt64 and is rejoined. The
            // IN list is therefore built from converted numbers rather than the raw text.
            productIds = string.Join(",", (productIds ?? string.Empty).Split(',').Select(s => Transform.TransInt64(s)));
            productIds = "0" + productIds + "0";
            // Guid.Empty as the room means the stock is summed over all rooms per product. Any
            // other room returns that room's rows only.
            if (roomId == Guid.Empty)
            {
                sql = string.Format("select ProductId, sum(StockQty) StockQty from stock where ManufacturersId = '{0}' and CustomerId = '{1}' and  ProductId In({2}) group by ProductId", manufacturersId, affidataId, productIds);
            }
            else
            {
                sql = string.Format("select ProductId, StockQty from stock where ManufacturersId = '{0}' and CustomerId = '{1}' and  ProductId In({2}) and RoomId='{3}'", manufacturersId, affidataId, productIds, roomId);
            }
            // The first result table is mapped to stock models. Each row becomes a ProductData
            // carrying only Id and StockQty.
            List<Model.Stock> stocks = DataTableHelper.DataTableToList<Model.Stock>(productDal.Query(sql).Tables[0]);
            foreach (Model.Stock stock in stocks)
            {
                products.Add(new Model.ProductData()
                {
                    Id = stock.ProductId,
                    StockQty = stock.StockQty
                });
            }
            return products;
        }

        /// <summary>
        /// 得到一个DataTable给促销用的Item对象
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns></returns>
        public List<Model.ProductData> GetListForPromotion(System.Data.DataTable dt)
        {
            List<Model.ProductData> List = new List<Model.ProductData>();
            int row_count = dt.Rows.Count;
            // A table with no rows gives an empty list.
            if (row_count > 0)
            {
                Model.ProductData model;
                for (int i = 0; i < row_count; i++)
                {
                    model = new Model.ProductData();
                    // DBNull converts to an empty string, so productId and MarketPrice are parsed
                    // only when present. Otherwise they keep their default of zero.
                    if (dt.Rows[i]["productId"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[i]["productId"].ToString());
                    }
                    model.AffiliationId = dt.Rows[i]["AffiliationId"].ToString();
                    if (dt.Rows[i]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(dt.Rows[i]["MarketPrice"].ToString());
                    }
                    model.Name = dt.Rows[i]["ProductName"].ToString();
                    model.ImgName = dt.Rows[i]["ImgName"].ToString();
                    model.ModelNum = dt.Rows[i]["ModelNum"].ToString();
                    model.UnitName = dt.Rows[i]["UnitName"].ToString();
                    // The AgencyId column fills CustomerId, while ProductCustomerId is mapped
                    // separately.
                    model.CustomerId = Transform.TransGuid(dt.Rows[i]["AgencyId"].ToString());
                    model.ProductCustomerId = Transform.TransGuid(dt.Rows[i]["ProductCustomerId"].ToString());
                    // These optional columns are read only when the table has them, so narrower
                    // query results still map.
                    if (dt.Columns.Contains("CustomType"))
                    { model.CustomType = Transform.TransInt32(dt.Rows[i]["CustomType"].ToString()); }
                    if (dt.Columns.Contains("SPUCustomType"))
                    { model.SPUCustomType = Transform.TransInt32(dt.Rows[i]["SPUCustomType"].ToString()); }
                    if (dt.Columns.Contains("SupplierId"))
                    { model.SupplierId = Transform.TransGuid(dt.Rows[i]["SupplierId"].ToString()); }
                    if (dt.Columns.Contains("IsFromSupply"))
                    { model.IsFromSupply = Transform.TransBool(dt.Rows[i]["IsFromSupply"].ToString()); }
                    List.Add(model);
                }
            }
            return List;
        }
        /// <summary>
        /// 得到用户自营商品列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetCustomerProductList(Guid customerId, string strWhere, string orderbyStr, int pageSize, int pageIndex, bool isPack, bool isAgency, out int Counts)
        {
            // Pass-through to the data layer, which also sets Counts.
            return productDal.GetCustomerProductList(customerId, strWhere, orderbyStr, pageSize, pageIndex, isPack, isAgency, out Counts);
        }

        /// <summary>
        /// 批量更新价格
        /// </summary>
        /// <param name="manufacturersId">供应商ID</param>
        /// <param name="quarazoDataId">代理商ID</param>
        /// <param name="isAgency">是否为代理商</param>
        /// <param name="pids">商品ID</param>
        /// <param name="pricetype">[MarketPrice:=1,CostPrice:=2,InOrder:=3,SalePrice:=4]</param>
        /// <param name="factor">[MarketPrice:=1,CostPrice:=2,InOrder:=3,SalePrice:=4]</param>
        /// <param name="factor2"></param>
        /// <param name="rule"></param>
        /// <param name="setAttSql"></param>
        /// <returns></returns>
        public bool BatchUpdatePriceByFormula(Guid manufacturersId, Guid quarazoDataId, bool isAgency, string pids, PriceType pricetype, PriceType factor, string rule, decimal factor2, string setAttSql)
        {
            // Only pieces that convert to a positive number are kept. If none are left, nothing is
            // written and false is returned. Otherwise pids is rebuilt from the filtered ids.
            List<long> productId = new List<long>();
            foreach (var item in pids.Split(','))
            {
                if (Transform.TransInt64(item) > 0)
                { productId.Add(Transform.TransInt64(item)); }
            }
            if (productId.Count == 0)
            { return false; }
            pids = string.Join(",", productId);
            List<Model.ProductData> proList = null;
            List<Model.Product_level_mid> prolevList = null;
            proList = new List<Model.ProductData>();
            // The source of proList depends on the mode. Without agency, InOrder or MarketPrice
            // loads the full product models. With agency, MarketPrice, CostPrice or InOrder loads
            // price rows from GetProductMarketCostOrderPrice. In any other combination proList
            // stays empty.
            if (!isAgency && (pricetype == PriceType.InOrder || pricetype == PriceType.MarketPrice))
            { proList = GetModelList(String.Format(" Id in({0})", pids)); }
            else if (isAgency && (pricetype == PriceType.MarketPrice || pricetype == PriceType.CostPrice || pricetype == PriceType.InOrder))
            {
                var innerProducts = GetProductMarketCostOrderPrice(manufacturersId, quarazoDataId, Guid.Empty, productId);
                foreach (var product in innerProducts)
                {
                    proList.Add(new Model.ProductData() { Id = product.ProductId, CustomerId = product.ProductCustomerId, MarketPrice = product.MarketPrice, CostPrice = product.CostPrice });
                }
            }

            string strWhere = String.Empty;

            if (pricetype == PriceType.MarketPrice || pricetype == PriceType.CostPrice)
            {
                if (isAgency)
                {
                    decimal newPrice = new decimal();
                    foreach (var item in proList)
                    {
                        // The base is the market price when factor is MarketPrice, otherwise the
                        // cost price. An unknown rule leaves the base unchanged, but it is still
                        // rounded.
                        newPrice = factor == PriceType.MarketPrice ? item.MarketPrice : item.CostPrice;
                        if ("+".Equals(rule.Trim()))
                        {
                            newPrice = newPrice + factor2;
                        }
                        else if ("-".Equals(rule.Trim()))
                        {
                            newPrice = newPrice - factor2;
                        }
                        else if ("*".Equals(rule.Trim()))
                        {
                            newPrice = newPrice * factor2;
                        }
                        // AwayFromZero decides midpoints. For example, market 20 with rule "-" and
                        // factor2 0.135 gives 19.865, which rounds to 19.87.
                        newPrice = Math.Round(newPrice, 2, MidpointRounding.AwayFromZero);
                        // Only the price named by pricetype takes the new value; the other keeps
                        // what was loaded.
                        item.MarketPrice = pricetype == PriceType.MarketPrice ? newPrice : item.MarketPrice;
                        item.CostPrice = pricetype == PriceType.CostPrice ? newPrice : item.CostPrice;
                    }
                    var marketproducts = new Dictionary<long, decimal>();
                    var costproducts = new Dictionary<long, decimal>();
                    foreach (var item in proList)
                    {
                        // If an id appears more than once, only its first prices go into the
                        // dictionaries.
                        if (!marketproducts.ContainsKey(item.Id))
                        { marketproducts.Add(item.Id, item.MarketPrice); }

                        if (!costproducts.ContainsKey(item.Id))
                        { costproducts.Add(item.Id, item.CostPrice); }
                    }
                    // The call returns a pair of flags per product id. Where Item1 is false the
                    // market price is saved as zero, and where Item2 is false the cost price is.
                    // Ids missing from the result count as (false, false).
                    var setreturns = GetProductMarketCostPriceIsParentRelated(manufacturersId, quarazoDataId, productId, marketproducts, costproducts);
                    Tuple<bool, bool> tuple = null;
                    foreach (var item in proList)
                    {
                        tuple = setreturns.ContainsKey(item.Id) ? setreturns[item.Id] : new Tuple<bool, bool>(false, false);
                        item.MarketPrice = tuple.Item1 ? item.MarketPrice : decimal.Zero;
                        item.CostPrice = tuple.Item2 ? item.CostPrice : decimal.Zero;
                    }
                    // For agency, only rows owned by quarazoDataId are updated. The non-agency
                    // filter also accepts rows with a null CustomerId.
                    strWhere = String.Format(" [Id] in({0}) AND [CustomerId]='{1}' AND [Release]=1 ", pids, quarazoDataId);
                }
                else
                {
                    strWhere = String.Format(" [Id] in({0}) AND ([CustomerId]='{1}' or [CustomerId] is null) AND [Release]=1 ", pids, quarazoDataId);
                }
                if (pricetype == PriceType.MarketPrice)
                {
                    // When the market price changes, the product level prices are loaded and every
                    // OrderPrice is reset to zero before the write.
                    prolevList = GetProductLevelPrice(manufacturersId, quarazoDataId, null, proList.Select(t => t.Id).ToList(), false);
                    #region 重置客户价格
                    prolevList.ForEach(t => t.OrderPrice = decimal.Zero);
                    #endregion
                }
            }
            else if (pricetype == PriceType.SalePrice)
            {
                // For SalePrice, only the filter is built. proList stays empty and prolevList
                // stays null when passed to the data layer.
                strWhere = String.Format(" [ProductId] in({0}) AND [ManufacturersId]='{1}' AND [Release]=1 ", pids, quarazoDataId);
            }
            else if (pricetype == PriceType.InOrder)
            {
                systemSettingBll = new SystemSettingBll(_dbName);
                levelBll = new LevelDataBll(_dbName);
                productLevelMidBll = new Product_level_midBll(_dbName);

                // Every level of quarazoDataId is paired with every product in proList, so the work
                // grows as products times levels.
                bool isAutoCalSalePrice = systemSettingBll.SalePriceSetting(quarazoDataId);
                // Uses every level of quarazoDataId and the level-price records already stored for
                // these products.
                IList<Model.LevelData> levels = levelBll.GetModelList(String.Format("ManufacturersId='{0}'", quarazoDataId));
                prolevList = productLevelMidBll.GetModelList(String.Format(" ManufacturersId='{0}' and ProductId in({1})", quarazoDataId, pids));
                decimal levelPrice = new decimal();
                foreach (var product in proList)
                {
                    foreach (var level in levels)
                    {
                        // Each product and level pair looks for its stored record. A missing
                        // record is created with the computed level price and added to prolevList,
                        // so it is written too.
                        Model.Product_level_mid prolevmid = prolevList.Where(plm => plm.LevelId == level.Id && plm.ProductId == product.Id).FirstOrDefault();
                        // The computed level price depends on the level, the product's market and
                        // cost prices and the SalePriceSetting flag read above.
                        levelPrice = GetProductLevelOrderPrice(isAutoCalSalePrice, level, product.MarketPrice, product.CostPrice);
                        if (prolevmid == null || prolevmid.Id <= 0)
                        {
                            prolevmid = new Model.Product_level_mid()
                            {
                                ManufacturersId = quarazoDataId,
                                ProductId = product.Id,
                                LevelId = level.Id,
                                OrderPrice = levelPrice,
                                IsOrder = true
                            };
                            prolevList.Add(prolevmid);
                        }

                        // The rule applies to the stored OrderPrice, or to the computed level
                        // price for a new record.
                        if ("+".Equals(rule.Trim()))
                        {
                            prolevmid.OrderPrice = prolevmid.OrderPrice + factor2;
                        }
                        else if ("-".Equals(rule.Trim()))
                        {
                            prolevmid.OrderPrice = prolevmid.OrderPrice - factor2;
                        }
                        else if ("*".Equals(rule.Trim()))
                        {
                            prolevmid.OrderPrice = prolevmid.OrderPrice * factor2;
                        }
                        prolevmid.OrderPrice = Math.Round(prolevmid.OrderPrice, 2, MidpointRounding.AwayFromZero);
                        // A result equal to the computed level price is stored as zero. For
                        // example, with a default of 50, a stored 45, rule "+" and factor2 5, the
                        // result is 50, so 0 is saved.
                        prolevmid.OrderPrice = prolevmid.OrderPrice == levelPrice ? decimal.Zero : prolevmid.OrderPrice;
                    }
                }
            }
            else
            {
                // Any other price type writes nothing.
                return false;
            }

            // The data layer performs the write using the lists, the filter, pids and setAttSql,
            // and its result is returned.
            return productDal.BatchUpdatePriceByFormula(quarazoDataId, proList, prolevList, isAgency, pricetype, setAttSql, strWhere, pids);
        }


        public IList<Model.ProductData> GetListByWhere(string wheresql)
        {
            // Maps the table that GetList returns for the filter into product models.
            return DataTableHelper.DataTableToList<Model.ProductData>(GetList(wheresql));
        }
    }
}
