/*
 * Reads and writes Product_level_mid rows, which hold per-level product settings (IsOrder,
 * OrderPrice, MinOrderCount, MaxOrderCount, Release, IsAllowPriceName), filtered by manufacturer,
 * level and product. Most read methods fetch rows through the inherited GetList or Query, map them
 * with DataTableHelper.DataTableToList, and then AND each row's IsAllowPriceName with the switch
 * from SystemSettingDal.IsUsePriceName. Two overloads also consult the
 * Proc_GetProductLevelAllowPriceName procedure through GetProductLevelAllowPriceName. DeleteAndAdd
 * and SavePriceName open their own connection and transaction. The list overload of
 * UpdateMultiLevelProductIsAllowPriceName compares old and new lists into comma-separated id
 * strings and hands them to a stored procedure inside a transaction the caller supplies.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class Product_level_midDal : Product_level_mid
    {
        /// <summary>
        /// Database name handed to every helper DAL built inside the methods (SystemSettingDal,
        /// CustomerDataDal, ProductPriceRecordDal); it is "" when the parameterless constructor is
        /// used.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Reassigned with a new SystemSettingDal at the start of each method that reads the
        /// price-name switch, so nothing is carried between calls.
        /// </summary>
        private SystemSettingDal systemsettingDal;
        /// <summary>
        /// Reassigned with a new CustomerDataDal by each method that looks up a customer.
        /// </summary>
        private CustomerDataDal customerDal;
        /// <summary>
        /// Leaves _dbName as "", so helper DALs created later also receive an empty database name.
        /// </summary>
        public Product_level_midDal()
            : base()
        {
            this._dbName = "";
        }
        /// <summary>
        /// The same dbName goes to the base class and to the helper DALs, so both sides address the
        /// same database.
        /// </summary>
        public Product_level_midDal(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
        }

        /// <summary>
        /// Returns released rows for one product and level under ManufacturersId = affidataId;
        /// manuId is used only to find the AllowPriceName setting row for the pair (manuId,
        /// affidataId).
        /// </summary>
        public DataTable GetProductLevelMidDt(Guid manuId,Guid affidataId, long levelId, long productId)
        {
            // The CASE yields 0 only when the setting value is exactly 'False'; with any other
            // value, or no setting row (variable stays NULL), the row's own IsAllowPriceName is
            // returned.
            string sql = $@"DECLARE   @IsAllowPriceName varchar(50)
DECLARE   @result int  
 select  @IsAllowPriceName= Value from [dbo].[SystemSetting]  where ManufacturersId='{manuId}'  and CustomerId='{affidataId}'  and Code='AllowPriceName'
   select  Id,ManufacturersId,ProductId,LevelId,IsOrder,OrderPrice,MinOrderCount,MaxOrderCount,Release, (case @IsAllowPriceName when 'False' then 0 else IsAllowPriceName end ) as IsAllowPriceName    from  [dbo].[Product_level_mid]  where     [ProductId]={productId} AND [levelId]={levelId}  and release=1 and (ManufacturersId='{affidataId}')
 ";
            DataSet dsResult = Query(sql);
            // Null only when no DataSet or no table comes back; a query matching no rows returns
            // an empty table.
            if(dsResult == null || dsResult.Tables.Count <= 0)
            {
                return null;
            }
            return dsResult.Tables[0];
        }

        /// <summary>
        /// 获取客户等级产品的商家名称列
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="affidataId"></param>
        /// <param name="levelId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Model.Product_level_mid GetProductLevelMid_IsAllowPriceName(Guid manuId, Guid affidataId, long levelId, long productId)
        {
            // The price-name switch is read first; at the end it can only turn IsAllowPriceName
            // off, never on.
            systemsettingDal = new SystemSettingDal(_dbName);
            bool isAllowPriceName = systemsettingDal.IsUsePriceName(affidataId);

            // Released rows for the given level and product under affidataId; normally at most one
            // row is expected, and only the first is used below.
            IList<Model.Product_level_mid> prolevelmidList = DataTableHelper.DataTableToList<Model.Product_level_mid>(GetList($"ManufacturersId='{affidataId}' and levelId={levelId} and ProductId={productId} and release=1"));
            if (prolevelmidList != null && prolevelmidList.Count > 0)
            {
                // The procedure takes its product ids as a string, so the single productId is
                // passed through ToString; its result can override the stored flag.
                IList<Model.ProductLevelAllowPriceName> proAllowPriceList = DataTableHelper.DataTableToList<Model.ProductLevelAllowPriceName>(GetProductLevelAllowPriceName(manuId, affidataId, productId.ToString()));
                if (proAllowPriceList != null)
                {
                    // Picks the procedure row for this exact level and product; ProductId > 0
                    // skips rows mapped with default values.
                    var proAllowPrice = proAllowPriceList.Where(pap => pap.LevelId == levelId && pap.ProductId == productId).FirstOrDefault();
                    if (proAllowPrice != null && proAllowPrice.ProductId > 0)
                    {
                        // The procedure value replaces the stored value on the first row only.
                        prolevelmidList.FirstOrDefault().IsAllowPriceName = proAllowPrice.IsAllowPriceName;
                    }
                }

                //自定义价格开关
                prolevelmidList.FirstOrDefault().IsAllowPriceName = isAllowPriceName ? prolevelmidList.FirstOrDefault().IsAllowPriceName : false;
                // FirstOrDefault returns the same object each time, so the flag set above is what
                // is returned. Example: switch false gives IsAllowPriceName false whatever the
                // procedure said; switch true keeps the procedure or stored value.
                return prolevelmidList.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// 获取客户等级产品的商家名称列
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="isAllowPriceName"></param>
        /// <param name="prolevelmid"></param>
        /// <returns></returns>
        public Model.Product_level_mid GetProductLevelMid_IsAllowPriceName(Guid affidataId, bool isAllowPriceName, Model.Product_level_mid prolevelmid )
        {
            // Makes no database call; the caller supplies both the row and the switch. A null row
            // or Id <= 0 gives null.
            if (prolevelmid != null && prolevelmid.Id > 0)
            {
                // The flag is set on the object returned by Utility.ObjectToObject instead of on
                // prolevelmid directly.
                Model.Product_level_mid temp = Utility.ObjectToObject<Model.Product_level_mid>(prolevelmid);
                //自定义价格开关
                temp.IsAllowPriceName = isAllowPriceName ? temp.IsAllowPriceName : false;
                return temp;
            }
            return null;
        }


        /// <summary>
        /// 获取商家产品列表的商家名称列
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="productIds"></param>
        /// <returns></returns>
        public IList<Model.Product_level_mid> GetProductLevelMid_IsAllowPriceName(Guid affidataId, string productIds)
        {
            // With no productIds, every released row of affidataId is returned; otherwise only
            // rows whose ProductId appears in the comma-separated productIds.
            systemsettingDal = new SystemSettingDal(_dbName);
            bool isAllowPriceName = systemsettingDal.IsUsePriceName(affidataId);
            IList<Model.Product_level_mid> list = null;
            if (string.IsNullOrEmpty(productIds))
            {
                list = DataTableHelper.DataTableToList<Model.Product_level_mid>(GetList($"ManufacturersId='{affidataId}' and release=1"));                    
            }
            else
            {                    
                try
                {
                    // Doubles each single quote, so the id list stays inside one SQL string
                    // literal for func_splitid.
                    string safeProductIds = productIds.Replace("'", "''");
                    // The manufacturer is bound as @ManufacturersId, while the split product list
                    // is written into the text.
                    string sql = $"select Product_level_mid.* from Product_level_mid inner join dbo.func_splitid('{safeProductIds}',',')  cusId on Product_level_mid.Productid = cusId.Id where Product_level_mid.ManufacturersId=@ManufacturersId and Product_level_mid.release=1";
                    list = DataTableHelper.DataTableToList<Model.Product_level_mid>(Query(sql, new SqlParameter("@ManufacturersId", affidataId)).Tables[0]);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            list = list ?? new List<Model.Product_level_mid>();
            //自定义价格开关
            for (int i = 0; i < list.Count; i++)
            {
                // Example: switch false sets every row's flag to false; switch true leaves each
                // row's stored value.
                list[i].IsAllowPriceName = isAllowPriceName ? list[i].IsAllowPriceName : false;
            }
            return list;
        }


        /// <summary>
        /// 获取商家产品列表的商家名称列
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="proidList"></param>
        /// <returns></returns>
        public IList<Model.Product_level_mid> GetProductLevelMid_IsAllowPriceName(Guid affidataId, List<long> proidList)
        {
            // Null or empty proidList returns an empty list without reading the switch or the
            // database.
            IList<Model.Product_level_mid> result = new List<Model.Product_level_mid>();

            if (proidList != null && proidList.Count > 0)
            {
                systemsettingDal = new SystemSettingDal(_dbName);
                bool isAllowPriceName = systemsettingDal.IsUsePriceName(affidataId);
                // Ids are joined into an IN list, e.g. [5, 9] gives "ProductId in(5,9)". If
                // DataTableToList yields null, result becomes null and null is returned instead of
                // the empty list.
                result = DataTableHelper.DataTableToList<Model.Product_level_mid>(
                    GetList($"ManufacturersId='{affidataId}' and ProductId in({string.Join(",", proidList)}) and release=1"));
                if (result != null && result.Count > 0)
                {
                    foreach (Model.Product_level_mid item in result)
                    {
                        item.IsAllowPriceName = isAllowPriceName ? item.IsAllowPriceName : false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取客户等级产品的商家名称列
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Model.Product_level_mid GetProductLevelMid_IsAllowPriceName(Guid manufacturersId, Guid affidataId, Guid customerId, long productId)
        {
            // Resolves the customer's level and delegates to the (manuId, affidataId, levelId,
            // productId) overload; an unknown customer is looked up with levelId 0.
            customerDal = new CustomerDataDal(_dbName);
            var customer = customerDal.GetModel(customerId);
            return GetProductLevelMid_IsAllowPriceName(manufacturersId, affidataId, customer == null ? 0 : customer.LevelId, productId);
        }

        /// <summary>
        /// 获取ProductLevelMids_IsAllowPriceName
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public IList<Model.Product_level_mid> GetProductLevelMid_IsAllowPriceName(Guid affidataId, long productId)
        {
            // All released level rows of one product under affidataId, with the switch applied;
            // null is returned as-is if the mapping yields null.
            systemsettingDal = new SystemSettingDal(_dbName);
            bool isAllowPriceName = systemsettingDal.IsUsePriceName(affidataId);

            IList<Model.Product_level_mid> prolevelmidList = DataTableHelper.DataTableToList<Model.Product_level_mid>(GetList($"ManufacturersId='{affidataId}' and ProductId={productId} and release=1"));
            if (prolevelmidList != null && prolevelmidList.Count > 0)
            {
                //自定义价格开关
                foreach (var item in prolevelmidList)
                {
                    item.IsAllowPriceName = isAllowPriceName ? item.IsAllowPriceName : false;
                }
            }
            return prolevelmidList;
        }

        /// <summary>
        /// 是否能使用价格名称
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public bool GetCustomerIsAllowPriceName(Guid customerId, long productId)
        {
            // Unlike the overloads above, this does not read the SystemSettingDal switch; the
            // answer comes only from the stored procedure.
            customerDal = new CustomerDataDal(_dbName);
            var customer = customerDal.GetModel(customerId);
            // A missing customer is replaced by a new CustomerData, so the procedure call below
            // runs with that object's property values instead of throwing on null.
            customer = customer ?? new Model.CustomerData();
            // The customer's ManufacturersId and ParentId become the procedure's @ManufacturersId
            // and @QuarazoDataId.
            IList<Model.ProductLevelAllowPriceName> proAllowPriceList = DataTableHelper.DataTableToList<Model.ProductLevelAllowPriceName>(GetProductLevelAllowPriceName(customer.ManufacturersId, customer.ParentId, productId.ToString()));
            if (proAllowPriceList != null)
            {
                // Matches on the customer's own LevelId and the requested product.
                var proAllowPrice = proAllowPriceList.Where(pap => pap.LevelId == customer.LevelId && pap.ProductId == productId).FirstOrDefault();
                if (proAllowPrice != null && proAllowPrice.ProductId > 0)
                {
                    return proAllowPrice.IsAllowPriceName;
                }
            }
            // False when the procedure returned nothing usable or no row matched the level and
            // product.
            return false;
        }

        /// <summary>
        /// 新增或修改产品等级价格
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="list"></param>
        /// <param name="manuId"></param>
        /// <param name="oldProAllowPriceList"></param>
        /// <returns></returns>
        public bool DeleteAndAdd(long productId, List<Model.Product_level_mid> list, Guid manuId, IList<Model.ProductLevelAllowPriceName> oldProAllowPriceList)
        {
            // Rows in list are inserted or updated inside one transaction; nothing is deleted
            // here. The result is true only when the whole loop commits.
            bool falg = false;
            // The current released rows are loaded before the transaction opens and are used only
            // for matching.
            IList<Model.Product_level_mid> oldProLevelMidList = DataTableHelper.DataTableToList<Model.Product_level_mid>(GetList($"[ProductId]={productId} AND [ManufacturersId]='{manuId}' AND [Release]=1"));
            // Null inputs become empty lists, so every item in list is then treated as new.
            oldProLevelMidList = oldProLevelMidList ?? new List<Model.Product_level_mid>();
            Model.Product_level_mid item_plm = null;
            oldProAllowPriceList = oldProAllowPriceList ?? new List<Model.ProductLevelAllowPriceName>();
            Model.ProductLevelAllowPriceName plap = null;
            // Opens a separate connection from the one GetList used; Add and Update receive trans
            // so all writes commit or roll back together.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        // A null list throws inside the try, which rolls back and returns false.
                        for (int i = 0; i < list.Count(); i++)
                        {
                            // An existing row is found by LevelId and ProductId; no match, or a
                            // default row with ProductId <= 0, means insert.
                            item_plm = oldProLevelMidList.Where(plm => plm.LevelId == list[i].LevelId && plm.ProductId == list[i].ProductId).FirstOrDefault();
                            if (item_plm == null || item_plm.ProductId <= 0) //新增
                            {
                                // New rows start with CustomAllowPriceName false, so they take
                                // their flag from the incoming value without being marked as a
                                // manual override.
                                list[i].CustomAllowPriceName = false;
                                Add(list[i], trans);
                            }
                            else//修改
                            {
                                // plap is the procedure-derived flag for the same level and
                                // product, supplied by the caller.
                                plap = oldProAllowPriceList.Where(plm => plm.LevelId == list[i].LevelId && plm.ProductId == list[i].ProductId).FirstOrDefault();
                                // Order settings are always overwritten from the incoming item;
                                // only the price-name flag is conditional.
                                item_plm.IsOrder = list[i].IsOrder;
                                item_plm.OrderPrice = list[i].OrderPrice;
                                item_plm.MinOrderCount = list[i].MinOrderCount;
                                item_plm.MaxOrderCount = list[i].MaxOrderCount;
                                // Changed only when the new flag differs from the stored flag and
                                // also from the procedure value (or there is none). Example:
                                // stored false, new true, plap true leaves false and not custom;
                                // plap null sets true and marks custom.
                                if (item_plm.IsAllowPriceName != list[i].IsAllowPriceName && (plap == null || plap.IsAllowPriceName != list[i].IsAllowPriceName))
                                {
                                    item_plm.IsAllowPriceName = list[i].IsAllowPriceName;
                                    item_plm.CustomAllowPriceName = true;
                                }
                                Update(item_plm, trans);
                            }
                        }
                        // Commit happens only after every item succeeded; falg is set afterwards
                        // so a commit failure also yields false.
                        trans.Commit();
                        falg = true;
                    }
                    catch
                    {
                        // Any exception rolls back every insert and update from this call and is
                        // not rethrown; the method returns false.
                        trans.Rollback();
                    }
                }
            }
            return falg;
        }

        /// <summary>
        /// 为什么定义这个方法
        /// 场景：新增客户：1、先获取商家产品列表上的有没有设置价格；2、如果没设置价格，再判断客户等级上有没有设置等级价格；3、设置数量先乘价格
        /// </summary>
        /// <param name="productIds"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<bool> GetExistLevelPriceByProductIds(List<long> productIds, string where)
        {
            // One Exists query per product, in order, so result[i] answers productIds[i]. where
            // must be a non-empty condition, because " AND [ProductId]=" is appended to it. Null
            // productIds or any query failure returns null.
            try
            {
                return productIds.Select(x => Exists($"{where} AND [ProductId]={x}")).ToList();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// 获取商品价格体系中等级对应的价格
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="levelId"></param>
        /// <param name="productId">等于0时表示等级对应的全部商品</param>
        /// <returns></returns>
        public DataTable GetProductLevelPrice(Guid affidataId, long levelId, long productId)
        {
            // An empty affidataId returns null without querying.
            if (affidataId == Guid.Empty)
            {
                return null;
            }
            // Level 0 with productId above 1 switches to the all-levels query for that product;
            // productId 1 or 0 with level 0 continues below with LevelData.Id=0.
            if (affidataId != Guid.Empty && levelId == 0 && productId > 1)
            {                
                return GetProductLevelPrice(affidataId, productId);              
            }
            try
            {
                // The subquery computes the discount price per product for the chosen level, e.g.
                // MarketPrice 80 and DiscountRatio 85 give Round(80*85/100,2) = 68.00. Only rows
                // whose stored OrderPrice differs from that, or have IsOrder = 0 or
                // IsAllowPriceName = 1, are returned.
                var sql = $" select  Product_level_mid.* from " +
                   $" (" +
                   $" select ProductData.ManufacturersId, ProductData.Id ProductId, " +
                   $"          LevelData.Id LevelId, Round(ProductData.MarketPrice * LevelData.DiscountRatio / 100, 2) as OrderPrice " +
                   $" from ProductData, LevelData " +
                   $" where 1 = 1 " +
                   $" and ProductData.ManufacturersId = '{affidataId}' and ProductData.MarketPrice > 0 " +
                   $" and LevelData.ManufacturersId = '{affidataId}' " +
                   $" and LevelData.Id={levelId} and LevelData.DiscountRatio > 0 " +
                   $" ) ProductPrice " +
                   $" join Product_Level_mid " +
                   $" on ProductPrice.ProductId = Product_level_mid.ProductId and ProductPrice.LevelId = Product_level_mid.LevelId " +
                   $" and (ProductPrice.OrderPrice <> Product_level_mid.OrderPrice or Product_level_mid.IsOrder = 0 or Product_level_mid.IsAllowPriceName = 1) ";
                // productId 0 keeps every product of the level; a positive id narrows to that
                // product.
                if (productId > 0)
                {
                    sql += $" and Product_level_mid.ProductId ={productId} ";
                }

                // Any query error is logged and turns into a null result.
                return Query(sql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// 获取客户的商品价格
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="productIdList"></param>
        /// <param name="isAllowPriceName"></param>
        /// <returns></returns>
        public DataTable GetProductLevelMid(Guid customerId, List<long> productIdList, bool? isAllowPriceName)
        {
            // Returns level rows for the customer's level and the given products; a null
            // isAllowPriceName means no filter on that column.
            if (customerId == Guid.Empty || productIdList == null || productIdList.Count <= 0)
            {
                return null;
            }
            // These defaults stay when the customer is not found, which sends the method to the
            // null return at the end.
            Guid parentId = Guid.Empty;
            long levelId = 0;

            //1、获取客户对应的等级、传统
            customerDal = new CustomerDataDal(_dbName);
            var customer = customerDal.GetModel(customerId);
            if (customer != null)
            {
                // The customer's ParentId is used as the ManufacturersId of the level rows.
                parentId = customer.ParentId;
                levelId = customer.LevelId;
            }

            // Both a parent and a positive level are needed; otherwise null is returned without a
            // query.
            if (parentId != Guid.Empty && levelId > 0)
            {
                try
                {
                    // Ids are joined with commas for func_splitid and quotes are stripped before
                    // the bigint conversion. Example: isAllowPriceName true appends
                    // "IsAllowPriceName = 1". No Release filter is applied here.
                    var sql = $" select Product_level_mid.* " +
                        $" from Product_level_mid " +
                        $"   inner join dbo.func_splitid('{String.Join(",", productIdList)}', ',') as lid " +
                        $"              on Product_level_mid.ProductId = convert(bigint, replace(lid.id, '''', ''))" +
                        $"   where ManufacturersId = '{parentId}'" +
                        $"   and LevelId = {levelId} " +
                        $"   {(!isAllowPriceName.HasValue ? "" : $" and IsAllowPriceName = {(isAllowPriceName.Value ? "1" : "0")} ")} ";

                    return Query(sql.ToString()).Tables[0];
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取某个商品价格
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="productId">等于0时表示等级对应的全部商品</param>
        /// <returns></returns>
        public DataTable GetProductLevelPrice(Guid affidataId, long productId)
        {
            // Lists every level row of one product under affidataId whose stored values differ
            // from the discount-derived price, or that is not orderable, or allows the price name.
            // productId 0 returns null.
            if (affidataId == Guid.Empty || productId == 0)
            {
                return null;
            }
            try
            {
                // Same price comparison as the three-argument overload, but across every level
                // with DiscountRatio > 0 instead of one level.
                var sql = $" select  Product_level_mid.* from " +
                   $" (" +
                   $" select ProductData.ManufacturersId, ProductData.Id ProductId, " +
                   $"          LevelData.Id LevelId, Round(ProductData.MarketPrice * LevelData.DiscountRatio / 100, 2) as OrderPrice " +
                   $" from ProductData, LevelData " +
                   $" where 1 = 1 " +
                   $" and ProductData.ManufacturersId = '{affidataId}' and ProductData.Id={productId} and ProductData.MarketPrice > 0 " +
                   $" and LevelData.ManufacturersId = '{affidataId}' and LevelData.DiscountRatio > 0 " +
                   $" ) ProductPrice " +
                   $" join Product_Level_mid " +
                   $" on ProductPrice.ProductId = Product_level_mid.ProductId and ProductPrice.LevelId = Product_level_mid.LevelId " +
                   $" and (ProductPrice.OrderPrice <> Product_level_mid.OrderPrice or Product_level_mid.IsOrder = 0 or Product_level_mid.IsAllowPriceName = 1) " +
                   $" and  Product_level_mid.ProductId ={productId}";

                // Query errors are logged and turn into null.
                return Query(sql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// UpdateMultiLevelProductIsAllowPriceName
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="productId"></param>
        /// <param name="oldprolevelmidList"></param>
        /// <param name="newprolevelmidList"></param>
        /// <param name="oldprocustomermidList"></param>
        /// <param name="newprocustomermidList"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool UpdateMultiLevelProductIsAllowPriceName(Guid manufacturersId, Guid quarazoDataId, long productId, IList<Model.Product_level_mid> oldprolevelmidList, IList<Model.Product_level_mid> newprolevelmidList, IList<Model.Product_customer_mid> oldprocustomermidList, IList<Model.Product_customer_mid> newprocustomermidList, SqlTransaction trans)
        {
           
            // When the two ids are equal nothing is done and true is returned.
            if(manufacturersId != quarazoDataId)
            {
                string levelIds = "";//levelid
                string customerIds = "";//customerid
                // The first pass collects levels and customers whose flag should become true
                // (newIsAllowPriceName true).
                bool newIsAllowPriceName = true;
                bool result = true;
                //levelId
                levelIds = "";
                customerIds = "";
                newIsAllowPriceName = true;

                //产品等级.新的
                if (oldprolevelmidList != null && newprolevelmidList != null)
                {
                    // A new true entry counts when its old row for the same level and product is
                    // false or missing.
                    foreach (Model.Product_level_mid item_plmd in newprolevelmidList.Where(nplm => nplm.IsAllowPriceName))
                    {
                        if (oldprolevelmidList.Where(oplm => oplm.LevelId == item_plmd.LevelId && oplm.ProductId == item_plmd.ProductId && oplm.IsAllowPriceName == false).Count() > 0
                            || oldprolevelmidList.Where(oplm => oplm.LevelId == item_plmd.LevelId && oplm.ProductId == item_plmd.ProductId).Count() <= 0)
                        {
                            if (String.IsNullOrEmpty(levelIds))
                            {
                                levelIds = item_plmd.LevelIdStr;
                            }
                            else
                            {
                                levelIds = levelIds + "," + item_plmd.LevelIdStr;
                            }
                        }
                    }
                }
                // With no old rows, every new true entry counts; an empty non-null old list has
                // already added them above, so an id can then appear twice in levelIds.
                if (oldprolevelmidList == null || oldprolevelmidList.Count == 0)
                {
                    if (newprolevelmidList != null)
                    {
                        foreach (Model.Product_level_mid item_plmd in newprolevelmidList.Where(nplm => nplm.IsAllowPriceName))
                        {
                            if (String.IsNullOrEmpty(levelIds))
                            {
                                levelIds = item_plmd.LevelIdStr;
                            }
                            else
                            {
                                levelIds = levelIds + "," + item_plmd.LevelIdStr;
                            }
                        }
                    }
                }
                // With no new rows, old entries whose flag is false are collected in this turn-on
                // pass.
                if (newprolevelmidList == null || newprolevelmidList.Count == 0)
                {
                    if (oldprolevelmidList != null)
                    {
                        foreach (Model.Product_level_mid item_plmd in oldprolevelmidList.Where(nplm => nplm.IsAllowPriceName == false))
                        {
                            if (String.IsNullOrEmpty(levelIds))
                            {
                                levelIds = item_plmd.LevelIdStr;
                            }
                            else
                            {
                                levelIds = levelIds + "," + item_plmd.LevelIdStr;
                            }
                        }
                    }
                }

                //产品客户，新的
                if (oldprocustomermidList != null && newprocustomermidList != null)
                {
                    // Customer entries follow the same rules as the level entries above, keyed on
                    // CustomerId and written as Guid strings.
                    foreach (Model.Product_customer_mid item_pcmd in newprocustomermidList.Where(npcm => npcm.IsAllowPriceName))
                    {
                        if (oldprocustomermidList.Where(opcm => opcm.CustomerId == item_pcmd.CustomerId && opcm.ProductId == item_pcmd.ProductId && opcm.IsAllowPriceName == false).Count() > 0
                            || oldprocustomermidList.Where(opcm => opcm.CustomerId == item_pcmd.CustomerId && opcm.ProductId == item_pcmd.ProductId).Count() <= 0)
                        {
                            if (String.IsNullOrEmpty(customerIds))
                            {
                                customerIds = item_pcmd.CustomerId.ToString();
                            }
                            else
                            {
                                customerIds = customerIds + "," + item_pcmd.CustomerId.ToString();
                            }
                        }
                    }
                }
                // With no old customer rows, every new true customer entry counts.
                if (oldprocustomermidList == null || oldprocustomermidList.Count == 0)
                {
                    if (newprocustomermidList != null)
                    {
                        foreach (Model.Product_customer_mid item_pcmd in newprocustomermidList.Where(npcm => npcm.IsAllowPriceName))
                        {
                            if (String.IsNullOrEmpty(customerIds))
                            {
                                customerIds = item_pcmd.CustomerId.ToString();
                            }
                            else
                            {
                                customerIds = customerIds + "," + item_pcmd.CustomerId.ToString();
                            }
                        }
                    }
                }
                // With no new customer rows, old customer entries with false are collected.
                if (newprocustomermidList == null || newprocustomermidList.Count == 0)
                {
                    if (oldprocustomermidList != null)
                    {
                        foreach (Model.Product_customer_mid item_pcmd in oldprocustomermidList.Where(nplm => nplm.IsAllowPriceName == false))
                        {
                            if (String.IsNullOrEmpty(customerIds))
                            {
                                customerIds = item_pcmd.CustomerId.ToString();
                            }
                            else
                            {
                                customerIds = customerIds + "," + item_pcmd.CustomerId.ToString();
                            }
                        }
                    }
                }
                // The procedure runs only when at least one level or customer id was collected.
                if (!string.IsNullOrEmpty(levelIds) || !string.IsNullOrEmpty(customerIds))
                {
                    result = UpdateMultiLevelProductIsAllowPriceName(manufacturersId, quarazoDataId, productId, levelIds, customerIds, newIsAllowPriceName, trans);
                }

                // The second pass collects entries whose flag should become false.
                levelIds = "";
                customerIds = "";
                newIsAllowPriceName = false;
                if (oldprolevelmidList != null && newprolevelmidList != null)
                {
                    // A new false entry counts only when its old row for the same level and
                    // product was true.
                    foreach (Model.Product_level_mid item_plmd in newprolevelmidList.Where(nplm => nplm.IsAllowPriceName == false))
                    {
                        if (oldprolevelmidList.Where(oplm => oplm.LevelId == item_plmd.LevelId && oplm.ProductId == item_plmd.ProductId && oplm.IsAllowPriceName).Count() > 0)
                        {
                            if (String.IsNullOrEmpty(levelIds))
                            {
                                levelIds = item_plmd.LevelIdStr;
                            }
                            else
                            {
                                levelIds = levelIds + "," + item_plmd.LevelIdStr;
                            }
                        }
                    }
                }
                // With no old rows, every new false entry counts.
                if (oldprolevelmidList == null || oldprolevelmidList.Count == 0)
                {
                    if (newprolevelmidList != null)
                    {
                        foreach (Model.Product_level_mid item_plmd in newprolevelmidList.Where(nplm => nplm.IsAllowPriceName == false))
                        {
                            if (String.IsNullOrEmpty(levelIds))
                            {
                                levelIds = item_plmd.LevelIdStr;
                            }
                            else
                            {
                                levelIds = levelIds + "," + item_plmd.LevelIdStr;
                            }
                        }
                    }
                }

                // With no new rows, old true entries are collected to be turned off.
                if (newprolevelmidList == null || newprolevelmidList.Count == 0)
                {
                    if (oldprolevelmidList != null)
                    {
                        foreach (Model.Product_level_mid item_plmd in oldprolevelmidList.Where(nplm => nplm.IsAllowPriceName))
                        {
                            if (String.IsNullOrEmpty(levelIds))
                            {
                                levelIds = item_plmd.LevelIdStr;
                            }
                            else
                            {
                                levelIds = levelIds + "," + item_plmd.LevelIdStr;
                            }
                        }
                    }
                }

                //产品客户，新的
                if (oldprocustomermidList != null && newprocustomermidList != null)
                {
                    // Customers use the same turn-off rule: new false where the old customer row
                    // was true.
                    foreach (Model.Product_customer_mid item_pcmd in newprocustomermidList.Where(npcm => npcm.IsAllowPriceName == false))
                    {
                        if (oldprocustomermidList.Where(opcm => opcm.CustomerId == item_pcmd.CustomerId && opcm.ProductId == item_pcmd.ProductId && opcm.IsAllowPriceName).Count() > 0)
                        {
                            if (String.IsNullOrEmpty(customerIds))
                            {
                                customerIds = item_pcmd.CustomerId.ToString();
                            }
                            else
                            {
                                customerIds = customerIds + "," + item_pcmd.CustomerId.ToString();
                            }
                        }
                    }
                }
                // With no old customer rows, every new false customer entry counts.
                if (oldprocustomermidList == null || oldprocustomermidList.Count == 0)
                {
                    if (newprocustomermidList != null)
                    {
                        foreach (Model.Product_customer_mid item_pcmd in newprocustomermidList.Where(npcm => npcm.IsAllowPriceName == false))
                        {
                            if (String.IsNullOrEmpty(customerIds))
                            {
                                customerIds = item_pcmd.CustomerId.ToString();
                            }
                            else
                            {
                                customerIds = customerIds + "," + item_pcmd.CustomerId.ToString();
                            }
                        }
                    }
                }
                // With no new customer rows, old true customer entries are collected.
                if (newprocustomermidList == null || newprocustomermidList.Count == 0)
                {
                    if (oldprocustomermidList != null)
                    {
                        foreach (Model.Product_customer_mid item_pcmd in oldprocustomermidList.Where(nplm => nplm.IsAllowPriceName))
                        {
                            if (String.IsNullOrEmpty(customerIds))
                            {
                                customerIds = item_pcmd.CustomerId.ToString();
                            }
                            else
                            {
                                customerIds = customerIds + "," + item_pcmd.CustomerId.ToString();
                            }
                        }
                    }
                }
                // result is overwritten by this call when it runs, so a failed first pass followed
                // by a successful second pass returns true.
                if (!string.IsNullOrEmpty(levelIds) || !string.IsNullOrEmpty(customerIds))
                {
                    result = UpdateMultiLevelProductIsAllowPriceName(manufacturersId, quarazoDataId, productId, levelIds, customerIds, newIsAllowPriceName, trans);
                }
                // Example: first call fails and second pass collects nothing, returns false; both
                // passes empty returns true.
                return result;
            }
            return true;
        }
        /// <summary>
        /// 批量更新产品价格
        /// </summary>
        public bool UpdateMultiLevelProductIsAllowPriceName(Guid manufacturersId, Guid quarazoDataId, long productId, string levelIds, string customerIds, bool newIsAllowPriceName, SqlTransaction trans)
        {
            // Passes the id strings and the target flag to
            // Proc_UpdateMultiLevelProductIsAllowPriceName; any exception is logged and reported
            // as false.
            bool result = true;
            try
            {
                // @LevelIds and @CustomerIds are capped at 5000 characters each, so very long
                // comma lists may not reach the procedure whole.
                SqlParameter[] parameters = {
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,100),
                    new SqlParameter("@ProductId",SqlDbType.BigInt),
                    new SqlParameter("@LevelIds", SqlDbType.VarChar, 5000),
                    new SqlParameter("@CustomerIds", SqlDbType.VarChar, 5000),
                    new SqlParameter("@NewIsAllowPriceName", SqlDbType.Bit,1)
                    };
                parameters[0].Value = manufacturersId;
                parameters[1].Value = quarazoDataId;
                parameters[2].Value = productId;
                parameters[3].Value = levelIds;
                parameters[4].Value = customerIds;
                parameters[5].Value = newIsAllowPriceName;
                // With trans the procedure joins the caller's transaction; without it the overload
                // without a transaction argument is used.
                if (trans != null)
                {
                    RunProcedureOutDataSet(trans, "Proc_UpdateMultiLevelProductIsAllowPriceName", parameters);
                }
                else
                {
                    RunProcedureOutDataSet("Proc_UpdateMultiLevelProductIsAllowPriceName", parameters);
                }
            }
            catch (Exception ex)
            {
                result = false;
                ExceptionHandler.HandleException(ex);
            }
            return result;

        }
        /// <summary>
        /// 获取客户等级产品的商家名称列
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="ProductIds"></param>
        public DataTable GetProductLevelAllowPriceName(Guid ManufacturersId, Guid QuarazoDataId, string ProductIds)
        {
            // Runs Proc_GetProductLevelAllowPriceName and returns its first table; any error is
            // logged and null is returned, which callers pass on to DataTableToList.
            try
            {
                SqlParameter[] parameters = {
                    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
                    new SqlParameter("@ProductIds", SqlDbType.VarChar, 10000000)
                };
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = QuarazoDataId;
                // ProductIds is a string; the callers here pass a single product id converted with
                // ToString.
                parameters[2].Value = ProductIds;
                return RunProcedureOutDataSet("Proc_GetProductLevelAllowPriceName", parameters).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }


        }
        /// <summary>
        /// 更新客户的价格名称
        /// </summary>
        /// <param name="list"></param>
        /// <param name="recordList"></param>
        /// <returns></returns>
        public bool SavePriceName(List<Model.Product_level_mid> list, List<Model.ProductPriceRecord> recordList)
        {
            // Deletes the non-hidden rows by Id, reinserts every released row in bulk and adds the
            // price records, all inside one transaction.
            ProductPriceRecordDal proRecordDal = new ProductPriceRecordDal(_dbName);
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();

                using (SqlTransaction trans = connection.BeginTransaction())
                {
                    try
                    {
                        // Batch size for the IN lists used by the delete statements.
                        var step = 1000;//一次删除多少个
                        // Only rows with Release true are reinserted; a row that is hidden and
                        // released is inserted without its Id being deleted first.
                        var tempList = DataTableHelper.ListToDataTable<Model.Product_level_mid>(list.Where(t => t.Release).ToList());

                        // Ceiling division gives the batch count, e.g. 2500 non-hidden rows give
                        // (2500+999)/1000 = 3 batches of 1000, 1000 and 500.
                        for (int i = 0; i < (list.Where(t => !t.IsHidden).Count() + step - 1) / step; i++)
                        {
                            var batchIds = list.Where(t => !t.IsHidden).Skip(i * step).Take(step).Select(t => t.Id);
                            if (batchIds.Count() == 0)
                            {
                                break;
                            }
                            // Each batch deletes its Ids under trans, so the deletes roll back
                            // with any later failure.
                            DeleteByWhere($"Id IN (" + string.Join(",", batchIds) + ")", trans);
                        }
                        //每条客户价格必须的修改
                        if (tempList != null && !ExecuteSqlBatchTran(tempList, "Product_level_mid", trans))
                        {
                            // A false result from the bulk insert rolls back the deletes already
                            // run; a null tempList skips the insert.
                            trans.Rollback();
                            return false;
                        }
                        // Price records are written in the same transaction, so a failure here
                        // also undoes the deletes and inserts.
                        if (!proRecordDal.Add(recordList, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception undoes every step, is logged, and returns false.
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }


    }
}
