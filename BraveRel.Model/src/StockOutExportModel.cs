/*
 * A flat print row for a stock-out bill, built on the same pattern as StockInExportModel: bill
 * header and line values side by side, with defaults of Guid.Empty, 0, string.Empty or a fixed
 * placeholder date so templates never meet null. It adds per-line and all-warehouse room names and
 * a staff name, and identifies lines by StockOutDetailId. Totals are stored values that the filler
 * supplies, and nothing is computed.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 入库单出库单打印模型
    /// </summary>
    [Serializable]
    public class StockOutExportModel
    {

        /// <summary>
        /// Strings and Guids start empty so unset values print as blanks.
        /// </summary>
        private Guid _Id = Guid.Empty;
        private Guid _ManufacturersId = Guid.Empty;
        private Guid _CustomerId = Guid.Empty;
        private Guid _BillId = Guid.Empty;
        private string _BillNo = string.Empty;
        /// <summary>
        /// BillDate and CreateTime start at a fixed placeholder date parsed from text, not at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _BillDate = Convert.ToDateTime("1900-01-01");
        private Int32 _BillTypeId = 0;
        private string _BillTypeName = string.Empty;
        private Int32 _BillStatusId = 0;
        private string _BillStatusName = string.Empty;
        private Guid _RoomId = Guid.Empty;
        private string _RoomName = string.Empty;
        /// <summary>
        /// Three room values are kept apart. RoomName is the bill's warehouse, DetailRoomName is
        /// this line's warehouse, and RoomNames is one string covering every warehouse involved.
        /// None is derived from another.
        /// </summary>
        private string _DetailRoomName = string.Empty;
        /// <summary>
        /// A single string rather than a collection, so how several warehouse names are joined is
        /// up to the code that sets it.
        /// </summary>
        private string _RoomNames = string.Empty;
        private Guid _SupplierId = Guid.Empty;
        private string _SupplierName = string.Empty;
        private string _Remark = string.Empty;
        private string _CreateMan = string.Empty;
        private DateTime _CreateTime = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// No initializer, so it starts as false.
        /// </summary>
        private bool _Release;
        /// <summary>
        /// The line key for stock-out rows, taking the place StockInDetailId has in the stock-in
        /// model.
        /// </summary>
        private Guid _StockOutDetailId = Guid.Empty;
        private Int32 _RowNo = 0;
        private Int64 _OrderId = 0;
        private Int64 _ProductId = 0;
        private Decimal _Qty = 0;
        private Decimal _Price = 0;
        private string _StockOutDetailRemark = string.Empty;
        private string _ProductCode = string.Empty;
        private string _ProductName = string.Empty;
        private string _ImgName = string.Empty;
        private string _ModelNum = string.Empty;
        private string _UnitName = string.Empty;
        /// <summary>
        /// Stored totals. For Qty 4 and Price 1.25, SubtotalPrice stays 0 until set, because
        /// nothing here multiplies the two.
        /// </summary>
        private Decimal _SubtotalPrice = 0;
        private Decimal _SumCount = 0;
        private Decimal _SumPrice = 0;
        /// <summary>
        /// Starts as string.Empty. No property here fills it from CreateMan.
        /// </summary>
        private string _StaffName = string.Empty;
        /// <summary>
        /// The properties are plain pass-throughs to the fields above, with no checks.
        /// </summary>
        public Guid Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public Guid ManufacturersId
        {
            get { return _ManufacturersId; }
            set { _ManufacturersId = value; }
        }
        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }
        public Guid BillId
        {
            get { return _BillId; }
            set { _BillId = value; }
        }
        public string BillNo
        {
            get { return _BillNo; }
            set { _BillNo = value; }
        }
        public DateTime BillDate
        {
            get { return _BillDate; }
            set { _BillDate = value; }
        }
        public Int32 BillTypeId
        {
            get { return _BillTypeId; }
            set { _BillTypeId = value; }
        }
        public string BillTypeName
        {
            get { return _BillTypeName; }
            set { _BillTypeName = value; }
        }
        public Int32 BillStatusId
        {
            get { return _BillStatusId; }
            set { _BillStatusId = value; }
        }
        public string BillStatusName
        {
            get { return _BillStatusName; }
            set { _BillStatusName = value; }
        }
        public Guid RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        public string RoomName
        {
            get { return _RoomName; }
            set { _RoomName = value; }
        }
        /// <summary>
        /// 子单明细仓库
        /// </summary>
        public string DetailRoomName
        {
            get { return _DetailRoomName; }
            set { _DetailRoomName = value; }
        }
        /// <summary>
        /// 涉及到的所有仓库
        /// </summary>
        public string RoomNames
        {
            get { return _RoomNames; }
            set { _RoomNames = value; }
        }
        public Guid SupplierId
        {
            get { return _SupplierId; }
            set { _SupplierId = value; }
        }
        public string SupplierName
        {
            get { return _SupplierName; }
            set { _SupplierName = value; }
        }
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        public string CreateMan
        {
            get { return _CreateMan; }
            set { _CreateMan = value; }
        }
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        public bool Release
        {
            get { return _Release; }
            set { _Release = value; }
        }

        public Guid StockOutDetailId
        {
            get { return _StockOutDetailId; }
            set { _StockOutDetailId = value; }
        }
        public Int32 RowNo
        {
            get { return _RowNo; }
            set { _RowNo = value; }
        }
        public Int64 OrderId
        {
            get { return _OrderId; }
            set { _OrderId = value; }
        }
        public Int64 ProductId
        {
            get { return _ProductId; }
            set { _ProductId = value; }
        }
        /// <summary>
        /// Qty and Price are line values, while the totals above are separate fields.
        /// </summary>
        public Decimal Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }
        public Decimal Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        public string StockOutDetailRemark
        {
            get { return _StockOutDetailRemark; }
            set { _StockOutDetailRemark = value; }
        }
        public string ProductCode
        {
            get { return _ProductCode; }
            set { _ProductCode = value; }
        }
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
        public string ImgName
        {
            get { return _ImgName; }
            set { _ImgName = value; }
        }
        public string ModelNum
        {
            get { return _ModelNum; }
            set { _ModelNum = value; }
        }
        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; }
        }
        /// <summary>
        /// 小计单价
        /// </summary>
        public Decimal SubtotalPrice
        {
            get { return _SubtotalPrice; }
            set { _SubtotalPrice = value; }
        }
        /// <summary>
        /// 总数量
        /// </summary>
        public Decimal SumCount
        {
            get { return _SumCount; }
            set { _SumCount = value; }
        }
        /// <summary>
        /// 总价格
        /// </summary>
        public Decimal SumPrice
        {
            get { return _SumPrice; }
            set { _SumPrice = value; }
        }
        public string StaffName
        {
            get { return _StaffName; }
            set { _StaffName = value; }
        }

    }
}
