/*
 * A flat print row for a stock-in bill, putting header data (bill, type, status, warehouse,
 * supplier, creator) and line data (row, order, product, quantity, price, product details) side by
 * side, plus totals and supplier contact. Fields start at Guid.Empty, 0, string.Empty or a fixed
 * placeholder date, so a template bound to a part-filled row shows blanks and zeros instead of
 * meeting null. Totals and text forms are stored values that the filler supplies. Only SystemDate
 * is computed, from the clock at each read.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 入库单出库单打印模型
    /// </summary>
    [Serializable]
    public class StockInExportModel
    {

        /// <summary>
        /// Each string field starts as string.Empty and each Guid as Guid.Empty, so unfilled values
        /// print as blanks.
        /// </summary>
        private Guid _Id = Guid.Empty;
        private Guid _ManufacturersId = Guid.Empty;
        private Guid _CustomerId = Guid.Empty;
        private Guid _BillId = Guid.Empty;
        private string _BillNo = string.Empty;
        /// <summary>
        /// The date starts at a fixed placeholder parsed from text rather than at
        /// DateTime.MinValue. A row that was never dated therefore shows that placeholder.
        /// </summary>
        private DateTime _BillDate = Convert.ToDateTime("1900-01-01");
        private Int32 _BillTypeId = 0;
        private string _BillTypeName = string.Empty;
        private Int32 _BillStatusId = 0;
        private string _BillStatusName = string.Empty;
        private Guid _RoomId = Guid.Empty;
        private string _RoomName = string.Empty;
        private Guid _SupplierId = Guid.Empty;
        private string _SupplierName = string.Empty;
        private string _Remark = string.Empty;
        private string _CreateMan = string.Empty;
        /// <summary>
        /// CreateTime uses the same placeholder default as BillDate.
        /// </summary>
        private DateTime _CreateTime = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// The only field without an initializer. It still starts as false.
        /// </summary>
        private bool _Release;
        private Guid _StockInDetailId = Guid.Empty;
        /// <summary>
        /// RowNo 0 is the default, so a row left at 0 was never numbered.
        /// </summary>
        private Int32 _RowNo = 0;
        private Int64 _OrderId = 0;
        private Int64 _ProductId = 0;
        /// <summary>
        /// Qty and Price are per line. Nothing here multiplies them.
        /// </summary>
        private Decimal _Qty = 0;
        private Decimal _Price = 0;
        private string _StockInDetailRemark = string.Empty;
        private string _ProductCode = string.Empty;
        private string _ProductName = string.Empty;
        private string _ImgName = string.Empty;
        private string _ModelNum = string.Empty;
        private string _UnitName = string.Empty;
        /// <summary>
        /// The three totals are stored, not derived. A line with Qty 3 and Price 2.50 still reports
        /// SubtotalPrice 0, and SumCount and SumPrice stay 0, until the filler sets them.
        /// </summary>
        private Decimal _SubtotalPrice = 0;
        private Decimal _SumCount = 0;
        private Decimal _SumPrice = 0;
        /// <summary>
        /// OrderNo is text, while OrderId above is a long. Both are kept and neither is built from
        /// the other.
        /// </summary>
        private string _OrderNo = string.Empty;
        private string _ProductOnlyName = string.Empty;
        private string _ProductSpec = string.Empty;
        private string _ProductCategory = string.Empty;
        private string _ProductLabel = string.Empty;
        private string _ProductBrand = string.Empty;
        /// <summary>
        /// Stored text, not produced from SumPrice. If SumPrice changes, this string keeps its old
        /// value until it is set again.
        /// </summary>
        private string _SumPriceToChinese = string.Empty;
        private string _SupplierMobile = string.Empty;
        private string _SupplierLinkmanName = string.Empty;
        /// <summary>
        /// The person printing, held apart from CreateMan, so the creator and the printer can
        /// differ on the same row.
        /// </summary>
        private string _CurrentOperator = string.Empty;

        /// <summary>
        /// Plain pass-through properties follow, each returning its initialized field.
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
        public Guid StockInDetailId
        {
            get { return _StockInDetailId; }
            set { _StockInDetailId = value; }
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
        public string StockInDetailRemark
        {
            get { return _StockInDetailRemark; }
            set { _StockInDetailRemark = value; }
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

        /// <summary>
        /// 系统产品名称-用于新增产品
        /// </summary>
        public string ProductOnlyName
        {
            get { return _ProductOnlyName; }
            set { _ProductOnlyName = value; }
        }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string ProductSpec
        {
            get { return _ProductSpec; }
            set { _ProductSpec = value; }
        }
        /// <summary>
        /// 产品分类
        /// </summary>
        public string ProductCategory
        {
            get { return _ProductCategory; }
            set { _ProductCategory = value; }
        }
        /// <summary>
        /// 产品标签
        /// </summary>
        public string ProductLabel
        {
            get { return _ProductLabel; }
            set { _ProductLabel = value; }
        }
        /// <summary>
        /// 产品品牌
        /// </summary>
        public string ProductBrand
        {
            get { return _ProductBrand; }
            set { _ProductBrand = value; }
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
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }
        /// <summary>
        /// 总价格（人民币转大写）
        /// </summary>
        public string SumPriceToChinese
        {
            get { return _SumPriceToChinese; }
            set { _SumPriceToChinese = value; }
        }
        /// <summary>
        /// 供应商电话
        /// </summary>
        public string SupplierMobile
        {
            get { return _SupplierMobile; }
            set { _SupplierMobile = value; }
        }

        /// <summary>
        /// 供应商联系人
        /// </summary>
        public string SupplierLinkmanName
        {
            get { return _SupplierLinkmanName; }
            set { _SupplierLinkmanName = value; }
        }
        /// <summary>
        /// 系统日期
        /// </summary>
        public string SystemDate
        {
            // Read-only and recomputed from the local clock on each read, as a 24-hour timestamp.
            // Two reads of the same object can differ, and the value is never stored.
            get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

        }

        /// <summary>
        /// 当前操作人（打印时的操作人）
        /// </summary>
        public string CurrentOperator
        {
            get { return _CurrentOperator; }
            set { _CurrentOperator = value; }
        }

        /// <summary>
        /// Declared beside its property rather than with the other fields. It starts at Guid.Empty,
        /// the value that means no owning customer was recorded.
        /// </summary>
        private Guid _ProductCustomerId = Guid.Empty; //所属客户（有就代表平台产品）

        /// <summary>
        /// 所属客户（有就代表平台产品）
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _ProductCustomerId; }
            set { _ProductCustomerId = value; }
        }

        /// <summary>
        /// 是否是从供货商城那边复制过来的
        /// </summary>
        public bool IsFromSupply { get; set; }

    }
}
