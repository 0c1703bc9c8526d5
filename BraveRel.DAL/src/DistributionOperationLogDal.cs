/*
 * Pages through the DistributionOperationLog table using the inherited pager, and turns any
 * exception into a null table with a zero count.
 */
using System;
using System.Data;

namespace BraveRel.DAL
{
    using BraveRel.Comm;

    /// <summary>
    /// 分销运营日志
    /// </summary>
    public class DistributionOperationLogDal : DistributionOperationLog
    {
        /// <summary>
        /// Set only by the string constructor and left null after the parameterless one.
        /// </summary>
        private string _dbName;

        public DistributionOperationLogDal() { }
        public DistributionOperationLogDal(string dbname) : base(dbname) { _dbName = dbname; }

        /// <summary>
        /// 后台根据查询条件获取数据列表
        /// </summary>
        /// <param name="fldName">要查询的列名</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">一页显示的数据行</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="Counts">返回的总条数</param>
        /// <returns></returns>
        public DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Only the table name is fixed here; the columns, filter, order and paging values
                // come unchanged from the caller.
                return this.GetListByPager("DistributionOperationLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so a failure reports zero rows
                // along with the null table.
                Counts = 0;
                return null;
            }
        }
    }
}
