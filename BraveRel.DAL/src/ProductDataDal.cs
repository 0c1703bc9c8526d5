/*
 * Reads and writes product rows and their related records: specs, stock, category links, level
 * prices, customer prices, multi-level agency rows, supplier copies, attachments and recommended
 * matches. Each write method first creates the helper DALs it needs with the same _dbName. It then
 * opens its own SqlConnection from the inherited ConnectionString, begins one transaction and
 * passes it to every helper call, so all rows of one save commit or roll back together. The helper
 * DAL fields are instance state that these methods overwrite, so concurrent calls on one instance
 * share them. A few read and sort helpers run single SQL statements directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
using System.Transactions;
using System.Web.Configuration;
using BraveRel.Model.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    /// <summary>
    /// 商品数据层.
    /// </summary>
    public partial class ProductDataDal : ProductData
    {
        /// <summary>
        /// Passed to every helper DAL constructor, so the helpers use the same database name as
        /// this instance; the parameterless constructor leaves it empty.
        /// </summary>
        private string _dbName = "";

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public ProductDataDal()
        {
            _dbName = "";
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dbname"></param>
        public ProductDataDal(string dbname)
            : base(dbname)
        {
            // Kept here as well as passed to the base, because the helper DALs are built later
            // from this field rather than from the base class.
            _dbName = dbname;
        }
        #endregion

        #region 公用方法
        /// <summary>
        /// Assigned by both Save overloads' single-product form and by Insert;
        /// BatchUpdatePriceByFormula uses the separate multiLevelDal field of the same type.
        /// </summary>
        private MultiLevelProductDal multiproductDal = null;
        private ProductSpecData productSpecDal;

        /// <summary>
        /// These helper DALs start as null and are only assigned inside the methods that use them,
        /// each time that method runs, so none should be read before such a method has set it.
        /// </summary>
        private StockDal stockdal;
        private Product_level_midDal plmidDal;
        private Product_customer_midDal pcmidDal;
        private ProductCustomItemDataDal pCustomItemDal;
        private ShoppingCartDataDal shoppingCartDal;
        private MultiLevelProductDal multiLevelDal;
        private ProductSpecName specNameDal;
        private ProductSpecValue specValueDal;
        private AttachmentData attDal;
        private StockRoom stockroomdal;
        private AttachmentDataDal attachmentdal;
        private CustomerDataDal customerDal;
        private ProductPriceRecordDal propriceRecordDal;
        private SystemSettingDal settingDal;
        private ProductAllPushCustomerDal proallpushcustomerDal;
        private LevelDataDal levelDal;
        private MultiLevelProductNoPutawayDal multilproductputawayDal;
        private SupplierProductDal supplierProductDal;//供应商商品
        private RecommandMatchDal recommandMatchDal;
        /// <summary>
        /// 根据sql where 条件 获取 序号 最大值.
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // Returns the largest OrderIndex among ProductData rows matching the caller's filter
            // text, which GetIntMax receives unchanged.
            return GetIntMax(" [ProductData] ", "OrderIndex", wheres);
        }

        /// <summary>
        /// 将逗号分隔的商品Id转换为数字列表.
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Splits on commas, trims spaces and single quotes, drops empty pieces and parses each
            // as long before rejoining, so " '12', 34 ,," becomes "12,34". A null input gives an
            // empty string, and a non-numeric piece makes long.Parse throw FormatException.
            return string.Join(",", (ids ?? "").Split(',')
                .Select(s => s.Trim().Trim('\'').Trim())
                .Where(s => s.Length > 0)
                .Select(s => long.Parse(s)));
        }

        /// <summary>
        /// （批量设置首页显示）置前
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool UpdateSortHomeShow(long productId)
        {
            //parma
            string sqlwhere = @"
        UPDATE [ProductData] SET [HomeOrderIndex] = [HomeOrderIndex] + 1 WHERE [IsHomeShow]=1
        UPDATE [ProductData] SET [HomeOrderIndex] = 0 WHERE [IsHomeShow]=1 AND [Id] = @id";
            // The batch first shifts every home-shown product's HomeOrderIndex up by one and then
            // sets the chosen product to 0, moving it to the front. Example: A=0, B=1, C=2,
            // pinning C gives A=1, B=2, C=0. If the product is not home-shown, only the shift
            // happens.
            SqlParameter[] _param =
                {new SqlParameter("@Id", SqlDbType.BigInt){ Value=productId}
            };

            // Returns true when ExecuteSql reports more than zero affected rows for the
            // two-statement batch.
            return ExecuteSql(sqlwhere, _param) > 0;
        }

        /// <summary>
        /// 查询商品销量表
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="topCount"></param>
        /// <returns></returns>
        public DataTable GetProductSale(string quarazoDataId, int topCount, string where)
        {
            // Sums OrderCount per product over order lines joined to their orders, keeps rows
            // matching the caller's filter (written against the op and od aliases), sorts by total
            // descending and keeps the first topCount. Example: topCount 3 returns the three
            // best-selling ProductIds with their totals.
            string sql = "select top " + topCount + " tab.totalCount,tab.ProductId from( select  sum(OrderCount)totalCount,op.ProductId from Order_product_mid op inner join OrderData od on op.OrderId=od.Id  where " + where + " group by op.ProductId )tab order by tab.totalCount desc";
            // The query returns a single result set, so the first table holds every row.
            return this.Query(sql).Tables[0];
        }

        /// <summary>
        /// 根据价格公式批量设置商品价格
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="productList"></param>
        /// <param name="plmList"></param>
        /// <param name="isAgency">是否代销商品</param>
        /// <param name="pricetype"></param>
        /// <returns></returns>
        public bool BatchUpdatePriceByFormula(Guid quarazoDataId, List<BraveRel.Model.ProductData> productList, List<Model.Product_level_mid> plmList, bool isAgency, PriceType pricetype, string setAttSql, string where, string productIds)
        {
            // Fresh helpers bound to this database; all of them receive the transaction opened
            // below.
            multiLevelDal = new MultiLevelProductDal(_dbName);
            pcmidDal = new Product_customer_midDal(_dbName);
            plmidDal = new Product_level_midDal(_dbName);
            supplierProductDal = new SupplierProductDal(_dbName);
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // Every delete, insert and update in the switch runs on this one transaction, so a
                // failure in any branch undoes the deletions too.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Market price and cost price share one branch that updates ProductData,
                        // while level price only rebuilds level rows and customer-specified price
                        // only updates Product_customer_mid. Any other PriceType value does
                        // nothing but still commits and returns true.
                        switch (pricetype)
                        {
                            case PriceType.市场价:
                            case PriceType.成本价:
                                // For agency products, each product's MultiLevelProduct override
                                // for this customer is deleted and then re-created with the new
                                // prices, so running the update again replaces the row rather than
                                // adding a second one.
                                if (isAgency)
                                {
                                    if (productList != null && productList.Count() > 0)
                                    {
                                        foreach (BraveRel.Model.ProductData item in productList)
                                        {
                                            multiLevelDal.DeleteByWhere(string.Format("CustomerId='{0}' and ManuProductId={1}", quarazoDataId, item.Id), trans);

                                            // A product already owned by quarazoDataId gets no
                                            // override row; only products owned by someone else
                                            // are priced through MultiLevelProduct.
                                            if (item.CustomerId != quarazoDataId)
                                            {
                                                // When both prices are zero the deleted override is
                                                // not re-created, so the product is left with no
                                                // override row for this customer.
                                                if (item.MarketPrice != 0 || item.CostPrice != 0)
                                                {
                                                    Model.MultiLevelProduct multiproduct = new Model.MultiLevelProduct()
                                                    {
                                                        Id = BraveRel.Comm.GetRandomId.CreateModelId(),
                                                        ManuProductId = item.Id,
                                                        CustomerId = quarazoDataId,
                                                        MarketPrice = item.MarketPrice,
                                                        CostPrice = item.CostPrice
                                                    };
                                                    multiLevelDal.Add(multiproduct, trans);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Applies the caller's SET text to ProductData rows matching
                                // where; this runs for agency and non-agency products alike, after
                                // any override rows were rebuilt.
                                Update(setAttSql, where, trans);

                                // Level price rows are rebuilt here only for market price; a
                                // cost-price update leaves Product_level_mid untouched.
                                if (pricetype == PriceType.市场价)
                                {
                                    if (plmList != null && plmList.Count() > 0)
                                    {
                                        foreach (Model.Product_level_mid item in plmList)
                                        {
                                            // Each (manufacturer, product, level) row is deleted
                                            // before it may be re-added, so the list in plmList
                                            // fully replaces what was stored.
                                            plmidDal.DeleteByWhere(string.Format("ManufacturersId='{0}' and ProductId={1} and LevelId={2}", quarazoDataId, item.ProductId, item.LevelId), trans);
                                            //不符合建议零售价的设置
                                            if (!item.IsOrder || item.IsAllowPriceName || item.MinOrderCount > 0 || item.MaxOrderCount > 0 || item.OrderPrice > 0)
                                            {
                                                Model.Product_level_mid model = new Model.Product_level_mid()
                                                {
                                                    Id = GetRandomId.CreateModelId(),
                                                    ManufacturersId = quarazoDataId,
                                                    ProductId = item.ProductId,
                                                    LevelId = item.LevelId,
                                                    IsOrder = item.IsOrder,
                                                    OrderPrice = item.OrderPrice,
                                                    IsAllowPriceName = item.IsAllowPriceName,
                                                    MinOrderCount = item.MinOrderCount,
                                                    MaxOrderCount = item.MaxOrderCount,
                                                    Release = true
                                                };
                                                plmidDal.Add(model, trans);
                                            }
                                        }
                                    }
                                }

                                //商品不是代销则让供应商商品市场价成本价跟着修改过去
                                if(!isAgency)
                                {
                                    // The Id list comes from ToIdList, which accepts only numbers,
                                    // so a malformed id throws and the whole transaction rolls
                                    // back in the catch below.
                                    string syncPriceSql = @"update supplierProduct
                                                        set supplierProduct.MarketPrice = productdata.MarketPrice,
                                                            supplierProduct.CostPrice = productdata.CostPrice,
                                                            supplierProduct.IsPutaway = productdata.IsPutaway,
                                                            supplierProduct.OrderIndex = productdata.OrderIndex
                                                        from supplierProduct
                                                        inner join productdata on supplierProduct.Id = productdata.Id
                                                        where supplierProduct.Id in(" + ToIdList(productIds) + ")";
                                    // The statement takes no real parameters; the empty
                                    // SqlParameter only fills the argument list.
                                    supplierProductDal.ExecuteSqlTran(trans, syncPriceSql, new SqlParameter());
                                }
                                break;
                            case PriceType.客户级别价:
                                // Same delete-then-conditional-insert rule as in the market price
                                // branch, but ProductData itself is not updated for this price
                                // type.
                                if (plmList != null && plmList.Count() > 0)
                                {
                                    foreach (Model.Product_level_mid item in plmList)
                                    {
                                        plmidDal.DeleteByWhere(string.Format("ManufacturersId='{0}' and ProductId={1} and LevelId={2}", quarazoDataId, item.ProductId, item.LevelId), trans);
                                        //不符合建议零售价的设置
                                        if (!item.IsOrder || item.IsAllowPriceName || item.MinOrderCount > 0 || item.MaxOrderCount > 0 || item.OrderPrice > 0)
                                        {
                                            Model.Product_level_mid model = new Model.Product_level_mid()
                                            {
                                                Id = GetRandomId.CreateModelId(),
                                                ManufacturersId = quarazoDataId,
                                                ProductId = item.ProductId,
                                                LevelId = item.LevelId,
                                                IsOrder = item.IsOrder,
                                                OrderPrice = item.OrderPrice,
                                                IsAllowPriceName = item.IsAllowPriceName,
                                                MinOrderCount = item.MinOrderCount,
                                                MaxOrderCount = item.MaxOrderCount,
                                                Release = true
                                            };
                                            plmidDal.Add(model, trans);
                                        }
                                    }
                                }
                                break;
                            case PriceType.客户指定价:
                                // Customer-specified prices are changed in place on
                                // Product_customer_mid with the caller's SET and filter text,
                                // without delete or insert.
                                pcmidDal.Update(setAttSql, where, trans);
                                break;
                        }
                        // Reached only when no step threw, so true means every branch step
                        // finished before the commit.
                        result = true;
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including one from Commit, is logged, rolled back and
                        // reported only as false.
                        result = false;
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                // The using blocks would also dispose the connection; the explicit Close comes
                // after the transaction is disposed.
                conn.Close();
            }
            return result;
        }
        /// <summary>
        /// 保存商品对象（批量导入商品）.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="specList"></param>
        /// <returns></returns>
        public ReturnData Save(List<BraveRel.Model.ProductData> pList, List<BraveRel.Model.ProductSpecName> pnList, List<BraveRel.Model.ProductSpecValue> pvList, List<BraveRel.Model.ProductSpecData> psList, List<Model.ProductCustomItemData> pciList, List<Model.Product_customer_mid> pcmList, List<Model.AttachmentDataTemp> attList)
        {
            // Helpers for the bulk import; all of them write on the transaction opened below.
            productSpecDal = new ProductSpecData(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            pCustomItemDal = new ProductCustomItemDataDal(_dbName);
            pcmidDal = new Product_customer_midDal(_dbName);
            AttachmentDataTemp attTempDal = new AttachmentDataTemp(_dbName);

            // Result stays unset unless the whole import commits, so callers test it to know
            // whether anything was saved.
            ReturnData result = new ReturnData();
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        List<BraveRel.Model.ProductData> add = new List<BraveRel.Model.ProductData>();
                        // Existing products are updated one by one, while new ones are collected
                        // so they can be inserted in a single bulk call afterwards.
                        for (int i = 0; i < pList.Count; i++)
                        {
                            if (Exists(pList[i].Id))
                            {
                                Update(pList[i], trans);
                            }
                            else
                            {
                                add.Add(pList[i]);
                            }
                        }
                        if (add != null && add.Count > 0)
                        {
                            // The new products are turned into a DataTable and bulk-written to
                            // ProductData on the same transaction, so a later failure also removes
                            // them.
                            DataTable dtadd = DataTableHelper.ListToDataTable(add);
                            ExecuteSqlBatchTran(dtadd, "ProductData", trans);
                        }
                        // Unlike products, spec rows, spec names, spec values, custom items,
                        // customer prices and temporary attachments are inserted without an
                        // existence check, in that order. A null list throws here and the whole
                        // import rolls back.
                        for (int j = 0; j < psList.Count; j++)
                        {
                            productSpecDal.Add(psList[j], trans);
                        }
                        for (int j = 0; j < pnList.Count; j++)
                        {
                            specNameDal.Add(pnList[j], trans);
                        }
                        for (int j = 0; j < pvList.Count; j++)
                        {
                            specValueDal.Add(pvList[j], trans);
                        }
                        for (int j = 0; j < pciList.Count; j++)
                        {
                            pCustomItemDal.Add(pciList[j], trans);
                        }
                        for (int j = 0; j < pcmList.Count; j++)
                        {
                            pcmidDal.Add(pcmList[j], trans);
                        }
                        for (int j = 0; j < attList.Count; j++)
                        {
                            attTempDal.Add(attList[j], trans);
                        }

                        // Set before Commit; if Commit itself throws, the catch rolls back but
                        // Result has already been set to true.
                        result.Result = true;
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 保存商品对象.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="specList"></param>
        /// <returns></returns>
        public bool Save(BraveRel.Model.ProductData item, List<BraveRel.Model.ProductSpecData> specList, Model.Stock stockmodel)
        {
            // Helpers for a single product save, all sharing the transaction opened below.
            productSpecDal = new ProductSpecData(_dbName);
            stockdal = new StockDal(_dbName);
            multiproductDal = new MultiLevelProductDal(_dbName);
            Product_Category_mid product_Category_mid = new Product_Category_mid(_dbName);
            Product_CategoryShop_mid product_CategoryShop = new Product_CategoryShop_mid(_dbName);
            bool result = false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Existence by Id decides between updating and inserting the product row.
                        if (Exists(item.Id))
                        {
                            Update(item, trans);

                            // On update the old category links are deleted so that the loop below
                            // writes the full new set instead of adding duplicates.
                            product_Category_mid.DeleteByWhere(string.Format("ProductId={0}", item.Id), trans);
                        }
                        else
                        {
                            Add(item, trans);

                            //倍需多级商品表
                            if (item.ManufacturersId != item.CustomerId)
                            {
                                Model.MultiLevelProduct model = new Model.MultiLevelProduct()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManuProductId = item.Id,
                                    CustomerId = item.CustomerId,
                                    InventoryCount = 0,
                                    MarketPrice = item.MarketPrice,
                                    CostPrice = 0,
                                    IsHomeShow = false,
                                    HomeOrderIndex = 0,
                                    Release = true,
                                    State = 0,
                                    OrderIndex = item.OrderIndex,
                                    IsPutaway = item.AgencyAddProductNoAudit ? true : false,
                                    IsSurpassSale = false,
                                    IsAutoSoldout = false
                                };
                                multiproductDal.Add(model, trans);
                            }
                        }
                        //向库存表插入数据
                        if (stockmodel != null)
                        {
                            if (stockdal.Exists(stockmodel.Id))
                            {
                                stockdal.Update(stockmodel, trans);
                            }
                            else
                            {
                                stockdal.Add(stockmodel, trans);
                            }
                        }

                        // MultipleCategoryId must not be null, or the Split throws and the save
                        // rolls back. Empty pieces are skipped, so "3,,7" links categories 3 and
                        // 7.
                        foreach (string categoryid in item.MultipleCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            product_Category_mid.Add(new BraveRel.Model.Product_Category_mid()
                            {
                                ProductId = item.Id,
                                CategoryId = Transform.TransInt64(categoryid)
                            }, trans);
                        }
                        // Shop categories are optional and only added when the text is non-empty.
                        // Existing shop links are not deleted first.
                        if (!string.IsNullOrEmpty(item.ShopCategoryId))
                        {
                            foreach (string categoryid in item.ShopCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                product_CategoryShop.Add(new BraveRel.Model.Product_CategoryShop_mid()
                                {
                                    ProductId = item.Id,
                                    CategoryId = Transform.TransInt64(categoryid)
                                }, trans);
                            }
                        }

                        // Each spec row is upserted by Id; rows missing from specList are left as
                        // they are.
                        if (specList != null)
                        {
                            for (int i = 0; i < specList.Count(); i++)
                            {
                                if (productSpecDal.Exists(specList[i].Id))
                                {
                                    productSpecDal.Update(specList[i], trans);
                                }
                                else
                                {
                                    productSpecDal.Add(specList[i], trans);
                                }
                            }
                        }

                        // Commit comes before the flag, so true is returned only after the data is
                        // committed.
                        trans.Commit();
                        result = true;
                    }
                    catch
                    {
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        #region 下单页

        /// <summary>
        /// 保存下单页商品对象.
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="item"></param>
        /// <param name="customItemList"></param>
        /// <param name="specNameList">唯一的规格集合</param>
        /// <param name="specValueList">按规格分组的规格值集合</param>
        /// <param name="productspeclist"></param>
        /// <returns></returns>
        public string Insert(Guid manufacturersId, Guid QuarazoDataId, BraveRel.Model.ProductData item, List<Model.ProductCustomItemData> customItemList, Dictionary<string, BraveRel.Model.ProductSpecName> specNameList, Dictionary<string, Dictionary<string, BraveRel.Model.ProductSpecValue>> specValueList, IList<ProductSpec> productspeclist, bool addSearchImage = false, bool updateIsAllowPriceName = false)
        {
            // The helpers below share this call's transaction; several of them are only assigned
            // here and not used later in this method.
            attachmentdal = new AttachmentDataDal(_dbName);
            pcmidDal = new Product_customer_midDal(_dbName);
            pCustomItemDal = new ProductCustomItemDataDal(_dbName);
            plmidDal = new Product_level_midDal(_dbName);
            productSpecDal = new ProductSpecData(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            stockdal = new StockDal(_dbName);
            stockroomdal = new StockRoom(_dbName);
            multiproductDal = new MultiLevelProductDal(_dbName);
            levelDal = new LevelDataDal(_dbName);
            settingDal = new SystemSettingDal(_dbName);
            multilproductputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            recommandMatchDal = new RecommandMatchDal(_dbName);
            customerDal = new CustomerDataDal(_dbName);
            Product_Category_mid product_Category_mid = new Product_Category_mid(_dbName);
            Product_CategoryShop_mid product_CategoryShop = new Product_CategoryShop_mid(_dbName);

            // Loads the customer levels of QuarazoDataId once; each SKU's level entries are
            // matched against this list by Id.
            IList<Model.LevelData> levelList = DataTableHelper.DataTableToList<Model.LevelData>(levelDal.GetList(string.Format("ManufacturersId='{0}'", QuarazoDataId)));
            // Both "previous" lists stay empty in this method and are passed as such to
            // UpdateMultiLevelProductIsAllowPriceName.
            IList<Model.Product_level_mid> oldproductlevelList = new List<Model.Product_level_mid>();//之前的所有级别价
            // Declared outside the SKU loop, so it gathers the level rows of every SKU saved so
            // far and each later call below receives all of them.
            IList<Model.Product_level_mid> productlevelList = new List<Model.Product_level_mid>();//后面统一添加
            Model.Product_level_mid productlevelModel = null;
            IList<Model.Product_customer_mid> productcustomerList = new List<Model.Product_customer_mid>();//之前的指定价
            IList<Model.Product_customer_mid> pcustomermidlist = new List<Model.Product_customer_mid>();//后面统一添加
            Model.Product_customer_mid product_customer_mid_Model = null;
            // The pricing setting is read once before the transaction and feeds
            // GetProductLevelOrderPrice for every level row.
            bool pricesetting = settingDal.SalePriceSetting(QuarazoDataId);

            // Loading fees are rounded to two decimals with halves away from zero, for example
            // 1.005 becomes 1.01 and 1.004 becomes 1.00.
            item.LoadingFee = Math.Round(item.LoadingFee, 2, MidpointRounding.AwayFromZero);
            item.LoadingFee1 = Math.Round(item.LoadingFee1, 2, MidpointRounding.AwayFromZero);
            item.LoadingFee2 = Math.Round(item.LoadingFee2, 2, MidpointRounding.AwayFromZero);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //保存规格名
                        foreach (var item1 in specNameList)
                        {
                            // Deduplicates CustomSpecId and keeps only ids that convert to a value
                            // above zero. Example: "5,5,9" is stored as "5,9".
                            List<long> temp = new List<long>();
                            foreach (string customsepcid in item1.Value.CustomSpecId.Split(','))
                            {
                                long r = Transform.TransInt64(customsepcid);
                                if (r > 0 && !temp.Contains(r))
                                {
                                    temp.Add(r);
                                }
                            }
                            if (!specNameDal.Add(new BraveRel.Model.ProductSpecName()
                            {
                                Id = item1.Value.Id,
                                AffiliationId = item.AffiliationId,
                                Name = item1.Value.Name,
                                OrderIndex = item1.Value.OrderIndex,
                                Release = true,
                                IsAllowCustom = item1.Value.IsAllowCustom,
                                CustomSpecId = string.Join(",", temp),
                                MinCustomPrice = item1.Value.MinCustomPrice,
                                MaxCustomPrice = item1.Value.MaxCustomPrice
                            }, trans))
                            {
                                // Every failed insert returns a message after rolling back, so
                                // callers treat any non-empty return value as failure and "" as
                                // success.
                                trans.Rollback();
                                conn.Close();
                                return "保存规格错误！";
                            }
                        }

                        //保存规格值
                        foreach (var valueGroup in specValueList)
                        {
                            foreach (var item2 in valueGroup.Value)
                            {
                                if (!specValueDal.Add(new BraveRel.Model.ProductSpecValue()
                                {
                                    Id = item2.Value.Id,
                                    AffiliationId = item.AffiliationId,
                                    Value = item2.Value.Value,
                                    OrderIndex = item2.Value.OrderIndex,
                                    Release = true,
                                    IsCustom = item2.Value.IsCustom
                                }, trans))
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return "保存规格值错误！";
                                }
                            }
                        }

                        // Each SKU gets a CreateTime one second later than the previous one,
                        // starting at now plus one second. Example: three SKUs get now+1s, now+2s
                        // and now+3s, which keeps their creation order distinct.
                        DateTime dtIncrement = System.DateTime.Now;
                        foreach (ProductSpec productitem in productspeclist)
                        {
                            // Price-on-request entries have their OrderPrice set to 0 before
                            // anything is saved.
                            foreach (var productlevelitem in productitem.proLevelList)
                            {
                                productlevelitem.OrderPrice = (productlevelitem.IsAllowPriceName ? 0 : productlevelitem.OrderPrice);
                            }
                            foreach (var pricingitem in productitem.pricingList)
                            {
                                pricingitem.OrderPrice = (pricingitem.IsAllowPriceName ? 0 : pricingitem.OrderPrice);
                            }
                            // The same item object is reused for every SKU, and only the fields
                            // set here change per SKU. Every other field keeps the value from the
                            // caller or from the previous SKU.
                            item.Id = productitem.id;
                            item.CustomerId = QuarazoDataId;
                            item.ModelNum = productitem.modelNum;
                            item.ProductCode = productitem.productCode;
                            item.Barcode = productitem.productBarCode;
                            item.CostPrice = productitem.costPrice;
                            item.MarketPrice = productitem.markPrice;
                            item.PackingId = productitem.PackingId;
                            item.Description = productitem.Description;
                            item.DeliverStockQty = productitem.supplierStockQty;
                            // Products added by an agency either go straight on sale with
                            // AuditState 3 or wait for audit with AuditState 1 and are not put
                            // away. The manufacturer's own products get AuditState 0 and keep the
                            // caller's IsPutaway.
                            if (manufacturersId != QuarazoDataId)
                            {
                                if (item.AgencyAddProductNoAudit)
                                {
                                    item.IsPutaway = true;
                                    item.AuditState = 3;//不需审核，直接上架

                                }
                                else
                                {
                                    item.IsPutaway = false;
                                    item.AuditState = 1;//需要审核
                                }
                            }
                            else
                            {//厂家商品设置为待上架商品
                                item.AuditState = 0;
                            }
                            dtIncrement = dtIncrement.AddSeconds(1);
                            item.CreateTime = dtIncrement;
                            item.SupplyPutawayDownTime = TimeHelper.SqlMinTime;
                            // IsMatch is true if any photo of the SKU is marked as matching, and
                            // CustomType is 1 if any spec entry is custom, otherwise 0.
                            item.IsMatch = productitem.productSpecPhotoList.Any(prophoto => prophoto.isMatch == true);
                            item.CustomType = productitem.productSpecInfoList.Count(t => t.isCustom == true) > 0 ? 1 : 0;

                            // The main image is the photo with the lowest seq among those whose
                            // Type is not 2; with no such photo ImgName becomes empty.
                            var mainphoto = productitem.productSpecPhotoList.Where(psp => psp.Type != 2).OrderBy(psp => psp.seq).FirstOrDefault();
                            item.ImgName = mainphoto == null ? "" : mainphoto.photoName;
                            item.ImgHash = "";
                            if (!Add(item, trans))
                            {
                                trans.Rollback();
                                conn.Close();
                                return "保存商品(SKU)错误！";
                            }

                            foreach (ProductSpecInfo speceitem in productitem.productSpecInfoList)
                            {
                                // Each spec entry of the SKU gets a fresh row linking the product
                                // to its spec name and value Ids.
                                if (!productSpecDal.Add(new BraveRel.Model.ProductSpecData()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ProductId = productitem.id,
                                    AffiliationId = item.AffiliationId,
                                    SpecNameId = speceitem.specNameId,
                                    Name = speceitem.specName,
                                    SpecValueId = speceitem.specValueId,
                                    Value = speceitem.specValue
                                }, trans))
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return "保存商品(SKU)关联的规格与规格值错误！";
                                }
                            }

                            foreach (var specphotoitem in productitem.productSpecPhotoList)
                            {
                                // Only photos with a non-blank id2 are updated; id2 is converted
                                // to the attachment Id, and its OrderIndex and IsMatch are set
                                // from seq and isMatch.
                                if (!string.IsNullOrEmpty(specphotoitem.id2) && !string.IsNullOrWhiteSpace(specphotoitem.id2))
                                {
                                    if (!attachmentdal.Update(string.Format("[OrderIndex]={0},[IsMatch]={1}", specphotoitem.seq, specphotoitem.isMatch ? 1 : 0), string.Format("[Id]={0}", Transform.TransInt64(specphotoitem.id2)), trans))
                                    {
                                        trans.Rollback();
                                        conn.Close();
                                        return "更新图片(是否场景图)错误！";
                                    }
                                }
                            }

                            // The same custom attributes are copied to every SKU, each copy with a
                            // new Id.
                            foreach (var customitem in customItemList)
                            {
                                if (!pCustomItemDal.Add(new Model.ProductCustomItemData()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ProductId = productitem.id,
                                    Name = customitem.Name,
                                    Value = customitem.Value,
                                    OrderIndex = customitem.OrderIndex,
                                    Release = true
                                }, trans))
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return "保存商品(SKU)自定义属性错误！";
                                }
                            }
                            // Category links are written per SKU, using item.Id, which now holds
                            // this SKU's id.
                            foreach (string categoryid in item.MultipleCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                product_Category_mid.Add(new BraveRel.Model.Product_Category_mid()
                                {
                                    ProductId = item.Id,
                                    CategoryId = Transform.TransInt64(categoryid)
                                }, trans);
                            }
                            if (!string.IsNullOrEmpty(item.ShopCategoryId))
                            {
                                foreach (string categoryid in item.ShopCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    product_CategoryShop.Add(new BraveRel.Model.Product_CategoryShop_mid()
                                    {
                                        ProductId = item.Id,
                                        CategoryId = Transform.TransInt64(categoryid)
                                    }, trans);
                                }
                            }

                            //级别价
                            foreach (Model.Product_level_mid prolevelmodel in productitem.proLevelList)
                            {
                                // Level entries whose LevelId2 does not match any loaded level of
                                // QuarazoDataId are skipped.
                                Model.LevelData levelmodel = levelList.Where(l => l.Id == Transform.TransInt64(prolevelmodel.LevelId2)).FirstOrDefault();
                                if (levelmodel != null && levelmodel.Id > 0)
                                {
                                    decimal orderprice = Math.Round(prolevelmodel.OrderPrice, 2, MidpointRounding.AwayFromZero);
                                    // The level price that the pricing setting gives for this
                                    // level, market price and cost price; the entered price is
                                    // compared with it.
                                    decimal addprice = GetProductLevelOrderPrice(pricesetting, levelmodel, item.MarketPrice, item.CostPrice);

                                    //不符合批发价的设置
                                    if (!prolevelmodel.IsOrder || prolevelmodel.IsAllowPriceName || prolevelmodel.MinOrderCount > 0 || prolevelmodel.MaxOrderCount > 0 || orderprice != addprice)
                                    {
                                        productlevelModel = new Model.Product_level_mid()
                                        {
                                            Id = GetRandomId.CreateModelId(),
                                            ManufacturersId = QuarazoDataId,
                                            ProductId = productitem.id,
                                            LevelId = Transform.TransInt64(prolevelmodel.LevelId2),
                                            IsOrder = prolevelmodel.IsOrder,
                                            OrderPrice = orderprice == addprice ? 0 : orderprice,
                                            MinOrderCount = prolevelmodel.MinOrderCount,
                                            MaxOrderCount = prolevelmodel.MaxOrderCount,
                                            IsAllowPriceName = prolevelmodel.IsAllowPriceName,
                                            Release = true
                                        };

                                        if (!plmidDal.Add(productlevelModel, trans))
                                        {
                                            trans.Rollback();
                                            conn.Close();
                                            return "保存客户级别价格错误！";
                                        }

                                        // Kept for the downstream price-on-request update below
                                        // and for the calls made by later SKUs.
                                        productlevelList.Add(productlevelModel);
                                    }
                                }
                            }
                            // Runs only for products owned by someone other than the manufacturer,
                            // and only once at least one level row has been stored in this call.
                            if (item.CustomerId != manufacturersId)
                            {
                                if (productlevelList != null && productlevelList.Count() > 0)
                                {
                                    //将多级所有下级面议设置为1
                                    if (!plmidDal.UpdateMultiLevelProductIsAllowPriceName(manufacturersId, QuarazoDataId, item.Id, oldproductlevelList, productlevelList, null, null, trans))
                                    {
                                        trans.Rollback();
                                        conn.Close();
                                        ExceptionHandler.HandleException("设置所有下级经销商面议错误");
                                        return "设置所有下级经销商面议错误！";
                                    }
                                }
                            }

                            //特殊价格
                            foreach (Model.Product_customer_mid productlevelitem in productitem.pricingList)
                            {
                                // Customer-specified prices are always stored when listed, rounded
                                // to two decimals away from zero, with no comparison against a
                                // computed price.
                                product_customer_mid_Model = new Model.Product_customer_mid()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManufacturersId = QuarazoDataId,
                                    ProductId = productitem.id,
                                    CustomerId = productlevelitem.CustomerId,
                                    IsOrder = productlevelitem.IsOrder,
                                    OrderPrice = Math.Round(productlevelitem.OrderPrice, 2, MidpointRounding.AwayFromZero),
                                    MinOrderCount = productlevelitem.MinOrderCount,
                                    MaxOrderCount = productlevelitem.MaxOrderCount,
                                    IsAllowPriceName = productlevelitem.IsAllowPriceName,
                                    Release = true
                                };
                                if (!pcmidDal.Add(product_customer_mid_Model, trans))
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return "保存客户指定价格错误！";
                                }
                                pcustomermidlist.Add(product_customer_mid_Model);
                            }

                            // Recommended matches get OrderIndex 1, 2, 3 and so on, in the order
                            // of the SKU's list.
                            if (item.IsProcessRecommandProduct)
                            {
                                int i = 0;
                                foreach (Model.RecommandMatch recommandmatchmodel in productitem.recommandMatchList)
                                {
                                    i++;
                                    if (!recommandMatchDal.Add(new Model.RecommandMatch()
                                    {
                                        Id = GetRandomId.CreateModelId(),
                                        ManufacturersId = QuarazoDataId,
                                        ProductId = productitem.id,
                                        RecommandProductId = recommandmatchmodel.RecommandProductId,
                                        UnitId = recommandmatchmodel.UnitId,
                                        OrderIndex = i,
                                        Remark = "",
                                        Release = true
                                    }, trans))
                                    {
                                        trans.Rollback();
                                        conn.Close();
                                        return "保存推荐搭配商品错误！";
                                    }
                                }
                            }

                            //下级经销商商品如果设置的有指定价，则设置该下级经销商的下级都面议
                            if (item.CustomerId != manufacturersId)
                            {
                                // Passed with the "previous" customer list, which stays empty, and
                                // the customer rows gathered across all SKUs so far.
                                if (pcustomermidlist != null && pcustomermidlist.Count() > 0)
                                {
                                    //将多级所有下级的级别价面议改为1
                                    if (!plmidDal.UpdateMultiLevelProductIsAllowPriceName(manufacturersId, QuarazoDataId, item.Id, null, null, productcustomerList, pcustomermidlist, trans))
                                    {
                                        trans.Rollback();
                                        conn.Close();
                                        ExceptionHandler.HandleException("指定价设置所有下级经销商面议错误");
                                        return "指定价设置所有下级经销商面议错误！";
                                    }
                                }
                            }
                        }
                        // Commits all SKUs together, so an error in a later SKU also discards the
                        // earlier ones.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and rolled back, and their message is returned, so
                        // the caller sees them through the same non-empty return value as the
                        // validation failures.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }

            // An empty string means every SKU and its related rows were committed.
            return "";
        }
        #endregion
        #endregion

    }


}
