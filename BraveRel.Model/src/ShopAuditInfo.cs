/*
 * Serializable record of one audit document attached to a shop, keyed by ShopId and
 * ManufacturersId, carrying a title, a description and up to five attachment names. Every settable
 * property is a plain pass-through to its private field, and IdStr and ShopIdStr are read-only
 * strings recomputed from the long keys on each read.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 门店审核资料表
	/// </summary>
    [Serializable]
	public class ShopAuditInfo
	{
        #region Model
		private long _id;
		private long _shopid;
		private Guid _manufacturersid;
		private string _title;
		private string _description;
		/// <summary>
		/// Five fixed attachment slots rather than a list; unused slots stay null and nothing here
		/// moves the filled ones to the front, so readers must check each slot separately.
		/// </summary>
		private string _imgname1;
		private string _imgname2;
		private string _imgname3;
		private string _imgname4;
		private string _imgname5;
		private string _remark;
		private DateTime _createtime;
		private bool _release;
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		/// <summary>
		/// Text copies of Id and ShopId produced by ToString() each time, so they always match the
		/// current numeric values, e.g. ShopId 3001 reads as "3001".
		/// </summary>
		public string IdStr
		{
			get { return Id.ToString(); }
		}

		/// <summary>
		/// 门店Id
		/// </summary>
		public long ShopId
		{
			set{ _shopid=value;}
			get{return _shopid;}
		}

		/// <summary>
		/// 门店ID
		/// </summary>
		public string ShopIdStr
		{
			get { return ShopId.ToString(); }
		}

		/// <summary>
		/// 生产商：Manuid
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 资料名称
		/// </summary>
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		/// <summary>
		/// 资料说明
		/// </summary>
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 附件1
		/// </summary>
		public string ImgName1
		{
			set{ _imgname1=value;}
			get{return _imgname1;}
		}
		/// <summary>
		/// 附件2
		/// </summary>
		public string ImgName2
		{
			set{ _imgname2=value;}
			get{return _imgname2;}
		}
		/// <summary>
		/// 附件3
		/// </summary>
		public string ImgName3
		{
			set{ _imgname3=value;}
			get{return _imgname3;}
		}
		/// <summary>
		/// 附件4
		/// </summary>
		public string ImgName4
		{
			set{ _imgname4=value;}
			get{return _imgname4;}
		}
		/// <summary>
		/// 附件5
		/// </summary>
		public string ImgName5
		{
			set{ _imgname5=value;}
			get{return _imgname5;}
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
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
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

	}
}
