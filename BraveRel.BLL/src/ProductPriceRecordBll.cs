/*
 * Business-layer logic for product price change records. Paged lists are read from a table or a
 * view through the data-access object, then each row gets display names and a fallback effect
 * time. Unread records with Source=1 can be marked read, and before/after price snapshots are
 * passed to the data-access object to write market/cost, level and customer price records. Only
 * the formula method computes prices: it parses product ids, loads current prices, applies a +, -
 * or * rule rounded to cents, and passes old and new snapshots to the Add methods. The helper BLL
 * fields are created inside that method from the stored database name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using BraveRel.Redis;
namespace BraveRel.BLL
{
    /// <summary>
    /// Derives from ProductPriceRecord, and the parameterised constructor passes the database name
    /// to it, so base members work against the same database as this class.
    /// </summary>
    public class ProductPriceRecordBll : ProductPriceRecord
    {
        /// <summary>
        /// Database key given to the data-access object and to each helper BLL created in
        /// AddRecordForUpdatePriceByFormula. It is empty when the parameterless constructor is
        /// used.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Every read, update and record insert in this class goes through this object. It is
        /// created in both constructors, so it is never null after construction.
        /// </summary>
        private ProductPriceRecordDal productpricerecordDal;
        private ProductDataBll productBll;//取商品的销售价
        private Product_level_midBll prolevelmidBll;//商品的等级售价
        private Product_customer_midBll procustomermidBll;//商品针对顾客的售价
        private SystemSettingBll systemsettingBll;//系统设置 
        /// <summary>
        /// Like the other helper fields above, this is not set by either constructor. It is
        /// assigned inside AddRecordForUpdatePriceByFormula, so it stays null until that method
        /// reaches a level-price branch.
        /// </summary>
        private LevelDataBll levelBll;
        /// <summary>
        /// Uses an empty database name, so the data-access object and any helper BLLs are built
        /// with their parameterless or empty-key setup.
        /// </summary>
        public ProductPriceRecordBll()
        {
            this._dbName = "";
            this.productpricerecordDal = new ProductPriceRecordDal();
        }

        /// <summary>
        /// Keeps dbName so that the helper BLLs created later in the formula method point at the
        /// same database as the base class and the data-access object.
        /// </summary>
        public ProductPriceRecordBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            this.productpricerecordDal = new ProductPriceRecordDal(dbName);
        }
        /// <summary>
        /// Counts receives the total row count reported by the data layer for strWhere, not the
        /// size of the returned page.
        /// </summary>
        public override List<Model.ProductPriceRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // strWhere and orderBy are passed unchanged to the data layer, so the caller is
            // responsible for what they contain.
            DataTable list = productpricerecordDal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.ProductPriceRecord> recordmodelList = DataTableToList(list);
            // Display fields are filled after mapping, because they come from enum lookups and
            // formatting rather than from table columns.
            AdditionalListInfo(recordmodelList);
            return recordmodelList;
        }
        /// <summary>
        /// 读取视图
        /// </summary>
        /// <returns></returns>
        public IList<Model.ProductPriceRecord> GetModelViewList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Reads from the view rather than the table, so the rows can carry columns the table
            // lacks. The helper maps them by the model's property names.
            DataTable views = productpricerecordDal.GetViewList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            IList<Model.ProductPriceRecord> model = DataTableHelper.DataTableToList<Model.ProductPriceRecord>(views);
            // Same decoration as GetModelList, so both list sources show the same names and
            // effect-time fallback.
            AdditionalListInfo(model);
            return model;
        }
        /// <summary>
        /// 未读数量
        /// </summary>
        /// <returns></returns>
        public int GetNoReadQty()
        {
            return productpricerecordDal.GetNoReadQty();
        }
        /// <summary>
        /// 更新为已读
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool UpdateRead(string where)
        {
            // Only rows with Source equal to 1 that are still unread are candidates, so
            // already-read rows are never rewritten.
            string _where = "Source=1 AND IsRead=0";
            if (!string.IsNullOrEmpty(where))
            {
                // The caller's text is appended with no space or connective, so it must start with
                // its own, e.g. " AND Id=5" gives "Source=1 AND IsRead=0 AND Id=5".
                _where = _where + where;
            }
            // Returns whatever the data layer reports for the single-column update.
            return productpricerecordDal.Update("IsRead=1", _where);
        }

        #region 添加
        /// <summary>
        /// 根据价格明细插入价格记录
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="quarazoDataId">管理者Id</param>
        /// <param name="userAccount">厂家账号</param>
        /// <param name="operationtype">操作类型</param>
        /// <param name="mulproductModel">更新后数据</param>
        /// <param name="oldmulproductModel">更新前数据</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool AddPriceRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.MultiLevelProduct mulproductModel, Model.MultiLevelProduct oldmulproductModel, int checkType, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            // Forwards the single multi-level product pair, including checkType and the optional
            // effect time, to the data layer's overload of the same shape.
            return productpricerecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, operationtype, mulproductModel, oldmulproductModel, checkType, tran, effectTime);
        }

        /// <summary>
        /// 根据价格明细插入价格记录
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="quarazoDataId">管理者Id</param>
        /// <param name="userAccount">厂家账号</param>
        /// <param name="operationtype">操作类型</param>
        /// <param name="productModel">更新后数据</param>
        /// <param name="oldproductModel">更新前数据</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool AddPriceRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.ProductData productModel, Model.ProductData oldproductModel, int checkType, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            return productpricerecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productModel, oldproductModel, checkType, tran, effectTime);
        }

        /// <summary>
        /// 根据价格明细插入价格记录
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="quarazoDataId">管理者Id</param>
        /// <param name="userAccount">厂家账号</param>
        /// <param name="operationtype">操作类型</param>
        /// <param name="productList">更新后数据</param>
        /// <param name="oldproductList">更新前数据</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool AddPriceRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, IList<Model.ProductData> productList, IList<Model.ProductData> oldproductList, int checkType, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            return productpricerecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productList, oldproductList, checkType, tran, effectTime);
        }
        /// <summary>
        /// 根据价格明细插入价格记录
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="quarazoDataId">管理者Id</param>
        /// <param name="userAccount">厂家账号</param>
        /// <param name="operationtype">操作类型</param>
        /// <param name="mulproductList">更新后数据</param>
        /// <param name="oldmulproductList">更新前数据</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool AddPriceRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, IList<Model.MultiLevelProduct> mulproductList, IList<Model.MultiLevelProduct> oldmulproductList, int checkType, SqlTransaction tran)
        {
            // With a null or empty new list, nothing is written and the method reports success.
            if (mulproductList != null && mulproductList.Count > 0)
            {
                // Each multi-level product is reduced to a ProductData carrying only the price
                // fields the record writer compares. ManuProductId becomes the Id, so records are
                // keyed by the manufacturer's product id.
                IList<Model.ProductData> productList = new List<Model.ProductData>();
                foreach (Model.MultiLevelProduct pro in mulproductList)
                {
                    productList.Add(new Model.ProductData()
                    {
                        Id = pro.ManuProductId,
                        MarketPrice = pro.MarketPrice,
                        CostPrice = pro.CostPrice
                    });
                }

                IList<Model.ProductData> oldproductList = new List<Model.ProductData>();
                // A null old list becomes an empty one rather than null, so the data layer always
                // receives a list for the before state.
                if (oldmulproductList != null)
                {
                    foreach (Model.MultiLevelProduct pro in oldmulproductList)
                    {
                        oldproductList.Add(new Model.ProductData()
                        {
                            Id = pro.ManuProductId,
                            MarketPrice = pro.MarketPrice,
                            CostPrice = pro.CostPrice
                        });
                    }
                }
                // This overload takes no effect time, so the call passes none and the data layer's
                // own default applies.
                return productpricerecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productList, oldproductList, checkType, tran);
            }
            return true;
        }

        /// <summary>
        /// 添加商品等级售价记录
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <param name="operationtype"></param>
        /// <param name="productModel"></param>
        /// <param name="list"></param>
        /// <param name="oldlist"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool AddLevelRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.ProductData productModel, IList<Model.Product_level_mid> list, IList<Model.Product_level_mid> oldlist, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            // The level-price pair (new list and old list) for one product is passed through
            // unchanged, together with the transaction and optional effect time.
            return productpricerecordDal.AddLevelRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productModel, list, oldlist, tran, effectTime);
        }
        /// <summary>
        /// 添加商品等级售价记录
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="userAccount"></param>
        /// <param name="operationtype"></param>
        /// <param name="productList"></param>
        /// <param name="list"></param>
        /// <param name="oldlist"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool AddLevelRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, IList<Model.ProductData> productList, IList<Model.Product_level_mid> list, IList<Model.Product_level_mid> oldlist, SqlTransaction tran = null, DateTime effectTime = new DateTime())
        {
            return productpricerecordDal.AddLevelRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productList, list, oldlist, tran, effectTime);
        }
        /// <summary>
        /// Customer-price counterpart of AddLevelRecord for one product. The before and after
        /// customer price lists are handed to the data layer unchanged.
        /// </summary>
        public bool AddCustomerRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, Model.ProductData productModel, IList<Model.Product_customer_mid> list, IList<Model.Product_customer_mid> oldlist, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            return productpricerecordDal.AddCustomerRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productModel, list, oldlist, tran, effectTime);
        }
        /// <summary>
        /// Same as the single-product overload but for several products at once, used by the
        /// formula method's customer branch.
        /// </summary>
        public bool AddCustomerRecord(Guid manufacturersId, Guid quarazoDataId, string userAccount, ProductPriceRecordOperationTypeEnum operationtype, IList<Model.ProductData> productList, IList<Model.Product_customer_mid> list, IList<Model.Product_customer_mid> oldlist, SqlTransaction tran, DateTime effectTime = new DateTime())
        {
            return productpricerecordDal.AddCustomerRecord(manufacturersId, quarazoDataId, userAccount, operationtype, productList, list, oldlist, tran, effectTime);
        }

        /// <summary>
        /// 价格调整记录
        /// </summary>
        public bool AddRecordForUpdatePriceByFormula(Guid manufacturersId, Guid quarazoDataId, string userAccount,string proids,
            PriceType result, PriceType factor,string rule,string factor2, SqlTransaction tran, DateTime effectTime)
        {
            // Both helpers are created here from the stored database name, which is why the fields
            // are unset before this method is called.
            productBll = new ProductDataBll(this._dbName);
            systemsettingBll = new SystemSettingBll(this._dbName);
            
            //解析采集id
            List<long> proidList = new List<long>();
            // Keeps only entries that convert to a value above zero, e.g. "12,-3,7" yields 12 and
            // 7. The rebuilt string is used in the SQL filters below instead of the raw input.
            foreach (string s in proids.Split(','))
            {
                // The conversion is run once for the test and again for the value that is added.
                if (Transform.TransInt64(s) > 0)
                {
                    proidList.Add(Transform.TransInt64(s));
                }
            }
            string safeProids = string.Join(",", proidList);

            // result picks which price is rewritten and factor picks which price feeds the rule. A
            // combination not handled below writes nothing and still returns true.
            switch (result)
            {
                case PriceType.MarketPrice:
                case PriceType.CostPrice:
                    #region 市场价格 成本价格调整
                    // Market or cost prices can only be derived from the market or cost price,
                    // never from level or customer prices.
                    if (factor == PriceType.MarketPrice || factor == PriceType.CostPrice)
                    {
                        //原价格
                        IList<Model.ProductData> olditemlist = new List<Model.ProductData>();
                        // When the manufacturer is also the manager, current prices come straight
                        // from the product rows. Otherwise they come from the manager-specific
                        // price lookup, mapped to id, market price and cost price.
                        if (manufacturersId == quarazoDataId)
                        {
                            olditemlist = productBll.GetModelList(string.Format(" Id in({0})", safeProids));
                        }
                        else
                        {
                            foreach (var p in productBll.GetProductMarketCostOrderPrice(manufacturersId, quarazoDataId, Guid.Empty, proidList))
                            {
                                olditemlist.Add(new Model.ProductData()
                                {
                                    Id = p.ProductId,
                                    MarketPrice = p.MarketPrice,
                                    CostPrice = p.CostPrice
                                });
                            }
                        }


                        IList<Model.ProductData> itemlist = new List<Model.ProductData>();

                        //处理并插入市场价格变动记录
                        decimal market = 0;
                        decimal cost = 0;
                        decimal fac = 0;
                        // market and cost are reset to the product's current values each pass, so
                        // an unrecognised rule leaves the prices unchanged apart from rounding.
                        foreach (Model.ProductData pro in olditemlist)
                        {
                            market = pro.MarketPrice;
                            cost = pro.CostPrice;
                            // The operand is taken from the price chosen by factor, regardless of
                            // which price is being rewritten.
                            fac = (factor == PriceType.MarketPrice ? pro.MarketPrice : pro.CostPrice);

                            // The rule is compared after trimming, so " * " behaves like "*".
                            // factor2 is converted to a decimal on every use.
                            if ("+".Equals(rule.Trim()))
                            {
                                market = cost = fac + Transform.TransDecimal(factor2);
                            }
                            else if ("-".Equals(rule.Trim()))
                            {
                                market = cost = fac - Transform.TransDecimal(factor2);
                            }
                            else if ("*".Equals(rule.Trim()))
                            {
                                market = cost = fac * Transform.TransDecimal(factor2);
                            }

                            // Worked example: market 10.00, rule "*", factor2 1.2345 gives 12.345,
                            // which rounds to 12.35 because midpoints go away from zero.
                            market = Math.Round(market, 2, MidpointRounding.AwayFromZero);
                            cost = Math.Round(cost, 2, MidpointRounding.AwayFromZero);

                            // Only the price named by result takes the new value; the other keeps
                            // its old value. With result CostPrice the example gives cost 12.35
                            // and market 10.00.
                            itemlist.Add(new Model.ProductData()
                            {
                                Id = pro.Id,
                                MarketPrice = (result == PriceType.MarketPrice ? market : pro.MarketPrice),
                                CostPrice = (result == PriceType.CostPrice ? cost : pro.CostPrice)
                            });
                        }

                        // checkType 0 is passed, and the returned flag is not inspected.
                        this.AddPriceRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.FormulaUpdate, itemlist, olditemlist, 0, tran, effectTime);
                        #endregion
                        #region 等级售价调整
                        // A new market price also produces new level prices, computed from the new
                        // market price and each level's discount ratio.
                        if (result == PriceType.MarketPrice)
                        {
                            // The levels are those defined under the manager, quarazoDataId.
                            levelBll = new LevelDataBll(this._dbName);
                            decimal order = 0;
                            //原价格
                            systemsettingBll.SalePriceSetting(quarazoDataId);
                            List<Model.LevelData> levelist = levelBll.GetModelList(string.Format("ManufacturersId='{0}'", quarazoDataId));
                            // The before snapshot of level prices is fetched for exactly the ids
                            // in itemlist, i.e. the products whose prices were loaded.
                            IList<Model.Product_level_mid> oldprolevelist
                               = productBll.GetProductLevelPrice(manufacturersId, quarazoDataId, null, itemlist.Select(t => t.Id).ToList(), false);
                            IList<Model.Product_level_mid> prolevelist = new List<Model.Product_level_mid>();
                            bool isdrop = false;
                            // The drop-ship right is looked up only for a future effect time when
                            // the manufacturer is the manager; in every other case DropShipPower
                            // ends up false.
                            if(effectTime>DateTime.Now && manufacturersId==quarazoDataId)
                            {
                                ////计算一补供商品是否开可代发权限
                                isdrop = new AccountBll().ManufacturerCheckPower(manufacturersId, (long)UserPowerEnum.DropShip, null);
                            }
                            foreach (Model.ProductData product in itemlist)
                            {
                                // A product missing from the old list falls back to a blank
                                // ProductData, so its IsToDropship is the type's default.
                                var t= olditemlist.FirstOrDefault(t1 => t1.Id == product.Id) ?? new Model.ProductData();
                                foreach (var level in levelist)
                                {
                                    // Example: new market 12.35 with a DiscountRatio of 85 gives
                                    // 10.4975, stored as 10.50. OrderPrice and OrderPriceNew
                                    // receive the same value.
                                    order = Math.Round(product.MarketPrice * level.DiscountRatio / 100, 2, MidpointRounding.AwayFromZero);
                                    prolevelist.Add(new Model.Product_level_mid()
                                    {
                                        ProductId = product.Id,
                                        LevelId = level.Id,
                                        OrderPrice = order,
                                        DropShipPower = isdrop && t.IsToDropship,
                                        OrderPriceNew = order
                                    });
                                }
                            }
                            // Writes level records for every product-level pair, comparing against
                            // the before snapshot fetched above.
                            this.AddLevelRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.FormulaUpdate, itemlist, prolevelist, oldprolevelist, tran, effectTime);
                        }
                        #endregion
                    }
                    break;
                // Level prices are adjusted from their own stored values, not from the market
                // price.
                case PriceType.LevelPrice:
                    #region 等级售价调整
                    if (factor == PriceType.LevelPrice)
                    {
                        // systemsettingBll was already created at the top of the method, so only
                        // the level helpers are created here.
                        levelBll = new LevelDataBll(this._dbName);
                        prolevelmidBll = new Product_level_midBll(this._dbName);
                        //获取商品销售价设置
                        bool isBase = systemsettingBll.SalePriceSetting(quarazoDataId);
                        //获取管理者等级
                        List<Model.LevelData> levelist = levelBll.GetModelList(string.Format("ManufacturersId='{0}'", quarazoDataId));
                        //获取商品近期价格
                        List<Model.ProductData> olditemlist = new List<Model.ProductData>();
                        // Current market and cost prices are needed only to price levels that have
                        // no stored row.
                        if (manufacturersId == quarazoDataId)
                        {
                            olditemlist = productBll.GetModelList(string.Format(" Id in({0})", safeProids));
                        }
                        else
                        {
                            foreach (var p in productBll.GetProductMarketCostOrderPrice(manufacturersId, quarazoDataId, Guid.Empty, proidList))
                            {
                                olditemlist.Add(new Model.ProductData()
                                {
                                    Id = p.ProductId,
                                    MarketPrice = p.MarketPrice,
                                    CostPrice = p.CostPrice
                                });
                            }
                        }

                        IList<Model.ProductData> itemlist = new List<Model.ProductData>();
                        // The before values are the level prices stored under the manager,
                        // quarazoDataId, for the parsed ids.
                        IList<Model.Product_level_mid> oldprolevelist = prolevelmidBll.GetModelList(string.Format(" ManufacturersId='{0}' and ProductId in({1})", quarazoDataId, safeProids));
                        IList<Model.Product_level_mid> prolevelist = new List<Model.Product_level_mid>();
                        decimal orderPrice = 0;
                        bool isdrop = false;
                        if (effectTime > DateTime.Now && manufacturersId == quarazoDataId)
                        {
                            ////计算一补供商品是否开可代发权限
                            isdrop = new AccountBll().ManufacturerCheckPower(manufacturersId, (long)UserPowerEnum.DropShip, null);
                        }
                        // Every loaded product is paired with every manager level, so a product
                        // with three levels adds three new level rows.
                        foreach (Model.ProductData product in olditemlist)
                        {
                            foreach (var level in levelist)
                            {
                                // Each product id is added to itemlist once, however many levels
                                // it has.
                                if (itemlist.Where(p => p.Id == product.Id).Count() <= 0)
                                {
                                    itemlist.Add(new Model.ProductData()
                                    {
                                        Id = product.Id
                                    });
                                }
                                // Looks up the stored level price for this product and level in
                                // the before snapshot.
                                Model.Product_level_mid plevel = oldprolevelist.Where(plm => plm.LevelId == level.Id &&
                                                                plm.ProductId == product.Id).FirstOrDefault();
                                // A missing row, or one whose Id is not positive, is replaced by a
                                // computed default built from the current market and cost prices.
                                if (plevel == null || plevel.Id <= 0)
                                {
                                    plevel = new Model.Product_level_mid()
                                    {
                                        ManufacturersId = quarazoDataId,
                                        ProductId = product.Id,
                                        LevelId = level.Id,
                                        OrderPrice = productBll.GetProductLevelOrderPrice(isBase, level, product.MarketPrice, product.CostPrice)
                                    };
                                    // The computed default is added to the before snapshot, so the
                                    // record shows it as the old price the rule was applied to.
                                    oldprolevelist.Add(plevel);
                                }
                                // The rule is applied to the existing or defaulted level price.
                                // For example, 50.00 with "-" and factor2 5 gives 45.00.
                                if ("+".Equals(rule.Trim()))
                                {
                                    orderPrice = plevel.OrderPrice + Transform.TransDecimal(factor2);
                                }
                                else if ("-".Equals(rule.Trim()))
                                {
                                    orderPrice = plevel.OrderPrice - Transform.TransDecimal(factor2);
                                }
                                else if ("*".Equals(rule.Trim()))
                                {
                                    orderPrice = plevel.OrderPrice * Transform.TransDecimal(factor2);
                                }
                                // Rounded to cents with midpoints away from zero, as in the
                                // market/cost branch.
                                orderPrice = Math.Round(orderPrice, 2, MidpointRounding.AwayFromZero);
                                prolevelist.Add(new Model.Product_level_mid()
                                {
                                    ProductId = plevel.ProductId,
                                    LevelId = plevel.LevelId,
                                    OrderPrice = orderPrice,
                                    DropShipPower = isdrop && product.IsToDropship,
                                    OrderPriceNew = orderPrice
                                });
                            }
                        }
                        // The before list passed here includes any defaults added inside the loop.
                        this.AddLevelRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.FormulaUpdate, itemlist, prolevelist, oldprolevelist, tran, effectTime);
                    }
                    break;
                #endregion
                // Customer prices are adjusted only where a stored customer price row exists;
                // products with none produce no record.
                case PriceType.CustomerPrice:
                    #region 一激活顾客售价调整
                    if (factor == PriceType.CustomerPrice)
                    {
                        // Customer prices are read under the manager, quarazoDataId, for the parsed
                        // ids.
                        procustomermidBll = new Product_customer_midBll(this._dbName);
                        //获取商品近期价格
                        IList<Model.ProductData> itemlist = new List<Model.ProductData>();
                        IList<Model.Product_customer_mid> oldprolevelist
                            = procustomermidBll.GetModelList(string.Format(" ManufacturersId='{0}' and ProductId in({1})", quarazoDataId, safeProids));
                        IList<Model.Product_customer_mid> prolevelist = new List<Model.Product_customer_mid>();
                        decimal orderPrice = 0;
                        // The loop walks the stored rows, so one product with several customers
                        // yields several adjusted rows but a single itemlist entry.
                        foreach (Model.Product_customer_mid procustomermidModel in oldprolevelist)
                        {

                            // Prevents the same product id from being listed twice when it has
                            // prices for more than one customer.
                            if (itemlist.Where(p => p.Id == procustomermidModel.ProductId).Count() <= 0)
                            {
                                itemlist.Add(new Model.ProductData()
                                {
                                    Id = procustomermidModel.ProductId
                                });
                            }

                            if ("+".Equals(rule.Trim()))
                            {
                                orderPrice = procustomermidModel.OrderPrice + Transform.TransDecimal(factor2);
                            }
                            else if ("-".Equals(rule.Trim()))
                            {
                                orderPrice = procustomermidModel.OrderPrice - Transform.TransDecimal(factor2);
                            }
                            else if ("*".Equals(rule.Trim()))
                            {
                                orderPrice = procustomermidModel.OrderPrice * Transform.TransDecimal(factor2);
                            }
                            orderPrice = Math.Round(orderPrice, 2, MidpointRounding.AwayFromZero);
                            // Each new row keeps its product and customer pairing and carries only
                            // the adjusted price.
                            prolevelist.Add(new Model.Product_customer_mid()
                            {
                                ProductId = procustomermidModel.ProductId,
                                CustomerId = procustomermidModel.CustomerId,
                                OrderPrice = orderPrice
                            });
                        }
                        // Writes the customer records with the stored rows as the before state.
                        this.AddCustomerRecord(manufacturersId, quarazoDataId, userAccount, ProductPriceRecordOperationTypeEnum.FormulaUpdate, itemlist, prolevelist, oldprolevelist, tran, effectTime);
                    }
                    break;
                    #endregion
            }
            // The method returns true whatever the record-writing calls reported.
            return true;
        }
        #endregion

        #region 显示
        /// <summary>
        /// 获取记录类型
        /// </summary>
        /// <param name="recordType"></param>
        /// <returns></returns>
        public string GetTypeName(int recordType)
        {
            // Returns an empty string when no enum value matches.
            string typename = "";
            foreach (var v in EnumData.EnumToList<ProductPriceRecordTypeEnum>())
            {
                // The scan does not stop at the first hit, so if two entries shared a value the
                // last one's description would win.
                if (recordType == v.EnumValue)
                {
                    typename = v.Desction;
                }
            }
            return typename;
        }
        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <param name="recordOperation"></param>
        /// <returns></returns>
        public string GetOperationName(int recordOperation)
        {
            string typename = "";
            foreach (var v in EnumData.EnumToList<ProductPriceRecordOperationTypeEnum>())
            {
                if (recordOperation == v.EnumValue)
                {
                    typename = v.Desction;
                }
            }
            return typename;
        }
        /// <summary>
        /// 获取修改类型
        /// </summary>
        /// <param name="recordUpdate"></param>
        /// <returns></returns>
        public string GetUpdateName(int recordUpdate)
        {
            string typename = "";
            foreach (var v in EnumData.EnumToList<ProductPriceRecordUpdateTypeEnum>())
            {
                if (recordUpdate == v.EnumValue)
                {
                    typename = v.Desction;
                }
            }
            return typename;
        }
        /// <summary>
        /// 附加列表信息
        /// </summary>
        /// <param name="recordList"></param>
        public void AdditionalListInfo(IList<Model.ProductPriceRecord> recordList)
        {
            // A null list is ignored, and rows are updated in place.
            if (recordList != null)
            {
                foreach (Model.ProductPriceRecord p in recordList)
                {
                    // Each code is turned into its enum description, with an empty string for an
                    // unknown code.
                    p.TypeName = GetTypeName(p.Type);
                    p.OperationTypeName = GetOperationName(p.OperationType);
                    p.UpdateTypeName = GetUpdateName(p.UpdateType);
                    // The creation time is formatted as a long date-time using "." as the
                    // separator.
                    p.CreateTimeStr = Transform.TimeToString(p.CreateTime, TimeTransCategory.LongDateTime, ".");
                    // An effect time at or below the SQL minimum means none was set, so the
                    // creation time is shown in its place.
                    if (p.EffectTime <= TimeHelper.SqlMinTime)
                    {
                        p.EffectTime = p.CreateTime;
                    }

                }
            }
        }
        #endregion
    }
}
