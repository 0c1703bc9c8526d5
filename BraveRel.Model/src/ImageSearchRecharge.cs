/*
 * Records one purchase of image search quantity with its order number, the money paid, the
 * quantity bought, and the int codes State and InvoiceState, linked to an invoice record by Guid.
 * It has EDRecharge's layout, with OrderNo in place of EDOrderNo, and every property is a plain
 * accessor.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ImageSearchRecharge
    {
        private System.Guid _id;
        private System.Guid _manufacturersid;
        private System.Guid _customerid;
        /// <summary>
        /// Guid.Empty until set, so an unlinked recharge looks the same as one with no invoice.
        /// </summary>
        private System.Guid _invoicerecordid;
        /// <summary>
        /// Stored as given; no format or uniqueness is checked here.
        /// </summary>
        private string _orderno;
        private decimal _rechargemoney;
        /// <summary>
        /// RechargeQty is not added to any ImageSearchBalance by this class; callers must apply it.
        /// </summary>
        private int _rechargeqty;
        private string _creater;
        private System.DateTime _createddate;
        /// <summary>
        /// State and InvoiceState are undocumented int codes that default to 0.
        /// </summary>
        private int _state;
        private int _invoicestate;
        private bool _release;

        public System.Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public System.Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public System.Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        public System.Guid InvoiceRecordId
        {
            get { return _invoicerecordid; }
            set { _invoicerecordid = value; }
        }
        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        public decimal RechargeMoney
        {
            get { return _rechargemoney; }
            set { _rechargemoney = value; }
        }
        public int RechargeQty
        {
            get { return _rechargeqty; }
            set { _rechargeqty = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        public System.DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        public int InvoiceState
        {
            get { return _invoicestate; }
            set { _invoicestate = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
    }
}
