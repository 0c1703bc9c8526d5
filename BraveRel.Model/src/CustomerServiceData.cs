using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 客服配置表实体类
	/// </summary>
	[Serializable]
	public partial class CustomerServiceData
	{
		private long _id;
		private Guid _affidataid;
		private string _name;
		private int _servicetype;
		private string _serviceno;
		/// <summary>
		/// This sets the display order among entries. Nothing in the class checks it for
		/// uniqueness.
		/// </summary>
		private int _orderindex;
		private string _wximg;
		private bool _release;
		private DateTime _createtime;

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
		/// 客服姓名
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// 客服类型（1:微信号 2:微信二维码图片 3:电话 4:QQ号）
		/// </summary>
		public int ServiceType
		{
			get { return _servicetype; }
			set { _servicetype = value; }
		}
		/// <summary>
		/// 客服编码（微信号、电话号码、QQ号）
		/// </summary>
		public string ServiceNo
		{
			get { return _serviceno; }
			set { _serviceno = value; }
		}
		/// <summary>
		/// 排序索引
		/// </summary>
		public int OrderIndex
		{
			get { return _orderindex; }
			set { _orderindex = value; }
		}
		/// <summary>
		/// 微信二维码图片
		/// </summary>
		public string WXImg
		{
			get { return _wximg; }
			set { _wximg = value; }
		}
		/// <summary>
		/// 是否启用
		/// </summary>
		public bool Release
		{
			get { return _release; }
			set { _release = value; }
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get { return _createtime; }
			set { _createtime = value; }
		}
	}
}
