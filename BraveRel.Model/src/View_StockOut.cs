/*
 * Holds one stock-out bill row with the same bill, type, status, warehouse, supplier, creator and
 * order fields as the stock-in row. It adds a text list of warehouse ids, order content and a
 * staff name. Every property except OrderIdStr reads and writes its own private field with no
 * checks; OrderIdStr gives the long OrderId as text on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Runtime serialization copies all the private fields below. OrderIdStr has none and is
    /// rebuilt from OrderId.
    /// </summary>
    [Serializable]
    public 	class View_StockOut
	{

        /// <summary>
        /// Declared ahead of its field _id. C# lets a member use a field declared later in the
        /// class, so the order has no effect.
        /// </summary>
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        private Guid _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		private Guid _billid;
		private string _billno;
		private DateTime _billdate;
		private int _billtypeid;
		private string _billtypename;
		private int _billstatusid;
		private string _billstatusname;
		private Guid _roomid;
		private string _roomname;
        /// <summary>
        /// _roomids is a string kept next to the single Guid _roomid; nothing here splits it or
        /// checks that it contains _roomid.
        /// </summary>
        private string _roomids;
        private string _customContent;
		private Guid _supplierid;
		private string _suppliername;
		private string _remark;
		private string _createman;
        /// <summary>
        /// _staffName is separate from _createman; neither is filled from the other.
        /// </summary>
        private string _staffName;
		private DateTime _createtime;
		private bool _release;
        private long _orderid;
        private bool _sfPOtoStockOut;
		
		/// <summary>
		/// 厂家Id
		/// </summary>
		public Guid ManufacturersId
        {
            set{ _manufacturersid=value;}
            get{return _manufacturersid;}
        }
		/// <summary>
		/// 客户Id
		/// </summary>
		public Guid CustomerId
        {
            set{ _customerid=value;}
            get{return _customerid;}
        }
		/// <summary>
		/// 单据Id
		/// </summary>
		public Guid BillId
        {
            set{ _billid=value;}
            get{return _billid;}
        }
		/// <summary>
		/// 单据编号
		/// </summary>
		public string BillNo
        {
            set{ _billno=value;}
            get{return _billno;}
        }
		/// <summary>
		/// 日期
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
		/// 出库类型名称
		/// </summary>
		public string BillTypeName
        {
            set{ _billtypename=value;}
            get{return _billtypename;}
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
		/// 出入库状态名称
		/// </summary>
		public string BillStatusName
        {
            set{ _billstatusname=value;}
            get{return _billstatusname;}
        }
		/// <summary>
		/// 仓库Id
		/// </summary>
		public Guid RoomId
        {
            set{ _roomid=value;}
            get{return _roomid;}
        }
		/// <summary>
		/// 仓库
		/// </summary>
		public string RoomName
        {
            set{ _roomname=value;}
            get{return _roomname;}
        }

        /// <summary>
        /// Returns the raw string as set, which is null on a new row.
        /// </summary>
        public string RoomIds
        {
            set { _roomids = value; }
            get { return _roomids; }
        }

        //订单内容
        public string CustomContent{ set{ _customContent=value;}
            get{return _customContent;} }
		/// <summary>
		/// 供应商Id
		/// </summary>
		public Guid SupplierId
        {
            set{ _supplierid=value;}
            get{return _supplierid;}
        }
		/// <summary>
		/// 供应商
		/// </summary>
		public string SupplierName
        {
            set{ _suppliername=value;}
            get{return _suppliername;}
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
		/// 创建人
		/// </summary>
		public string CreateMan
        {
            set{ _createman=value;}
            get{return _createman;}
        }
        /// <summary>
        /// 员工名称
        /// </summary>
        public string StaffName
        {
            set{ _staffName=value;}
            get{return _staffName; }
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
		/// 发布
		/// </summary>
		public bool Release
        {
            set{ _release=value;}
            get{return _release;}
        }
		/// <summary>
		/// 订单Id
		/// </summary>
		public long OrderId
        {
            set{ _orderid=value;}
            get{return _orderid; }
        }
        /// <summary>
        /// Same text form as in the stock-in row; an unset OrderId gives "0".
        /// </summary>
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }
        /// <summary>
        /// Matches sfPOtoStockIn in the stock-in row, with the same lower-case spelling.
        /// </summary>
        public bool sfPOtoStockOut
        { set { _sfPOtoStockOut = value; } get { return _sfPOtoStockOut; } }
	}
}
