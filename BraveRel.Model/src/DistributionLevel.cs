using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 会员级别
	/// </summary>
	[Serializable]
	public partial class DistributionLevel
	{
		private long _id;
		private Guid _manufacturersid;
		private Guid _affidataid;
		private string _levelname;
		private string _alias;
		/// <summary>
		/// LevelNum, SortIndex and IsDefault are all independent values. Nothing here makes sure
		/// only one level is the default.
		/// </summary>
		private int _levelnum;
		/// <summary>
		/// The discount is a stored decimal with no range check in this class.
		/// </summary>
		private decimal _discount;
		private bool _isdefault;
		private int _sortindex;
		private string _remark;
		/// <summary>
		/// Release means the level is enabled. It defaults to false.
		/// </summary>
		private bool _release;
		private string _creater;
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
		/// 制造商编号
		/// </summary>
		public Guid ManufacturersId
		{
			get { return _manufacturersid; }
			set { _manufacturersid = value; }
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
		/// 级别名称
		/// </summary>
		public string LevelName
		{
			get { return _levelname; }
			set { _levelname = value; }
		}
		/// <summary>
		/// 别名
		/// </summary>
		public string Alias
		{
			get { return _alias; }
			set { _alias = value; }
		}
		/// <summary>
		/// 级次
		/// </summary>
		public int LevelNum
		{
			get { return _levelnum; }
			set { _levelnum = value; }
		}
		/// <summary>
		/// 折扣
		/// </summary>
		public decimal Discount
		{
			get { return _discount; }
			set { _discount = value; }
		}
		/// <summary>
		/// 是否为默认
		/// </summary>
		public bool IsDefault
		{
			get { return _isdefault; }
			set { _isdefault = value; }
		}
		/// <summary>
		/// 排序索引
		/// </summary>
		public int SortIndex
		{
			get { return _sortindex; }
			set { _sortindex = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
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
	}
}
