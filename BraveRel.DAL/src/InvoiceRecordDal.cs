/*
 * Saves an invoice record and, in the same transaction, marks the recharge records it covers as
 * invoiced. The invoice type chooses which recharge table gets InvoiceRecordId set to the new
 * invoice's Id and InvoiceState set to 1. An invoice type outside the three handled values saves
 * the invoice alone. Any exception rolls back both writes and yields false.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:InvoiceRecord
	/// </summary>
	public partial class InvoiceRecordDal:InvoiceRecord
	{
        SMSRechargeDal rechargeDal = new SMSRechargeDal();
        EDRechargeDal edRechargeDal = new EDRechargeDal();
        ImageSearchRechargeDal imageSearchRechargeDal = new ImageSearchRechargeDal();
        /// <summary>
        /// Provides the connection string for the transaction; the three recharge helpers receive
        /// that transaction on their updates.
        /// </summary>
        BaseDal baseDal = new BaseDal("WelleLixDB_Sys");
        public InvoiceRecordDal()
		{}

        /// <summary>
        /// 保存电子发票信息并更新充值记录发票状态
        /// </summary>
        /// <returns></returns>
        public Boolean AddInvoice(BraveRel.Model.InvoiceRecord invoiceItem, string rechargeIdsForSql, InvoiceTypeEnum invoiceType)
        {
            Boolean result = false;
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        //保存发票信息
                        this.Add(invoiceItem, tran);
                        // The same SET and WHERE text is used in each branch; only the target
                        // helper differs by invoice type.
                        if (invoiceType == InvoiceTypeEnum.电商服务费)
                        {
                            //更新充值记录
                            edRechargeDal.Update(string.Format("[InvoiceRecordId]='{0}',[InvoiceState]=1", invoiceItem.Id), string.Format("[Id] IN ({0})", rechargeIdsForSql), tran);
                        }
                        else if (invoiceType == InvoiceTypeEnum.短信充值)
                        {
                            //更新充值记录
                            rechargeDal.Update(string.Format("[InvoiceRecordId]='{0}',[InvoiceState]=1", invoiceItem.Id), string.Format("[Id] IN ({0})", rechargeIdsForSql), tran);
                        }
                        else if (invoiceType == InvoiceTypeEnum.搜图充值)
                        {
                            //更新充值记录
                            imageSearchRechargeDal.Update(string.Format("[InvoiceRecordId]='{0}',[InvoiceState]=1", invoiceItem.Id), string.Format("[Id] IN ({0})", rechargeIdsForSql), tran);
                        }
                        // The commit happens only after the invoice insert and the chosen update
                        // both finish without throwing.
                        tran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        // The rollback undoes the invoice insert as well, so a failed status
                        // update leaves no orphan invoice.
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }
	}
}
