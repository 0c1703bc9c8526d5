/*
 * Handles customer visit check-in records. It records a check-in and marks its visit plan as done
 * in one transaction. It also reads records back as plain filtered lists, paged lists, daily and
 * monthly reports, per-day counts for a chart, and salesperson and agency rankings. Most reads
 * pass a caller-built filter string and paging values to a stored procedure, or append the filter
 * to SQL, and return the first table of the result. Paged reads return a row count through an out
 * argument filled from an output parameter. Every read except QueryRecord(string) hands exceptions
 * to ExceptionHandler and returns null instead of throwing.
 */
using System;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 客户拜访记录表
    /// </summary>
    public class VisitRecordsDal : VisitRecords
    {
        /// <summary>
        /// Rebuilt on every ClockIn call from the instance's database name and used only for its
        /// connection string.
        /// </summary>
        private BaseDal baseDal;

        /// <summary>
        /// Also rebuilt on every ClockIn call; it runs the plan update inside the check-in
        /// transaction.
        /// </summary>
        private VisitPlanDal visitPlanDal;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public VisitRecordsDal() : base() { }

        /// <summary>
        /// 默认数据库指定
        /// </summary>
        /// <param name="dbName"></param>
        public VisitRecordsDal(string dbName) : base(dbName) { }

        /// <summary>
        /// 打卡
        /// </summary>
        /// <param name="record"></param>
        /// <param name="planId"></param>
        /// <returns></returns>
        public bool ClockIn(Model.VisitRecords record, long planId)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            visitPlanDal = new VisitPlanDal(_dbName);
            // The record update and the plan flag share one connection and one transaction, so
            // they are committed together or not at all.
            using (SqlConnection con = new SqlConnection(baseDal.ConnectionString))
            {
                con.Open();
                SqlTransaction trans = con.BeginTransaction();
                try
                {
                    // Update takes the transaction, so the record write stays uncommitted until
                    // the plan update also succeeds. A false result rolls back and returns at
                    // once, and leaving the using block disposes the connection.
                    if (!this.Update(record, trans))
                    {
                        trans.Rollback();
                        return false;
                    }
                    SqlParameter[] parms ={
                        new SqlParameter("@PlanId", SqlDbType.BigInt),
                    };
                    parms[0].Value = planId;
                    // Fewer than one affected row means no VisitPlan row has this planId. The
                    // record update is then rolled back as well, so a check-in against a missing
                    // plan leaves nothing written.
                    if (visitPlanDal.ExecuteSqlTran(trans, "UPDATE VisitPlan SET IsVisit = 1 WHERE Id = @PlanId ", parms) < 1)
                    {
                        trans.Rollback();
                        return false;
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception from either write lands here: the transaction is undone and
                    // the caller only sees false.
                    result = false;
                    //出现异常
                    trans.Rollback();
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }


        /// <summary>
        /// 查询打卡记录
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public DataTable QueryRecord(string whereStr)
        {
            // The join is wrapped in the derived table t so the caller's whereStr can filter on
            // the aliased customer columns, such as CustomerCity or CustomerParentId. LEFT JOIN
            // keeps records whose customer row is missing, with those columns null. WHERE 1=1 lets
            // whereStr be empty or start with AND, for example AND VisitCustomerId = 5.
            string where = @"SELECT * FROM(SELECT vr.*,
                              u.CustomerName,
                              u.ParentId as [CustomerParentId],
                              u.Province as [CustomerProvince],
                              u.City as [CustomerCity],
                              u.Area as [CustomerArea],
                              u.Address as [CustomerAddress],
                              u.HeadImg
                              FROM VisitRecords vr
                              LEFT JOIN CustomerData u ON vr.VisitCustomerId = u.Id)t
                              WHERE 1=1 ";

            where += whereStr;
            where += " ORDER BY VisitTime asc ";

            // This read has no try block, so a failing query throws to the caller instead of
            // returning null.
            return Query( where).Tables[0];
        }
        /// <summary>
        /// 查询打卡记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable QueryRecord(CommonPageParameter page, out int Counts)
        {
            try
            {
                // Counts is an out argument, so it is set before anything can throw. The catch
                // sets it again, so a failed read reports 0 together with a null table.
                Counts = 0;
                // Fills the six parameters of Proc_GetVisitRecords from the page object, passing
                // both OrderBy and OrderByField through to the procedure.
                SqlParameter[] parameters = {
					        new SqlParameter("@pageIndex",SqlDbType.Int),
					        new SqlParameter("@pageSize",SqlDbType.Int),
					        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
					        new SqlParameter("@orderBy",SqlDbType.NVarChar),
                            new SqlParameter("@orderByField",SqlDbType.NVarChar),
                            new SqlParameter("@Counts",SqlDbType.Int)
					};
                parameters[0].Value = page.PageIndex;
                parameters[1].Value = page.PageSize;
                parameters[2].Value = page.strWhere;
                parameters[3].Value = page.OrderBy;
                parameters[4].Value = page.OrderByField;
                // @Counts carries no input value; the procedure fills it, and the value comes back
                // through Counts next to the returned table.
                parameters[5].Direction = ParameterDirection.Output;

                return this.RunProcedure("Proc_GetVisitRecords", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 查询历史打卡记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable HistoryQueryRecord(CommonPageParameter page, out int Counts)
        {
            try
            {
                Counts = 0;
                // Same shape as the paged QueryRecord, but Proc_GetHistoryVisitRecords takes no
                // @orderByField. So page.OrderByField is not sent, and @Counts sits at index 4.
                SqlParameter[] parameters = {
					        new SqlParameter("@pageIndex",SqlDbType.Int),
					        new SqlParameter("@pageSize",SqlDbType.Int),
					        new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
					        new SqlParameter("@orderBy",SqlDbType.NVarChar),
                            new SqlParameter("@Counts",SqlDbType.Int)
					};
                parameters[0].Value = page.PageIndex;
                parameters[1].Value = page.PageSize;
                parameters[2].Value = page.strWhere;
                parameters[3].Value = page.OrderBy;
                parameters[4].Direction = ParameterDirection.Output;

                return this.RunProcedure("Proc_GetHistoryVisitRecords", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 每日打卡数据报表
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public DataTable DayClockIn(Guid mid)
        {
            try
            {
                // Only the manufacturer id goes to Proc_DayClockIn; there is no paging or count.
                SqlParameter[] parameters = {
					        new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier)
					};
                parameters[0].Value = mid;

                return this.RunProcedure("Proc_DayClockIn", parameters, "ds", 0).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 每月打卡数据报表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="strWhere"></param>
        /// <param name="timeStrWhere"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="QuarazoDataName"></param>
        /// <returns></returns>
        public DataTable MonthClockIn(int pageIndex, int PageSize, string strWhere, string timeStrWhere, Guid QuarazoDataId, string QuarazoDataName)
        {
            try
            {
                // The general filter and the time filter reach Proc_MonthClockIn as separate
                // strings, with the paging values and the QuarazoDataId and QuarazoDataName
                // values. No count is returned.
                SqlParameter[] parameters = {
                    new SqlParameter("@PageIndex",SqlDbType.Int),
                    new SqlParameter("@PageSize",SqlDbType.Int),
					new SqlParameter("@strWhere",SqlDbType.NVarChar),
                    new SqlParameter("@timeStrWhere",SqlDbType.NVarChar),
                    new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                    new SqlParameter("@QuarazoDataName",SqlDbType.NVarChar)
					};
                parameters[0].Value = pageIndex;
                parameters[1].Value = PageSize;
                parameters[2].Value = strWhere; 
                parameters[3].Value = timeStrWhere;
                parameters[4].Value = QuarazoDataId;
                parameters[5].Value = QuarazoDataName;
                return this.RunProcedure("Proc_MonthClockIn", parameters, "ds", 0).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 统计指定客户的打卡记录
        /// </summary>
        public DataTable CustomerClockInSummary(int pageIndex, int pageSize, string strWhere, string customerId, out int count)
        {
            // count is set to 0 outside the try, so the catch can return null with the out
            // argument already assigned.
            count = 0;
            try
            {
                SqlParameter[] parameters = {
					        new SqlParameter("@PageIndex",SqlDbType.Int),
					        new SqlParameter("@PageSize",SqlDbType.Int),
					        new SqlParameter("@strWhere",SqlDbType.NVarChar),
                            new SqlParameter("@customerId",SqlDbType.NVarChar),
                            new SqlParameter("@Counts",SqlDbType.Int)
					};
                parameters[0].Value = pageIndex;
                parameters[1].Value = pageSize;
                parameters[2].Value = strWhere;
                // customerId is sent as NVarChar text, not as a typed id.
                parameters[3].Value = customerId;
                parameters[4].Direction = ParameterDirection.Output;

                return this.RunProcedure("Proc_CustomerVisitRecordSummary", parameters, "ds", out count).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        ///拜访统计曲线图
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable VisitCharts(string strWhere)
        {
            try
            {

                // CONVERT style 23 turns VisitTime into a yyyy-mm-dd string, so grouping by it
                // counts visits per calendar day: two visits on the same day at different hours
                // give one row with Count 2. strWhere is appended straight after where, so it must
                // start with a space and hold a non-empty condition.
                string strSql = @"select Convert(nvarchar(100),VisitTime,23) as [Time],Count(0) as [Count] 
                                  from VisitRecords where"+strWhere;
                strSql += " Group by Convert(nvarchar(100),VisitTime,23)";
                return Query(strSql ).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 业务员拜访排行
        /// </summary>
        public DataTable VisitRecordsRank(int pageIndex, int pageSize, string strWhere, out int count)
        {
            count = 0;
            try
            {
                // Pages Proc_VisitRecordsRank with the caller's filter. @Counts is output only and
                // comes back through count, which stays 0 if the call throws.
                SqlParameter[] parameters = {
					        new SqlParameter("@PageIndex",SqlDbType.Int),
					        new SqlParameter("@PageSize",SqlDbType.Int),
					        new SqlParameter("@strWhere",SqlDbType.NVarChar),
                            new SqlParameter("@Counts",SqlDbType.Int)
					};
                parameters[0].Value = pageIndex;
                parameters[1].Value = pageSize;
                parameters[2].Value = strWhere;
                parameters[3].Direction = ParameterDirection.Output;

                return this.RunProcedure("Proc_VisitRecordsRank", parameters, "ds", out count).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 业务机构拜访排行
        /// </summary>
        public DataTable AgencyVisitRecordsRank(int pageIndex, int pageSize, string strWhere, out int count)
        {
            count = 0;
            try
            {
                // Same parameter layout as VisitRecordsRank, but the ranking comes from
                // Proc_AgencyVisitRecordsRank.
                SqlParameter[] parameters = {
					        new SqlParameter("@PageIndex",SqlDbType.Int),
					        new SqlParameter("@PageSize",SqlDbType.Int),
					        new SqlParameter("@strWhere",SqlDbType.NVarChar),
                            new SqlParameter("@Counts",SqlDbType.Int)
					};
                parameters[0].Value = pageIndex;
                parameters[1].Value = pageSize;
                parameters[2].Value = strWhere;
                parameters[3].Direction = ParameterDirection.Output;

                return this.RunProcedure("Proc_AgencyVisitRecordsRank", parameters, "ds", out count).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
