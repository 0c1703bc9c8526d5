/*
 * Business-layer wrapper for the distribution operation log. Each instance creates its own
 * data-access object, which can be bound to a named database. Its paged query passes its arguments
 * unchanged to that object and converts the returned table into model objects.
 */
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 分销员操作记录表 业务逻辑类DistributionOperationLog 的摘要描述
	/// </summary>
	public class DistributionOperationLogBll : DistributionOperationLog
    {
        private string _dbName;
        private DistributionOperationLogDal _dal;
        public DistributionOperationLogBll()
        {
            _dbName = string.Empty;
            _dal = new BraveRel.DAL.DistributionOperationLogDal();
        }

        /// <summary>
        /// The database name goes both to the base constructor and to the data-access object, so
        /// both use the same database.
        /// </summary>
        public DistributionOperationLogBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.DistributionOperationLogDal(dbName);
        }

        #region  自定义方法

		/// <param name="fldName">查询的字段名 不传参默认 *</param>
		/// <param name="strWhere">查询条件</param>
		/// <param name="orderBy">排序字段名</param>
		/// <param name="pageSize">条数</param>
		/// <param name="pageIndex">第几页</param>
		/// <param name="Counts">总页数</param>
	    public IList<Model.DistributionOperationLog> GetList(string fldName, string strWhere, string orderBy, int pageSize,
	        int pageIndex, out int Counts)
	    {
			// The data-access call assigns Counts through the out parameter, and the DataTable it
			// returns is then mapped into a list.
			return DataTableHelper.DataTableToList<Model.DistributionOperationLog>(_dal.GetList(fldName, strWhere, orderBy,
	            pageSize, pageIndex, out Counts));
		}
        #endregion
    }
}
