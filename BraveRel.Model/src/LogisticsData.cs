/*
 * Describes one shipment record for an order. It holds links to the order, warehouse, carrier,
 * supplier order and merge or batch numbers, plus its status code, timestamps, print counters,
 * volume and package count, and lists of item rows. The Str properties render the 64-bit ids as
 * digit strings, and ShipmentsTimeStr formats the shipping time. No other property derives, checks
 * or synchronises anything, so related values such as an id and its display name are filled
 * separately by the code that builds the object.
 */
using System;
using System.Collections.Generic;
namespace BraveRel.Model
{
    /// <summary>
    /// For runtime serializers that honour this attribute, every field is copied, so the referenced
    /// Product_logistics_mid and SupplierOrder types must be serializable as well.
    /// </summary>
    [Serializable]
    public class LogisticsData
    {
        /// <summary>
        /// A display name kept separately from the numeric LogisticsCompany id; setting one does
        /// not update the other.
        /// </summary>
        private string logisticsCompanyName;
        public string LogisticsCompanyName
        {
            get { return logisticsCompanyName; }

            set { logisticsCompanyName = value; }
        }

        /// <summary>
        /// Formatted on every read from ShipmentsTime. An unset time comes out as "0001-01-01
        /// 00:00:00". HH gives a 24-hour clock, so 3 pm is written as "15". In .NET custom formats
        /// the ':' is replaced by the current culture's time separator, so the output depends on
        /// the culture of the thread.
        /// </summary>
        public string ShipmentsTimeStr
        {
            get
            {
                return ShipmentsTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// 物流信息Id
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// IdStr, OrderIdStr, WarehouseIdStr, LogisticsCompanyStr, BatchNumberIdStr and
        /// SupplierOrderIdStr all read their long value again each time. An unset id gives "0", and
        /// a large id such as 9007199254740993 keeps every digit as text.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 订单Id，关联订单表OrderId 
        /// </summary>
        private long _orderid;
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public string OrderIdStr
        {
            get
            {
                return OrderId.ToString();
            }
        }
        /// <summary>
        /// 仓库Id
        /// </summary>
        private long _warehouseid;
        public long WarehouseId
        {
            get { return _warehouseid; }
            set { _warehouseid = value; }
        }
        public string WarehouseIdStr
        {
            get
            {
                return WarehouseId.ToString();
            }
        }
        /// <summary>
        /// 出库单号
        /// </summary>
        private string _outputno;
        public string OutputNo
        {
            get { return _outputno; }
            set { _outputno = value; }
        }
        /// <summary>
        /// 物流公司Id，关联物流公司表LogisticsCompanyId 
        /// </summary>
        private long _logisticscompany;
        /// <summary>
        /// Despite the name, this holds the carrier's numeric id, not its name. The name goes in
        /// LogisticsCompanyName.
        /// </summary>
        public long LogisticsCompany
        {
            get { return _logisticscompany; }
            set { _logisticscompany = value; }
        }
        public string LogisticsCompanyStr
        {
            get
            {
                return LogisticsCompany.ToString();
            }
        }
        /// <summary>
        /// 物流单号
        /// </summary>
        private string _logisticsno;
        public string LogisticsNo
        {
            get { return _logisticsno; }
            set { _logisticsno = value; }
        }
        /// <summary>
        /// 物流备注
        /// </summary>
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 状态，0未发货 1已出库 2已收货 3发货有误 4收货有误
        /// </summary>
        private int _state;
        /// <summary>
        /// Any int is accepted and stored, including values outside the codes listed above. Callers
        /// that switch on State need a default case.
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// 订单出库时间
        /// </summary>
        private DateTime _outputtime;
        public DateTime OutputTime
        {
            get { return _outputtime; }
            set { _outputtime = value; }
        }
        /// <summary>
        /// 订单发货时间
        /// </summary>
        private DateTime _shipmentstime;
        /// <summary>
        /// OutputTime, ShipmentsTime and ReceiveTime are independent values. Nothing here checks
        /// that they follow one another in time, and each one reads as DateTime.MinValue until it
        /// is set.
        /// </summary>
        public DateTime ShipmentsTime
        {
            get { return _shipmentstime; }
            set { _shipmentstime = value; }
        }
        /// <summary>
        /// 是否释放库存
        /// </summary>
        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        /// <summary>
        /// 仓库Id
        /// </summary>
        private Guid _stockroomid;
        /// <summary>
        /// A Guid kept alongside the long WarehouseId. Both are described as a warehouse id, but
        /// neither is filled from the other.
        /// </summary>
        public Guid StockRoomId
        {
            get { return _stockroomid; }
            set { _stockroomid = value; }
        }
        /// <summary>
        /// 合并后的体积
        /// </summary>
        private decimal _volume;
        /// <summary>
        /// Volume and PackageCount are decimals, so fractional values such as 1.5 are stored
        /// exactly, and no upper or lower bound is applied.
        /// </summary>
        public decimal Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        /// <summary>
        /// 打印次数
        /// </summary>
        private int _printcount;
        /// <summary>
        /// PrintCount, EDPrintCount and EDFastPrintCount are separate counters. This class never
        /// increments them, so each one changes only when a caller assigns a new value.
        /// </summary>
        public int PrintCount
        {
            get { return _printcount; }
            set { _printcount = value; }
        }
        /// <summary>
        /// 平台合并配货编号ID
        /// </summary>
        private Guid _mergeoutputid;
        public Guid MergeOutputId
        {
            get { return _mergeoutputid; }
            set { _mergeoutputid = value; }
        }
        /// <summary>
        /// 波次编号ID
        /// 
        /// </summary>
        private long _batchnumberid;
        public long BatchNumberId
        {
            get { return _batchnumberid; }
            set { _batchnumberid = value; }
        }
        public string BatchNumberIdStr
        {
            get
            {
                return BatchNumberId.ToString();
            }
        }
        private decimal _packagecount;
		public decimal PackageCount
		{
			get{ return _packagecount;}
			set{ _packagecount = value;}
		}
        /// <summary>
        /// 订单收货时间
        /// 
        /// </summary>
        private DateTime _receivetime;
        public DateTime ReceiveTime
        {
            get { return _receivetime; }
            set { _receivetime = value; }
        }
        /// <summary>
        /// 供应商订单ID 
        /// </summary>
        private long _supplierorderid;
        public long SupplierOrderId
        {
            get { return _supplierorderid; }
            set { _supplierorderid = value; }
        }
        public string SupplierOrderIdStr
        {
            get
            {
                return SupplierOrderId.ToString();
            }
        }
        /// <summary>
        /// 配货单和发货单截图
        /// </summary>
        private string _shipmentvoucherimg;
        public string ShipmentVoucherImg
        {
            get { return _shipmentvoucherimg; }
            set { _shipmentvoucherimg = value; }
        }
        /// <summary>
        /// Product_logistics_midList and MidList have the same element type but start as two
        /// different empty lists. Adding to one does not affect the other.
        /// </summary>
        private List<Product_logistics_mid> product_logistics_midList = new List<Product_logistics_mid>();
        public List<Product_logistics_mid> Product_logistics_midList
        {
            get { return product_logistics_midList; }
            set { product_logistics_midList = value; }
        }
        /// <summary>
        /// 明细集合
        /// </summary>
        private List<Product_logistics_mid> _midList = new List<Product_logistics_mid>();
        public List<Product_logistics_mid> MidList
        {
            get { return _midList; }
            set { _midList = value; }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// Starts as "", while ShipmentVoucherImg starts as null, and the two are not derived from
        /// each other.
        /// </summary>
        public string ShipmentVoucherImgUrl { get; set; } = string.Empty;

        private string logisticsState;
        public string LogisticsState
        {
            get { return logisticsState; }
            set { logisticsState = value; }
        }
        /// <summary>
        /// 转单审核  是否允许打印配货单
        /// </summary>
        private bool _isAllowPack = false;
        /// <summary>
        /// Starts as false, so an instance counts as not allowed to pack until a caller sets it.
        /// </summary>
        public bool IsAllowPack
        {
            get { return _isAllowPack; }
            set { _isAllowPack = value; }
        }
        /// <summary>
        /// An optional object reference that is null by default. It is not kept in step with
        /// SupplierOrderId or SupplierName.
        /// </summary>
        public SupplierOrder SupplierOrder { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        private string _stockRoomName;
        public string StockRoomName
        {
            get { return _stockRoomName; }
            set { _stockRoomName = value; }
        }
		/// <summary>
		/// 快递单打印次数
		/// </summary>
		private int _edprintcount;
		public int EDPrintCount
		{
			get{ return _edprintcount;}
			set{ _edprintcount = value;}
		}
        /// <summary>
        /// 一键打印次数
        /// </summary>
        private int _eDFastPrintCount;
        public int EDFastPrintCount
        {
        	get{ return _eDFastPrintCount;}
        	set{ _eDFastPrintCount = value;}
        }

    }
}
