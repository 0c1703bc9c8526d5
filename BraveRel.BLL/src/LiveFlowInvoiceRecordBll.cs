/*
 * Adds an invoice by passing the invoice model and a prepared SQL IN list of recharge ids to the
 * data layer.
 */
using System.Web;

using BraveRel.Model;

using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	/// <summary>
	/// LiveFlowInvoiceRecord
	/// </summary>
    public class LiveFlowInvoiceRecordBll : LiveFlowInvoiceRecord
	{
        private LiveFlowInvoiceRecordDal invoiceDal = new LiveFlowInvoiceRecordDal();


        public bool AddInvoice(BraveRel.Model.LiveFlowInvoiceRecord invoiceItem, string rechargeIdsForSql)
        {
            return invoiceDal.AddInvoice(invoiceItem,rechargeIdsForSql);
        }

	}
}
