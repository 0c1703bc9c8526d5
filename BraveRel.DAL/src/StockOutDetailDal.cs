/*
 * Adds one paged read of the View_StockOutDetail view on top of the inherited StockOutDetail data
 * access.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:StockOutDetailDal
    /// </summary>
    public class StockOutDetailDal : StockOutDetail
    {
        private StockOutDetail stockOutDetail = new StockOutDetail();

        public StockOutDetailDal()
        { }

        public StockOutDetailDal(string dbname)
            : base(dbname)
        { }

        #region  ExtensionMethod
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Returns one page with all columns through the inherited GetListByPager, which
                // also sets Counts. On error Counts is 0 and null is returned.
                return GetListByPager("View_StockOutDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion
    }
}
