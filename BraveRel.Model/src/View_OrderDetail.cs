/*
 * Describes one product line of an order, with the order's header, customer, shipping and supplier
 * fields repeated on the same object so a list of lines can be shown or exported on its own.
 * Unlike View_OrderBasicInfo, money and quantities here are decimals and ids are long or Guid, so
 * sums and comparisons can be made directly; times and state labels stay text. Each property only
 * stores and returns its value, and no amount is derived from another. Unset decimals read as 0,
 * which cannot be told apart from a real zero.
 */
using System;

namespace BraveRel.Model
{
    public class View_OrderDetail
    {
        /// <summary>
        /// 0 until assigned; nothing here checks that it matches OrderNo.
        /// </summary>
        private long _OrderId;
        /// <summary>
        /// 订单ID
        /// </summary>
        public long OrderId { get { return _OrderId; } set { _OrderId = value; } }
        private long _ProductId;
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId { get { return _ProductId; } set { _ProductId = value; } }
        /// <summary>
        /// Reads as Guid.Empty when never set, not null, so a check for a missing customer must
        /// compare against Guid.Empty.
        /// </summary>
        private Guid _CustomerId;
        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerId { get { return _CustomerId; } set { _CustomerId = value; } }

        /// <summary>
        /// Begins with a lowercase letter, unlike the other properties, so reflection or binding by
        /// name must use the exact spelling isGift. It is false unless set.
        /// </summary>
        private bool _isGift;
        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool isGift { get { return _isGift; } set { _isGift = value; } }

        private string _OrderNo;
        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderNo { get { return _OrderNo; } set { _OrderNo = value; } }

        /// <summary>
        /// Text, so sorting lines by it orders them by characters rather than by date.
        /// </summary>
        private string _Createtime;
        /// <summary>
        /// 下单时间
        /// </summary>
        public string CreateTime { get { return _Createtime; } set { _Createtime = value; } }

