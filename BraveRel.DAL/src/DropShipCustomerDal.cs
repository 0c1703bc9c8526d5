/*
 * Reads rows of View_DropShipCustomerList, either as one full table built from optional filter and
 * sort text or as one page with a total count through NewBaseDal.GetListByPager. Both methods
 * catch any exception, pass it to ExceptionHandler.HandleException and return null instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class DropShipCustomerDal:DropShipCustomer
    {
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetCustomerList(string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The "WHERE 1=1" lets each optional clause below start with "and", so an empty
                // strWhere still yields valid SQL.
                strSql.Append("select * from View_DropShipCustomerList WHERE 1=1 ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" and " + SQLHelper.whereSQLFilterKeyWord(strWhere));
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    strSql.Append(" ORDER BY " + SQLHelper.whereSQLFilterKeyWord(orderBy));
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return null;
            }
        }

        public DataTable GetCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return NewBaseDal.GetListByPager("View_DropShipCustomerList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is set to 0 because an out parameter must be assigned before the method
                // can return null.
                Counts = 0;
                return null;
            }
        }
      
    }
}
