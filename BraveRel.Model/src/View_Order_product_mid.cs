/*
 * Carries one shopping-cart row for the order page. The first part holds product identity and
 * display data: name, barcode, code, model, image and brand. It also holds a base unit and two
 * further units with their ids, names and conversion values, plus packing and stock quantities.
 * The second part holds the order-line values: order id, product id, the chosen order unit with
 * its conversion, quantities, a gift flag and the manufacturer. Every member is a plain get/set
 * over a field or an auto-property, with no checks and no derived values.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 订单页购物车视图
    /// </summary>
    public class View_Order_product_mid
    {
 
        #region 不属于订单表
        /// <summary>
        /// This field has no initializer, so it starts as Guid.Empty. The string fields below
        /// likewise start as null, not as empty strings.
        /// </summary>
        private Guid _productCustomerId;
        public Guid ProductCustomerId
        {
            get { return _productCustomerId; }
            set { _productCustomerId = value; }
        }

        /// <summary>
        /// _name is public, so code can change the name through this field as well as through Name.
        /// Both reach the same storage.
        /// </summary>
        public string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _barcode;
        public string Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        private string _productCode;
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }
        private string _modelNum;
        public string ModelNum
        {
            get { return _modelNum; }
            set { _modelNum = value; }
        }
        private string _imgName;
        public string ImgName
        {
            get { return _imgName; }
            set { _imgName = value; }
        }
        /// <summary>
        /// Conversion1 and Conversion2 hold whatever decimal is assigned. Nothing here ties them to
        /// Unit1Id or Unit2Id or rejects zero.
        /// </summary>
        private decimal _conversion1;
        public decimal Conversion1
        {
            get { return _conversion1; }
            set { _conversion1 = value; }
        }
        private decimal _conversion2;
        public decimal Conversion2
        {
            get { return _conversion2; }
            set { _conversion2 = value; }
        }
        private string _unitName;
        /// <summary>
        /// 基础单位名称
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }
        private string _unit1Name;
        public string Unit1Name
        {
            get { return _unit1Name; }
            set { _unit1Name = value; }
        }
        private string _unit2Name;
        public string Unit2Name
        {
            get { return _unit2Name; }
            set { _unit2Name = value; }
        }

        /// <summary>
        /// （订单）下单单位
        /// </summary>
        private string _orderUnitName;
        /// <summary>
        /// OrderUnitName stands apart from UnitName, Unit1Name and Unit2Name. Nothing copies one
        /// into another, so it must be set on its own.
        /// </summary>
        public string OrderUnitName
        {
            get { return _orderUnitName; }
            set { _orderUnitName = value; }
        }
        private long _unitId;
        public long UnitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }
        private long _unit1Id;
        public long Unit1Id
        {
            get { return _unit1Id; }
            set { _unit1Id = value; }
        }
        private long _unit2Id;
        public long Unit2Id
        {
            get { return _unit2Id; }
            set { _unit2Id = value; }
        }
        private string _brandName;
        public string BrandName
        {
            get { return _brandName; }
            set { _brandName = value; }
        }
        private decimal _packMinVolme;
        /// <summary>
        /// 最小包装量
        /// </summary>
        public decimal PackMinVolme
        {
            get { return _packMinVolme; }
            set { _packMinVolme = value; }
        }
        private decimal _stockQty;
        public decimal StockQty
        {
            get { return _stockQty; }
            set { _stockQty = value; }
        }

        //当订单选择的是供应商的商品时获取的供应商ID
        public Guid SupplierId { get; set; }

        //订单来源于供应商请购
        public bool IsFromSupply { get; set; }

        #endregion

        #region 订单表属性

        private long _orderId;
        public long OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        private long _productId;
        public long ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// OrderUnitId and OrderConversion are separate from UnitId, Unit1Id, Unit2Id and their
        /// conversions. No member checks that OrderUnitId matches one of those ids.
        /// </summary>
        private long _orderUnitId;
        public long OrderUnitId
        {
            get { return _orderUnitId; }
            set { _orderUnitId = value; }
        }

        private decimal _orderConversion;
        public decimal OrderConversion
        {
            get { return _orderConversion; }
            set { _orderConversion = value; }
        }


        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }



        /// <summary>
        /// FactQty and OrderCount are independent decimals. Nothing derives one from the other or
        /// from OrderConversion.
        /// </summary>
        private decimal _factQty;
        public decimal FactQty
        {
            get { return _factQty; }
            set { _factQty = value; }
        }

        private decimal _orderCount;
        public decimal OrderCount
        {
            get { return _orderCount; }
            set { _orderCount = value; }
        }

        private bool _isGift;

        public bool IsGift
        {
            get { return _isGift; }
            set { _isGift = value; }
        }

        /// <summary>
        /// ManufacturersId is an auto-property and defaults to Guid.Empty. The order-table members
        /// above it use explicit backing fields instead.
        /// </summary>
        public Guid ManufacturersId { get; set; }
        #endregion
    }
}
