/*
 * Holds one stock-in bill row: bill ids and number, type and status as both a code and a name,
 * warehouse, supplier, creator and the linked order. Each property passes straight through to a
 * private field or is an auto-property, with no checks. The exception is OrderIdStr, which gives
 * the long OrderId as text on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Runtime serialization copies all fields, including the backing fields of OrderNo and
    /// IsSupplierOrder. OrderIdStr has no field and is rebuilt from OrderId.
    /// </summary>
    [Serializable]
    public 	class View_StockIn
	{

        private Guid _id;
		private Guid _manufacturersid;
		private Guid _customerid;
		/// <summary>
		/// BillId is a Guid separate from Id; nothing here links or compares the two.
		/// </summary>
		private Guid _billid;
		private string _billno;
		private DateTime _billdate;
		/// <summary>
		/// Type and status each come as an int id and a separate name. The names are not looked up
		/// from the ids, so each name stays null until it is set.
		/// </summary>
		private int _billtypeid;
		private string _billtypename;
		private int _billstatusid;
		private string _billstatusname;
		private Guid _roomid;
		private string _roomname;
		private Guid _supplierid;
		private string _suppliername;
		private string _remark;
		private string _createman;
		private DateTime _createtime;
		private bool _release;
        private long _orderid;
        private bool _sfPOtoStockIn;
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
		public Guid ManufacturersId
        {
            set{ _manufacturersid=value;}
            get{return _manufacturersid;}
        }
		public Guid CustomerId
        {
            set{ _customerid=value;}
            get{return _customerid;}
        }
		/// <summary>
		/// 库存单据Id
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
		/// 入库类型名称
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
        /// Text of OrderId, e.g. 987654321 reads as "987654321"; an unset order reads as "0".
        /// </summary>
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }
        /// <summary>
        /// An auto-property stored apart from OrderId; neither is derived from the other.
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// The lower-case start of this public name is kept as it is, so case-sensitive name
        /// matching needs it spelled exactly.
        /// </summary>
        public bool sfPOtoStockIn 
        { set { _sfPOtoStockIn = value; } get { return _sfPOtoStockIn; } }
        //是否供应商单据
        public bool IsSupplierOrder { get; set; }
	}
}
