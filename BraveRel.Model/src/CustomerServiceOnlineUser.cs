using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 客服在线用户实体类
	/// </summary>
	[Serializable]
	public partial class CustomerServiceOnlineUser
	{
		private long _id;
		private Guid _affidataid;
		private Guid _userid;
		/// <summary>
		/// The connection id is a Guid. It is a separate id from UserId, and one user could appear
		/// under more than one connection.
		/// </summary>
		private Guid _connectionid;
		private string _username;
		private string _role;
		private DateTime _time;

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
		/// 租户编号
		/// </summary>
		public Guid QuarazoDataId
		{
			get { return _affidataid; }
			set { _affidataid = value; }
		}
		/// <summary>
		/// 用户ID
		/// </summary>
		public Guid UserId
		{
			get { return _userid; }
			set { _userid = value; }
		}
		/// <summary>
		/// 连接ID
		/// </summary>
		public Guid ConnectionId
		{
			get { return _connectionid; }
			set { _connectionid = value; }
		}
		/// <summary>
		/// 用户名称
		/// </summary>
		public string UserName
		{
			get { return _username; }
			set { _username = value; }
		}
		/// <summary>
		/// 身份（sgm:制造商 cus:机构）
		/// </summary>
		public string Role
		{
			get { return _role; }
			set { _role = value; }
		}
		/// <summary>
		/// 在线时间
		/// </summary>
		public DateTime Time
		{
			get { return _time; }
			set { _time = value; }
		}
	}
}
