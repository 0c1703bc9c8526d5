/*
 * Records one payment with a Transaction_id, a decimal Money amount, the payer and manufacturer
 * Guids, a creation time, a PaymentNo, a remark, an int PaymentType and a bank account id. OrderId
 * and OrderNo are strings rather than long keys, so a record holds whatever text the caller puts
 * there. The class does not parse them or check them against Money.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MergePayRecord
    {
        private long _id;
        /// <summary>
        /// The property keeps the underscore as Transaction_id, so any mapping by name must use
        /// that exact spelling.
        /// </summary>
        private string _transaction_id;
        /// <summary>
        /// Money is decimal and unchecked: zero, negatives and any number of decimal places are
        /// stored as given.
        /// </summary>
        private decimal _money;
        private Guid _customerid;
        private Guid _manufacturersid;
        private DateTime _createtime;
        private string _paymentno;
        private string _remark;
        /// <summary>
        /// _orderid is a string although other ids here are long. It therefore has no *Str twin and
        /// is null on a new instance.
        /// </summary>
        private string _orderid;
        private string _orderno;
        /// <summary>
        /// PaymentType is a bare int with no named values here. The class does not require
        /// BankAccountId for any PaymentType.
        /// </summary>
        private int _paymenttype;
        private long _bankaccountid;
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        
        public string Transaction_id
        {
            get
            {
                return this._transaction_id;
            }
            set
            {
                this._transaction_id = value;
            }
        }
        
        public decimal Money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
            }
        }
        
        public Guid CustomerId
        {
            get
            {
                return this._customerid;
            }
            set
            {
                this._customerid = value;
            }
        }
        
        public Guid ManufacturersId
        {
            get
            {
                return this._manufacturersid;
            }
            set
            {
                this._manufacturersid = value;
            }
        }
        
        public DateTime CreateTime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
            }
        }
        
        public string PaymentNo
        {
            get
            {
                return this._paymentno;
            }
            set
            {
                this._paymentno = value;
            }
        }
        
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
        
        public string OrderId
        {
            get
            {
                return this._orderid;
            }
            set
            {
                this._orderid = value;
            }
        }
        
        public string OrderNo
        {
            get
            {
                return this._orderno;
            }
            set
            {
                this._orderno = value;
            }
        }
        
        public int PaymentType
        {
            get
            {
                return this._paymenttype;
            }
            set
            {
                this._paymenttype = value;
            }
        }
        
        public long BankAccountId
        {
            get
            {
                return this._bankaccountid;
            }
            set
            {
                this._bankaccountid = value;
            }
        }
        
        /// <summary>
        /// BankAccountIdStr reads "0" when no account was set.
        /// </summary>
        public string BankAccountIdStr
        {
            get
            {
                return this.BankAccountId.ToString();
            }
        }
    }
}
