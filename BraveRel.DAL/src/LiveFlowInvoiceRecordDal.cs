/*
 * Records an invoice and marks the recharge records it covers as invoiced, with both writes in one
 * SQL transaction on the WelleLixDB_Sys connection. The invoice insert and the recharge update
 * share that transaction, so a commit keeps both and the rollback undoes both. ToSqlValueList
 * turns the caller's id list into quoted literals for the IN clause.
 */
using System;
using System.Linq;
using BraveRel.Model;
using BraveRel.Redis;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 流量开票记录
    /// </summary>
    public class LiveFlowInvoiceRecordDal : LiveFlowInvoiceRecord
    {
        private LiveFlowRechargeDal rechargeDal = new LiveFlowRechargeDal();
        private BaseDal baseDal = new BaseDal("WelleLixDB_Sys");

        public LiveFlowInvoiceRecordDal()
        { }

        #region 扩展方法

        /// <summary>
        /// 插入流量开票记录与充值状态为已开票
        /// </summary>
        /// <param name="invoiceItem">开票记录实体</param>     
        /// <param name="rechargeIdsForSql">充值记录id集合字符串(sql使用,例如 '1','2')</param>     
        /// <returns></returns>
        public bool AddInvoice(Model.LiveFlowInvoiceRecord invoiceItem, string rechargeIdsForSql)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.baseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        this.Add(invoiceItem, trans);
                        this.rechargeDal.Update(string.Format("[InvoiceRecordId]='{0}',[InvoiceState]=1", invoiceItem.Id), string.Format("[Id] IN ({0})", ToSqlValueList(rechargeIdsForSql)), trans);
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        // Any exception is logged and the transaction rolled back, so neither the
                        // invoice nor the recharge state change persists and false is returned.
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 将逗号分隔的值列表转换为带引号的SQL值列表
        /// </summary>
        private static string ToSqlValueList(string values)
        {
            // For example, ('1', '2') splits into "('1'" and " '2')". Each piece is trimmed of
            // spaces, parentheses and outer quotes, inner quotes are doubled, and the pieces are
            // re-quoted, giving '1','2'. A plain 1,2 gives the same result.
            return string.Join(",", values.Split(',').Select(v => "'" + v.Trim().Trim('(', ')').Trim().Trim('\'').Replace("'", "''") + "'"));
        }

        #endregion
    }
}
