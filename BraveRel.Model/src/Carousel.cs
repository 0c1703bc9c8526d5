/*
 * Holds one carousel slide as a serializable record: each private field backs exactly one get/set
 * property that stores and returns the value unchanged, with no validation or side effects. IdStr
 * is computed from Id on each read. SlideImgUrl is an independent auto-property that nothing here
 * derives from SlideImg or SlideImgMobile.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 轮播图
	/// </summary>
    [Serializable]
	public class Carousel
	{
		/// <summary>
		/// Leaves every field at its default, so an unset slide has null strings, zero Id, Type and
		/// OrderIndex, false flags and DateTime.MinValue times.
		/// </summary>
		public Carousel()
		{}
        #region Model
		private long _id;
		private string _slideimg;
        private string _slideimgmobile;
        private bool _islink;
		private string _itemid;
		private int _type;
		private string _creater;
		private DateTime _createtime;
		private DateTime _updatetime;
		private bool _release;
		private int _orderindex;
		private string _remark;
		private DateTime _begintime;
		private DateTime _endtime;
		/// <summary>
		/// 图片ID
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		/// <summary>
		/// Read-only text form of Id, rebuilt by Id.ToString() on every access, e.g. Id 1024 gives
		/// "1024"; it has no setter and always follows Id.
		/// </summary>
		public string IdStr
		{
			get { return Id.ToString(); }
		}

		/// <summary>
		/// 轮播图
		/// </summary>
		public string SlideImg
		{
			set{ _slideimg=value;}
			get{return _slideimg;}
		}
        /// <summary>
        /// 轮播图手机版
        /// </summary>
        public string SlideImgMobile
        {
            set { _slideimgmobile = value; }
            get { return _slideimgmobile; }
        }
        /// <summary>
        /// 是否需要超链接
        /// </summary>
        public bool IsLink
        {
            set { _islink = value; }
            get { return _islink; }
        }
        /// <summary>
        /// 项ID
        /// </summary>
        public string ItemId
		{
			set{ _itemid=value;}
			get{return _itemid;}
		}
		/// <summary>
		/// 项类型
		/// </summary>
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		/// <summary>
		/// 创建者
		/// </summary>
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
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
		/// 是否发布
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int OrderIndex
		{
			set{ _orderindex=value;}
			get{return _orderindex;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		/// <summary>
		/// 播放起始时间
		/// </summary>
		public DateTime BeginTime
		{
			// Stored as given; nothing here checks that BeginTime is before EndTime, and either
			// one left unset reads as DateTime.MinValue.
			set{ _begintime=value;}
			get{return _begintime;}
		}
		/// <summary>
		/// 播放结束时间
		/// </summary>
		public DateTime EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}

		/// <summary>
		/// 轮播图url
		/// </summary>
		public string SlideImgUrl { get; set; }
        #endregion Model
    }
}
