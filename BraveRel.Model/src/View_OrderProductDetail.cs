/*
 * Carries one product line of an order for display or printing, with every amount, quantity and
 * flag held as text except the ids, Index, OrderIndex, release, IsFromSupply and SupplierId.
 * Because prices and counts are strings, a value such as "12.50" reaches the output exactly as the
 * filler formatted it. The class neither parses these values nor recomputes SumPrice from
 * UnitPrice and OrderCount. Every property only stores and returns its value.
 */
using System;

namespace BraveRel.Model
{
    public class View_OrderProductDetail
    {
        #region 订单产品信息
        private long _OrderId;
        public long OrderId { get { return _OrderId; } set { _OrderId = value; } }
        private long _ProductId;
        public long ProductId { get { return _ProductId; } set {_ProductId=value; } }
        private Guid _ProductCustomerId;
        public Guid ProductCustomerId { get { return _ProductCustomerId; } set { _ProductCustomerId = value; } }
        /// <summary>
        /// Index and OrderIndex further down are separate ints, both 0 until set; neither is
        /// assigned from the other.
        /// </summary>
        private int _Index;
        public int Index { get {return _Index; } set { _Index= value; } }
        private string _ProductCode;
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get { return _ProductCode; } set { _ProductCode = value; } }
        private string _ImgName;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImgName { get { return _ImgName; } set { _ImgName = value; } }
        private string _ProductName;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get { return _ProductName; } set { _ProductName = value; } }
        private string _ProductOnlyName;
        /// <summary>
        /// 产品唯一名称
        /// </summary>
        public string ProductOnlyName { get { return _ProductOnlyName; } set { _ProductOnlyName = value; } }
        private string _ProductSpec;
        /// <summary>
        /// 产品规格
        /// </summary>
        public string ProductSpec { get { return _ProductSpec; } set { _ProductSpec = value; } }
        private string _ModelNum;
        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum { get { return _ModelNum; } set { _ModelNum = value; } }
        private string _UnitPrice;
        /// <summary>
        /// 单价
        /// </summary>
        public string UnitPrice { get { return _UnitPrice; } set { _UnitPrice = value; } }
        private string _OrderCount;
        /// <summary>
        /// 订买量
        /// </summary>
        public string OrderCount { get { return _OrderCount; } set { _OrderCount = value; } }
        private string _UnitName;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get { return _UnitName; } set { _UnitName = value; } }
        /// <summary>
        /// OrderCountM, Conversion1 and UnitNameM sit beside the similar M_UnitCount, Conversion
        /// and M_UnitName further down. Each pair is two separate fields, so filling one leaves the
        /// other null.
        /// </summary>
        private string _OrderCountM;
        /// <summary>
        /// 数量[中单位]
        /// </summary>
        public string OrderCountM { get { return _OrderCountM; } set { _OrderCountM = value; } }
        private string _Conversion1;
        /// <summary>
        /// 单位换算
        /// </summary>
        public string Conversion1 { get { return _Conversion1; } set { _Conversion1 = value; } }
        private string _UnitNameM;
        /// <summary>
        /// 中单位名称
        /// </summary>
        public string UnitNameM { get { return _UnitNameM; } set { _UnitNameM = value; } }
        private string _SumPrice;
        /// <summary>
        /// 小计金额
        /// </summary>
        public string SumPrice { get { return _SumPrice; } set { _SumPrice = value; } }
        private string _ProductRemark;
        /// <summary>
        /// 备注
        /// </summary>
        public string ProductRemark { get { return _ProductRemark; } set { _ProductRemark = value; } }
        /// <summary>
        /// A string here, while View_OrderDetail and View_OrderProduct use a bool for the gift
        /// flag, so a test must compare against the text the filler writes.
        /// </summary>
        private string _IsGift;
        /// <summary>
        /// 是否赠品(0否，1是)
        /// </summary>
        public string IsGift { get { return _IsGift; } set { _IsGift = value; } }
        /// <summary>
        /// Stored apart from UnitPrice; the class works out no discount between them.
        /// </summary>
        private string _OldPrice;
        /// <summary>
        /// 优惠前价格
        /// </summary>
        public string OldPrice { get { return _OldPrice; } set { _OldPrice = value; } }
        private string _Barcode;
        /// <summary>
        /// 产品条码
        /// </summary>
        public string Barcode { get { return _Barcode; } set { _Barcode = value; } }
        private string _MarketPrice;
        /// <summary>
        /// 市场价
        /// </summary>
        public string MarketPrice { get { return _MarketPrice; } set { _MarketPrice = value; } }
        private string _CostPrice;
        /// <summary>
        /// 成本价
        /// </summary>
        public string CostPrice { get { return _CostPrice; } set { _CostPrice = value; } }
        private string _ProductCategory;
        /// <summary>
        /// 产品类别
        /// </summary>
        public string ProductCategory { get { return _ProductCategory; } set { _ProductCategory = value; } }
        private string _ProductBrand;
        /// <summary>
        /// 产品品牌
        /// </summary>
        public string ProductBrand { get { return _ProductBrand; } set { _ProductBrand = value; } }
        private string _ProductLabel;
        /// <summary>
        /// 产品标签
        /// </summary>
        public string ProductLabel { get { return _ProductLabel; } set { _ProductLabel = value; } }
        /// <summary>
        /// The public name release is lowercase while its field is _Release, so binding by name
        /// must use the lowercase spelling. It reads false until set.
        /// </summary>
        private Boolean _Release;
        /// <summary>
        /// 是否发布产品
        /// </summary>
        public Boolean release { get { return _Release; } set { _Release = value; } }
        private int _OrderIndex;
        /// <summary>
        /// 产品序号
        /// </summary>
        public int OrderIndex { get { return _OrderIndex; } set { _OrderIndex = value; } }
        private string _M_UnitName;
        /// <summary>
        /// 包装
        /// </summary>
        public string M_UnitName { get { return _M_UnitName; } set { _M_UnitName = value; } }
        private string _M_UnitCount;
        /// <summary>
        /// 数量(中)
        /// </summary>
        public string M_UnitCount { get { return _M_UnitCount; } set { _M_UnitCount = value; } }
        private string _Conversion;
        /// <summary>
        /// 单位换算
        /// </summary>
        public string Conversion { get { return _Conversion; } set { _Conversion = value; } }
        private string _BasicUnitName;
        /// <summary>
        /// 单位
        /// </summary>
        public string BasicUnitName { get { return _BasicUnitName; } set { _BasicUnitName = value; } }
        private string _BasicUnitCount;
        /// <summary>
        /// 单品数量(大)
        /// </summary>
        public string BasicUnitCount { get { return _BasicUnitCount; } set { _BasicUnitCount = value; } }
        /// <summary>
        /// Text like the other prices; the class applies it to nothing.
        /// </summary>
        private string _BasicUnitPrice;
        /// <summary>
        /// 单品折扣价格(%)
        /// </summary>
        public string BasicUnitPrice { get { return _BasicUnitPrice; } set { _BasicUnitPrice = value; } }
        /// <summary>
        /// 供应来源
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        /// 是否未供货产品
        /// </summary>
        public bool IsFromSupply { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public Guid SupplierId { get; set; }
        
        /// <summary>
        /// 供应商价格
        /// </summary>
        public string OriginalProductPrice { get; set; }
        #endregion
    }
}
