/*
 * Records one commission payout for an order: the manufacturer, customer, grant record and
 * distributor it belongs to, the amount, timing and receipt flags, a state and a result remark.
 * All members are plain field pass-throughs, and the *Str properties only render long ids as text.
 * State, PaymentType and PayWay are bare ints with no codes defined in this class, so their
 * meaning comes entirely from the code that sets them.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 提成订单发放日志
	/// </summary>
	[Serializable]
	public partial class DistributionCommissionGrantLog
	{
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private long _orderid;
		/// <summary>
		/// CommissionGrantId links this log to a grant record by long id and stays 0 until it is
		/// assigned.
		/// </summary>
		private long _commissiongrantid;
		private string _paymentno;
		/// <summary>
		/// Money is a decimal, so amounts such as 0.1 stay exact. No sign or range check is made,
		/// so zero or negative values are stored as given.
		/// </summary>
		private decimal _money;
		private int _paymenttype;
		private bool _istiming;
		private long _distributorid;
		private int _distributorlevel;
		private int _state;
		/// <summary>
		/// IsReceived and Release are separate flags that both default to false, and setting State
		/// changes neither of them.
		/// </summary>
		private bool _isreceived;
		private string _remark;
		private bool _release;
		private string _creater;
		private DateTime _createtime;
		private DateTime _updatetime;
		private int _payway;

		/// <summary>
		/// 编号
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		public string IdStr
		{
			get { return this.Id.ToString(); }
		}
		/// <summary>
		/// 制造商编号
		/// </summary>
		public Guid ManufacturersId
		{
			get { return _manufacturersid; }
			set { _manufacturersid = value; }
		}
		/// <summary>
		/// 机构编号
		/// </summary>
		public Guid CustomerId
		{
			get { return _customerid; }
			set { _customerid = value; }
		}
		/// <summary>
		/// 订单编号
		/// </summary>
		public long OrderId
		{
			get { return _orderid; }
			set { _orderid = value; }
		}
		public string OrderIdStr
		{
			get { return this.OrderId.ToString(); }
		}
		/// <summary>
		/// 发放记录编号
		/// </summary>
		public long CommissionGrantId
		{
			get { return _commissiongrantid; }
			set { _commissiongrantid = value; }
		}
		public string CommissionGrantIdStr
		{
			get { return this.CommissionGrantId.ToString(); }
		}
		/// <summary>
		/// 流水号
		/// </summary>
		public string PaymentNo
		{
			get { return _paymentno; }
			set { _paymentno = value; }
		}
		/// <summary>
		/// 金额
		/// </summary>
		public decimal Money
		{
			get { return _money; }
			set { _money = value; }
		}
		/// <summary>
		/// PaymentType and PayWay are two unlabelled ints that are set independently of each other,
		/// and both default to 0.
		/// </summary>
		public int PaymentType
		{
			get { return _paymenttype; }
			set { _paymenttype = value; }
		}
		/// <summary>
		/// 是否定时发放
		/// </summary>
		public bool IsTiming
		{
			get { return _istiming; }
			set { _istiming = value; }
		}
		/// <summary>
		/// 会员ID
		/// </summary>
		public long DistributorId
		{
			get { return _distributorid; }
			set { _distributorid = value; }
		}
		public string DistributorIdStr
		{
			get { return this.DistributorId.ToString(); }
		}
		/// <summary>
		/// 会员等级
		/// </summary>
		public int DistributorLevel
		{
			get { return _distributorlevel; }
			set { _distributorlevel = value; }
		}
		/// <summary>
		/// 记录状态
		/// </summary>
		public int State
		{
			get { return _state; }
			set { _state = value; }
		}
		/// <summary>
		/// 是否已领取
		/// </summary>
		public bool IsReceived
		{
			get { return _isreceived; }
			set { _isreceived = value; }
		}
		/// <summary>
		/// 请求结果信息
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		/// <summary>
		/// 是否发放
		/// </summary>
		public bool Release
		{
			get { return _release; }
			set { _release = value; }
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string Creater
		{
			get { return _creater; }
			set { _creater = value; }
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get { return _createtime; }
			set { _createtime = value; }
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime UpdateTime
		{
			get { return _updatetime; }
			set { _updatetime = value; }
		}
		public int PayWay
		{
			get { return _payway; }
			set { _payway = value; }
		}
	}
}
