/*
 * Reads customer suggestions through the DAL's view queries, with and without paging, and maps the
 * rows to CustomerSuggestion models. Both methods return a new empty list when the DAL gives null
 * or a table with no rows, so callers can iterate the result without a null check.
 */
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// 客户建议表
    /// </summary>
	public class CustomerSuggestionBll : CustomerSuggestion
	{
        private string _dbName;
        private BraveRel.DAL.CustomerSuggestionDal _dal;

        public CustomerSuggestionBll()
		{
            _dbName = "";
            _dal = new BraveRel.DAL.CustomerSuggestionDal();
		}

        public CustomerSuggestionBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.CustomerSuggestionDal(dbName);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public List<Model.CustomerSuggestion> GetViewList(string strWhere, string orderBy)
        {
            var result = new List<Model.CustomerSuggestion>();
            var dt= _dal.GetViewList(strWhere,orderBy);
            // The row check skips conversion for an empty table, and the fresh list created above
            // is returned instead.
            if (dt != null&&dt.Rows.Count>0)
            {
                result = DataTableHelper.DataTableToList<Model.CustomerSuggestion>(dt).ToList();
            }
            return result;
        }
        /// <summary>
        /// 获取列表（分页）
        /// </summary>
        public List<Model.CustomerSuggestion> GetViewList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var result = new List<Model.CustomerSuggestion>();
            // Counts is set by the DAL before the table is checked, so it is passed back even when
            // the list comes back empty.
            var dt= _dal.GetViewList(strWhere,orderBy, pageSize, pageIndex, out Counts);
            if (dt != null&&dt.Rows.Count>0)
            {
                result = DataTableHelper.DataTableToList<Model.CustomerSuggestion>(dt).ToList();
            }
            return result;
        }

    }
}
