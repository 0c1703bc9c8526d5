/*
 * Read-only queries over stock-in detail views: two paged reads and one unpaged filtered read. On
 * an error each logs and returns null, and the paged ones also set Counts to 0.
 */
using System;
using System.Data;
using System.Text;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class StockInDetailDal : StockInDetail
    {
        StockInDetail stockInDetail = new StockInDetail();
        public StockInDetailDal()
        {
        }
        public StockInDetailDal(string dbname)
            : base(dbname)
        {
        }
        /// <summary>
        /// 得到分页数据（不用存储过程）
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages over View_StockInDetail selecting all columns.
                return GetListByPager("View_StockInDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Pages over View_Stock_Detail rather than the detail view. Otherwise it behaves like
        /// GetListByView.
        /// </summary>
        public DataTable GetListByViewForAdd(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("View_Stock_Detail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取订单明细
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual DataTable GetListByView(string strWhere)
        {
            try
            {
                // Unpaged read of View_StockInDetail. An empty filter returns every row, and a
                // null filter throws at Trim and ends in null.
                StringBuilder builder = new StringBuilder();
                builder.Append("select * ");
                builder.Append(" FROM View_StockInDetail ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                return Query(builder.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
