using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 添加新规格
    /// </summary>
    public class AddNewSpec
    {
        /// <summary>
        /// 规格数据
        /// </summary>
        public List<string> NameIdList { get { return _nameIdList; } set { _nameIdList = value; } }

        /// <summary>
        /// 规格数据
        /// </summary>
        public List<string> ValueList { get { return _valueList; } set { _valueList = value; } }

        /// <summary>
        /// 新增商品的编码
        /// </summary>
        public string ProductCode { get { return _productCode; } set { _productCode = value; } }

        /// <summary>
        /// 新增商品的条码
        /// </summary>
        public string Barcode { get { return _barcode; } set { _barcode = value; } }

        /// <summary>
        /// 0 可装修，1 自定库存，2 定制报价
        /// </summary>
        public int CustomType { set; get; }

        /// <summary>
        /// 新增的商品库存
        /// </summary>
        public decimal StockQty { set; get; }

        /// <summary>
        /// Lists start empty, so callers can enumerate them without null checks unless null is
        /// assigned.
        /// </summary>
        private List<string> _nameIdList = new List<string>();
        private List<string> _valueList = new List<string>();
        private string _productCode = string.Empty;
        private string _barcode = string.Empty;
    }
}
