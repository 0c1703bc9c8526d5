/*
 * Holds one proceeds record as a serializable data object: numeric and Guid keys tying it to an
 * order, customer, manufacturer, bank account and delivery order, the amount, integer type and
 * state codes, timestamps and people. It has no logic beyond getters and setters, except the *Str
 * properties that format a numeric or Guid key on each read. A second group of string, list and
 * flag properties carries display and lookup values that other code fills in, separately from the
 * codes they describe.
 */
namespace BraveRel.Model
{
	using System;
	using System.Collections.Generic;
	[Serializable]
	public class ProceedsData
	{
		private long _id = 0;
		public long Id
		{
			get{return _id;}
			set{_id=value;}
		}
		/// <summary>
		/// Computed from Id on every read with the current culture, so it never goes stale; Id 42
		/// yields "42". It has no setter.
		/// </summary>
		public string IdStr
		{
			get{ return Id.ToString();}
		}

		private long _orderid = 0;
		public long OrderId
		{
			get{return _orderid;}
			set{_orderid=value;}
		}
		public string OrderIdStr
		{
			get{ return OrderId.ToString();}
		}
		private string _orderno=String.Empty;
		public string OrderNo
		{
			get{return _orderno;}
			set{_orderno=value;}
		}

		/// <summary>
		/// Guid.Empty is the "not set" value for CustomerId, and the same holds for the other Guid
		/// keys below.
		/// </summary>
		private Guid _customerid= Guid.Empty;
		public Guid CustomerId
		{
			get{return _customerid;}
			set{_customerid=value;}
		}

		private Guid _manufacturersid=Guid.Empty;
		public Guid ManufacturersId
		{
			get{return _manufacturersid;}
			set{_manufacturersid=value;}
		}
		/// <summary>
		/// Uses Guid's default hyphenated format, so Guid.Empty yields a string of zeros rather
		/// than an empty string.
		/// </summary>
		public string ManufacturersIdStr
		{
			get{ return ManufacturersId.ToString();}
		}

		private long _bankaccountid = 0;
		public long BankAccountId
		{
			get{return _bankaccountid;}
			set{_bankaccountid=value;}
		}
		public string BankAccountIdStr
		{
			get{ return BankAccountId.ToString();}
		}
		private string _paymentno=String.Empty;
		public string PaymentNo
		{
			get{return _paymentno;}
			set{_paymentno=value;}
		}


		/// <summary>
		/// The attributes only describe validation for frameworks that read them. Assigning Money
		/// runs no check, so a zero or negative value is stored as given until such a validator
		/// runs.
		/// </summary>
		private decimal _money=0;
        [System.ComponentModel.DataAnnotations.Display(Name = "金额")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "金额不能为空")]
        [BraveRel.Validate.DecimalValidation(ErrorMessage = "金额不能为0")]
        public decimal Money
		{
			get{return _money;}
			set{_money=value;}
		}
		/// <summary>
		/// PaymentType and ProceedsType are bare integer codes that default to 0. Their text forms
		/// live in PropaymentType, ProceeType and PaymentTypeName.
		/// </summary>
		private int _paymenttype=0;
		public int PaymentType
		{
			get{return _paymenttype;}
			set{_paymenttype=value;}
		}
		private int _proceedstype=0;
		public int ProceedsType
		{
			get{return _proceedstype;}
			set{_proceedstype=value;}
		}
		
		/// <summary>
		/// Each DateTime.Now initializer runs separately when an instance is created. LogTime,
		/// CheckTime and CreateTime therefore start at local time and can differ by a few ticks
		/// until assigned.
		/// </summary>
		private DateTime _logtime=DateTime.Now;
		public DateTime LogTime
		{
			get{return _logtime;}
			set{_logtime=value;}
		}
		
		private DateTime _checktime=DateTime.Now;
		public DateTime CheckTime
		{
			get{return _checktime;}
			set{_checktime=value;}
		}
		
		private DateTime _createtime=DateTime.Now;
		public DateTime CreateTime
		{
			get{return _createtime;}
			set{_createtime=value;}
		}
		
		/// <summary>
		/// State starts at 10 rather than 0, so a new record begins in that state code unless it is
		/// overwritten. ProceedsInfo below also defaults to 10.
		/// </summary>
		private int _state = 10;
		public int State
		{
			get{return _state;}
			set{_state=value;}
		}
		private int _proceedsinfo = 10;
		public int ProceedsInfo
		{
			get { return _proceedsinfo; }
			set { _proceedsinfo = value; }
		}
		private string _remark=String.Empty;
		public string Remark
		{
			get{return _remark;}
			set{_remark=value;}
		}

        private decimal _balance=0;
        /// <summary>
        /// 可用余额
        /// </summary>
        public decimal Balance
        {
        	get{return _balance;}
        	set{_balance=value;}
        }		
        private bool _release=false;
        /// <summary>
        /// 是否更新到余额中
        /// </summary>
        public bool Release
        {
            get { return _release; }
        	set{_release=value;}
        }

