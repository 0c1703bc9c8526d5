/*
 * Records and voids refunds against return bills, each inside one SQL transaction that keeps the
 * refund record, the income/expense ledger entry, the customer's deposit, the bill's refund state
 * and its operation log in step. Both write methods return 1 after commit and -1 after an
 * exception. Any other value is a code for the step that failed. GetRefundAmount supplies the
 * remaining refundable amount that AddReturnBillRecord checks before writing. The remaining
 * methods are read-only queries that report errors through ExceptionHandler and return null or
 * false.
 */
using System;
using System.Data;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:退件单退款记录
    /// </summary>
    public class ReturnBillRefundRecordDal:ReturnBillRefundRecord
    {
        public ReturnBillRefundRecordDal()
        { }
        #region  BasicMethod

        /// <summary>
        /// 数据库名
        /// </summary>
        public ReturnBillRefundRecordDal(string dbname) : base(dbname)
        { }
        /// <summary>
        /// 添加退货单退款
        /// </summary>
        /// <param name="returnBillRefundRecord"></param>
        /// <param name="proceedsData"></param>
        /// <returns></returns>
        public int AddReturnBillRecord(BraveRel.Model.ReturnBillRefundRecord returnBillRefundRecord, BraveRel.Model.ProceedsData proceedsData)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                // The connection is newly created, so it is closed here and gets opened before the
                // transaction begins.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {

                        // This lookup is not given trans; it returns -1 for a missing or inactive
                        // bill, which makes any positive refund fail the next check.
                        decimal decRefundAmount = this.GetRefundAmount(returnBillRefundRecord.ReturnBillId);
                        // With 300 still refundable, a RefundPrice of 350 returns 140 before any
                        // insert.
                        if (returnBillRefundRecord.RefundPrice > decRefundAmount)
                        {
                            return 140;
                        }
                        //添加退货单退款关系
                        if (!this.Add(returnBillRefundRecord, trans))
                        {
                            return 130;
                        }
                        //添加收支流水账
                        if (!new ProceedsDataDal().Add(proceedsData, trans))
                        {
                            trans.Rollback();
                            // Code 120 means the ledger entry was not inserted, and the refund row
                            // added just before is rolled back with it.
                            return 120;
                        }

                        //更新会员余额

                        if (proceedsData != null && proceedsData.Id > 0 && returnBillRefundRecord.RefundType == 2)
                        {
                            if (!new CustomerData().Update(string.Format("[Deposit]={0}", proceedsData.Balance), string.Format("[Id]='{0}'", proceedsData.CustomerId), trans))
                            {
                                trans.Rollback();
                                return 110;
                            }

                        }
                        // The bill's refund state is updated after the record is saved, so it
                        // takes this refund into account; 160 marks that failure.
                        if (!new ReturnBillDal().UpdateRefundState(returnBillRefundRecord.ReturnBillId, trans))
                        {
                            trans.Rollback();
                            return 160;
                        }
                        //写退货单日志
                        if (!new ReturnBillOperateLog().Add(returnBillRefundRecord.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return 60;
                        }
                        trans.Commit();
                        return 1;
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.HandleException(exception);
                        trans.Rollback();
                        return -1;
                    }
                    finally
                    {
                        // The finally block runs on every return path, including the early returns
                        // above.
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 查询退件单可退款总金额
        /// </summary>
        /// <param name="Id">退件单</param>
        /// <returns></returns>
        public decimal GetRefundAmount(long Id)
        {
            // Refundable = approved total minus refunds not in PaymentState 4. The approved total
            // is ApprovedPriceTotal if it is non-zero, else the sum of
            // Qty*ApprovedPrice*Conversion over active details. Example: ApprovedPriceTotal 0 with
            // details 2*50*1 and 1*30*2 gives 160; refunds of 40 and a voided 20 leave 120.
            object obj = this.GetSingle("SELECT ISNULL((CASE WHEN rb.ApprovedPriceTotal!=0 THEN rb.ApprovedPriceTotal ELSE (SELECT SUM(rd.Qty*rd.ApprovedPrice*rd.Conversion) FROM ReturnBillDetail rd WHERE rd.ReturnBillId=rb.Id AND rd.DataState=" + 1 + ") end),0)  - ISNULL((SELECT SUM(cord.RefundPrice) FROM ReturnBillRefundRecord cord WHERE cord.ReturnBillId = rb.Id AND cord.PaymentState != " + 4 + "), 0) AS RetiredTotal FROM ReturnBill rb WHERE rb.DataState =" + 1 + " and rb.Id=" + Id);
            if (obj == null)
            {
                // -1 means no bill with this Id and DataState 1 exists.
                return -1;
            }
            return Convert.ToDecimal(obj);
        }

        /// <summary>
        /// 作废退货单退款记录
        /// </summary>
        /// <param name="returnBillRefundRecord">退款记录</param>
        /// <param name="proceedsData">退款记录收支信息</param>
        /// <param name="proInvalidDdeduct">作废退款记录，余额划扣信息</param>
        public int InvalidReturnBillRecord(BraveRel.Model.ReturnBillRefundRecord returnBillRefundRecord, BraveRel.Model.ProceedsData proceedsData, BraveRel.Model.ProceedsData proInvalidDdeduct)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The voided amount comes from the stored record, not the passed object; a
                        // missing record counts as 0.
                        object obj = this.GetSingle(string.Format("SELECT RefundPrice FROM ReturnBillRefundRecord WHERE Id='{0}'", returnBillRefundRecord.Id));
                        decimal r = obj != null ? Convert.ToDecimal(obj) : 0;

                        //修改退货单退件
                        if (!this.Update(string.Format("[PaymentState]={0}", 4), string.Format("[Id]='{0}' and [PaymentState]!={1}", returnBillRefundRecord.Id, 4), trans))
                        {
                            return 150;
                        }
                        //余额抵扣
                        ProceedsDataDal proDal = new ProceedsDataDal();
                        // For deposit refunds (type 2 with a ledger Id), the refunded amount is
                        // taken back out of the balance. Balance 500 and r 120 set Deposit to 380,
                        // while a balance below r returns 170.
                        if (returnBillRefundRecord.ProceedsId > 0 && returnBillRefundRecord.RefundType == 2)
                        {
                            if (proceedsData.Balance - r < 0)
                            {
                                return 170;
                            }
                            if (!new CustomerData().Update(string.Format("[Deposit]={0}", (proceedsData.Balance - r)), string.Format("[Id]='{0}'", proceedsData.CustomerId), trans))
                            {
                                trans.Rollback();
                                return 150;
                            }
                            // proInvalidDdeduct is written as its own ledger entry recording the
                            // deduction.
                            if (!proDal.Add(proInvalidDdeduct, trans))
                            {
                                trans.Rollback();
                                return 120;
                            }

                        }
                        //废弃收支流水号
                        if (!proDal.Update(string.Format("[State]={0}", 4), string.Format("[Id]={0}", returnBillRefundRecord.ProceedsId), trans))
                        {
                            trans.Rollback();
                            return 150;
                        }
                        //修改退件单退款状态
                        if (!new ReturnBillDal().UpdateRefundState(returnBillRefundRecord.ReturnBillId, trans))
                        {
                            trans.Rollback();
                            return 160;
                        }
                        //写退货单日志
                        returnBillRefundRecord.ReturnBillOperateLog.LogNote = "作废退款记录" + r.ToString("0.##") + "元，收支流水号：" + returnBillRefundRecord.PaymentNo;
                        if (!new ReturnBillOperateLog().Add(returnBillRefundRecord.ReturnBillOperateLog, trans))
                        {
                            trans.Rollback();
                            return 60;
                        }
                        trans.Commit();
                        return 1;
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.HandleException(exception);
                        trans.Rollback();
                        return -1;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }


        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// Same query builder as the detail lookup but over ReturnBillRefundRecord: top of zero or
        /// less returns every row, and blank where or order clauses are left out.
        /// </summary>
        public DataTable GetRefundRecordInfo(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select ");
                if (top > 0)
                {
                    sb.Append(" top " + top);
                }
                sb.Append(" " + fileNames + " FROM  ReturnBillRefundRecord ");
                if (strWhere.Trim() != "")
                {
                    sb.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    sb.Append(" order by " + orderBy);
                }
                return Query(sb.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        /// <summary>
        /// 根据订单ID判断是否有退款记录
        /// </summary>
        public bool ExistsByOrderId(long lOrderId)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // Counts refunds in PaymentState 1 or 2 on one return bill only. That bill is the
                // first one the TOP 1 subquery finds, with no ORDER BY, among details whose output
                // row carries the order. If the subquery finds nothing, the comparison matches no
                // row and the count is 0.
                sb.Append("SELECT COUNT(1) FROM dbo.ReturnBillRefundRecord r WHERE (r.PaymentState=1 OR  r.PaymentState=2) AND ");
                sb.Append("r.ReturnBillId = (SELECT TOP 1 d.ReturnBillId FROM  dbo.ReturnBillDetail d ");
                sb.Append("INNER JOIN  OutputData o ON d.RelevanceOutPutId = o.Id WHERE o.OrderId = @OrderId)");

                // The order Id is bound as a parameter instead of being spliced into the text.
                SqlParameter[] parameters ={ new SqlParameter("@OrderId",lOrderId) };
                return Exists(sb.ToString(), parameters);
            }
            catch (Exception exception)
            {
                // A failing query reports false, the same as when no refund exists.
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        #endregion  ExtensionMethod
    }
}
