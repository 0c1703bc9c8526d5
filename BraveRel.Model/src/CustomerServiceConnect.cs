using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 客服连接表实体类
	/// </summary>
	[Serializable]
	public partial class CustomerServiceConnect
	{
		private long _id;
		private Guid _staffid;
		private Guid _customerid;
		/// <summary>
		/// True means the connection is open and false means it is closed, which is the default.
		/// CloseTime stays DateTime.MinValue until it is set.
		/// </summary>
		private bool _state;
		private DateTime _createtime;
		/// <summary>
		/// This holds only the most recent message text. The full history is in
		/// CustomerServiceRecord.
		/// </summary>
		private string _lastcontent;
		private DateTime _closetime;
		private string _remark;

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
		/// 客服员工ID
		/// </summary>
		public Guid StaffId
		{
			get { return _staffid; }
			set { _staffid = value; }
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
		/// 连接状态（true:连接中 false:已断开）
		/// </summary>
		public bool State
		{
			get { return _state; }
			set { _state = value; }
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
		/// 最后交互内容
		/// </summary>
		public string LastContent
		{
			get { return _lastcontent; }
			set { _lastcontent = value; }
		}
		/// <summary>
		/// 关闭时间
		/// </summary>
		public DateTime CloseTime
		{
			get { return _closetime; }
			set { _closetime = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
	}
}
