/*
 * Reads reconciliation rows from the View_Reconciliation view, either in full or paged, and saves
 * a reconciliation header together with its detail lines. The two GetListByView overloads build or
 * delegate a plain SELECT and return the DataTable, or return null after reporting an error
 * through ExceptionHandler. AddItem writes the header through the inherited Add and each
 * DetailList entry through a ReconciliationDetail created for the same database key, all on one
 * connection and transaction.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class ReconciliationDataDal : ReconciliationData
    {
        /// <summary>
        /// Database key from the constructor; AddItem uses it so detail rows go to the same
        /// database as the header. It is empty with the parameterless constructor.
        /// </summary>
        private string _dbName;
        private ReconciliationDetail recDetailDal;
        public ReconciliationDataDal()
        {
            _dbName = "";
        }

        public ReconciliationDataDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        #region  成员方法

        #region  ExtensionMethod

        /// <summary>
        /// 获得对账数据列表
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();

                strSql.Append("select * ");
                strSql.Append(" FROM View_Reconciliation ");
                // A blank filter or ordering is left out of the query; a null argument throws on
                // Trim and ends in the catch, which returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by " + orderBy);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return null;
            }
        }

        /// <summary>
        /// 获得查询列表分页数据列表
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Counts receives the total number of matching rows; on failure it is set to 0,
                // because an out parameter must be assigned on every path.
                return GetListByPager("View_Reconciliation", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;

                return null;
            }
        }

        public bool AddItem(Model.ReconciliationData item)
        {
            recDetailDal = new ReconciliationDetail(_dbName);
            using (SqlConnection Conn = new SqlConnection(ConnectionString))
            {
                Conn.Open();
                using (SqlTransaction trans = Conn.BeginTransaction())
                {
                    try
                    {

                        // The header is inserted before its details, and the commit comes only
                        // after all of them, so details are never committed without their header.
                        if (!Add(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // An empty DetailList saves only the header. The first detail whose Add
                        // returns false rolls back everything, header included. A null DetailList
                        // throws here, and the catch rolls the transaction back.
                        foreach (Model.ReconciliationDetail detailItem in item.DetailList)
                        {
                            if (!recDetailDal.Add(detailItem, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }

                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }


        #endregion  ExtensionMethod

        #endregion  成员方法
    }
}
