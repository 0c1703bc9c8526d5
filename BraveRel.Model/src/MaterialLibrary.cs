/*
 * Describes one item in a material library: its name, manufacturer and customer, source image, QR
 * code image and link source, two text bodies, a composite image path, state, release flag, sort
 * index and audit fields. Each property reads and writes its own field with no checks. ImagePath
 * and RecordCount sit after the Model region and start as null and 0.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
	/// <summary>
	/// materiallibrary:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class MaterialLibrary
	{
		/// <summary>
		/// Every int starts at 0 and Release at false, so a new item is unreleased with OrderIndex
		/// 0.
		/// </summary>
		public MaterialLibrary()
		{}
		#region Model
		private long _id;
		private string _name;
		private Guid _manufacturersid;
		private Guid _customerid;
		private int _imgsource;
		private string _imgpath;
		private string _qrcodepath;
		private string _materialcontent;
        /// <summary>
        /// A second content field kept apart from MaterialContent; neither is copied into the
        /// other.
        /// </summary>
        private string _materialcontent2;
		private string _creater;
		private DateTime _createtime;
        private string _modifier;
        private DateTime _updatetime;
		private int _qrsource;
		/// <summary>
		/// The link id is held as text, so no numeric conversion happens here.
		/// </summary>
		private string _qritemid;
		/// <summary>
		/// Set on its own; it is not derived from ImgPath or QRCodePath.
		/// </summary>
		private string _compositepath;
		private int _state;
		private bool _release;
		/// <summary>
		/// No uniqueness or range is enforced, so two items may share an OrderIndex.
		/// </summary>
		private int _orderindex;
        private string _imagepath;
        private int _recordCount;
        /// <summary>
        /// 自增长ID
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
		/// <summary>
		/// 素材名称
		/// </summary>
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 厂家ID
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 客户ID
		/// </summary>
		public Guid CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// 图片来源
		/// </summary>
		public int ImgSource
		{
			set{ _imgsource=value;}
			get{return _imgsource;}
		}
		/// <summary>
		/// 图片路径
		/// </summary>
		public string ImgPath
		{
			set{ _imgpath=value;}
			get{return _imgpath;}
		}
		/// <summary>
		/// 二维码图片地址
		/// </summary>
		public string QRCodePath
		{
			set{ _qrcodepath=value;}
			get{return _qrcodepath;}
		}
		/// <summary>
		/// 素材文案内容
		/// </summary>
		public string MaterialContent
		{
			set{ _materialcontent=value;}
			get{return _materialcontent;}
		}

        public string MaterialContent2
        {
            set { _materialcontent2 = value; }
            get { return _materialcontent2; }
        }

		/// <summary>
		/// 创建人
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
		/// 修改人
		/// </summary>
		public string Modifier
		{
			set{ _modifier=value;}
			get{return _modifier;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		/// <summary>
		/// 链接来源
		/// </summary>
		public int QRSource
		{
			set{ _qrsource=value;}
			get{return _qrsource;}
		}
		/// <summary>
		/// 链接ID
		/// </summary>
		public string QRItemId
		{
			set{ _qritemid=value;}
			get{return _qritemid;}
		}
		/// <summary>
		/// 合成图片路径
		/// </summary>
		public string CompositePath
		{
			set{ _compositepath=value;}
			get{return _compositepath;}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int State
		{
			set{ _state=value;}
			get{return _state;}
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
		/// 排序号
		/// </summary>
		public int OrderIndex
		{
			set{ _orderindex=value;}
			get{return _orderindex;}
		}
		#endregion Model

        /// <summary>
        /// Separate from ImgPath; the two can hold different values at once.
        /// </summary>
        public string ImagePath
        {
            set { _imagepath = value; }
            get { return _imagepath; }
        }
        /// <summary>
        /// Defaults to 0; nothing in this class counts anything into it.
        /// </summary>
        public int RecordCount
        {
            set { _recordCount = value; }
            get { return _recordCount; }
        }
	}
}