        private string _CustomerName;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get { return _CustomerName; } set { _CustomerName = value; } }
        private string _AreaName;
        /// <summary>
        /// 直营店
        /// </summary>
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        private string _LinkmanName;
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkmanName { get { return _LinkmanName; } set { _LinkmanName = value; } }
        private string _OrderStateStr;
        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderStateStr { get { return _OrderStateStr; } set { _OrderStateStr = value; } }
        private string _OrderPurchaseStateStr;
        /// <summary>
        /// 采购状态
        /// </summary>
        public string OrderPurchaseStateStr { get { return _OrderPurchaseStateStr; } set { _OrderPurchaseStateStr = value; } }
        private string _OrderPartName;
        /// <summary>
        /// 配件名称
        /// </summary>
        public string OrderPartName { get { return _OrderPartName; } set { _OrderPartName = value; } }
        /// <summary>
        /// A decimal, so it can be added up directly; nothing here ties it to the SubtotalPrice of
        /// the lines.
        /// </summary>
        private decimal _OrderSumPrice;
        /// <summary>
        /// 合计金额
        /// </summary>
        public decimal OrderSumPrice { get { return _OrderSumPrice; } set { _OrderSumPrice = value; } }
        private string _PaymentStateStr;
        /// <summary>
        /// 付款状态
        /// </summary>
        public string PaymentStateStr { get { return _PaymentStateStr; } set { _PaymentStateStr = value; } }
        private string _PaymethodName;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PaymethodName { get { return _PaymethodName; } set { _PaymethodName = value; } }
        /// <summary>
        /// The field _shipmentstime backs ShipmentsTime. Like the other times, it is kept as text
        /// in whatever format the filler used.
        /// </summary>
        private string _shipmentstime;
        /// <summary>
        /// 发货时间
        /// </summary>
        public string ShipmentsTime { get { return _shipmentstime; } set { _shipmentstime = value; } }
        private string _ReceiveTime;
        /// <summary>
        /// 签收时间
        /// </summary>
        public string ReceiveTime { get { return _ReceiveTime; } set { _ReceiveTime = value; } }
        private string _Consignee;
        /// <summary>
        /// 收货人
        /// </summary>
        public string Consignee { get { return _Consignee; } set { _Consignee = value; } }
        private string _Phone;
        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        private string _Address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get { return _Address; } set { _Address = value; } }
        /// <summary>
        /// An auto-property placed among the explicit ones. It behaves the same and is separate
        /// from Consignee; each is null until set.
        /// </summary>
        public string ReceiveCustomerName { get; set; }
        private string _OrderRemark;
        /// <summary>
        /// 订单备注
        /// </summary>
        public string OrderRemark { get { return _OrderRemark; } set { _OrderRemark = value; } }
        private string _ProductCode;
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get { return _ProductCode; } set { _ProductCode = value; } }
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
        /// 产品条码
        /// </summary>
        public string ProductLabel { get { return _ProductLabel; } set { _ProductLabel = value; } }
        private decimal _UnitPrice;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get { return _UnitPrice; } set { _UnitPrice = value; } }
        private decimal _OrderCount;
        /// <summary>
        /// 数量
        /// </summary>
        public decimal OrderCount { get { return _OrderCount; } set { _OrderCount = value; } }
        private decimal _UnitCount;
        /// <summary>
        /// 基本量
        /// </summary>
        public decimal UnitCount { get { return _UnitCount; } set { _UnitCount = value; } }
        /// <summary>
        /// 单位换算
        /// </summary>
        private string _Conversion;
        /// <summary>
        /// Conversion is text, so this class cannot use it to turn OrderCount into UnitCount. Any
        /// such arithmetic happens before the values are set.
        /// </summary>
        public string Conversion { get { return _Conversion; } set { _Conversion = value; } }
        private string _UnitName;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get { return _UnitName; } set { _UnitName = value; } }
        private string _M_UnitName;
        /// <summary>
        /// 中单位名称
        /// </summary>
        public string M_UnitName { get { return _M_UnitName; } set { _M_UnitName = value; } }
        /// <summary>
        /// Not computed from UnitPrice and OrderCount. With UnitPrice 12.5 and OrderCount 4, the
        /// object still returns whatever SubtotalPrice was assigned, not 50, so the filler must
        /// keep them in step.
        /// </summary>
        private decimal _SubtotalPrice;
        /// <summary>
        /// 小计金额
        /// </summary>
        public decimal SubtotalPrice { get { return _SubtotalPrice; } set { _SubtotalPrice = value; } }
        private string _ProductRemark;
        /// <summary>
        /// 产品备注
        /// </summary>
        public string ProductRemark { get { return _ProductRemark; } set { _ProductRemark = value; } }
        private decimal _OldSumPrice;
        /// <summary>
        /// 优惠前金额
        /// </summary>
        public decimal OldSumPrice { get { return _OldSumPrice; } set { _OldSumPrice = value; } }
        private decimal _PrivilegePrice;
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal PrivilegePrice { get { return _PrivilegePrice; } set { _PrivilegePrice = value; } }
        /// <summary>
        /// OldSumPrice, PrivilegePrice and NewSumPrice are stored separately. With 200 and 30 in
        /// the first two, this property returns what was assigned rather than 170.
        /// </summary>
        private decimal _NewSumPrice;
        /// <summary>
        /// 优惠后金额
        /// </summary>
        public decimal NewSumPrice { get { return _NewSumPrice; } set { _NewSumPrice = value; } }
        private int _OrderIndex;
        /// <summary>
        /// 产品序号
        /// </summary>
        public int OrderIndex { get { return _OrderIndex; } set { _OrderIndex = value; } }
        private decimal _CostPrice;
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get { return _CostPrice; } set { _CostPrice = value; } }
        private decimal _MarketPrice;
        /// <summary>
        /// 市场状价
        /// </summary>
        public decimal MarketPrice { get { return _MarketPrice; } set { _MarketPrice = value; } }
        private string _staffName;
        /// <summary>
        /// 生产厂家
        /// </summary>
        public string StaffName { get { return _staffName; } set { _staffName = value; } }
        private decimal _outputCount;
        /// <summary>
        ///出库量
        /// </summary>
        public decimal OutputCount { get { return _outputCount; } set { _outputCount = value; } }
        /// <summary>
        /// Not derived from OrderCount and OutputCount: with OrderCount 10 and OutputCount 6, the
        /// class does not set this to 4.
        /// </summary>
        private decimal _notOutputCount;
        /// <summary>
        ///未出库量
        /// </summary>
        public decimal NotOutputCount { get { return _notOutputCount; } set { _notOutputCount = value; } }
        private decimal _factQty;
        /// <summary>
        ///可欠货量
        /// </summary>
        public decimal FactQty { get { return _factQty; } set { _factQty = value; } }
        /// <summary>
        /// FactQty and StockQty are independent decimals; neither is checked against OrderCount.
        /// </summary>
        private decimal _stockQty;
        /// <summary>
        ///库存量
        /// </summary>
        public decimal StockQty { get { return _stockQty; } set { _stockQty = value; } }
        private decimal _price;
        /// <summary>
        /// 零售指导价
        /// </summary>
        public decimal Price { get { return _price; } set { _price = value; } }
        private string _imgName;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImgName { get { return _imgName; } set { _imgName = value; } }
        private string _affiliationId;
        /// <summary>
        /// 关联ID
        /// </summary>
        public string AffiliationId { get { return _affiliationId; } set { _affiliationId = value; } }
        /// <summary>
        /// An int that is 0 until set; nothing here makes it unique across lines.
        /// </summary>
        private int _rowId;
        /// <summary>
        /// 行ID
        /// </summary>
        public int RowId { get { return _rowId; } set { _rowId = value; } }
        private decimal _outputPrice;
        /// <summary>
        /// 已出库金额
        /// </summary>
        public decimal OutputPrice { get { return _outputPrice; } set { _outputPrice = value; } }
        /// <summary>
        /// Like the counts, the shipped and unshipped amounts are set separately and are not
        /// checked against SubtotalPrice.
        /// </summary>
        private decimal _notOutputPrice;
        /// <summary>
        /// 未出库金额
        /// </summary>
        public decimal NotOutputPrice { get { return _notOutputPrice; } set { _notOutputPrice = value; } }
        private decimal _SpecialDiscountPrice;
        /// <summary>
        /// 特价门店优惠金额
        /// </summary>
        public decimal SpecialDiscountPrice { get { return _SpecialDiscountPrice; } set { _SpecialDiscountPrice = value; } }
        /// <summary>
        /// 特价门店优惠原因
        /// </summary>
        public string SpecialCause { get; set; }
        private string _OrderSource;
        /// <summary>
        /// 订单来源
        /// </summary>
        public string OrderSource { get { return _OrderSource; } set { _OrderSource = value; } }
        private string _staffCommissionerName;
        /// <summary>
        /// 联系人
        /// </summary>
        public string StaffCommissionerName { get { return _staffCommissionerName; } set { _staffCommissionerName = value; } }
        /// <summary>
        /// Reads as Guid.Empty until set; it is separate from SupplierId further down, and neither
        /// is filled from the other.
        /// </summary>
        private Guid _ProductCustomerId;
        /// <summary>
        /// 产品客户ID (订单供应商)
        /// </summary>
        public Guid ProductCustomerId { get { return _ProductCustomerId; } set { _ProductCustomerId = value; } }
        /// <summary>
        /// 自定义 1物流产品  2无形产品
        /// </summary>
        public int CustomType { get; set; }
        /// <summary>
        /// 自定义规格
        /// </summary>
        public string CustomSpecs { get; set; }
        /// <summary>
        /// 供应商（采购）
        /// </summary>
        public string SupplierName { get; set; }
        /// <summary>
        /// 配送代理（采购）
        /// </summary>
        public string AgencyName { get; set; }
        /// <summary>
        /// 优先级
        /// </summary>
        public int OrderLevel { get; set; }
        /// <summary>
        /// 优惠券额度
        /// </summary>
        public decimal CouponPrice { get; set; }
        /// <summary>
        /// 供应商单号(销售退货)
        /// </summary>
        public string SupplierOrderNo { get; set; }
        /// <summary>
        /// 本次预计上架时间
        /// </summary>
        public string EstimatedTime { get; set; }
        /// <summary>
        /// 进销方式
        /// </summary>
        public string PurchaseTypeStr { get; set; }
        /// <summary>
        /// 反馈状态
        /// </summary>
        public string FeedbackStateStr { get; set; }

        /// <summary>
        /// 是否未供货订单
        /// </summary>
        public bool IsFromSupply { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public Guid SupplierId { get; set; }
    }
}
