/*
 * Records one purchase of electronic waybill quantity: the order number, the money paid, the
 * quantity bought, and the int codes State and InvoiceState, linked to an invoice record by Guid.
 * Fields are set and read directly with no checks. This class does not match RechargeQty to a
 * package or add it to an EDBalance; callers must do both.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 电子面单充值记录
    /// </summary>
    [Serializable]
    public class EDRecharge
    {
        private System.Guid _id;
        private System.Guid _manufacturersid;
        private System.Guid _customerid;
        /// <summary>
        /// Stays Guid.Empty until set, so an unset value looks the same as a recharge with no
        /// invoice record.
        /// </summary>
        private System.Guid _invoicerecordid;
        private string _edorderno;
        /// <summary>
        /// RechargeMoney and RechargeQty are independent. For example, 50.00 with 100 is stored as
        /// is, and nothing checks it against an EDPackage.
        /// </summary>
        private decimal _rechargemoney;
        private int _rechargeqty;
        private string _creater;
        private System.DateTime _createddate;
        /// <summary>
        /// State and InvoiceState are undocumented int codes that default to 0. Any value is stored
        /// as given.
        /// </summary>
        private int _state;
        private int _invoicestate;
        /// <summary>
        /// Release is false until set.
        /// </summary>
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
        public string EDOrderNo
        {
            get { return _edorderno; }
            set { _edorderno = value; }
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
