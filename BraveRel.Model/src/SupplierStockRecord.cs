using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 生产商库存变更记录表
    /// </summary>
    [Serializable]
	public class SupplierStockRecord
	{
        #region Model
		/// <summary>
		/// One stock change for a product in a room, holding both the quantity before and after the
		/// change.
		/// </summary>
		private long _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private DateTime _createtime;
		private long _productid;
		private Guid _stockroomid;
		private decimal _stockqty;
		private decimal _oldstockqty;
		private int _type;
		private string _remark;
		private int _source;
		private string _creater;
		private  string _orderno;
		/// <summary>
		/// 数据主键
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		/// <summary>
		/// Text form of the long key, so large ids pass through text-based consumers without loss.
		/// </summary>
		public string IdStr
		{
			get { return Id.ToString(); }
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
			set { _customerid = value; }
			get { return _customerid; }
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
		/// 商品ID
		/// </summary>
		public long ProductId
		{
			set{ _productid=value;}
			get{return _productid;}
		}
		public string ProductIdStr
		{
			get { return ProductId.ToString(); }
		}
		/// <summary>
		/// 库存单位ID
		/// </summary>
		public Guid StockRoomId
		{
			set{ _stockroomid=value;}
			get{return _stockroomid;}
		}
		/// <summary>
		/// 变更后库存数量
		/// </summary>
		public decimal StockQty
		{
			set{ _stockqty=value;}
			get{return _stockqty;}
		}
		/// <summary>
		/// 变更前库存数量
		/// </summary>
		public decimal OldStockQty
		{
			set{ _oldstockqty=value;}
			get{return _oldstockqty;}
		}
		/// <summary>
		/// 变更类型
		/// </summary>
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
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
		/// 变更来源
		/// </summary>
		public int Source
		{
			set{ _source=value;}
			get{return _source;}
		}
		/// <summary>
		/// 操作者
		/// </summary>
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
		/// <summary>
		/// 订单编号
		/// </summary>
		public string OrderNo
		{
			set{ _orderno=value;}
			get{return _orderno;}
		}
		/// <summary>
		/// 产品名称
		/// </summary>
		public string ProductName { get; set; }
		/// <summary>
		/// 产品编号
		/// </summary>
		public string ProductCode { get; set; }
		/// <summary>
		/// 产品型号
		/// </summary>
		public string ModelNum { get; set; }
		/// <summary>
		/// 图片
		/// </summary>
		public string ImgName { get; set; }
		/// <summary>
		/// 产品关联客户
		/// </summary>
		public Guid ProductCustomerId { get; set; }
		/// <summary>
		/// 仓库名称
		/// </summary>
		public string RoomName { get; set; }
		#endregion Model

    }
}
