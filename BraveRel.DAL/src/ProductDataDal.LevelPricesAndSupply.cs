/*
 * Product data access: paged product lists, bulk audit and shelf updates, level order price
 * calculation, live order counts, point-product labels, supplier bans, cost price updates, and
 * bulk inserts of SKUs and images. Callers pass WHERE and ORDER BY text, which goes into the SQL
 * as-is or into stored procedures and views. For level prices, GetProductLevelPrice loads levels
 * and rows from Proc_GetProductMarketCostOrderPrice, then GetProductLevelMid fills or computes
 * each level row through GetProductLevelOrderPrice. The shared fields settingDal, levelDal,
 * plmidDal, supplierProductDal and productSpecDal are replaced by the methods that use them.
 * Writes that open their own transaction roll back when an exception is thrown or a checked step
 * fails; many methods log through ExceptionHandler and return null, false, 0 or an empty list
 * instead of throwing.
 */
using System;
using BraveRel.Comm;
using BraveRel.Model;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace BraveRel.DAL
{
    /// <summary>
    /// ProductData数据访问类
    /// </summary>
    public partial class ProductDataDal : ProductData
    {
        #region 查询相关

        /// <summary>
        ///  【商城订单 - 代理商品-价格维护--基础价维护】
        /// </summary>
        /// <param name="customerId">商城ID</param>
        /// <param name="wheres">查询条件字符串</param>
        /// <param name="orderBy">排序条件字符串</param>
        /// <param name="pageSize">每页显示条数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public DataTable Proc_ProductPrice_AgencyGain(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                // Every parameter except @Counts is VarChar. The customer id is sent as its string
                // form, and page size and index are sent too. strWhere and OrderByFld go to the
                // procedure unchanged, so the caller must build them as SQL fragments that the
                // procedure can use.
                SqlParameter[] parameters = {
                        new SqlParameter("@CustomerId", SqlDbType.VarChar,100),
                        new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
						new SqlParameter("@OrderByFld", SqlDbType.VarChar,500),
                        new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                        new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
                        new SqlParameter("@Counts", SqlDbType.Int)
                    };
                parameters[0].Value = customerId.ToString();
                parameters[1].Value = wheres;
                parameters[2].Value = orderBy;
                parameters[3].Value = pageSize;
                parameters[4].Value = pageIndex;
                // @Counts is marked Output so the procedure can report the total row count across
                // all pages. RunProcedure hands that total back through its own out argument,
                // which becomes Counts.
                parameters[5].Direction = ParameterDirection.Output;
                DataSet ds = RunProcedure("Proc_ProductPrice_AgencyGain", parameters, "ds", out Counts);
                // Only the first result table is returned. When the procedure produces no table,
                // the result is null, the same value the catch block returns.
                if (ds.Tables != null && ds.Tables.Count > 0)
                {
                    return ds.Tables[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned on every path because it is an out parameter, so the
                // error path resets it to 0 before returning null.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取商品的是否超应付金额
        /// </summary>
        /// <param name="productidList">商品ID列表</param>
        /// <returns>商品ID, IsSurpassSale是否超额</returns>
        public DataTable GetProductSurpassSale(List<long> productidList)
        {
            try
            {
                // Ids are joined with commas into the IN list; for example, [5, 9] gives
                // "in(5,9)". An empty list gives "in()", which SQL Server rejects, so the catch
                // below returns null.
                StringBuilder strSql = new StringBuilder(string.Format("select Id,IsSurpassSale from ProductData where Id in({0})",
                    string.Join(",", productidList)));

                DataSet ds = QueryTran(strSql.ToString(), null);
                // The result has one row per id that was found, with columns Id and IsSurpassSale.
                // Ids that do not exist simply have no row.
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #endregion

        #region 批量操作

        /// <summary>
        /// 批量审核多级商品
        /// </summary>
        /// <param name="iAuditState">审核状态</param>
        /// <param name="strUserAccount">审核人登录账户</param>
        /// <param name="strSqlWhere">搜索条件</param>
        /// <returns></returns>
        public bool AllAuditMulLevelProduct(int iAuditState, string strUserAccount, string strSqlWhere)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    if (conn.State == System.Data.ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    StringBuilder sbsql = new StringBuilder();
                    string strUpdate = "";
                    // Audit state 3 also sets IsPutaway=1 in the same statement. Any other state
                    // leaves IsPutaway unchanged.
                    if (iAuditState == 3)
                    {
                        strUpdate += ",IsPutaway=1";
                    }
                    // The audit state number is formatted straight into the SQL text; only the
                    // auditor account goes in as a parameter. For example, 3 gives "SET
                    // AuditState=3,Auditor=@Auditor,IsPutaway=1,AuditTime=GETDATE()". The join to
                    // CustomerData as cd lets strSqlWhere filter on pd and cd columns.
                    sbsql.AppendFormat(
                        string.Format(@"UPDATE pd SET AuditState={0},Auditor=@Auditor{1},AuditTime=GETDATE() FROM ProductData pd INNER JOIN dbo.CustomerData cd ON pd.CustomerId=cd.Id ", iAuditState, strUpdate));

                    // strSqlWhere must be a non-empty condition. An empty value leaves a bare
                    // "WHERE ", and the resulting SQL error ends in the catch block, which returns
                    // false.
                    sbsql.Append("WHERE " + strSqlWhere);
                    SqlParameter[] parameters = {
                        new SqlParameter("@Auditor", strUserAccount ?? "")
                    };
                    // The method returns true only when at least one row changed. When no rows
                    // match the filter, it returns false, the same result as an error.
                    int result = ExecuteSql(sbsql.ToString(), parameters);
                    if (result > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 批量上架多级
        /// </summary>
        /// <param name="action">操作方法</param>
        /// <param name="strRemark">操作内容</param>
        /// <param name="strSqlWhere">搜索条件</param>
        /// <returns></returns>
        public bool AllPutawayMulLevelProduct(bool action, string strRemark, string strSqlWhere)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    if (conn.State == System.Data.ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        string AuditStateStr = string.Empty;
                        // Taking products down (action false) also resets AuditState to 2. Putting
                        // them up leaves the audit state as it was.
                        if (action == false)
                        {
                            AuditStateStr = string.Format(",AuditState={0}", 2);
                        }
                        StringBuilder sbsql = new StringBuilder();
                        // The remark is appended to the existing AuditRemark instead of replacing
                        // it. ISNULL turns a NULL remark into an empty string first, so the
                        // concatenation does not yield NULL.
                        sbsql.AppendFormat(
           string.Format(@"UPDATE pd SET [IsPutaway]={0},AuditRemark=ISNULL(AuditRemark,'')+@AuditRemark",
           action ? 1 : 0) + AuditStateStr);
                        sbsql.Append(" FROM ProductData pd INNER JOIN dbo.CustomerData cd ON pd.CustomerId=cd.Id WHERE " + strSqlWhere);
                        // A second UPDATE in the same batch gives MultiLevelProduct the same
                        // IsPutaway value for every row whose ManuProductId points at a
                        // ProductData row that the same filter selects. The two tables therefore
                        // change together inside one transaction.
                        sbsql.AppendFormat(
                        string.Format(@" UPDATE MultiLevelProduct SET [IsPutaway]={0} WHERE EXISTS(SELECT 1 FROM ProductData pd",
                        action ? 1 : 0));
                        // strSqlWhere appears twice in the batch: once as the first UPDATE's
                        // filter and once inside the EXISTS subquery. It must therefore only use
                        // the pd and cd aliases.
                        sbsql.Append(" INNER JOIN dbo.CustomerData cd ON pd.CustomerId=cd.Id WHERE " + strSqlWhere + " AND MultiLevelProduct.ManuProductId=pd.Id)");
                        SqlParameter[] parameters = {
                            new SqlParameter("@AuditRemark", strRemark ?? "")
                        };
                        // rows is whatever ExecuteSqlTran returns for the whole two-statement
                        // batch.
                        int rows = ExecuteSqlTran(trans, sbsql.ToString(), parameters);
                        // The commit happens before rows is checked. A batch that matches nothing
                        // is still committed and the method returns false.
                        trans.Commit();
                        if (rows > 0)
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion 

        #region 售价计算

        /// <summary>
        /// Runs Proc_GetProductMarketCostOrderPrice with three ids and a comma-separated product id
        /// string, and returns the first result table. When trans is given, the call runs inside
        /// that caller's transaction; otherwise RunProcedureOutDataSet is used without one.
        /// </summary>
        public DataTable GetProductMarketCostOrderPrice(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, string ProductIds, SqlTransaction trans = null)
        {
            try
            {

                SqlParameter[] parameters = {
					    new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier),
                        new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                        new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                        new SqlParameter("@ProductIds",SqlDbType.VarChar,10000000)
					};
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = QuarazoDataId;
                parameters[2].Value = CustomerId;
                parameters[3].Value = ProductIds;
                // An empty or null ProductIds only triggers a log entry with the three ids; the
                // procedure still runs. The inner empty catch keeps a logging failure from
                // stopping the query.
                if (string.IsNullOrEmpty(ProductIds))
                {
                    try
                    {
                        ExceptionHandler.HandleException(string.Format("Proc_GetProductMarketCostOrderPrice : ManufacturersId:{0} QuarazoDataId:{1} CustomerId:{2}", ManufacturersId, QuarazoDataId, CustomerId));
                    }
                    catch { }
                }
                DataSet ds = null;
                if (trans == null)
                    ds = RunProcedureOutDataSet("Proc_GetProductMarketCostOrderPrice", parameters);
                else
                    ds = RunProcedureOutDataSet(trans, "Proc_GetProductMarketCostOrderPrice", parameters);

                // If the procedure yields no table, indexing Tables[0] throws, and the catch below
                // returns null.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        ///  ID改为除trans以外都可以为null，交易只能获取商城、客户端分销商自己的价格；查看指定分销商需传AffiDataId
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="CustomerId"></param>
        ///  <param name="ProductIdList"></param>
        ///  <param name="trans"></param>
        /// <returns></returns>
        public DataTable GetProductMarketCostOrderPrice(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, List<long> ProductIdList, SqlTransaction trans = null)
        {
            try
            {
                // A null or empty list becomes "", which takes the logging path in the string
                // overload. For example, [3, 7] becomes "3,7".
                string ids = ProductIdList == null || ProductIdList.Count <= 0 ? "" : string.Join(",", ProductIdList);
                return GetProductMarketCostOrderPrice(ManufacturersId, QuarazoDataId, CustomerId, ids, trans);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取分销商的订货价
        /// 如果等级为空，返回0
        /// 如果是市场价分销，市场价*百分比，保留两位小数
        /// 否则成本价*倍数，保留两位小数
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="level"></param>
        /// <param name="marketPrice"></param>
        /// <param name="costPrice"></param>
        /// <returns></returns>
        public decimal GetProductLevelOrderPrice(Guid quarazoDataId, BraveRel.Model.LevelData level, decimal marketPrice, decimal costPrice)
        {
            // settingDal is replaced with a new SystemSettingDal on every call. SalePriceSetting
            // for quarazoDataId is read fresh each time, then the bool overload does the
            // arithmetic.
            settingDal = new SystemSettingDal(_dbName);
            bool SalePriceSetting = settingDal.SalePriceSetting(quarazoDataId);
            return GetProductLevelOrderPrice(SalePriceSetting, level, marketPrice, costPrice);
        }

        /// <summary>
        /// 获取分销商的订货价
        /// 如果等级为空，返回0
        /// 如果是市场价分销，市场价*百分比，保留两位小数
        /// 否则成本价*倍数，保留两位小数
        /// </summary>
        /// <param name="salepriceSetting"></param>
        /// <param name="level"></param>
        /// <param name="marketPrice"></param>
        /// <param name="costPrice"></param>
        /// <returns></returns>
        public decimal GetProductLevelOrderPrice(bool salepriceSetting, BraveRel.Model.LevelData level, decimal marketPrice, decimal costPrice)
        {
            if (level == null)
            {
                // A missing level yields 0, and no setting or price is looked at.
                return 0;
            }

            if (salepriceSetting)
            {
                // Market-price mode treats DiscountRatio as a percentage. For example, 99.99 × 85
                // / 100 = 84.9915, which rounds to 84.99.
                return Math.Round(marketPrice * level.DiscountRatio / 100, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                // Cost mode multiplies by Multiple. AwayFromZero sends halves up in magnitude:
                // 2.23 × 1.5 = 3.345 becomes 3.35, where banker's rounding would give 3.34.
                return Math.Round(costPrice * level.Multiple, 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// 判断等级价格是否可删除：可订货、不允许价格名称、未设置起订与限订数量且订货价等于计算价时可删除
        /// </summary>
        /// <param name="levelPrice">计算出的等级订货价</param>
        /// <param name="plm">等级价格</param>
        /// <returns></returns>
        public bool GetProductLevelPriceIsDelete(decimal levelPrice, BraveRel.Model.Product_level_mid plm)
        {
            // Any one condition keeps the row. For example, an orderable row with no name pricing,
            // no order limits and OrderPrice 84.99 against levelPrice 84.99 returns true; the same
            // row with MinOrderCount 1 returns false. A null plm throws, because nothing here
            // catches.
            if (!plm.IsOrder || plm.IsAllowPriceName || plm.MinOrderCount > 0 || plm.MaxOrderCount > 0 || plm.OrderPrice != levelPrice)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取分销商的价格(如果没有设定价格，则按照订货价取整规则自动取整)
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="SalePriceSetting"></param>
        /// <param name="level"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public BraveRel.Model.Product_level_mid GetProductLevelMid(Guid ManufacturersId, Guid QuarazoDataId, bool SalePriceSetting, BraveRel.Model.LevelData level, long productId, decimal marketPrice, decimal costPrice, BraveRel.Model.Product_level_mid prolevelmid = null)
        {
            // plmidDal is replaced on each call. It is only used when no prolevelmid is passed in.
            plmidDal = new Product_level_midDal(_dbName);
            if (level != null)
            {
                // A supplied prolevelmid skips the database lookup. Otherwise the stored row is
                // fetched by ManufacturersId, QuarazoDataId, level id and product id.
                var lm = prolevelmid == null ? plmidDal.GetProductLevelMid_IsAllowPriceName(ManufacturersId, QuarazoDataId, level.Id, productId) : prolevelmid;
                // A missing row, or one with Id <= 0, is replaced by a new unsaved object. That
                // object takes ManufacturersId from the level, not from the ManufacturersId
                // parameter, and starts with IsOrder and Release set to true.
                if (lm == null || lm.Id <= 0)
                {
                    lm = new BraveRel.Model.Product_level_mid()
                    {
                        ManufacturersId = level.ManufacturersId,
                        ProductId = productId,
                        LevelId = level.Id,
                        IsOrder = true
                        ,
                        Release = true
                    };
                }

                // An OrderPrice of 0 counts as "not set". The price is then computed and
                // IsCalculate is flagged. Because lm can be the passed-in prolevelmid, the
                // caller's object is changed in place.
                if (lm.OrderPrice == 0)
                {
                    lm.IsCalculate = true;
                    lm.OrderPrice = GetProductLevelOrderPrice(SalePriceSetting, level, marketPrice, costPrice);
                }
                return lm;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///  计算商品的订货价
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="LevelIdList">传入为NULL或空时 查询分销商的所有等级</param>
        /// <param name="ProductIdList"></param>
        /// <returns></returns>
        public List<BraveRel.Model.Product_level_mid> GetProductLevelPrice(Guid ManufacturersId, Guid QuarazoDataId, List<long> LevelIdList, List<long> ProductIdList, bool isAll = false)
        {
            List<BraveRel.Model.Product_level_mid> prolevelList = new List<BraveRel.Model.Product_level_mid>();

            settingDal = new SystemSettingDal(_dbName);
            levelDal = new LevelDataDal(_dbName);

            // A null or empty product list returns an empty list without touching the database.
            if (ProductIdList != null && ProductIdList.Count > 0)
            {
                bool SalePriceSetting = settingDal.SalePriceSetting(QuarazoDataId);//是否市场价分销
                
                IList<BraveRel.Model.LevelData> levelList = null;
                // When no level ids are given, the filter matches levels whose ManufacturersId
                // equals QuarazoDataId, not the ManufacturersId parameter.
                if (LevelIdList == null || LevelIdList.Count <= 0)
                {
                    levelList = levelDal.GetList(string.Format("ManufacturersId='{0}'", QuarazoDataId)).DataTableToList<BraveRel.Model.LevelData>();
                }
                else
                { levelList = levelDal.GetList(string.Format("Id in({0})", string.Join(",", LevelIdList))).DataTableToList<BraveRel.Model.LevelData>(); }
                if (levelList != null && levelList.Count > 0)
                {
                    // isAll forces an empty product string, so the price procedure runs without a
                    // product filter and the empty-ids log entry is written. Otherwise only the
                    // requested ids are sent.
                    string ids = (ProductIdList == null || ProductIdList.Count <= 0) || isAll ? "" : string.Join(",", ProductIdList);
                    // CustomerId is passed as Guid.Empty for this lookup.
                    var marketCostOrderPriceList = GetProductMarketCostOrderPrice(ManufacturersId, QuarazoDataId, Guid.Empty, ids, null).DataTableToList<BraveRel.Model.MultiLevelProductMarketCostOrderPrice>();
                    
                    BraveRel.Model.MultiLevelProductMarketCostOrderPrice markOrder = null;
                    // The result is levels × products: 2 levels and 3 products that all have a
                    // positive market price give 6 rows. Each product lookup is a linear scan of
                    // the price rows.
                    foreach (var level in levelList)
                    {
                        foreach (long proid in ProductIdList)
                        {
                            markOrder = marketCostOrderPriceList
                                .Where(ml => ml.ProductId == proid).FirstOrDefault();
                            if (markOrder != null)
                            {
                                // A product with no price row, or with MarketPrice <= 0, is left
                                // out for every level.
                                if (markOrder.MarketPrice > 0)
                                {
                                    // null is passed as the existing row, so GetProductLevelMid
                                    // queries the database once per level-and-product pair.
                                    prolevelList.Add(GetProductLevelMid(ManufacturersId, QuarazoDataId, SalePriceSetting, level, proid, markOrder.MarketPrice, markOrder.CostPrice, null));
                                }
                            }
                        }
                    }
                }
            }
            return prolevelList;
        }

        /// <summary>
        /// 获取分销商的价格(如果没有设定价格，则按照订货价取整规则自动取整)
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="SalePriceSetting"></param>
        /// <param name="levelList"></param>
        /// <param name="proMPMList"></param>
        /// <param name="levelpricelist">已有的等级价格，为空时逐个查询</param>
        /// <returns></returns>
        public List<BraveRel.Model.Product_level_mid> GetProductLevelPrice(Guid ManufacturersId, Guid QuarazoDataId, bool SalePriceSetting, IList<BraveRel.Model.LevelData> levelList, IList<BraveRel.Model.MultiLevelProductMarketCostOrderPrice> proMPMList, IList<BraveRel.Model.Product_level_mid> levelpricelist)
        {
            List<BraveRel.Model.Product_level_mid> prolevelList = new List<BraveRel.Model.Product_level_mid>();

            // The three shared data-access fields are replaced on each call. Only plmidDal is used
            // afterwards, through GetProductLevelMid.
            settingDal = new SystemSettingDal(_dbName);
            levelDal = new LevelDataDal(_dbName);
            plmidDal = new Product_level_midDal(_dbName);

            // If either the price rows or the levels are null or empty, the result is an empty
            // list.
            if (proMPMList != null && proMPMList.Count > 0 && levelList != null && levelList.Count > 0)
            {
                BraveRel.Model.Product_level_mid proLevel = null;
                foreach (var level in levelList)
                {
                    foreach (BraveRel.Model.MultiLevelProductMarketCostOrderPrice mlpp in proMPMList)
                    {
                        if (mlpp.MarketPrice > 0)
                        {
                            // With levelpricelist supplied, the existing row is matched in memory
                            // by LevelId and ProductId. When there is no match, or when
                            // levelpricelist is null, proLevel is null and GetProductLevelMid
                            // queries the database for that pair.
                            if (levelpricelist != null)
                            {
                                proLevel = levelpricelist.Where(lp => lp.LevelId == level.Id && lp.ProductId == mlpp.ProductId).FirstOrDefault();
                            }
                            else
                                proLevel = null;
                            // Rows with MarketPrice <= 0 never reach here, matching the filtering
                            // of the other overload.
                            prolevelList.Add(GetProductLevelMid(ManufacturersId, QuarazoDataId, SalePriceSetting, level, mlpp.ProductId, mlpp.MarketPrice, mlpp.CostPrice, proLevel));
                        }
                    }
                }
            }
            return prolevelList;
        }

        #endregion

        /// <summary>
        /// 获取已下单数量
        ///（直播商品的已下单数量=统计<orderdata+orderproductmid> 中 <直播ID对应商品ID>的商品下单数之和）
        /// 7是已取消
        /// 直播订单，不管是支付订单还是预下单订单都要统计，所以去掉时间统计
        /// </summary>
        /// <returns></returns>
        public decimal GetLiveProductOrderCount(BraveRel.Model.LiveProduct liveProductModel, Guid affidataId, Guid customerId)
        {
            try
            {
                StringBuilder sqlBuild = new StringBuilder();
                // Sums OrderCount of non-gift lines whose order state is not 7, whose line LiveId
                // and product match, and whose order's LiveIds text contains the LiveId. LiveId
                // and ProductId are formatted into the SQL text. ISNULL turns "no matching lines"
                // into 0 instead of NULL.
                sqlBuild.AppendFormat(@"select ISNULL(Sum(Order_Product_Mid.OrderCount), 0) ProductCount
                from Order_Product_Mid
                left join OrderData on Order_Product_Mid.orderId = OrderData.Id
                where Order_Product_Mid.isGift = 0  and
                OrderData.OrderState <> 7  and
                OrderData.LiveIds like '%'+CONVERT(nvarchar(100),{0})+'%' and
                Order_Product_Mid.LiveId = {0} and
                Order_Product_Mid.productId = {1} "
                , liveProductModel.LiveId, liveProductModel.ProductId, affidataId);

                // Guid.Empty means orders from every customer are counted. Any other value limits
                // the sum to that customer's orders.
                if (customerId != Guid.Empty)
                {
                    sqlBuild.AppendFormat(@" and  OrderData.CustomerId = '{0}'", customerId);
                }

                object obj = GetSingle(sqlBuild.ToString());
                // A null scalar is converted from an empty string by TransDecimal. Any exception
                // yields 0, the same as "no orders".
                return Transform.TransDecimal(obj == null ? "" : obj.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        #region 积分商品标签

        /// <summary>
        /// 获取OrderIndex最大值
        /// </summary>
        /// <returns></returns>
        public int GetPointLabelOrderIndexMax(string wheres)
        {
            // GetIntMax reads the largest OrderIndex in MemberPointProductLabel among the rows
            // that wheres selects.
            return GetIntMax("MemberPointProductLabel", "OrderIndex", wheres);
        }

        /// <summary>
        /// 排序置顶
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdatePointLabelSort(long id)
        {
            StringBuilder sql = new StringBuilder();
            // Both statements run in one batch. The first moves every label down by adding 1 to
            // OrderIndex, then the chosen label gets 0, putting it first in ascending order. For
            // example, indexes 0, 1, 2 with the last one chosen become 1, 2, 0.
            sql.Append(@"
                        UPDATE [MemberPointProductLabel] SET [OrderIndex] = [OrderIndex] + 1
                        UPDATE [MemberPointProductLabel] SET [OrderIndex] = 0 WHERE [Id] = @id");

            SqlParameter[] param = new SqlParameter[] {
                new SqlParameter("@id",SqlDbType.BigInt) };
            param[0].Value = id;
            // The method returns true when ExecuteSql reports a positive count for the batch.
            // Nothing here catches exceptions.
            return ExecuteSql(sql.ToString(), param) > 0 ? true : false;
        }
        #endregion

        #region 积分商品

        /// <summary>
        /// 积分商城商品展示
        /// 根据商品扩展表查询
        /// 下架} 1
        /// 上架} 5
        /// 过期} 2时间优先于下架
        /// 承兑商家对应商城的状态} 6
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">查询条数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public DataTable GetPointProductList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The filter goes through SQLHelper.whereSQLFilterKeyWord before paging over
                // View_PointProductList. GetListByPager fills Counts with the total row count.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_PointProductList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }



        /// <summary>
        /// 积分商城商品展示
        /// 根据商品扩展表查询
        /// 下架} 1
        /// 上架} 5
        /// 过期} 2时间优先于下架
        /// 承兑商家对应商城的状态} 6
        /// </summary>
        public DataTable GetPointProductList(string strWhere, string orderBy)
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                // "WHERE 1=1" lets the optional filter be appended with " and " whether or not one
                // is given.
                sql.Append(@"select * from View_PointProductList WHERE 1=1 ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    sql.Append(" and " + strWhere);
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    // orderBy must be a valid ORDER BY list. An empty value leaves the rows
                    // unsorted, and every matching row is returned without paging.
                    sql.Append(" ORDER BY " + orderBy);
                }
                DataSet ds = Query(sql.ToString());
                // The catch below also covers a missing table and returns null.
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

        #region 跨商城选品

        /// <summary>
        /// 单指定商城,获取可跨商城选择的供应链商品
        /// </summary>
        /// <param name="showShieldQuarazoDataIds">终端店铺:店铺本身ID:1;屏蔽分销商ID|逗号隔开:ShieldQuarazoId;当前选品商城ID:ManufacturersId</param>
        public DataTable GetAcrossSelectProductInfo(Guid manufacturersId, Guid quarazoDataId, int showShieldAgencyLevel, string showShieldQuarazoDataIds, string wheres, bool isShowShield, string orderBy, int pageSize, int pageIndex, out int Counts, bool isPromotion)
        {
            try
            {
                // wheres goes through SQLHelper.whereSQLFilterKeyWord before it reaches
                // Proc_SelectProductInfo_Across. orderBy is passed on as given.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);

                Counts = 0;
                SqlParameter[] parameters = {
						new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                        new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                        new SqlParameter("@ShowShieldAgencyLevel",SqlDbType.Int,3),
                        new SqlParameter("@ShowShieldQuarazoDataIds",SqlDbType.VarChar,1000000),
                        new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                         new SqlParameter("@IsShowShield", SqlDbType.Bit,2),
                        new SqlParameter("@IsPromotion", SqlDbType.Bit,1),
						new SqlParameter("@OrderByFld", SqlDbType.VarChar,1000000),
                        new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                        new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
                        new SqlParameter("@Counts", SqlDbType.Int)
                    };
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = quarazoDataId.ToString();
                // The level is sent as its string form into an Int parameter, so the conversion
                // happens on the database side.
                parameters[2].Value = showShieldAgencyLevel.ToString();
                // A null showShieldQuarazoDataIds throws here. The catch block then returns null
                // with Counts set to 0.
                parameters[3].Value = showShieldQuarazoDataIds.ToString();
                parameters[4].Value = wheres;
                parameters[5].Value = isShowShield;
                parameters[6].Value = isPromotion;
                parameters[7].Value = orderBy;
                parameters[8].Value = pageSize;
                parameters[9].Value = pageIndex;
                // As in the other paged procedure, @Counts is an output parameter whose total
                // comes back through RunProcedure's out argument.
                parameters[10].Direction = ParameterDirection.Output;
                DataSet ds = RunProcedure("Proc_SelectProductInfo_Across", parameters, "ds", out Counts);

                // Only the first table is returned. If the procedure yields none, indexing throws
                // and the method returns null.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion

        #region 商品列表

        /// <summary>
        /// 根据指定条件获取数据表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductData> GetList(string strWhere, SqlTransaction tran)
        {
            // retList starts empty, so a failed query returns an empty list, never null.
            IList<BraveRel.Model.ProductData> retList = new List<BraveRel.Model.ProductData>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductData ");
                // A blank filter reads every ProductData row. A null strWhere throws on Trim, and
                // the caught exception leaves the empty list.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The query runs through QueryTran with the given transaction, so it can see rows
                // changed but not yet committed in that transaction.
                retList = QueryTran(strSql.ToString(), tran).Tables[0].DataTableToList<BraveRel.Model.ProductData>();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return retList;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public BraveRel.Model.ProductData GetModel(long Id, SqlTransaction trans)
        {
            if (trans == null)
            {
                // Without a transaction, the plain GetModel(Id) overload is used.
                return GetModel(Id);
            }
            else
            {
                // Inside a transaction, the row is read through GetList with an Id filter, and the
                // first row is returned, or null when none match.
                IList<BraveRel.Model.ProductData> list = GetList(string.Format("Id={0}", Id), trans);
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }
                return null;
            }
        }
        #endregion

        #region 手动供应商产品供应链控制

        /// <summary>
        /// 供应链禁用与启用:禁用时下架该供应商的商品
        /// </summary>
        /// <param name="proManuId">供应商ID</param>
        /// <param name="isban">禁用与启用</param>
        /// <param name="remark">禁用原因</param>
        /// <returns></returns>
        public bool BanSupply(Guid proManuId, bool isban, string remark = "")
        {
            // The supplier update and the product update share one connection and transaction, so
            // they are committed together.
            Supplier supplyDal = new Supplier(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string proupdateSql = string.Empty;
                        //供应商
                        if (!supplyDal.Update(string.Format("IsBan={0},IsBanByThird={1},BanRemark='{2}'", isban ? 1 : 0, isban ? 1 : 0, (remark ?? "").Replace("'", "''")),
                            string.Format("Id='{0}'", proManuId), trans))
                        {
                            // If the supplier update reports failure, the product update is
                            // skipped and the method returns false.
                            trans.Rollback();
                            return false;
                        }
                        //供应商产品
                        if (isban)
                        {
                            // Banning takes the supplier's products off the shelf and sets
                            // IsSupplyPutawayDown. Unbanning only clears IsSupplyPutawayDown and
                            // does not put products back on the shelf.
                            proupdateSql = "IsPutaway=0,IsSupplyPutawayDown=1";
                        }
                        else
                        {
                            proupdateSql = "IsSupplyPutawayDown=0";
                        }
                        // The product update's result is not checked, so the commit follows even
                        // when no product row matches the supplier.
                        Update(proupdateSql, string.Format("SupplierId='{0}'", proManuId), trans);
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // An exception rolls back both updates, is logged, and the method falls
                        // through to return false.
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }
        #endregion

        #region 手动成本价调低

        /// <summary>
        /// 调低成本价并添加成本价记录表
        /// </summary>
        /// <param name="proList">产品列</param>
        /// <param name="recordList">价格记录列</param>
        /// <returns></returns>
        public bool SynUpdateProductCostPrice(Guid manuId, List<BraveRel.Model.ProductData> proList, List<BraveRel.Model.ProductPriceRecord> recordList)
        {
            // The record data-access object writes inside the same transaction as the cost price
            // updates.
            ProductPriceRecordDal dalrecord = new ProductPriceRecordDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (BraveRel.Model.ProductData pro in proList)
                        {
                            // Each product's CostPrice is formatted into the SQL text and applied
                            // by Id. The first update that reports failure rolls back all earlier
                            // ones.
                            if (!Update(string.Format("CostPrice={0}", pro.CostPrice),
                                                string.Format("Id={0}", pro.Id), trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }
                        foreach (BraveRel.Model.ProductPriceRecord record in recordList)
                        {
                            // Price records are added only after every cost update has succeeded.
                            // A failed insert undoes the cost changes as well.
                            if (!dalrecord.Add(record, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }
                        // Commit happens only when all product updates and all record inserts
                        // succeeded. Two empty lists commit nothing and still return true.
                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }
        #endregion

        #region 供应中心
        /// <summary>
        /// 供应中心商品展示
        /// </summary>
        public DataTable GetSupplyCenterProductList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The filter goes through SQLHelper.whereSQLFilterKeyWord, then is paged over
                // View_SupplyCenterProductList, with Counts filled by GetListByPager.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_SupplyCenterProductList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        #region 供应商上架商品下架
        /// <summary>
        /// 供应商禁用：下架该供应商下一级商城商品
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="isBan"></param>
        /// <returns></returns>
        public bool DeliverPutaway(Guid supplierId, bool isBan)
        {
            // supplierProductDal is replaced on each call.
            supplierProductDal = new SupplierProductDal(_dbName);
            // Unbanning needs no product change here, so it returns true at once without opening a
            // connection.
            if (!isBan)
            {
                return true;
            }

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string productupdatefs = string.Empty;
                        if (isBan)
                        {
                            productupdatefs = "IsPutaway=0";
                        }
                        //商城商品
                        if (!Update(productupdatefs, string.Format("SupplierId='{0}'", supplierId), trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // An exception rolls back the shelf change, is logged, and leads to the
                        // final return false.
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }
        #endregion

        #region 商品库存
        /// <summary>
        /// 商城商品库存管理
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDeliverStockList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The bracketed view name is passed to GetListByPager, and strWhere goes in as
                // given. On error, Counts is reset to 0 and null is returned.
                return GetListByPager("[View_DeliverStockList]", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 供应商商品库存管理
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDeliverSupplierStockList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging path as the store stock list, over the supplier stock view.
                return GetListByPager("[View_DeliverSupplierStockList]", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion

        #region 添加商品

		/// <summary>
        /// Spu添加规格
        /// </summary>
        /// <param name="specName"></param>
        /// <param name="addProList"></param>
        /// <param name="addSpecValueList"></param>
        /// <param name="addSpecDataList"></param>
        /// <returns></returns>
        public bool AddCustomProduct(BraveRel.Model.ProductSpecName specName, List<BraveRel.Model.ProductData> addProList, List<BraveRel.Model.ProductSpecValue> addSpecValueList, List<BraveRel.Model.ProductSpecData> addSpecDataList)
        {
            // productSpecDal is replaced on each call, and separate objects for spec names and
            // values are created per call.
            productSpecDal = new ProductSpecData(_dbName);
            ProductSpecName specNameDal = new ProductSpecName(_dbName);
            ProductSpecValue specValueDal = new ProductSpecValue(_dbName);
            // AffiliationId is taken from the first product only to label log messages. An empty
            // or null addProList throws here, before any try block, so the exception reaches the
            // caller.
            string affiliationId = addProList.FirstOrDefault().AffiliationId;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            // Each list becomes a DataTable that ExecuteSqlBatchTran writes into
                            // the named table. Products go first, then spec values, then spec
                            // data, and the spec name update comes last. A failure at any step is
                            // logged and rolls back everything before it.
                            DataTable proTable = addProList.ListToDataTable<BraveRel.Model.ProductData>();
                            if (!ExecuteSqlBatchTran(proTable, "ProductData", trans))
                            {
                                ExceptionHandler.HandleException(string.Format("【{0}】添加商品失败", affiliationId));
                                trans.Rollback();
                                return false;
                            }
                            DataTable valTable = addSpecValueList.ListToDataTable<BraveRel.Model.ProductSpecValue>();
                            if (!ExecuteSqlBatchTran(valTable, "ProductSpecValue", trans))
                            {
                                ExceptionHandler.HandleException(string.Format("【{0}】添加规格值失败", affiliationId));
                                trans.Rollback();
                                return false;
                            }
                            DataTable dataTable = addSpecDataList.ListToDataTable<BraveRel.Model.ProductSpecData>();
                            if (!ExecuteSqlBatchTran(dataTable, "ProductSpecData", trans))
                            {
                                ExceptionHandler.HandleException(string.Format("【{0}】添加规格Data失败", affiliationId));
                                trans.Rollback();
                                return false;
                            }
                            // Updating the spec name is the last step, so it is only saved
                            // together with all the new rows.
                            if (!specNameDal.Update(specName, trans))
                            {
                                ExceptionHandler.HandleException(string.Format("【{0}】修改规格名称失败", affiliationId));
                                trans.Rollback();
                                return false;
                            }
                            // Success is also written through ExceptionHandler as a log line, with
                            // the SPU id, the SKU count and the spec name.
                            ExceptionHandler.HandleException(string.Format("SPU【{0}】新增[规格：{2}]SKU{1}个", affiliationId, addProList.Count, specName.Name));
                            trans.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // The inner catch only logs. Leaving the using block disposes the
                            // uncommitted transaction, which rolls it back, and the method returns
                            // false.
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The outer catch covers failures outside the transaction, such as opening the
                // connection, and logs the SPU id before the exception itself.
                ExceptionHandler.HandleException(string.Format("【{0}】错误", affiliationId));
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        /// <summary>
        /// Spu批量增加图片
        /// </summary>
        /// <param name="attList"></param>
        /// <returns></returns>
        public bool AddCustomProductAttachment(string affiliationId, List<BraveRel.Model.AttachmentData> attList)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            // All attachments are bulk-written into AttachmentData in one call
                            // within a single transaction.
                            DataTable proTable = attList.ListToDataTable<BraveRel.Model.AttachmentData>();
                            if (!ExecuteSqlBatchTran(proTable, "AttachmentData", trans))
                            {
                                ExceptionHandler.HandleException(string.Format("SPU【{0}】添加商品图片失败", affiliationId));
                                trans.Rollback();
                                return false;
                            }
                            // Success is logged with the SPU id and the number of images, then
                            // committed.
                            ExceptionHandler.HandleException(string.Format("SPU【{0}】添加图片数据{1}条", affiliationId, attList.Count));
                            trans.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // As in AddCustomProduct, an exception here only logs. Disposing the
                            // uncommitted transaction rolls it back and the method returns false.
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(string.Format("【{0}】添加图片错误", affiliationId));
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        #endregion
    }
}
