/*
 * Describes one line of an outbound shipment view. It holds the product's identity, display data,
 * price, stock and packing volume, the ordered and shipped quantities, and the order unit with its
 * name, count and conversion. It also carries supplier and customisation details. Most members
 * only store a value. The one computed member, IsCustomized, reads CustomType, ProductName and
 * ProductSpec to decide whether the line counts as custom-made.
 */
namespace BraveRel.Model
{
    using System;
    using System.Collections.Generic;

    public class View_Output
    {
        private long _id;
        private Guid _manufacturersId = Guid.Empty;
        private long _productId;
        private decimal _price;
        /// <summary>
        /// The product strings start as empty strings, not null. This lets IsCustomized call
        /// Contains on a fresh object without throwing.
        /// </summary>
        private string _productImg = string.Empty;
        private string _productCode = string.Empty;
        private string _productName = string.Empty;
        private string _productSpec = string.Empty;
        private string _productModelNum = string.Empty;
        private decimal _productInventory;
        private string _productUnit = string.Empty;
        private decimal _productPackingVolume;
        private decimal _orderCount;
        private decimal _outputCount;
        private bool _isGift;
        private bool _isAllOutput;
        private int _orderIndex;
        private long _orderUnitId;
        /// <summary>
        /// OrderUnitName also starts as an empty string, and nothing derives it from OrderUnitId.
        /// </summary>
        private string _orderUnitName = "";
        private decimal _orderUnitCount;
        private decimal _orderConversion;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid ManufacturersId
        {
            get { return _manufacturersId; }
            set { _manufacturersId = value; }
        }

        public long ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }

        public string ProductImg
        {
            get { return _productImg; }
            set { _productImg = value; }
        }

        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string ProductSpec
        {
            get { return _productSpec; }
            set { _productSpec = value; }
        }

        public string ProductModelNum
        {
            get { return _productModelNum; }
            set { _productModelNum = value; }
        }

        public decimal ProductInventory
        {
            get { return _productInventory; }
            set { _productInventory = value; }
        }

        public string ProductUnit
        {
            get { return _productUnit; }
            set { _productUnit = value; }
        }

        public decimal ProductPackingVolume
        {
            get { return _productPackingVolume; }
            set { _productPackingVolume = value; }
        }

        public decimal OrderCount
        {
            get { return _orderCount; }
            set { _orderCount = value; }
        }

        public decimal OutputCount
        {
            get { return _outputCount; }
            set { _outputCount = value; }
        }

        public bool IsGift
        {
            get { return _isGift; }
            set { _isGift = value; }
        }

        public bool IsAllOutput
        {
            get { return _isAllOutput; }
            set { _isAllOutput = value; }
        }

        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        public long OrderUnitId
        {
            get { return _orderUnitId; }
            set { _orderUnitId = value; }
        }

        public string OrderUnitName
        {
            get { return _orderUnitName; }
            set { _orderUnitName = value; }
        }

        public decimal OrderUnitCount
        {
            get { return _orderUnitCount; }
            set { _orderUnitCount = value; }
        }

        public decimal OrderConversion
        {
            get { return _orderConversion; }
            set { _orderConversion = value; }
        }

        /// <summary>
        /// Computed on each read, with no setter. It is true only when CustomType is 0 and
        /// ProductName or ProductSpec contains 定制; the || skips ProductSpec once the name matches.
        /// Example: CustomType 0 with ProductSpec containing 定制 gives true, while CustomType 1
        /// gives false whatever the text says. If the name or spec has been set to null, the
        /// Contains call throws.
        /// </summary>
        public bool IsCustomized
        {
            get { return CustomType == 0 && (ProductName.Contains("定制") || ProductSpec.Contains("定制")); }
        }

        /// <summary>
        /// CustomStockList has no initializer and starts as null.
        /// </summary>
        public List<Stock> CustomStockList { get; set; }

        /// <summary>
        /// CustomType defaults to 0, which is the only value under which IsCustomized can be true.
        /// </summary>
        public int CustomType { get; set; }

        public string CustomSpecs { get; set; }

        public long OrderId { get; set; }

        /// <summary>
        /// SupplierOrderState and PurchaseType hold plain ints that are stored without any check on
        /// their range.
        /// </summary>
        public int SupplierOrderState { get; set; }

        public int PurchaseType { get; set; }

        public string SupplierName { get; set; }
    }
}
