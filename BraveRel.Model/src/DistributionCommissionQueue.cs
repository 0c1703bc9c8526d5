/*
 * Holds one queued commission payout. It carries links to the order, grant and grant log, the
 * distributor and their level, the amount, planned and actual payment times, and a state, plus the
 * string fields APPID, MCHID, WxKey, WxDescription, DistributorOpenId and TraceNo. Every member is
 * a plain pass-through with no validation, and the *Str properties render the long ids as text.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 提成发放队列实体类
	/// </summary>
	[Serializable]
	public partial class DistributionCommissionQueue
	{
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private long _orderid;
		private long _commissiongrantid;
		/// <summary>
		/// GrantLogId ties a queue entry to a DistributionCommissionGrantLog by id.
		/// CommissionGrantId, OrderId, DistributorId, DistributorLevel and IsTiming repeat the same
		/// kinds of values that log holds, and nothing here keeps those copies in step.
		/// </summary>
		private long _grantlogid;
		private long _distributorid;
		private int _distributorlevel;
		private bool _istiming;
		/// <summary>
		/// The amount is named Amount here but Money in the grant log, so copying a value between
		/// the two is a manual mapping.
		/// </summary>
		private decimal _amount;
		/// <summary>
		/// Both payment times default to DateTime.MinValue, so an entry whose ActualPaymentTime is
		/// still MinValue has never had an actual time set.
		/// </summary>
		private DateTime _prepaymenttime;
		private DateTime _actualpaymenttime;
		/// <summary>
		/// The state starts at 0, which under the documented codes reads as in progress, so a new
		/// entry already counts as in progress before anyone sets it.
		/// </summary>
		private int _state;
		private bool _release;
		private string _remark;
		private string _distributoropenid;
		private string _traceno;
		private string _appid;
		private string _mchid;
		private string _wxkey;
		private string _wxdescription;
		private string _creater;
		private DateTime _createtime;
		private string _modifier;
		private DateTime _modifytime;

		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		public string IdStr
		{
			get { return this.Id.ToString(); }
		}
		public Guid ManufacturersId
		{
			get { return _manufacturersid; }
			set { _manufacturersid = value; }
		}
		public Guid CustomerId
		{
			get { return _customerid; }
			set { _customerid = value; }
		}
		public long OrderId
		{
			get { return _orderid; }
			set { _orderid = value; }
		}
		public string OrderIdStr
		{
			get { return this.OrderId.ToString(); }
		}
		public long CommissionGrantId
		{
			get { return _commissiongrantid; }
			set { _commissiongrantid = value; }
		}
		public string CommissionGrantIdStr
		{
			get { return this.CommissionGrantId.ToString(); }
		}
		public long GrantLogId
		{
			get { return _grantlogid; }
			set { _grantlogid = value; }
		}
		public string GrantLogIdStr
		{
			get { return this.GrantLogId.ToString(); }
		}
		public long DistributorId
		{
			get { return _distributorid; }
			set { _distributorid = value; }
		}
		public string DistributorIdStr
		{
			get { return this.DistributorId.ToString(); }
		}
		public int DistributorLevel
		{
			get { return _distributorlevel; }
			set { _distributorlevel = value; }
		}
		public bool IsTiming
		{
			get { return _istiming; }
			set { _istiming = value; }
		}
		public decimal Amount
		{
			get { return _amount; }
			set { _amount = value; }
		}
		public DateTime PrePaymentTime
		{
			get { return _prepaymenttime; }
			set { _prepaymenttime = value; }
		}
		public DateTime ActualPaymentTime
		{
			get { return _actualpaymenttime; }
			set { _actualpaymenttime = value; }
		}
		/// <summary>
		/// 发放状态(0:进行中 1:发放成功 2:发放失败)
		/// </summary>
		public int State
		{
			get { return _state; }
			set { _state = value; }
		}
		public bool Release
		{
			get { return _release; }
			set { _release = value; }
		}
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		public string DistributorOpenId
		{
			get { return _distributoropenid; }
			set { _distributoropenid = value; }
		}
		public string TraceNo
		{
			get { return _traceno; }
			set { _traceno = value; }
		}
		public string APPID
		{
			get { return _appid; }
			set { _appid = value; }
		}
		public string MCHID
		{
			get { return _mchid; }
			set { _mchid = value; }
		}
		public string WxKey
		{
			get { return _wxkey; }
			set { _wxkey = value; }
		}
		public string WxDescription
		{
			get { return _wxdescription; }
			set { _wxdescription = value; }
		}
		public string Creater
		{
			get { return _creater; }
			set { _creater = value; }
		}
		public DateTime CreateTime
		{
			get { return _createtime; }
			set { _createtime = value; }
		}
		public string Modifier
		{
			get { return _modifier; }
			set { _modifier = value; }
		}
		public DateTime ModifyTime
		{
			get { return _modifytime; }
			set { _modifytime = value; }
		}
	}
}
