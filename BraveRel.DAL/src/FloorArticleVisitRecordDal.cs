/*
 * Reads visit statistics for material articles, one page at a time. Two methods page over database
 * views through the inherited GetListByPager: one gives daily rows and one gives per-customer
 * totals. The other two call stored procedures that take a distributor id, an optional staff id
 * and a where clause, and return the total through an output parameter. Every method passes a
 * caught exception to ExceptionHandler and returns null with a count of 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 装修时，素材文章访问数据表操作
    /// </summary>
    public class FloorArticleVisitRecordDal : FloorArticleVisitRecord
    {
        string _dbName = "";
        public FloorArticleVisitRecordDal() : base() { }

        public FloorArticleVisitRecordDal(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取素材文章访问记录统计信息（单天统计）
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageIndex, int pageSize, out int Counts)
        {
            try
            {
                // The signature takes pageIndex before pageSize, but GetListByPager receives
                // pageSize first; keep this order when editing either side.
                return GetListByPager("View_ArticleMaterialVisitRecordDaily", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取素材文章访问记录统计信息（客户汇总）
        /// </summary>
        public DataTable GetVisitRecordCustomerByView(string strWhere, string orderBy, int pageIndex, int pageSize, out int Counts)
        {
            try
            {
                // Same paging call as GetListByView, over the customer summary view.
                return GetListByPager("[View_ArticleMaterialVisitRecordCustomer]", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取单天数据（每日统计->指定员工）
        /// </summary>
        public DataTable GetVisitDailyCustomerListByStaff(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, int pageIndex, int pageSize, out int Counts)
        {
            try
            {
                Counts = 0;
                // Parameters are filled by index below; page index and size are sent as varchar.
                SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@StaffId", SqlDbType.VarChar,100),
 					new SqlParameter("@Wheres", SqlDbType.VarChar,1000000),
					new SqlParameter("@PageIndex", SqlDbType.VarChar,50),
                    new SqlParameter("@PageSize",SqlDbType.VarChar,50),
                    new SqlParameter("@Counts", SqlDbType.Int)
                };
                parameters[0].Value = quarazoDataId.ToString();
                // Guid.Empty is sent as an empty string and any other staff id as its string form.
                parameters[1].Value = StaffId == Guid.Empty ? string.Empty : StaffId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = pageIndex;
                parameters[4].Value = pageSize;
                // The total comes back through RunProcedure's out argument.
                parameters[5].Direction = ParameterDirection.Output;
                DataSet ds = RunProcedure("Proc_View_ArticleMaterialVisitDailyCustomer", parameters, "ds", out Counts);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // On failure the caller gets null and a count of 0.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取累积访问数据（客户统计->指定员工）
        /// </summary>
        public DataTable GetVisitCustomerListByStaff(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, int pageIndex, int pageSize, out int Counts)
        {
            try
            {
                Counts = 0;
                // Same parameter layout as the daily method; only the procedure name differs.
                SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
					new SqlParameter("@StaffId", SqlDbType.VarChar,100),
 					new SqlParameter("@Wheres", SqlDbType.VarChar,1000000),
					new SqlParameter("@PageIndex", SqlDbType.VarChar,50),
                    new SqlParameter("@PageSize",SqlDbType.VarChar,50),
                    new SqlParameter("@Counts", SqlDbType.Int)
                };
                parameters[0].Value = quarazoDataId.ToString();
                // Guid.Empty is sent as an empty string, as in the daily method.
                parameters[1].Value = StaffId == Guid.Empty ? string.Empty : StaffId.ToString();
                parameters[2].Value = wheres;
                parameters[3].Value = pageIndex;
                parameters[4].Value = pageSize;
                parameters[5].Direction = ParameterDirection.Output;
                // Counts is set from the procedure's output parameter through RunProcedure.
                DataSet ds = RunProcedure("Proc_View_ArticleMaterialVisitCustomer", parameters, "ds", out Counts);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
    }
}
