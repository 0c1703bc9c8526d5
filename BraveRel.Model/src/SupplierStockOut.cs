using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 生产商出库单信息
    /// </summary>
    [Serializable]
    public class SupplierStockOut
	{
        #region Model
        /// <summary>
        /// Instances are [Serializable], so fields are written as they stand; renaming or retyping
        /// a private field changes the serialized shape.
        /// </summary>
        private Guid _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private Guid _billid;
		private string _billno;
		private DateTime _billdate;
		private int _billtypeid;
		private int _billstatusid;
		private Guid _roomid;
		private Guid _supplierid;
		private long _orderid;
		private string _remark;
		private string _createman;
		private DateTime _createtime;
		private bool _release;
		private long _logisticsid;
		private string _erpoutorderno;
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
			set { _customerid = value; }
			get { return _customerid; }
		}
		/// <summary>
		/// 出库单ID
		/// </summary>
		public Guid BillId
		{
			set{ _billid=value;}
			get{return _billid;}
		}
		/// <summary>
		/// 单据单号
		/// </summary>
		public  string BillNo
		{
			set{ _billno=value;}
			get{return _billno;}
		}
		/// <summary>
		/// 单据日期
		/// </summary>
		public DateTime BillDate
		{
			set{ _billdate=value;}
			get{return _billdate;}
		}
		/// <summary>
		/// 单据类型
		/// </summary>
		public int BillTypeId
		{
			set{ _billtypeid=value;}
			get{return _billtypeid;}
		}
		/// <summary>
		/// 单据状态
		/// </summary>
		public int BillStatusId
		{
			set{ _billstatusid=value;}
			get{return _billstatusid;}
		}
		/// <summary>
		/// 管理部门ID
		/// </summary>
		public Guid RoomId
		{
			set{ _roomid=value;}
			get{return _roomid;}
		}
		/// <summary>
		/// 收货经销商ID
		/// </summary>
		public Guid SupplierId
		{
			set{ _supplierid=value;}
			get{return _supplierid;}
		}
		/// <summary>
		/// 关联订单ID
		/// </summary>
		public long OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		/// <summary>
		/// OrderId is a long; a string copy lets text-based consumers keep all digits, e.g.
		/// 9007199254740993 stays exact instead of being rounded as a double.
		/// </summary>
		public string OrderIdStr
		{
			get { return OrderId.ToString(); }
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
		/// 入库人
		/// </summary>
		public string CreateMan
		{
			set{ _createman=value;}
			get{return _createman;}
		}
		/// <summary>
		/// 入库时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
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
		/// 物流编号
		/// </summary>
		public long LogisticsId
		{
			get { return _logisticsid; }
			set { _logisticsid = value; }
		}

		/// <summary>
		/// 物流编号
		/// </summary>
		public string LogisticsIdStr
		{
			// Recomputed on every read from LogisticsId; with no id set this yields "0", never
			// null or empty.
			get { return LogisticsId.ToString(); }
		}

		/// <summary>
		/// 用友erp发货单号
		/// </summary>
		public string ErpOutOrderNo
		{
			get { return _erpoutorderno; }
			set { _erpoutorderno = value; }
		}
		/// <summary>
		/// 管理部门名称
		/// </summary>
		public string RoomName { get; set; }
		/// <summary>
		/// 单据类型名称
		/// </summary>
		public string BillTypeName { get; set; }
		/// <summary>
		/// 单据状态名称
		/// </summary>
		public string BillStatusName { get; set; }
		/// <summary>
		/// 用友订单编号
		/// </summary>
		public string OrderNo { get; set; }
		/// <summary>
		/// 数量
		/// </summary>
		public decimal Qty { get; set; }
		/// <summary>
		/// 单价
		/// </summary>
		public decimal Price { get; set; }
		/// <summary>
		/// 单位
		/// </summary>
		public string UnitName { get; set; }
		/// <summary>
		/// 出库单明细备注
		/// </summary>
		public string StockOutDetailRemark { get; set; }
		/// <summary>
		/// 管理部门名称
		/// </summary>
		public string RoomNames { get; set; }
		/// <summary>
		/// 数量总和
		/// </summary>
		public decimal SumCount { get; set; }
		/// <summary>
		/// 总价
		/// </summary>
		public decimal SumPrice { get; set; }
		/// <summary>
		/// 产品编号
		/// </summary>
		public string ProductCode { get; set; }
		/// <summary>
		/// 产品名
		/// </summary>
		public string ProductName { get; set; }
		/// <summary>
		/// 商品全称
		/// </summary>
		public string ProductOnlyName { get; set; }
		/// <summary>
		/// 型号
		/// </summary>
		public string ModelNum { get; set; }
		/// <summary>
		/// 规格
		/// </summary>
		public string ProductSpec { get; set; }
		/// <summary>
		/// 操作人
		/// </summary>
		public string CurrentOperator { get; set; }
	    #endregion Model
        /// <summary>
        /// 出库单明细
        /// </summary>
        public List<SupplierStockOutDetail> DetailList { get; set; } = new List<SupplierStockOutDetail>();
    }

	/// <summary>
	/// 生产商出库单明细
	/// </summary>
	[Serializable]
	public class SupplierStockOutDetail
	{
        #region Model
		/// <summary>
		/// One line of an outbound bill; BillId ties it to SupplierStockOut.BillId, not to its Id.
		/// </summary>
		private Guid _id;
		private Guid _billid;
		private int _rowno;
		private Guid _roomid;
		private long _orderid;
		private long _productid;
		private long _spectid;
		private decimal _qty;
		private decimal _price;
		private string _remark;
		private Guid _stockindetailid;

		/// <summary>
		/// Id
		/// </summary>
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 出库单ID
		/// </summary>
		public Guid BillId
		{
			set{ _billid=value;}
			get{return _billid;}
		}
		/// <summary>
		/// 行号
		/// </summary>
		public int RowNo
		{
			set{ _rowno=value;}
			get{return _rowno;}
		}
		/// <summary>
		/// 管理部门ID
		/// </summary>
		public Guid RoomId
		{
			set{ _roomid=value;}
			get{return _roomid;}
		}
		/// <summary>
		/// 订单ID
		/// </summary>
		public long OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		/// <summary>
		/// These *Str getters turn long ids into text so large values are not rounded by readers
		/// that parse numbers as doubles.
		/// </summary>
		public string OrderIdStr
		{
			get { return OrderId.ToString(); }
		}
		/// <summary>
		/// 产品ID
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
		/// 产品型号ID
		/// </summary>
		public long SpectId
		{
			set{ _spectid=value;}
			get{return _spectid;}
		}
		public string SpectIdStr
		{
			get { return SpectId.ToString(); }
		}
		/// <summary>
		/// 数量
		/// </summary>
		public decimal Qty
		{
			set{ _qty=value;}
			get{return _qty;}
		}
		/// <summary>
		/// 单价
		/// </summary>
		public decimal Price
		{
			set{ _price=value;}
			get{return _price;}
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
		/// 入库单明细ID
		/// </summary>
		public Guid StockInDetailId
		{
			set{ _stockindetailid=value;}
			get{return _stockindetailid;}
		}
		#endregion Model
	}
}
