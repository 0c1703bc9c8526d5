/*
 * Serializable record of one warehouse belonging to a manufacturer and customer, holding its code,
 * name, size, area, address, keeper, default and release flags, and creation data. All settable
 * properties are plain pass-throughs, and AreaIdStr is computed from AreaId on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 生产商仓库信息表
    /// </summary>
    [Serializable]
	public class SupplierStockRoom
	{
        #region Model
		private Guid _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private string _roomno;
		private string _roomname;
		/// <summary>
		/// RoomSize uses 0 for unspecified, which is also the value when the field is never set.
		/// </summary>
		private int _roomsize;
		private long _areaid;
		private string _address;
		private string _storemanager;
		private string _remark;
		private bool _release;
		/// <summary>
		/// IsDefault is set per row; this class sees no other rooms, so it does not limit how many
		/// rooms are marked default.
		/// </summary>
		private bool _isdefault;
		private DateTime _createtime;
		private string _creater;
		/// <summary>
		/// Id
		/// </summary>
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 生产商ID
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}

		/// <summary>
		/// 客户id
		/// </summary>
		public Guid CustomerId
		{
			set { _customerid=value;}
			get { return _customerid; }
		}
		/// <summary>
		/// 仓库编码
		/// </summary>
		public string RoomNo
		{
			set{ _roomno=value;}
			get{return _roomno;}
		}
		/// <summary>
		/// 仓库名称
		/// </summary>
		public string RoomName
		{
			set{ _roomname=value;}
			get{return _roomname;}
		}
		/// <summary>
		/// 仓库规模（0表示未指明）
		/// </summary>
		public int RoomSize
		{
			set{ _roomsize=value;}
			get{return _roomsize;}
		}
		/// <summary>
		/// 所属区域ID
		/// </summary>
		public long AreaId
		{
			set{ _areaid=value;}
			get{return _areaid;}
		}

		public string AreaIdStr
		{
			// Text form of AreaId via ToString(), e.g. 42 gives "42"; it has no setter.
			get { return AreaId.ToString(); }
		}

		/// <summary>
		/// 详细地址
		/// </summary>
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// StoreManager is free text with no summary of its own; it is stored and returned as
		/// given.
		/// </summary>
		public string StoreManager
		{
			set{ _storemanager=value;}
			get{return _storemanager;}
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
		/// 是否发布
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		/// <summary>
		/// 是否默认仓库
		/// </summary>
		public bool IsDefault
		{
			set{ _isdefault=value;}
			get{return _isdefault;}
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
		/// 创建者
		/// </summary>
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
		#endregion Model
	}
}
