/*
 * Reads return-bill detail rows for display and checks whether an order's output records are
 * already tied to a live return bill. Both methods build SQL text and pass it to the inherited
 * Query or Exists helpers. On any exception they hand it to ExceptionHandler.HandleException and
 * return a fallback value, null or false, instead of throwing.
 */
using System;
using System.Data;
using BraveRel.Comm;
using System.Text;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:退件单明细。
	/// </summary>
	public class ReturnBillDetailDal:ReturnBillDetail
    {
        public ReturnBillDetailDal()
        { }
        #region  BasicMethod

        /// <summary>
        /// 数据库名
        /// </summary>
        public ReturnBillDetailDal(string dbname) : base(dbname)
        { }

        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="top">前top行</param>
        /// <param name="fileNames">查询的字段</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序方法</param>
        /// <returns></returns>
        public DataTable GetDetailInfo(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select ");
                // A top of zero or less adds no TOP clause, so every matching row comes back; top
                // 20 yields "select  top 20 ...".
                if (top > 0)
                {
                    sb.Append(" top " + top);
                }
                // fileNames is spliced in as the column list and must name at least one column;
                // strWhere and orderBy must not be null because Trim is called on them, and blank
                // values leave their clause out.
                sb.Append(" " + fileNames + " FROM  View_ReturnBillDetail ");
                if (strWhere.Trim() != "")
                {
                    sb.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    sb.Append(" order by " + orderBy);
                }
                // Only the first result table is returned.
                return Query(sb.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        /// <summary>
        /// 根据订单ID，检测此订单下的退件单明细是否有生成退件单，如果有则返回true
        /// </summary>
        /// <returns></returns>
        public bool VilidateReturnBillOrder(long orderId)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                    // Counts detail rows whose bill has DataState 1 and a FlowState other than 0
                    // and whose linked output row carries this order; the WHERE test on
                    // outp.OrderId drops details the LEFT JOIN left without an output row.
                    sb.Append("SELECT count(1) FROM ReturnBill rb ");
                    sb.Append(" INNER JOIN ReturnBillDetail rd ON rb.Id = rd.ReturnBillId ");
                    sb.Append(" LEFT JOIN OutputData outp ON rd.RelevanceOutPutId = outp.Id ");
                    sb.Append(string.Format(" WHERE rb.DataState = {0} AND rb.FlowState != {1} AND outp.OrderId={2}", 1, 0, orderId));

                return Exists(sb.ToString(), null);
            }
            catch (Exception exception)
            {
                // A failing query reports false, the same answer as when no bill is found.
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        #endregion  ExtensionMethod
    }
}
