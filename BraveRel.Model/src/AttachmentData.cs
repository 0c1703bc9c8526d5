/*
 * Describes one uploaded file as a set of properties: storage paths and original name, size in
 * bytes, owning item, order and category, sort position, display flags and owning manufacturer.
 * Almost every member is a plain get/set over its own field. The only logic sits in read-only
 * properties that format Size, Id and ItemId as text. Because they recompute on every read, they
 * always agree with the stored numbers.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 上传文件实体
	/// </summary>
	[Serializable]
	public class AttachmentData
	{

		/// <summary>
		/// 文件路径
		/// </summary>
		public string fileUrl { set; get; }

		/// <summary>
		/// 文件路径2，客户的图片上传增加这个字段
		/// </summary>
		public string fileUrl2 { set; get; }

		/// <summary>
		/// 订单Id，仅订单管理使用
		/// </summary>
		public long OrderId { set; get; }

		/// <summary>
		/// 文件大小
		/// </summary>
		public string FileSize
		{
			// Picks the unit by comparing Size with 1,048,576 bytes. Below that, Size is divided
			// by 1024 and suffixed K; otherwise it is divided by 1,048,576 and suffixed M, rounded
			// to two decimals either way. Example: 1500 bytes gives 1.46484375, which becomes
			// "1.46K", and 1,572,864 bytes gives "1.5M". A negative Size is below the threshold
			// and comes out with K.
			get
			{
				string fsize = string.Empty;
				if (this.Size < 1024 * 1024) {
					// The cast to double keeps the fraction that long division would drop before
					// rounding. The number becomes text with the current culture's decimal
					// separator.
					fsize = Math.Round((double)this.Size / 1024, 2) + "K";
				} else {
					fsize = Math.Round((double)this.Size / (1024 * 1024), 2) + "M";
				}
				return fsize;
			}
		}

		private long _id;
		public long Id
		{
			set { _id = value; }
			get { return _id; }
		}
		/// <summary>
		/// Has no setter and stores nothing; it is the decimal text of Id at the moment of reading.
		/// </summary>
		public string IdStr
		{
			get { return this.Id.ToString(); }
		}
		private string _savename;
		/// <summary>
		/// 文件路径及名称
		/// </summary>
		public string SaveName
		{
			set { _savename = value; }
			get { return _savename; }
		}

		private string _oldname;
		/// <summary>
		/// 文件原始名称
		/// </summary>
		public string OldName
		{
			set { _oldname = value; }
			get { return _oldname; }
		}
		private long _size;
		/// <summary>
		/// 文件大小
		/// </summary>
		public long Size
		{
			set { _size = value; }
			get { return _size; }
		}
		/// <summary>
		/// Raw byte count as text, unlike FileSize, which is scaled and carries a unit.
		/// </summary>
		public string SizeStr
		{
			get { return this.Size.ToString(); }
		}

		private int _category;
		/// <summary>
		/// 文件归属(1.商品  );
		/// </summary>
		public int Category
		{
			set { _category = value; }
			get { return _category; }
		}
		private long _itemid;
		/// <summary>
		/// 主题ID
		/// </summary>
		public long ItemId
		{
			set { _itemid = value; }
			get { return _itemid; }
		}
		public string ItemIdStr
		{
			get { return this.ItemId.ToString(); }
		}

		private int _orderindex;
		/// <summary>
		/// 排序
		/// </summary>
		public int OrderIndex
		{
			set { _orderindex = value; }
			get { return _orderindex; }
		}
		private bool _release;
		/// <summary>
		/// 是否可用 "0或1"
		/// </summary>
		public bool Release
		{
			set { _release = value; }
			get { return _release; }
		}
		private Guid _manufacturersid;
		/// <summary>
		/// 制造商ID
		/// </summary>
		public Guid ManufacturersId
		{
			set { _manufacturersid = value; }
			get { return _manufacturersid; }
		}
		private bool _isdefault;
		/// <summary>
		/// 是否为文件组的首图
		/// </summary>
		public bool IsDefault
		{
			set { _isdefault = value; }
			get { return _isdefault; }
		}
		private bool _iswatermark;
		/// <summary>
		/// 是否添加水印
		/// </summary>
		public bool IsWaterMark
		{
			set { _iswatermark = value; }
			get { return _iswatermark; }
		}
		private bool _ismatch;
		/// <summary>
		/// 是否匹配空间
		/// </summary>
		public bool IsMatch
		{
			set { _ismatch = value; }
			get { return _ismatch; }
		}
		private string _relativepath;
		/// <summary>
		/// 相对路径
		/// </summary>
		public string RelativePath
		{
			set { _relativepath = value; }
			get { return _relativepath; }
		}
	}
}
