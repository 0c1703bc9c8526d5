/*
 * Pages over View_InventoryDetail-style data in View_StockInventoryDetail with all columns. On an
 * error it logs, sets Counts to 0 and returns null.
 */
using System;
using System.Data;

using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class StockInventoryDetailDal : StockInventoryDetail
    {
        StockInventoryDetail stockInDetail = new StockInventoryDetail();
        public StockInventoryDetailDal()
        {
        }
        public StockInventoryDetailDal(string dbname)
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
                // GetListByPager comes from the StockInventoryDetail base, which this class
                // extends with the view-based read.
                return GetListByPager("View_StockInventoryDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
