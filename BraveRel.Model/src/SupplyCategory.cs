using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
	/// <summary>
	/// 经销商产品分类表
	/// </summary>
    [Serializable]
	public class SupplyCategory
	{
        #region Model
		/// <summary>
		/// A node in a category tree; Parent holds the parent id and SubList the children.
		/// </summary>
		private long _id;
		private string _name;
		private long _parent;
		private int _levelnum;
		private string _imgname;
		private int _orderindex;
		private bool _release;

		/// <summary>
		/// 分类ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		public string IdStr
		{
			get { return Id.ToString(); }
		}

		/// <summary>
		/// 分类名称
		/// </summary>
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 父级ID
		/// </summary>
		public long Parent
		{
			set{ _parent=value;}
			get{return _parent;}
		}

		/// <summary>
		/// 父级ID
		/// </summary>
		public string ParentStr
		{
			get { return Parent.ToString(); }
		}

		/// <summary>
		/// 级别
		/// </summary>
		public int LevelNum
		{
			set{ _levelnum=value;}
			get{return _levelnum;}
		}
		/// <summary>
		/// 分类图片
		/// </summary>
		public string ImgName
		{
			set{ _imgname=value;}
			get{return _imgname;}
		}
        /// <summary>
        /// 分类轮播图URL
        /// </summary>
        public string ImgNameUrl { get; set; } = "";
		/// <summary>
		/// 排序
		/// </summary>
		public int OrderIndex
		{
			set{ _orderindex=value;}
			get{return _orderindex;}
		}
		/// <summary>
		/// 是否启用
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
        #endregion Model
        /// <summary>
        /// 下级分类
        /// </summary>
        public List<SupplyCategory> SubList { get; set; } = new List<SupplyCategory>();
    }
}
