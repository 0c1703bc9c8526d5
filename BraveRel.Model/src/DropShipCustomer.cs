using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 代发货下级客户表
	/// </summary>
    [Serializable]
	public class DropShipCustomer
	{
		/// <summary>
		/// The explicit empty constructor keeps a public parameterless constructor for serializers.
		/// </summary>
		public DropShipCustomer()
		{}
        #region Model
		private Guid _id;
		private Guid _manufacturersid;
		private Guid _originalaccountid;
		private string _customername;
		private string _linkmanname;
		private string _linkmanphone;
		/// <summary>
		/// The long level id also has a string form, LevelIdStr, so text-based consumers keep every
		/// digit.
		/// </summary>
		private long _levelid;
		private Guid _paymethod;
		private int _paymentmethod;
		private int _state;
		private string _banremark;
		private bool _isbanbythird;
		private string _applyremark;
		private string _remark;
		private DateTime _createtime;
		private DateTime _updatetime;
		private bool _release;
		/// <summary>
		/// 下级经销商主键
		/// </summary>
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 生产商主键
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 生产商的代发货下级经销商平台账号
		/// </summary>
		public Guid OriginalAccountId
		{
			set{ _originalaccountid=value;}
			get{return _originalaccountid;}
		}
		/// <summary>
		/// 客户名称
		/// </summary>
		public string CustomerName
		{
			set{ _customername=value;}
			get{return _customername;}
		}
		/// <summary>
		/// 联系人姓名
		/// </summary>
		public string LinkmanName
		{
			set{ _linkmanname=value;}
			get{return _linkmanname;}
		}
		/// <summary>
		/// 联系人手机
		/// </summary>
		public string LinkmanPhone
		{
			set{ _linkmanphone=value;}
			get{return _linkmanphone;}
		}
		/// <summary>
		/// 下级客户等级
		/// </summary>
		public long LevelId
		{
			set{ _levelid=value;}
			get{return _levelid;}
		}

		/// <summary>
		/// Recomputed from LevelId on each read; yields "0" when no level is set.
		/// </summary>
		public string LevelIdStr
		{
			get { return LevelId.ToString(); }
		}

		/// <summary>
		/// 支付方式主键
		/// </summary>
		public Guid PayMethod
		{
			set{ _paymethod=value;}
			get{return _paymethod;}
		}
		/// <summary>
		/// 结算方式
		/// </summary>
		public int PaymentMethod
		{
			set{ _paymentmethod=value;}
			get{return _paymentmethod;}
		}
		/// <summary>
		/// 状态（0：待审核，1：正式下级经销商，2：已禁用）
		/// </summary>
		public int State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 禁用原因
		/// </summary>
		public string BanRemark
		{
			set{ _banremark=value;}
			get{return _banremark;}
		}
		/// <summary>
		/// 是否被三方平台禁用
		/// </summary>
		public bool IsBanByThird
		{
			set{ _isbanbythird=value;}
			get{return _isbanbythird;}
		}
		/// <summary>
		/// 代发货下级申请备注
		/// </summary>
		public string ApplyRemark
		{
			set{ _applyremark=value;}
			get{return _applyremark;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			set { _remark = value; }
			get { return _remark; }
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		/// <summary>
		/// 是否可用（默认true）
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		/// <summary>
		/// 等级名称
		/// </summary>
		public string LevelName { get; set; }
		/// <summary>
		/// 支付方式名称
		/// </summary>
		public string PayMethodName { get; set; }

		#endregion Model

	}
}
