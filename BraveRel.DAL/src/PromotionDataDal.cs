/*
 * Reads and writes promotion rows for manufacturers, agents and customers on top of the inherited
 * PromotionData helpers (GetList, GetListByPager, ListByPager, RunProcedure, Query). Read methods
 * either build a SQL filter string or fill a stored-procedure parameter array. Caller-supplied
 * filter text is passed through SQLHelper.whereSQLFilterKeyWord before it is spliced in. The
 * order-promotion queries first ask OrderDataDal.IsFirstSingle about the customer, and that answer
 * decides which ongoing-promotion subquery is appended. Save and DeleteWithSeries share one
 * connection and transaction between this class and a PromotionRuleData instance, so promotion
 * rows and their ladder rules commit or roll back together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 类PromotionDataDal
    /// 描述：
    /// 创建于：2014/6/2 15:33:09
    /// </summary>
    public class PromotionDataDal : PromotionData
    {
        /// <summary>
        /// Database name given to the base constructor. It is reused when OrderDataDal and
        /// PromotionRuleData instances are created, so those helpers work against the same database
        /// as this object.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Rule data-access object. Save and DeleteWithSeries each create a fresh instance before
        /// use.
        /// </summary>
        private PromotionRuleData promotionRuleDal;
        /// <summary>
        /// Order data-access object. The two order-promotion methods each create a fresh instance
        /// so they can call IsFirstSingle.
        /// </summary>
        private OrderDataDal orderDal;
        public PromotionDataDal()
        {
            this._dbName = "";
        }

        /// <summary>
        /// Keeps the name locally as well as passing it to the base class, because the helper DALs
        /// need it later.
        /// </summary>
        public PromotionDataDal(string dbname)
            : base(dbname)
        {
            this._dbName = dbname;
        }
        /// <summary>
        /// Returns one page of order-level promotions (Category ManuOrderCous) for a manufacturer
        /// that the customer can see, through its level and area or through its own id. The page
        /// holds non-IsFirstSingle promotions in state 即将开始 or 已结束, plus at most one ongoing
        /// promotion picked by a TOP(1) subquery. Which subquery is used depends on IsFirstSingle.
        /// </summary>
        public DataTable GetCustomerOrderPromotionPage(int pageSize, int pageIndex, long levelId, long attributionAreaId, Guid customerId, Guid manuId, Guid activityId, out int count)
        {
            orderDal = new OrderDataDal(_dbName);
            StringBuilder where = new StringBuilder();
            // The customer's IsFirstSingle answer from the order DAL, asked with a third argument
            // of 0. It is read once here and decides which of the two subqueries below is
            // appended.
            bool isFirstSingle = orderDal.IsFirstSingle(manuId, customerId, 0);
            // Visibility test by LIKE substring match on the stored id lists. For example, levelId
            // 7 and areaId 30 match a row whose LevelIds text contains "7" and whose
            // AttributionAreaIds contains "30". A row whose CustomerIds text contains the
            // customer's Guid string also matches.
            string baseWhere = string.Format("[Category]={0} AND [Release]=1 AND (([LevelIds] LIKE '%{1}%' AND [AttributionAreaIds] LIKE '%{2}%') OR ([CustomerIds] LIKE '%{3}%'))", (int)PromPromotionCategory.ManuOrderCous, levelId, attributionAreaId, customerId);
            // Guid.Empty means no activity filter. Any other value rebuilds baseWhere with an
            // extra PromotionMainId equality, which then applies to both the state branch and the
            // subquery.
            if (activityId != Guid.Empty)
            {
                baseWhere = string.Format("[Category]={0} AND [Release]=1 AND (([LevelIds] LIKE '%{1}%' AND [AttributionAreaIds] LIKE '%{2}%') OR ([CustomerIds] LIKE '%{3}%')) and [PromotionMainId]='{4}'", (int)PromPromotionCategory.ManuOrderCous, levelId, attributionAreaId, customerId, activityId);
            }
            where.AppendFormat("[ManufacturersId]='{0}' AND [Release]=1", manuId);
            where.AppendFormat(" AND [IsFirstSingle]=0 AND ({0} AND [State] IN ({1},{2}))", baseWhere, (int)PromotionState.即将开始, (int)PromotionState.已结束);
            //判断该客户是否享受优惠
            if (!isFirstSingle)
            {
                where.AppendFormat(" OR [ID]=(SELECT TOP(1) [Id] FROM [promotionData] WHERE {0} AND '{1}' BETWEEN [beginTime] AND [endTime] AND [State]={2} AND [IsFirstSingle]=0 AND [ManufacturersId]='{3}' ORDER BY [UpdateTime] DESC)",
                                         baseWhere, DateTime.Now, (int)PromotionState.进行中, manuId);
            }
            // AND binds tighter than OR, so each appended "OR [ID]=(...)" branch stands apart from
            // the manufacturer and Release prefix; the subquery repeats ManufacturersId itself.
            // The branch above only picks ongoing rows with IsFirstSingle=0. This branch also
            // allows IsFirstSingle rows: it takes the most recently updated one and uses
            // IsFirstSingle DESC to break ties on UpdateTime. DateTime.Now is written into the SQL
            // as text and compared with beginTime and endTime.
            if (isFirstSingle)
            {
                where.AppendFormat(" OR [ID]=(SELECT TOP(1) [Id] FROM [promotionData] WHERE {0} AND '{1}' BETWEEN [beginTime] AND [endTime] AND [State]={2} AND  [ManufacturersId]='{3}' ORDER BY [UpdateTime] DESC,IsFirstSingle DESC)",
                                        baseWhere, DateTime.Now, (int)PromotionState.进行中, manuId);
            }
            // Sorts by State ascending, then by the newest UpdateTime within each state.
            string orderBy = "[State],[UpdateTime] DESC";//排序方式:按修改时间排序
            // The inherited GetList pages the filtered rows and sets count to the total number of
            // matching rows.
            return GetList(where.ToString(), orderBy, pageSize, pageIndex, out count);
        }

        /// <summary>
        /// 根据分销商获取促销数据
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="quarazoDataId">代理商归属ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="where">查询数据SQL语句</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="count">总数输出变量</param>
        /// <returns></returns>
        public DataTable GetQuarazoIdCustomerProductPromotionData(Guid manufacturersId, Guid quarazoDataId, Guid customerId, string where, int pageSize, int pageIndex, out int count)
        {
            // Runs Proc_CustomerProductPromotionData with a fixed state of 进行中 and the two product
            // categories ManuCous and ManuCombined. It passes the filtered caller condition and
            // the paging values. On any exception it logs the error and returns an empty table
            // with count 0.
            try
            {
                where = SQLHelper.whereSQLFilterKeyWord(where);
                count = 0;
                // Values are assigned by array index below, so the order of entries here must
                // match indexes 0 to 9. The last entry, @Counts, is the output parameter that
                // holds the total.
                SqlParameter[] pa ={
                                  new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@State",SqlDbType.Int,2),
                                  new SqlParameter("@ProPromCategory",SqlDbType.Int,2),
                                  new SqlParameter("@CombPromCategory",SqlDbType.Int,2),
                                  new SqlParameter("@StrWhere",SqlDbType.VarChar,1000000),
                                  new SqlParameter("@PageIndex",SqlDbType.Int,5),
                                  new SqlParameter("@PageSize",SqlDbType.Int,5),
                                  new SqlParameter("@Counts",SqlDbType.Int)
                              };
                pa[0].Value = manufacturersId;
                pa[1].Value = quarazoDataId;
                pa[2].Value = customerId;
                pa[3].Value = (int)PromotionState.进行中;
                pa[4].Value = (int)PromPromotionCategory.ManuCous;
                pa[5].Value = (int)PromPromotionCategory.ManuCombined;
                pa[6].Value = where;
                pa[7].Value = pageIndex;
                pa[8].Value = pageSize;
                // Marking @Counts as Output lets the procedure write back the total row count,
                // which RunProcedure returns through its out argument.
                pa[9].Direction = ParameterDirection.Output;
                // Only the first result table is returned. If the procedure returns no table,
                // Tables[0] throws and the catch block returns an empty table instead.
                DataSet dt = RunProcedure("Proc_CustomerProductPromotionData", pa, "ds", out count);
                return dt.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                count = 0;
                return new DataTable();
            }
        }

        /// <summary>
        /// 根据SKU获取供应商促销表
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="quarazoDataId">代理商归属ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="where">查询数据SQL语句</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="count">总数输出变量</param>
        public DataTable GetCustomerProductPromotionData(Guid manufacturersId, Guid quarazoDataId, Guid customerId, string where, int pageSize, int pageIndex, out int count)
        {
            // Has the same inputs, defaults and failure handling as
            // GetQuarazoIdCustomerProductPromotionData. The only difference is the stored
            // procedure it runs, Proc_CustomerProductPromotionData_SKU.
            try
            {
                where = SQLHelper.whereSQLFilterKeyWord(where);
                count = 0;
                SqlParameter[] pa ={
                                  new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@State",SqlDbType.Int,2),
                                  new SqlParameter("@ProPromCategory",SqlDbType.Int,2),
                                  new SqlParameter("@CombPromCategory",SqlDbType.Int,2),
                                  new SqlParameter("@StrWhere",SqlDbType.VarChar,1000000),
                                  new SqlParameter("@PageIndex",SqlDbType.Int,5),
                                  new SqlParameter("@PageSize",SqlDbType.Int,5),
                                  new SqlParameter("@Counts",SqlDbType.Int)
                              };
                pa[0].Value = manufacturersId;
                pa[1].Value = quarazoDataId;
                pa[2].Value = customerId;
                pa[3].Value = (int)PromotionState.进行中;
                pa[4].Value = (int)PromPromotionCategory.ManuCous;
                pa[5].Value = (int)PromPromotionCategory.ManuCombined;
                pa[6].Value = where;
                pa[7].Value = pageIndex;
                pa[8].Value = pageSize;
                pa[9].Direction = ParameterDirection.Output;
                DataSet dt = RunProcedure("Proc_CustomerProductPromotionData_SKU", pa, "ds", out count);
                return dt.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                count = 0;
                return new DataTable();
            }
        }

        /// <summary>
        /// 根据SKU获取供应商促销表数据数量
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="quarazoDataId">代理商归属ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="where">查询数据SQL语句</param>
        public int GetCustomerProductPromotionCount(Guid manufacturersId, Guid quarazoDataId, Guid customerId, string where)
        {
            // Gets the total for the SKU promotion query without paging. It sends the same first
            // seven parameters as the paged SKU method, but no page or output parameters. The
            // count is read from the result set instead.
            int count = 0;
            try
            {
                where = SQLHelper.whereSQLFilterKeyWord(where);
                SqlParameter[] pa ={
                                  new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                  new SqlParameter("@State",SqlDbType.Int,2),
                                  new SqlParameter("@ProPromCategory",SqlDbType.Int,2),
                                  new SqlParameter("@CombPromCategory",SqlDbType.Int,2),
                                  new SqlParameter("@StrWhere",SqlDbType.VarChar,1000000)
                              };
                pa[0].Value = manufacturersId;
                pa[1].Value = quarazoDataId;
                pa[2].Value = customerId;
                pa[3].Value = (int)PromotionState.进行中;
                pa[4].Value = (int)PromPromotionCategory.ManuCous;
                pa[5].Value = (int)PromPromotionCategory.ManuCombined;
                pa[6].Value = where;
                DataSet res = RunProcedureOutDataSet("Proc_CustomerProductPromotionData_SKU_Count", pa);
                // Checks the dataset and first table for null. An empty first table still makes
                // Rows[0] throw, and the catch turns that into a count of 0.
                if (res != null && res.Tables != null && res.Tables.Count > 0 && res.Tables[0] != null && res.Tables[0].Rows != null)
                {
                    // Converts the first cell of the first row to an int; this cell holds the
                    // procedure's count.
                    count = Transform.TransInt32(res.Tables[0].Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// 获取供应商SKU子促销数据
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="affidataId">代理商归属ID</param>
        /// <param name="isAgency">是否是代理商</param>
        /// <param name="where">查询数据SQL语句</param>
        /// <param name="orderby">排序列字符串</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="count">总数输出变量</param>
        public DataTable GetPromotionInfoPage(Guid manufacturersId, Guid affidataId, bool isAgency, string where, string orderby, int pageSize, int pageIndex, out int count)
        {
            where = SQLHelper.whereSQLFilterKeyWord(where);
            // Agents are sent to the multi-level stored procedure, with the where text already
            // filtered above. Everyone else gets a plain paged read of View_ProductPromotionInfo.
            string tableName = string.Empty;//表名
            if (isAgency)//是否是代理商？
            {
                return GetMultiLevelPromotionInfoPage(manufacturersId, affidataId, where, orderby, pageSize, pageIndex, out count);
            }
            else
            {
                tableName = "View_ProductPromotionInfo";
            }
            // Selects all columns of the chosen view. GetListByPager applies the filter and order,
            // and sets count to the total.
            return GetListByPager(tableName, "*", where, orderby, pageSize, pageIndex, out count);
        }

        /// <summary>
        /// 获取多级子促销数据
        /// </summary>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="wheres">查询条件语句</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="counts">总数量</param>
        /// <returns>多级促销数据表</returns>
        public DataTable GetMultiLevelPromotionInfoPage(Guid manufacturersId, Guid affidataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Runs Proc_View_ProductPromotion_MultiLevel and does not filter wheres itself, so
            // callers pass text they have already filtered. Guids and paging values are sent as
            // varchar strings. On failure it returns null rather than an empty table, which is why
            // GetCustomerProductPromotionInfoList applies ?? to the result.
            try
            {
                Counts = 0;
                SqlParameter[] pa ={
                                  new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                                  new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                  new SqlParameter("@Wheres",SqlDbType.VarChar,1000000),
                                  new SqlParameter("@OrderBys",SqlDbType.VarChar,500),
                                  new SqlParameter("@pageSize",SqlDbType.VarChar,50),
                                  new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
                                  new SqlParameter("@Counts",SqlDbType.Int)
                              };
                // Guids are converted to their string form to match the varchar parameter type
                // declared above.
                pa[0].Value = manufacturersId.ToString();
                pa[1].Value = affidataId.ToString();
                pa[2].Value = wheres;
                pa[3].Value = orderBy;
                pa[4].Value = pageSize;
                pa[5].Value = pageIndex;
                pa[6].Direction = ParameterDirection.Output;
                DataSet dt = RunProcedure("Proc_View_ProductPromotion_MultiLevel", pa, "ds", out Counts);
                return dt.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 供应商获取组合促销
        /// </summary>
        /// <param name="where">查询条件语句</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总数量</param>
        /// <returns>供应商组合促销数据表</returns>
        public DataTable GetCombinedPromotionPage(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Pages View_Promotion_Combined with the filtered condition and the caller's ordering.
            // It returns null with Counts 0 on any exception.
            try
            {
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                return GetListByPager("View_Promotion_Combined", "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取组合促销及组合商品
        /// </summary>
        /// <param name="where">查询条件语句</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="Counts">总数量</param>
        /// <returns>供应商组合促销数据表</returns>
        public DataTable GetCombinedPromotionProPage(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                // Adds a leading " and " so the filter can follow the fixed "where 1 = 1" clause.
                // For example, "State=1" becomes "where 1 = 1 and State=1", and an empty filter
                // leaves just "where 1 = 1".
                string where = string.IsNullOrEmpty(wheres) ? "" : " and " + wheres;
                // Derived table of combined promotions whose ActivityId appears in at least one
                // product-promotion row matching the filter. GROUP BY gives each ActivityId once,
                // so a combined promotion is never repeated when several of its products match.
                string tableName = "(select VPC.* from View_Promotion_Combined VPC " +
              " join( select ActivityId from View_ProductPromotionInfo " +
              " where 1 = 1 " + where +
              " group by ActivityId ) VPPM " +
              " on VPC.ActivityId = VPPM.ActivityId )t";
                // A blank orderBy falls back to State, then newest UpdateTime. This is the same
                // ordering used by the order-promotion page.
                string orderbys = string.IsNullOrWhiteSpace(orderBy) ? "[State],[UpdateTime] DESC" : orderBy;
                // The where argument is empty because the filter already sits inside the derived
                // table.
                return GetListByPager(tableName, "*", "", orderbys, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 保存列表
        /// </summary>
        /// <param name="list">商品促销数据 列表</param>
        /// <param name="ruleList">阶梯规则 列表</param>
        /// <param name="isUpdate">是否是更新</param>
        /// <returns>true成功false失败</returns>
        public bool Save(List<Model.PromotionData> list, List<Model.PromotionRuleData> ruleList, bool isUpdate)
        {
            // Writes promotions and ladder rules in one transaction. On update, each promotion is
            // updated, its existing rules are deleted, and every rule in ruleList is inserted
            // again for it. For example, 2 promotions and 3 rules give 2 updates, 2 deletes and 6
            // inserts. On insert, the promotions are added and ruleList is inserted once,
            // unchanged. Returns true only after commit.
            promotionRuleDal = new PromotionRuleData(_dbName);
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.PromotionData data in list)
                        {
                            if (isUpdate)//更新
                            {
                                //删除原有的阶梯规则,并添加新的规则
                                Update(data, tran);
                                // The promotion Id is formatted into the condition without quotes,
                                // so rules are removed by numeric PromotionId.
                                promotionRuleDal.DeleteByWhere(string.Format("[PromotionId]={0}", data.Id), tran);
                                foreach (var model in ruleList)
                                {
                                    // The same rule objects are reused for each promotion, so Id
                                    // and PromotionId are overwritten each time. After the loop
                                    // they hold the values of the last promotion in the list.
                                    model.Id = GetRandomId.CreateModelId();
                                    model.PromotionId = data.Id;
                                    promotionRuleDal.Add(model, tran);
                                }
                            }
                            else//新增
                            {
                                Add(data, tran);
                            }
                        }
                        // In insert mode the rules are added once after all promotions, using
                        // whatever Id and PromotionId values the caller already set on them.
                        if (!isUpdate)
                        {
                            foreach (var promotionRule in ruleList)
                            {
                                promotionRuleDal.Add(promotionRule, tran);
                            }
                        }
                        // Commits only after every write succeeds, so a failure partway through
                        // leaves no promotion or rule changes behind.
                        tran.Commit();
                        result = true;
                    }
                    catch
                    {
                        // Any exception rolls back the whole transaction and is not rethrown or
                        // logged, so the caller only sees false.
                        tran.Rollback();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除供应商商品促销数据及子数据
        /// </summary>
        /// <param name="promotionId">主键</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool DeleteWithSeries(long promotionId)
        {
            // Deletes the promotion row and then every rule with that PromotionId in one
            // transaction. An exception is logged, the transaction is rolled back, and false is
            // returned.
            promotionRuleDal = new PromotionRuleData(_dbName);
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        Delete(promotionId, tran);
                        promotionRuleDal.DeleteByWhere(string.Format("[PromotionId]={0}", promotionId), tran);
                        tran.Commit();
                        result = true;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.HandleException(e);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 查询客户促销活动列表
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="affidataId">代理商归属ID</param>
        /// <param name="isAgency">是否是代理商（多级客户）</param>
        /// <param name="where">查询数据SQL语句</param>
        /// <param name="levelId">所有级别id</param>
        /// <param name="attributionAreaId">区域归属</param>
        /// <param name="customerId">客户id</param>
        /// <param name="manuId">厂商id</param>
        /// <returns>促销列表</returns>
        public DataTable GetCustomerProductPromotionInfoList(Guid manufacturersId, Guid affidataId, string where, bool isAgency,
                                                             long levelId, long attributionAreaId, Guid customerId, Guid parentId, Guid manuId, int pageSize, int pageIndex, out int Counts)
        {
            where = SQLHelper.whereSQLFilterKeyWord(where);
            //客户属于厂商提供商品促销
            string strSql = string.Empty;
            //生成查询语句
            StringBuilder whereSql = new StringBuilder();
            // tableName is set only for non-agents. whereSql is used only in the non-agent branch.
            string tableName = string.Empty;
            // Base filter: product or combined promotions that are released and in state 进行中. The
            // interpolated values are integers, so the string has no braces that AppendFormat
            // would treat as placeholders.
            string baseWhere = $"([Category]={(int)PromPromotionCategory.ManuCous} or [Category]={(int)PromPromotionCategory.ManuCombined}) AND [State]={(int)PromotionState.进行中} AND [Release]=1";
            whereSql.AppendFormat(baseWhere);
            // Visibility uses the same substring rule as the order queries: either the level and
            // area lists both contain the given ids, or the customer list contains the customer's
            // Guid.
            whereSql.AppendFormat(" AND ((([LevelIds] LIKE '%{0}%' AND [AttributionAreaIds] LIKE '%{1}%') OR ([CustomerIds] LIKE '%{2}%')))", levelId, attributionAreaId, customerId);
            // Keeps only promotions whose time window contains the current moment; the time is
            // written into the SQL as text.
            whereSql.AppendFormat(" AND '{0}' BETWEEN [beginTime] AND [endTime]", DateTime.Now);
            whereSql.AppendFormat(" AND [ManufacturersId]='{0}'", parentId);//所属厂商ID
            // Keeps only products that are on sale and for which both scalar functions return 1.
            // Note the different argument order: fun_isCanOrder takes (product, parentId,
            // customerId), and fun_isCanSee takes (manuId, product, customerId).
            whereSql.AppendFormat(" AND [IsPutaway]=1 AND dbo.fun_isCanOrder([ProductId],'{0}','{1}')=1 AND dbo.fun_isCanSee('{2}',[ProductId],'{1}')=1 ", parentId, customerId, manuId);
            if (!isAgency)//如果不是代理商
            {
                tableName = "View_ProductPromotionInfo";
            }
            // The caller's filtered condition is ANDed onto the end of the generated conditions.
            if (!string.IsNullOrEmpty(where))
            {
                whereSql.Append(" and " + where);
            }
            DataTable tabPromo = null;
            if (isAgency)
            {//表示为代理商，获取影响查询视图
                where += " AND [IsPutaway]=1 ";//添加上下架查询条件
                // The agent branch sends only the caller's filter plus the IsPutaway condition to
                // the multi-level procedure, sorted by BeginTime descending. The level, area, time
                // and function conditions built above are not used on this path.
                tabPromo = GetMultiLevelPromotionInfoPage(manufacturersId, affidataId, where, "BeginTime desc", pageSize, pageIndex, out Counts);
            }
            else
            {
                // Wraps the full SELECT so ListByPager can page it by BeginTime descending and set
                // Counts.
                strSql = string.Format("SELECT * FROM [{0}] WHERE {1}", tableName, whereSql);
                tabPromo = ListByPager(strSql, pageSize, pageIndex, "*", "BeginTime desc", out Counts);
            }
            // Turns a null result, such as from a failed multi-level call, into an empty table.
            return tabPromo ?? new DataTable();
        }

        /// <summary>
        /// 获取客户订单促销
        /// </summary>
        /// <param name="where">查询语句</param>
        /// <param name="levelId">所有级别id</param>
        /// <param name="attributionAreaId">区域归属</param>
        /// <param name="customerId">客户id</param>
        /// <param name="manuId">厂商id</param>  
        /// <param name="activityId">促销活动id集合</param>
        /// <returns>促销列表</returns>
        public DataTable GetCustomerOrderPromotionInfoList(string where, long levelId, long attributionAreaId, Guid customerId, Guid manuId, Guid activityId)
        {
            where = SQLHelper.whereSQLFilterKeyWord(where);
            // Uses the same promotion selection as GetCustomerOrderPromotionPage with three
            // differences. PromotionMainId is always compared, even with Guid.Empty. An optional
            // caller filter is applied. All rows come back at once through Query, without paging.
            orderDal = new OrderDataDal(_dbName);
            StringBuilder whereSql = new StringBuilder();
            bool isFirstSingle = orderDal.IsFirstSingle(manuId, customerId, 0);
            // Unlike the paged version, this always adds the PromotionMainId condition, so passing
            // Guid.Empty matches only rows that store that exact value.
            string baseWhere = string.Format("[Category]={0} AND [Release]=1 AND (([LevelIds] LIKE '%{1}%' AND [AttributionAreaIds] LIKE '%{2}%') OR ([CustomerIds] LIKE '%{3}%')) and [PromotionMainId]='{4}'", (int)PromPromotionCategory.ManuOrderCous, levelId, attributionAreaId, customerId, activityId);
            whereSql.AppendFormat("[ManufacturersId]='{0}' AND [Release]=1", manuId);
            whereSql.AppendFormat(" AND [IsFirstSingle]=0 AND ({0} AND [State] IN ({1},{2}))", baseWhere, (int)PromotionState.即将开始, (int)PromotionState.已结束);
            if (!isFirstSingle)//判断该客户是否享受优惠
            {
                whereSql.AppendFormat(" OR [ID]=(SELECT TOP(1) [Id] FROM [promotionData] WHERE {0} AND '{1}' BETWEEN [beginTime] AND [endTime] AND [State]={2} AND [IsFirstSingle]=0 AND [ManufacturersId]='{3}' ORDER BY [UpdateTime] DESC)",
                                         baseWhere, DateTime.Now, (int)PromotionState.进行中, manuId);
            }
            // When IsFirstSingle is true, the subquery may also pick IsFirstSingle promotions,
            // preferring the latest UpdateTime and then IsFirstSingle DESC.
            if (isFirstSingle)
            {
                whereSql.AppendFormat(" OR [ID]=(SELECT TOP(1) [Id] FROM [promotionData] WHERE {0} AND '{1}' BETWEEN [beginTime] AND [endTime] AND [State]={2} AND   [ManufacturersId]='{3}' ORDER BY [UpdateTime] DESC,IsFirstSingle DESC)",
                                        baseWhere, DateTime.Now, (int)PromotionState.进行中, manuId);
            }
            if (!string.IsNullOrEmpty(where))
            {
                // Wraps the whole generated clause in parentheses before adding the caller filter,
                // so the filter also limits the OR subquery branch. The result is "(base OR
                // [ID]=(...)) AND filter".
                whereSql.Insert(0, "(").Append(") AND " + where);
            }
            string strSql = string.Format("SELECT  * FROM PromotionData WHERE {0} Order By [State],[UpdateTime] DESC", whereSql.ToString());
            DataSet ds = Query(strSql);
            // Returns an empty table when the dataset has no Tables collection; otherwise it
            // returns the first table.
            if (ds.Tables == null)
            {
                return new DataTable();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取客户促销活动列表
        /// </summary>
        /// <param name="affidataId">代理商归属ID</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="state">促销状态(进行中，即将开始，已结束)</param>
        /// <param name="propromCategory">商品促销类型</param>
        /// <param name="orderpromCategory">订单促销类型</param>
        /// <param name="combpromCategory">组合促销类型</param>
        /// <param name="pageSize">页尺寸</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="count">总数输出</param>
        /// <returns>活动促销</returns>
        public Tuple<DataTable, DataTable, DataTable, DataTable> CustomerPromotionList(Guid affidataId, Guid customerId,
            int state, int propromCategory, int orderpromCategory, int combpromCategory,
            int pageIndex, int pageSize, out int count)
        {
            // Runs Proc_GetCustomer_Promotion and maps up to four result tables by position. If
            // the procedure returns fewer tables, the missing items stay null. If the call throws,
            // the error is logged and every item stays null.
            DataTable dt = null;
            DataTable dtProm = null;
            DataTable dtSubPromRule = null;
            DataTable dtOrder = null;
            count = 0;
            try
            {
                SqlParameter[] pa ={
                                  new SqlParameter("@AffidataId",SqlDbType.VarChar,100),
                                  new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                                  new SqlParameter("@State",SqlDbType.Int),
                                  new SqlParameter("@ProPromCategory",SqlDbType.Int),
                                  new SqlParameter("@OrderPromCategory",SqlDbType.Int),
                                  new SqlParameter("@CombPromCategory",SqlDbType.Int),
                                  new SqlParameter("@pageSize",SqlDbType.Int),
                                  new SqlParameter("@pageIndex",SqlDbType.Int),
                                  new SqlParameter("@Counts",SqlDbType.Int)
                              };
                pa[0].Value = affidataId.ToString();
                pa[1].Value = customerId.ToString();
                // The integer filters are passed as strings into parameters declared as Int;
                // SqlClient converts them to the declared type when the command runs.
                pa[2].Value = state.ToString();
                pa[3].Value = propromCategory.ToString();
                pa[4].Value = orderpromCategory.ToString();
                pa[5].Value = combpromCategory.ToString();
                pa[6].Value = pageSize;
                pa[7].Value = pageIndex;
                pa[8].Direction = ParameterDirection.Output;
                DataSet ds = RunProcedure("Proc_GetCustomer_Promotion", pa, "ds", out count);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];//促销ID
                    if (ds.Tables.Count > 1)
                    {
                        dtProm = ds.Tables[1];//促销活动main
                    }
                    if (ds.Tables.Count > 2)
                    {
                        dtSubPromRule = ds.Tables[2];//子促销活动Rule
                    }
                    if (ds.Tables.Count > 3)
                    {
                        dtOrder = ds.Tables[3];//满立减
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Tuple items, in order: promotion ids, main promotions, sub-promotion rules, and
            // order promotions.
            return Tuple.Create(dt, dtProm, dtSubPromRule, dtOrder);
        }

        /// <summary>
        /// Reads PromotionData rows with an explicit column list in which AttributionAreaIds is
        /// replaced by an empty string literal. An optional filter can be applied. Returns null on
        /// any exception.
        /// </summary>
        public DataTable GetListNoAreaId(string strWhere)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select [Id],[ManufacturersId],[ActivityId],[SalesType],[ProductId],[Name],[BeginTime],[EndTime],[State],[LevelIds],'' AttributionAreaIds ,[CustomerIds],[Category],[IsLadder],[CreateTime],[UpdateTime],[Release],[IsFirstSingle],[PromotionMainId],[UnitId] ");
                strSql.Append(" FROM PromotionData ");
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // A blank or whitespace-only filter adds no WHERE clause, so every PromotionData
                // row is returned.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // Returns the first table of the query result.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }

        }
    }
}
