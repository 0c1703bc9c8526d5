using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 供应类型实体类
	/// </summary>
	[Serializable]
	public partial class SupplyStyle
	{
		private long _id;
		private string _name;
		/// <summary>
		/// This is a link to another SupplyStyle Id, which forms the category tree. LevelNum is
		/// stored apart and is not derived from Parent here.
		/// </summary>
		private long _parent;
		private int _levelnum;
		private string _imgname;
		/// <summary>
		/// Sibling order value. Nothing here checks it against other rows or keeps it unique.
		/// </summary>
		private int _orderindex;
		private bool _release;

		/// <summary>
		/// 编号
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// This is read-only and always follows Id as decimal text, so it changes whenever Id is
		/// set.
		/// </summary>
		public string IdStr
		{
			get { return this.Id.ToString(); }
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// 上级编号
		/// </summary>
		public long Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}
		/// <summary>
		/// This is the read-only decimal text of Parent and tracks Parent with no stored copy.
		/// </summary>
		public string ParentStr
		{
			get { return this.Parent.ToString(); }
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
		/// 图标地址(Z:true L:false)
		/// </summary>
		public string ImgName
		{
			get { return _imgname; }
			set { _imgname = value; }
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
		/// 是否发布
		/// </summary>
		public bool Release
		{
			get { return _release; }
			set { _release = value; }
		}
	}
}
