/*
 * Business logic for the product-to-level rows, centred on the price-by-negotiation flag
 * (IsAllowPriceName). Most methods pass straight through to Product_level_midDal, sometimes
 * turning a DataTable into models on the way. SetAllowPriceName marks ProductData items, using
 * customer-specific rows first and level rows second. The two SetProductLevelAllowPriceName
 * overloads copy per-level flags, fetched for a manufacturer and dealer pair, onto lists the
 * caller passes in. BathPriceName parses id strings, loads or creates level rows, flips their
 * flags and saves them in one DAL call; for a dealer acting below a manufacturer, it then sends
 * per-product before and after lists through UpdateMultiLevelProductIsAllowPriceName.
 */
using System;
using System.Data;
using BraveRel.Model;
using BraveRel.DAL;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 竞价档次区间 mid业务类
    /// </summary>
    public class Product_level_midBll : Product_level_mid
    {
        /// <summary>
        /// Database name handed to the DAL and to every helper BLL created later; the parameterless
        /// constructor sets it to an empty string, so helpers built in SetAllowPriceName and
        /// BathPriceName then receive that empty name as well.
        /// </summary>
        private string _dbName;
        Product_level_midDal dal;
        /// <summary>
        /// These three helper fields are assigned only inside SetAllowPriceName, afresh on each
        /// call that has products; until then they stay null.
        /// </summary>
        Product_customer_midBll cusmidBll;
        CustomerDataBll customerBll;
        SystemSettingBll systemSettingBll;

        #region constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public Product_level_midBll()
        {
            _dbName = "";
            dal = new Product_level_midDal();
        }

        /// <summary>
        /// The name goes to the base constructor and the DAL, and is stored so that helper BLLs
        /// created later use the same name.
        /// </summary>
        public Product_level_midBll(string dbName):base(dbName)
        {
            _dbName = dbName;
            dal = new Product_level_midDal(dbName);
        }

        #endregion constructor

        #region function method

        /// <summary>
        /// 批量插入或修改数据
        /// </summary>
        /// <param name="dt">datatable 数据集</param>
        /// <param name="tableName">表名</param>
        /// <returns>true 成功 false失败</returns>
        public bool SaveBulk(DataTable dt, string tableName)
        {
            // A null or empty table counts as success without any database call; otherwise the
            // DAL's batch transaction result is returned unchanged.
            if (dt != null && dt.Rows.Count > 0) //判断表数据是否为空
            {
                return dal.ExecuteSqlBatchTran(dt, tableName);
            }
            return true;
        }

        /// <summary>
        /// The four GetProductLevelMid_IsAllowPriceName overloads differ only in argument types and
        /// forward unchanged to the DAL; this one narrows by level id, while the overload taking a
        /// customer Guid narrows by customer instead.
        /// </summary>
        public Model.Product_level_mid GetProductLevelMid_IsAllowPriceName(Guid manufacturersId, Guid affidataId, Int64 levelId, Int64 productId)
        {
            return dal.GetProductLevelMid_IsAllowPriceName(manufacturersId, affidataId, levelId, productId);
        }

        public IList<Model.Product_level_mid> GetProductLevelMid_IsAllowPriceName(Guid affidataId, string productIds)
        {
            return dal.GetProductLevelMid_IsAllowPriceName(affidataId, productIds);
        }

        public Model.Product_level_mid GetProductLevelMid_IsAllowPriceName(Guid manufacturersId, Guid affidataId, Guid customerId, Int64 productId)
        {
            return dal.GetProductLevelMid_IsAllowPriceName(manufacturersId, affidataId, customerId, productId);
        }

        public IList<Model.Product_level_mid> GetProductLevelMid_IsAllowPriceName(Guid affidataId, Int64 productId)
        {
            return dal.GetProductLevelMid_IsAllowPriceName(affidataId, productId);
        }

        public bool GetCustomerIsAllowPriceName(Guid customerId, Int64 productId)
        {
            return dal.GetCustomerIsAllowPriceName(customerId, productId);
        }

        /// <summary>
        /// The DAL receives the old allowance list alongside the replacement rows, so the caller
        /// must fetch that list before building the new one.
        /// </summary>
        public bool DeleteAndAdd(Int64 productId, List<Model.Product_level_mid> list, Guid manuId, IList<ProductLevelAllowPriceName> oldProAllowPriceList)
        {
            return this.dal.DeleteAndAdd(productId, list, manuId, oldProAllowPriceList);
        }

        /// <summary>
        /// 获取关联数据 - 商品产品线档次中间表数据集
        /// </summary>
        /// <returns></returns>
        public IList<Model.Product_level_mid> GetListByWhere(string wheresql)
        {
            // GetList takes the where clause as raw text; the DataTable it returns is turned into
            // models by DataTableHelper.
            return DataTableHelper.DataTableToList<Model.Product_level_mid>(GetList(wheresql));
        }

        public List<bool> GetExistLevelPriceByProductIds(List<Int64> productIds, string where)
        {
            return dal.GetExistLevelPriceByProductIds(productIds, where);
        }

        public IList<Model.Product_level_mid> GetProductLevelPrice(Guid affidataId, Int64 levelId, Int64 productId)
        {
            // Here the DAL returns a DataTable, which is converted to models; the list-returning
            // overloads above already get models from the DAL.
            return DataTableHelper.DataTableToList<Model.Product_level_mid>(this.dal.GetProductLevelPrice(affidataId, levelId, productId));
        }
        #endregion function method

        #region PriceName - 价格面议

        /// <summary>
        /// 获取商品产品线档次面议数据
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productIdList"></param>
        /// <param name="isAllowPriceName"></param>
        /// <returns></returns>
        public IList<Model.Product_level_mid> GetProductLevelMid(Guid customerId, List<Int64> productIdList, bool? isAllowPriceName)
        {
            // A null isAllowPriceName is passed through to the DAL as is; SetAllowPriceName always
            // passes true.
            return DataTableHelper.DataTableToList<Model.Product_level_mid>(this.dal.GetProductLevelMid(customerId, productIdList, isAllowPriceName));
        }

        /// <summary>
        /// 设置商品价格面议标识
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productList"></param>
        public void SetAllowPriceName(Guid customerId, List<Model.ProductData> productList)
        {
            // Nothing happens for a null or empty list; products are only ever switched on here,
            // never reset, so a flag already true on entry stays true.
            if (productList != null && productList.Count > 0)
            {
                //初始化业务类
                customerBll = new CustomerDataBll(this._dbName);
                systemSettingBll = new SystemSettingBll(this._dbName);
                cusmidBll = new Product_customer_midBll(this._dbName);
                Guid manId = Guid.Empty;
                //获取厂商 判断厂商是开启了价格面议
                var cusData = customerBll.GetModel(customerId);
                // The customer's ParentId is taken as the manufacturer id; an unknown customer
                // yields Guid.Empty, which skips all the work below, as does a manufacturer
                // without the price-by-negotiation setting.
                manId = cusData == null ? Guid.Empty : cusData.ParentId;
                if (manId != Guid.Empty && systemSettingBll.IsUsePriceName(manId))
                {
                    //获取所有商品产品线档次价格数据
                    var productLevelMidList = this.GetProductLevelMid(customerId, productList.Select(pro => pro.Id).ToList(), true);
                    //获取经销商商品采购额度数据
                    var productCustomerMidList = cusmidBll.GetProductCustomerMid(customerId, productList.Select(pro => pro.Id).ToList());
                    // Normalised to an empty list so the Where count in the second pass can run
                    // even when the lookup returns null.
                    productCustomerMidList = productCustomerMidList == null ? new List<Model.Product_customer_mid>() : productCustomerMidList;
                    //设置为经销商设置的价格面议优先
                    if (productCustomerMidList != null && productCustomerMidList.Count > 0)
                    {
                        // First pass: any customer row for the product with IsAllowPriceName true
                        // marks the product.
                        foreach (var item in productList)
                        {
                            foreach (var item1 in productCustomerMidList)
                            {
                                if (item.Id == item1.ProductId && item1.IsAllowPriceName)
                                {
                                    item.AffidataIsAllowPriceName = true;
                                }
                            }
                        }
                    }
                    if (productLevelMidList != null && productLevelMidList.Count > 0)
                    {
                        foreach (var product in productList)
                        {
                            foreach (var item in productLevelMidList)
                            {
                                if (product.Id == item.ProductId)
                                {
                                    // Second pass: a level row counts only when the customer has
                                    // no row at all for this product, so a customer row set to
                                    // false overrides the level rows. Example: product 7 has a
                                    // flagged level row and a customer row with false; the first
                                    // pass ignores the false row and this check also skips it,
                                    // leaving product 7 unmarked.
                                    if (productCustomerMidList.Where(pcl => pcl.ProductId == product.Id).Count() <= 0)
                                    {
                                        product.AffidataIsAllowPriceName = true;
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新商品档次价格面议状态(下级经销商)
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="quarazoDataId">当前经销商id</param>
        /// <param name="productId">商品id</param>
        /// <param name="oldprolevelmidList">更新前商品档次价格面议</param>
        /// <param name="newprolevelmidList">更新后商品档次价格面议</param>
        /// <param name="oldprocustomermidList">更新前经销商商品价格面议</param>
        /// <param name="newprocustomermidList">更新后经销商商品价格面议</param>
        /// <returns></returns>
        public bool UpdateMultiLevelProductIsAllowPriceName(Guid manufacturersId, Guid quarazoDataId, Int64 productId, IList<Model.Product_level_mid> oldprolevelmidList, IList<Model.Product_level_mid> newprolevelmidList, IList<Model.Product_customer_mid> oldprocustomermidList, IList<Model.Product_customer_mid> newprocustomermidList)
        {
            // When the manufacturer and dealer ids are equal, success is returned without any DAL
            // call; otherwise all four lists go to the DAL with a null final argument.
            if (manufacturersId == quarazoDataId)
                return true;
            return dal.UpdateMultiLevelProductIsAllowPriceName(manufacturersId, quarazoDataId, productId, oldprolevelmidList, newprolevelmidList, oldprocustomermidList, newprocustomermidList, null);
        }

        /// <summary>
        /// 获取采购商商品档次价格面议数据
        /// </summary>
        /// <param name="ManufacturersId">厂商id</param>
        /// <param name="QuarazoDataId">经销商id</param>
        /// <param name="ProductIds">商品id</param>
        /// <returns></returns>
        public IList<ProductLevelAllowPriceName> GetProductLevelAllowPriceName(Guid ManufacturersId, Guid QuarazoDataId, string ProductIds)
        {
            return DataTableHelper.DataTableToList<ProductLevelAllowPriceName>(this.dal.GetProductLevelAllowPriceName(ManufacturersId, QuarazoDataId, ProductIds));
        }

        /// <summary>
        /// 设置商品档次价格面议数据
        /// </summary>
        /// <param name="manufacturersId">厂商id</param>
        /// <param name="quarazoDataId">经销商id</param>
        /// <param name="productId">商品id</param>
        /// <param name="prolevelList">商品档次价格面议数据</param>
        public void SetProductLevelAllowPriceName(Guid manufacturersId, Guid quarazoDataId, Int64 productId, IList<Model.Product_level_mid> prolevelList)
        {
            // Nothing changes unless the product id is positive and the list has items; allowance
            // rows are fetched for this one product only.
            if (productId > 0 && prolevelList != null && prolevelList.Count > 0)
            {
                IList<ProductLevelAllowPriceName> prolevelAllowPriceList = this.GetProductLevelAllowPriceName(manufacturersId, quarazoDataId, productId.ToString());
                if (prolevelAllowPriceList != null && prolevelAllowPriceList.Count > 0)
                {
                    foreach (var item in prolevelAllowPriceList)
                    {
                        foreach (var item1 in prolevelList)
                        {
                            // Items are matched on both level and product; unmatched items keep
                            // their values, and if several allowance rows match one item, the last
                            // one copied wins.
                            if (item.LevelId == item1.LevelId && item.ProductId == item1.ProductId)
                            {
                                item1.IsAllowPriceName = item.IsAllowPriceName;
                                item1.CustomAllowPriceName = item.CustomAllowPriceName;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 设置商品档次价格面议数据
        /// </summary>
        /// <param name="manufacturersId">厂商id</param>
        /// <param name="quarazoDataId">经销商id</param>
        /// <param name="productId">商品id</param>
        /// <param name="prolevelList">商品档次价格面议数据</param>
        public void SetProductLevelAllowPriceName(Guid manufacturersId, Guid quarazoDataId, Int64 productId, IList<View_ProductLevelMid> prolevelList)
        {
            if (productId > 0 && prolevelList != null && prolevelList.Count > 0)
            {
                IList<ProductLevelAllowPriceName> prolevelAllowPriceList = this.GetProductLevelAllowPriceName(manufacturersId, quarazoDataId, productId.ToString());
                if (prolevelAllowPriceList != null && prolevelAllowPriceList.Count > 0)
                {
                    foreach (var item in prolevelAllowPriceList)
                    {
                        foreach (var item1 in prolevelList)
                        {
                            // This overload compares the view's Id, converted to Int64, with
                            // LevelId and copies only IsAllowPriceName, not CustomAllowPriceName.
                            if (item.LevelId == BraveRel.Comm.Transform.TransInt64(item1.Id))
                            {
                                item1.IsAllowPriceName = item.IsAllowPriceName;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 批量设置商品是否为价格面议
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="proIds"></param>
        /// <param name="levelIds"></param>
        /// <param name="isCancel"></param>
        /// <param name="userAccount"></param>
        public bool BathPriceName(Guid manufacturersId, Guid affidataId, string proIds, string levelIds, bool isCancel, string userAccount)
        {
            // Created before the try block; it is used only when no product ids are supplied.
            ProductDataBll proBll = new ProductDataBll(_dbName);
            try
            {
                //价格面议 - 日志
                bool isSavePriceRecord = false;

                List<Int64> proIdList = new List<Int64>();
                //商品主键字符串转为集合
                foreach (var p in proIds.Split(','))
                {
                    // Ids are split on commas and kept only when Transform.TransInt64 yields a
                    // positive value, so blanks and zeros drop out; a null proIds or levelIds
                    // throws inside the try and ends in the catch, returning false.
                    Int64 pId = Transform.TransInt64(p);
                    if (pId > 0)
                    {
                        proIdList.Add(pId);
                    }
                }

                List<Int64> levelIdList = new List<Int64>();
                //商品档次主键字符串转为集合
                foreach (var l in levelIds.Split(','))
                {
                    Int64 lId = Transform.TransInt64(l);
                    if (lId > 0)
                    {
                        levelIdList.Add(lId);
                    }
                }

                List<Model.ProductPriceRecord> priceRecordList = new List<Model.ProductPriceRecord>();

                List<Model.Product_level_mid> productLevelMidList = new List<Model.Product_level_mid>();

                if (proIdList.Count > 0)
                {
                    // With explicit products, the existing rows for those products and levels are
                    // loaded, filtered by affidataId in the ManufacturersId column, which new rows
                    // below also receive.
                    productLevelMidList = this.GetModelList(string.Format("ManufacturersId='{0}' AND LevelId IN ({1}) AND ProductId IN ({2})",
                        affidataId, string.Join<Int64>(",", levelIdList), string.Join<Int64>(",", proIdList)));
                }
                else
                {
                    // Without products, every row for the levels under affidataId is loaded, and
                    // the product list is then replaced by all released products of the
                    // manufacturer that the acting party can see.
                    productLevelMidList = this.GetModelList(string.Format("ManufacturersId='{0}' AND LevelId IN ({1}) ",
                        affidataId, string.Join<Int64>(",", levelIdList)));

                    string whereSql = string.Format("ManufacturersId='{0}' AND Release=1 ", manufacturersId);

                    // Visibility filter: for the manufacturer itself, products whose CustomerId is
                    // its own id or empty; for a dealer, products whose CustomerId is the dealer,
                    // the manufacturer or empty.
                    if (manufacturersId == affidataId)
                    {
                        whereSql += string.Format(" AND (CustomerId='{0}' OR CustomerId='{1}') ", affidataId, Guid.Empty);
                    }
                    else
                    {
                        whereSql += string.Format(" AND (CustomerId='{0}' OR CustomerId='{1}' OR CustomerId='{2}') ", affidataId, manufacturersId, Guid.Empty);
                    }

                    proIdList = proBll.GetProductIdList(whereSql, "");
                }

                // This snapshot of the allowance state is taken before any change and later
                // supplies the old values for the lower-dealer update.
                var proLevelAllowPriceList = this.GetProductLevelAllowPriceName(manufacturersId, affidataId, string.Join<Int64>(",", proIdList));

                //遍历商品
                foreach (var pId in proIdList)
                {
                    //遍历档次区间
                    foreach (var lId in levelIdList)
                    {
                        //查找中间表记录
                        Model.Product_level_mid proLevelMid = productLevelMidList.FirstOrDefault(t => t.ProductId == pId && t.LevelId == lId);

                        //判断是取消价格面议还是设置为价格面议
                        if (isCancel)
                        {
                            //数据库中有商品档次数据，并且是价格面议
                            if (proLevelMid != null && proLevelMid.IsAllowPriceName)
                            {
                                // Cancel mode touches only existing rows that are currently
                                // flagged; missing pairs and rows already unflagged stay exactly
                                // as loaded.
                                proLevelMid.IsAllowPriceName = false;

                                #region 厂商自主上架是否属于不能上架的情况 则更改release为false

                                if (manufacturersId == affidataId)
                                {
                                    // For the manufacturer's own rows: if the row is orderable
                                    // with zero min count, max count and price, which is the shape
                                    // the set branch creates, it loses Release. A row with any of
                                    // these values set stays released. Example: IsOrder true,
                                    // counts 0 and 0, OrderPrice 0 gives Release false.
                                    if (!proLevelMid.IsOrder || proLevelMid.MinOrderCount > 0 || proLevelMid.MaxOrderCount > 0 || proLevelMid.OrderPrice > 0)
                                    {
                                        proLevelMid.IsAllowPriceName = false;
                                    }
                                    else
                                    {
                                        proLevelMid.Release = false;
                                    }
                                }

                                #endregion

                                //保存操作记录
                                if (isSavePriceRecord)
                                {
                                    priceRecordList.Add(new Model.ProductPriceRecord()
                                    {
                                        Id = System.Guid.NewGuid(),
                                        ManufacturersId = manufacturersId,
                                        CustomerId = affidataId,
                                        ProductId = pId,
                                        PriceLevelId = lId,
                                        Type = 3,
                                        OperationType = 13,
                                        UpdateType = 2,
                                        OldPrice = -1,
                                        NewPrice = proLevelMid.OrderPrice,
                                        CreateTime = System.DateTime.Now,
                                        Creater = userAccount
                                    });
                                }
                            }
                        }
                        else
                        {
                            //数据库中有该条商品档次记录
                            if (proLevelMid != null)
                            {
                                //保存操作记录
                                if (!proLevelMid.IsAllowPriceName && isSavePriceRecord)
                                {
                                    decimal oldOrderPrice = proLevelMid.OrderPrice;
                                    priceRecordList.Add(new Model.ProductPriceRecord()
                                    {
                                        Id = System.Guid.NewGuid(),
                                        ManufacturersId = manufacturersId,
                                        CustomerId = affidataId,
                                        ProductId = pId,
                                        PriceLevelId = lId,
                                        Type = 3,
                                        OperationType = 13,
                                        UpdateType = 2,
                                        OldPrice = oldOrderPrice,
                                        NewPrice = -1,
                                        CreateTime = System.DateTime.Now,
                                        Creater = userAccount
                                    });
                                }
                                // Set mode flags every existing row, whatever its previous state.
                                proLevelMid.IsAllowPriceName = true;
                            }
                            else //不存在商品档次的数据的情况下 给新增一条数据
                            {
                                // A missing product-level pair gets a new row that is orderable,
                                // released and hidden, with zero price and counts and the flag on;
                                // appending it means it reaches SavePriceName with the loaded
                                // rows.
                                proLevelMid = new Model.Product_level_mid()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManufacturersId = affidataId,
                                    ProductId = pId,
                                    LevelId = lId,
                                    IsOrder = true,
                                    OrderPrice = 0,
                                    MinOrderCount = 0,
                                    MaxOrderCount = 0,
                                    IsAllowPriceName = true,
                                    Release = true,
                                    IsHidden = true
                                };

                                productLevelMidList.Add(proLevelMid);

                                //保存操作记录
                                if (isSavePriceRecord)
                                {
                                    priceRecordList.Add(new Model.ProductPriceRecord()
                                    {
                                        Id = System.Guid.NewGuid(),
                                        ManufacturersId = manufacturersId,
                                        CustomerId = affidataId,
                                        ProductId = pId,
                                        PriceLevelId = lId,
                                        Type = 3,
                                        OperationType = 13,
                                        UpdateType = 2,
                                        OldPrice = 0,
                                        NewPrice = -1,
                                        CreateTime = System.DateTime.Now,
                                        Creater = userAccount
                                    });
                                }
                            }
                        }
                    }
                }

                // The list is empty only when nothing was loaded and nothing was created, for
                // example in cancel mode when none of the pairs exist; that counts as success.
                if (productLevelMidList.Count == 0)
                {
                    return true;//如果都不需要修改商品档次价格面议数据 则返回真
                }

                // All loaded rows go to the DAL in one call, whether changed or not, together with
                // the price records; a false result falls through to return false.
                if (dal.SavePriceName(productLevelMidList, priceRecordList))
                {
                    //需要设置下级经销商的数据 - 如果不是厂商进行设置以及是下级经销商进行的设置
                    if (manufacturersId != affidataId && ConfigHelper.UpdateIsAllowPriceName_IsEnable())
                    {
                        // Passing the change to lower dealers runs only for a dealer, not the
                        // manufacturer, and only when the configuration switch is on.
                        IList<Model.Product_level_mid> oldprolevelmidList = new List<Model.Product_level_mid>();
                        IList<Model.Product_level_mid> newprolevelmidList = new List<Model.Product_level_mid>();

                        if (proLevelAllowPriceList == null)
                        {
                            proLevelAllowPriceList = new List<ProductLevelAllowPriceName>();
                        }

                        //遍历商品
                        foreach (var pId in proIdList)
                        {
                            // The lists are rebuilt for each product, and only levels present in
                            // the snapshot are included, so rows newly created above appear in
                            // neither list.
                            oldprolevelmidList = new List<Model.Product_level_mid>();
                            newprolevelmidList = new List<Model.Product_level_mid>();
                            //遍历更新前商品档次价格面议
                            foreach (var item in proLevelAllowPriceList.Where(t => t.ProductId == pId))
                            {
                                oldprolevelmidList.Add(new Model.Product_level_mid() { LevelId = item.LevelId, ProductId = item.ProductId, IsAllowPriceName = item.IsAllowPriceName });

                                // The new value is taken from the saved row with the same product
                                // and level; if there is none, the snapshot value is repeated,
                                // leaving that level with equal old and new values.
                                Model.Product_level_mid promid = productLevelMidList.FirstOrDefault(t => t.ProductId == item.ProductId && t.LevelId == item.LevelId);

                                if (promid == null)
                                    newprolevelmidList.Add(new Model.Product_level_mid() { LevelId = item.LevelId, ProductId = item.ProductId, IsAllowPriceName = item.IsAllowPriceName });
                                else
                                    newprolevelmidList.Add(new Model.Product_level_mid() { LevelId = promid.LevelId, ProductId = promid.ProductId, IsAllowPriceName = promid.IsAllowPriceName });
                            }
                            //更新下级经销商的商品价格面议数据
                            if (!this.UpdateMultiLevelProductIsAllowPriceName(manufacturersId, affidataId, pId, oldprolevelmidList, newprolevelmidList, null, null))
                            {
                                // A failed update for one product is only logged; the loop goes on
                                // and the method still returns true because the main save
                                // succeeded.
                                ExceptionHandler.HandleException(string.Format("批量价格面议：更新下级经销商数据失败，商品({0})", pId));
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, from parsing, loading or saving, is logged and turned into a
                // false result.
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        #endregion PriceName - 价格面议
    }
}
