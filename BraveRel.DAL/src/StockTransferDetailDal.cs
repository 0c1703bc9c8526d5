/*
 * Reads stock transfer detail rows from the View_StockTransferDetail view into a DataTable under
 * an optional filter; the constructors only pass a database name to the StockTransferDetail base.
 */
using System;
using System.Data;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;
using System.Linq;
using System.Data.SqlClient;
namespace BraveRel.DAL
{
    public class StockTransferDetailDal : StockTransferDetail
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public StockTransferDetailDal()
        {
        }

        /// <summary>
        /// 库存调拨单明细构造函数
        /// </summary>
        /// <param name="dbname"></param>
        public StockTransferDetailDal(string dbname)
            : base(dbname)
        {
        }

        /// <summary>
        /// 单据条件查询
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetDetailList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * FROM  View_StockTransferDetail ");
                // A null or empty filter returns every row of the view; otherwise the text is
                // appended verbatim after WHERE.
                if (!String.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                // Query errors are logged and reported as null instead of a table, so callers must
                // check for null.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
