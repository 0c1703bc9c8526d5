/*
 * Serializable purchase order line. It holds its own Guid Id, the long POId of its order, a line
 * OrderNo, the product, the quantity and unit, prices, and a smallest-unit quantity, unit and
 * price with a MultiUnitConversion factor. Each value is stored exactly as set, and none of these
 * numbers is computed from another here. If Qty, Price or MultiUnitConversion change, the caller
 * must update MinUnitQty and MinUnitPrice itself whenever they are meant to agree. The Str
 * properties give the long ids as text on each read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class PurchaseOrdersDetail
	{
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Holds a long, the same type as PurchaseOrders.Id; this class does not check the link.
        /// </summary>
        private long _poid;
        /// <summary>
        /// 閲囪喘涓婚敭
        /// </summary>
        public long POId
        {
            get { return _poid; }
            set { _poid = value; }
        }
        public string POIdStr
        {
            get { return POId.ToString(); }
        }
        /// <summary>
        /// Stored as given; this class does not enforce that line numbers are unique within one
        /// order.
        /// </summary>
        private long _orderno;
        public long OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        public string OrderNoStr
        {
            get { return OrderNo.ToString(); }
        }
        private long _productid;
        /// <summary>
        /// 浜у搧涓婚敭
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// Decimal, so a fractional quantity such as 2.5 is kept exactly.
        /// </summary>
        private decimal _qty;
        /// <summary>
        /// 閲囪喘鏁伴噺
        /// </summary>
        public decimal Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
        private long _unitid;
        /// <summary>
        /// 閲囪喘鍗曚綅锛堜粙璐紙澶氬崟浣嶅叧绯诲悕绉帮級
        /// </summary>
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }
        public string UnitIdStr
        {
            get { return UnitId.ToString(); }
        }

        /// <summary>
        /// UnitName is text set apart from UnitId; this class does not look it up from UnitId.
        /// </summary>
        private string _unitName;
        /// <summary>
        /// 璐挎柟涓嬪崟鍗曚綅
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }

        private decimal _price;
        /// <summary>
        /// 閲囪喘浠?
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }
        private decimal _costprice;
        /// <summary>
        /// 鎴愭湰浠?
        /// </summary>
        public decimal CostPrice
        {
            get { return _costprice; }
            set { _costprice = value; }
        }
        private decimal _marketprice;
        public decimal MarketPrice
        {
            get { return _marketprice; }
            set { _marketprice = value; }
        }
        private decimal _minunitqty;
        public decimal MinUnitQty
        {
            get { return _minunitqty; }
            set { _minunitqty = value; }
        }
        /// <summary>
        /// MinUnitID has its own text form below, built on each read like the other Str properties.
        /// </summary>
        private long _minunitid;
        public long MinUnitID
        {
            get { return _minunitid; }
            set { _minunitid = value; }
        }
        public string MinUnitIDStr
        {
            get { return MinUnitID.ToString(); }
        }

        private string _minUnitName;
        /// <summary>
        /// 璐挎柟涓嬪崟鏈?皬鍗曚綅
        /// </summary>
        public string MinUnitName
        {
            get { return _minUnitName; }
            set { _minUnitName = value; }
        }
        private decimal _minunitprice;
        public decimal MinUnitPrice
        {
            get { return _minunitprice; }
            set { _minunitprice = value; }
        }
        /// <summary>
        /// Plain decimal factor; for example, a Qty of 3 and a factor of 12 make MinUnitQty 36 only
        /// if a caller sets it so.
        /// </summary>
        private decimal _multiunitconversion;
        /// <summary>
        /// 涓庢渶灏忓崟浣嶈浆鎹㈢殑鏁伴噺
        /// </summary>
        public decimal MultiUnitConversion
        {
            get { return _multiunitconversion; }
            set { _multiunitconversion = value; }
        }
        private string _remark;
        /// <summary>
        /// 澶囨敞
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// A separate order number string on the line, not read from the PurchaseOrders header.
        /// </summary>
        private string _poNo;
        /// <summary>
        /// 閲囪喘鍗曞彿
        /// </summary>
        public string PONo
        {
            get { return _poNo; }
            set { _poNo = value; }
        }
	}
}
