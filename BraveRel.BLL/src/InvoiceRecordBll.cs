/*
 * Adds an invoice record through the DAL together with the recharge ids it covers, using the
 * image-search deposit invoice type unless another is given.
 */
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class InvoiceRecordBll:InvoiceRecord
    {
        InvoiceRecordDal invoiceDal = new InvoiceRecordDal();

        public bool AddInvoice(BraveRel.Model.InvoiceRecord invoiceItem, string rechargeIdsForSql,InvoiceTypeEnum invoiceType = InvoiceTypeEnum.ImageSearchDeposit)
        {
            return invoiceDal.AddInvoice(invoiceItem, rechargeIdsForSql, invoiceType);
        }
    }
}