        private Guid _createrid=Guid.Empty;
        /// <summary>
        /// 创建者
        /// </summary>
        public Guid CreaterId
        {
            get{return _createrid;}
            set{_createrid=value;}
        }		
        private string _creatername=string.Empty;
        /// <summary>
        /// 创建者名称
        /// </summary>
        public string CreaterName
        {
        	get{return _creatername;}
        	set{_creatername=value;}
        }		
        private Guid _checkerid=Guid.Empty;
        /// <summary>
        /// 销帐人
        /// </summary>
        public Guid CheckerId
        {
        	get{return _checkerid;}
        	set{_checkerid=value;}
        }		
        private string _checkername=string.Empty;
        /// <summary>
        /// 销帐人名称
        /// </summary>
        public string CheckerName
        {
        	get{return _checkername;}
        	set{_checkername=value;}
        }		
        private string _pointrule = String.Empty;
        public string PointRule
        {
        	get{return _pointrule;}
        	set{_pointrule=value;}
        }
        /// <summary>
        /// No initializer, so Point starts at 0, while PointRule starts as an empty string.
        /// </summary>
        private int point;

        public int Point
        {
            get { return point; }
            set { point = value; }
        }		
        private string _transaction_id=String.Empty;
        public string Transaction_id
        {
        	get{return _transaction_id;}
        	set{_transaction_id=value;}
        }
        /// <summary>
        /// Unlike the underscore-prefixed string fields, this one and the display strings below
        /// default to null. Callers should handle null as well as empty.
        /// </summary>
        private string supplierName;

        public string SupplierName
        {
            get { return supplierName; }
            set { supplierName = value; }
        }		
        private string _cancelremark=String.Empty;
        /// <summary>
        /// 作废原因
        /// </summary>
        public string CancelRemark
        {
        	get{return _cancelremark;}
        	set{_cancelremark=value;}
        }
		private long _deliverorderid=0;
		public long DeliverOrderId
		{
			get{return _deliverorderid;}
			set{_deliverorderid=value;}
		}
		public string DeliverOrderIdStr
		{
			get{ return DeliverOrderId.ToString();}
		}

		
		/// <summary>
		/// Null until assigned, because the class never creates the list.
		/// </summary>
		private List<BankAccountData> bankAccountData;

		public List<BankAccountData> BankAccountData
		{
			get { return bankAccountData; }
			set { bankAccountData = value; }
		}
		/// <summary>
		/// ProceeState, PropaymentType, ProceeType and ProceedsInfoStr are stored strings, not
		/// derived from State, PaymentType, ProceedsType or ProceedsInfo. They can disagree with
		/// those codes if one side is updated alone.
		/// </summary>
		private string proceeState;

		public string ProceeState
		{
			get { return proceeState; }
			set { proceeState = value; }
		}
		private string propaymentType;

		public string PropaymentType
		{
			get { return propaymentType; }
			set { propaymentType = value; }
		}
		private string proceeType;

		public string ProceeType
		{
			get { return proceeType; }
			set { proceeType = value; }
		}
		private string proceedsInfoStr;

		public string ProceedsInfoStr
		{
			get { return proceedsInfoStr; }
			set { proceedsInfoStr = value; }
		}
		/// <summary>
		/// RecCount and FileCount default to 0 and are plain counters that nothing here updates.
		/// </summary>
		private int recCount;

		public int RecCount
		{
			get { return recCount; }
			set { recCount = value; }
		}
		private int fileCount;

		public int FileCount
		{
			get { return fileCount; }
			set { fileCount = value; }
		}

		/// <summary>
		/// PayAmount is independent of Money and Balance, and no property keeps the three in step.
		/// </summary>
		private decimal payAmount=Decimal.Zero;

		public decimal PayAmount
		{
			get { return payAmount; }
			set { payAmount = value; }
		}
		
		private string customerName;

		public string CustomerName
		{
			get { return customerName; }
			set { customerName = value; }
		}
		private string _linkmanName;

		public string LinkmanName
		{
			get { return _linkmanName; }
			set { _linkmanName = value; }
		}
		
		private string bankName;
		
		public string BankName
		{
			get { return bankName; }
			set { bankName = value; }
		}

		private string bankAccountName;
		
		public string BankAccountName
		{
			get { return bankAccountName; }
			set { bankAccountName = value; }
		}

		private string bankAccountNo;
		
		public string BankAccountNo
		{
			get { return bankAccountNo; }
			set { bankAccountNo = value; }
		}

		private string paymentTypeName;
		/// <summary>
		/// 支付方式名
		/// </summary>
		public string PaymentTypeName
		{
			get { return paymentTypeName; }
			set { paymentTypeName = value; }
		}
		/// <summary>
		/// Stored text, unlike IdStr, so it does not follow later changes to CreateTime.
		/// </summary>
		private string createTimeStr;
		
		public string CreateTimeStr
		{
			get { return createTimeStr; }
			set { createTimeStr = value; }
		}

		private string bankAccount;

		public string BankAccount
		{
			get { return bankAccount; }
			set { bankAccount = value; }
		}
		private string stateName;

		public string StateName
		{
			get { return stateName; }
			set { stateName = value; }
		}
		
		/// <summary>
		/// Defaults to false and has no link to Release or State.
		/// </summary>
		private bool isPayed;

		public bool IsPayed
		{
			get { return isPayed; }
			set { isPayed = value; }
		}

	}
}
