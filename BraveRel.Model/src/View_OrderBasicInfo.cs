/*
 * Holds one order's header data as a flat set of properties for display or printing. It covers a
 * group of Manu-prefixed contact and invoicing fields; the order's number, times, states and money
 * totals; receiving and logistics details; shop and store-customer details; and supplier fields.
 * Nearly every value is a string, including amounts, times and quantities, so whatever fills the
 * object must already have formatted them. The class parses, validates and calculates nothing. The
 * one member with logic is SystemDate, which calls DateTime.Now.ToString() on every read, so its
 * text follows the current culture and two reads can differ.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Every property except SystemDate only stores and returns its value. No property depends on
    /// another, so they may be set in any order, and no total is recomputed when the values it is
    /// made from change.
    /// </summary>
    public class View_OrderBasicInfo
    {
        #region 厂家信息
        /// <summary>
        /// A Guid, so when never assigned it reads as Guid.Empty rather than null; code that checks
        /// for a missing id must compare against Guid.Empty.
        /// </summary>
        private Guid _ManufacturersId;
        public Guid ManufacturersId { get { return _ManufacturersId; } set { _ManufacturersId = value; } }
        /// <summary>
        /// Unset strings in this class stay null, so display code has to handle null as well as
        /// empty text for every field.
        /// </summary>
        private string _ManuName;
        /// <summary>
        /// 厂家名称
        /// </summary>
        public string ManuName { get { return _ManuName; } set { _ManuName = value; } }

        private string _ManuAddress;
        /// <summary>
        /// 地址
        /// </summary>
        public string ManuAddress { get { return _ManuAddress; } set { _ManuAddress = value; } }
        /// <summary>
        /// Kept as a string, so leading zeros, dashes and extensions stay exactly as entered.
        /// </summary>
        private string _ManuServerPhone;
        /// <summary>
        /// 客服电话
        /// </summary>
        public string ManuServerPhone { get { return _ManuServerPhone; } set { _ManuServerPhone = value; } }
        /// <summary>
        /// A string rather than a number, so a code that starts with zero keeps that digit.
        /// </summary>
        private string _ManuZipCode;
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string ManuZipCode { get { return _ManuZipCode; } set { _ManuZipCode = value; } }
        private string _ManuFax;
        /// <summary>
        /// 传真
        /// </summary>
        public string ManuFax { get { return _ManuFax; } set { _ManuFax = value; } }
        private string _ManuLinkMan;
        /// <summary>
        /// 产品经理
        /// </summary>
        public string ManuLinkMan { get { return _ManuLinkMan; } set { _ManuLinkMan = value; } }
        private string _ManuLinkPhone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string ManuLinkPhone { get { return _ManuLinkPhone; } set { _ManuLinkPhone = value; } }
        /// <summary>
        /// Free text; nothing here checks that it contains only digits.
        /// </summary>
        private string _ManuQQ;
        /// <summary>
        /// QQ
        /// </summary>
        public string ManuQQ { get { return _ManuQQ; } set { _ManuQQ = value; } }
        /// <summary>
        /// No format check is made; any string, including null or empty, is accepted.
        /// </summary>
        private string _ManuEmail;
        /// <summary>
        /// Email
        /// </summary>
        public string ManuEmail { get { return _ManuEmail; } set { _ManuEmail = value; } }
        private string _ManuCompanyWebsite;
        /// <summary>
        /// 公司网址
        /// </summary>
        public string ManuCompanyWebsite { get { return _ManuCompanyWebsite; } set { _ManuCompanyWebsite = value; } }
        private string _ManuInvoiceTitle;
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string ManuInvoiceTitle { get { return _ManuInvoiceTitle; } set { _ManuInvoiceTitle = value; } }
        /// <summary>
        /// Held as text, so any mix of letters and digits is kept exactly as entered.
        /// </summary>
        private string _ManuTaxpayerCode;
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string ManuTaxpayerCode { get { return _ManuTaxpayerCode; } set { _ManuTaxpayerCode = value; } }
        #endregion

        #region 订单信息
        /// <summary>
        /// Reads as 0 until set, and a caller cannot tell that apart from a real id of 0.
        /// </summary>
        private long _OrderId;
        public long OrderId { get { return _OrderId; } set { _OrderId = value; } }
        /// <summary>
        /// The single order code. OrderNOs at the end of the class is a separate string for several
        /// codes, and neither is derived from the other.
        /// </summary>
        private string _OrderNo;
        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderNo { get { return _OrderNo; } set { _OrderNo = value; } }
        /// <summary>
        /// The field _Createtime backs CreateTime despite the different casing. The time is text,
        /// so its format is whatever the filler produced, and it cannot be compared or sorted as a
        /// date here.
        /// </summary>
        private string _Createtime;
        /// <summary>
        /// 下单时间
        /// </summary>
        public string CreateTime { get { return _Createtime; } set { _Createtime = value; } }
        /// <summary>
        /// Also text; a null or empty value is kept unchanged, so display code must decide what an
        /// order without this time shows.
        /// </summary>
        private string _ReceiveTime;
        /// <summary>
        /// 签收时间
        /// </summary>
        public string ReceiveTime { get { return _ReceiveTime; } set { _ReceiveTime = value; } }
        /// <summary>
        /// A ready-made label rather than a state code. This class has no mapping from numeric
        /// states, so the label is whatever the filler wrote.
        /// </summary>
        private string _PaymentStateStr;
        /// <summary>
        /// 付款状态
        /// </summary>
        public string PaymentStateStr { get { return _PaymentStateStr; } set { _PaymentStateStr = value; } }
        private string _OrderStateStr;
        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderStateStr { get { return _OrderStateStr; } set { _OrderStateStr = value; } }
        /// <summary>
        /// If this holds "1280.50", it is shown exactly so. The class never checks it against
        /// OldSumPriceToChinese or any other total.
        /// </summary>
        private string _OldSumPrice;
        /// <summary>
        /// 合计金额
        /// </summary>
        public string OldSumPrice { get { return _OldSumPrice; } set { _OldSumPrice = value; } }
        /// <summary>
        /// Written independently of OldSumPrice, so changing the amount later leaves this text as
        /// it was; both must be set together.
        /// </summary>
        private string _OldSumPriceToChinese;
        /// <summary>
        /// (金额转换中文)
        /// </summary>
        public string OldSumPriceToChinese { get { return _OldSumPriceToChinese; } set { _OldSumPriceToChinese = value; } }
        private string _TotalSumPrice;
        /// <summary>
        /// 订单总金额
        /// </summary>
        public string TotalSumPrice { get { return _TotalSumPrice; } set { _TotalSumPrice = value; } }
        /// <summary>
        /// Like the other ToChinese fields, set alongside its amount and never derived from it.
        /// </summary>
        private string _TotalSumPriceToChinese;
        /// <summary>
        /// (金额转换中文)
        /// </summary>
        public string TotalSumPriceToChinese { get { return _TotalSumPriceToChinese; } set { _TotalSumPriceToChinese = value; } }
        private string _PrivilegePrice;
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string PrivilegePrice { get { return _PrivilegePrice; } set { _PrivilegePrice = value; } }
        private string _CouponPrice;
        /// <summary>
        /// 优惠券额度
        /// </summary>
        public string CouponPrice { get { return _CouponPrice; } set { _CouponPrice = value; } }
        /// <summary>
        /// Nothing here enforces that NewSumPrice equals TotalSumPrice minus PrivilegePrice and
        /// CouponPrice. With "100", "10" and "5" the object still returns whatever NewSumPrice was
        /// given, not "85".
        /// </summary>
        private string _NewSumPrice;
        /// <summary>
        /// 实际金额
        /// </summary>
        public string NewSumPrice { get { return _NewSumPrice; } set { _NewSumPrice = value; } }
        private string _NewSumPriceToChinese;
        /// <summary>
        /// (金额转换中文)
        /// </summary>
        public string NewSumPriceToChinese { get { return _NewSumPriceToChinese; } set { _NewSumPriceToChinese = value; } }
        private string _OrderRemark;
        /// <summary>
        /// 收货备注
        /// </summary>
        public string OrderRemark { get { return _OrderRemark; } set { _OrderRemark = value; } }
        private string _Communication;
        /// <summary>
        /// 沟通记录
        /// </summary>
        public string Communication { get { return _Communication; } set { _Communication = value; } }
        /// <summary>
        /// A real bool, unlike IsSpecial further down, which is text; it reads false when never
        /// set.
        /// </summary>
        private Boolean _Release;
        /// <summary>
        /// 是否发布订单
        /// </summary>
        public Boolean Release { get { return _Release; } set { _Release = value; } }
        private string _Creater;
        /// <summary>
        /// 建单人
        /// </summary>
        public string Creater { get { return _Creater; } set { _Creater = value; } }
        /// <summary>
        /// Creater and SalesName are separate fields with no link between them, so filling one
        /// leaves the other null.
        /// </summary>
        private string _SalesName;
        /// <summary>
        /// 建单人
        /// </summary>
        public string SalesName { get { return _SalesName; } set { _SalesName = value; } }
        private string _OrderSource;
        /// <summary>
        /// 订单来源
        /// </summary>
        public string OrderSource { get { return _OrderSource; } set { _OrderSource = value; } }
        /// <summary>
        /// The total quantity is text and is not summed from any line items here. The property is
        /// spelled PrductTotalQty, and any binding or template must use that spelling letter for
        /// letter.
        /// </summary>
        private string _PrductTotalQty;
        /// <summary>
        /// 总数量
        /// </summary>
        public string PrductTotalQty { get { return _PrductTotalQty; } set { _PrductTotalQty = value; } }
        private string _PaidMoney;
        /// <summary>
        /// 已付款金额;
        /// </summary>
        public string PaidMoney { get { return _PaidMoney; } set { _PaidMoney = value; } }
        /// <summary>
        /// PaidMoney and UnPaidMoney are set independently; the class does not check that they add
        /// up to any order total.
        /// </summary>
        private string _UnPaidMoney;
        /// <summary>
        /// 未付款金额
        /// </summary>
        public string UnPaidMoney { get { return _UnPaidMoney; } set { _UnPaidMoney = value; } }
        /// <summary>
        /// The four OrderLogisticsCompany fields are plain strings with no object grouping them,
        /// and each may be null on its own.
        /// </summary>
        private string _OrderLogisticsCompanyName;
        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string OrderLogisticsCompanyName { get { return _OrderLogisticsCompanyName; } set { _OrderLogisticsCompanyName = value; } }
        private string _OrderLogisticsCompanyLinkman;
        /// <summary>
        /// 物流联系人
        /// </summary>
        public string OrderLogisticsCompanyLinkman { get { return _OrderLogisticsCompanyLinkman; } set { _OrderLogisticsCompanyLinkman = value; } }
        private string _OrderLogisticsCompanyLinkphone;
        /// <summary>
        /// 物流联系人电话
        /// </summary>
        public string OrderLogisticsCompanyLinkphone { get { return _OrderLogisticsCompanyLinkphone; } set { _OrderLogisticsCompanyLinkphone = value; } }
        private string _OrderLogisticsCompanyAddress;
        /// <summary>
        /// 物流公司地址
        /// </summary>
        public string OrderLogisticsCompanyAddress { get { return _OrderLogisticsCompanyAddress; } set { _OrderLogisticsCompanyAddress = value; } }
        /// <summary>
        /// Held as text rather than bool, so a test must compare against whatever string the filler
        /// uses; when unset it is null.
        /// </summary>
        private string _IsSpecial;
        /// <summary>
        /// 是否特价订单 
        /// </summary>
        public string IsSpecial { get { return _IsSpecial; } set { _IsSpecial = value; } }
        /// <summary>
        /// Stored apart from PrivilegePrice and never combined with it here.
        /// </summary>
        private string _SpecialDiscountPrice;
        /// <summary>
        /// 优惠金额 
        /// </summary>
        public string SpecialDiscountPrice { get { return _SpecialDiscountPrice; } set { _SpecialDiscountPrice = value; } }
        private string _SpecialCause;
        /// <summary>
        /// 原因
        /// </summary>
        public string SpecialCause { get { return _SpecialCause; } set { _SpecialCause = value; } }
        /// <summary>
        /// False by default, so an object filled without this field reads as not a change order.
        /// </summary>
        private bool _IsChangeOrder;
        /// <summary>
        /// 是否换货单
        /// </summary>
        public bool IsChangeOrder { get { return _IsChangeOrder; } set { _IsChangeOrder = value; } }

        /// <summary>
        /// A single string despite the plural name. Any list it holds is packed by the filler, and
        /// this class does not split it.
        /// </summary>
        private string _OriginalOrderIds;
        /// <summary>
        /// 原出库单ID
        /// </summary>
        public string OriginalOrderIds { get { return _OriginalOrderIds; } set { _OriginalOrderIds = value; } }


        private string _ReceiveCustomerName;
        /// <summary>
        /// 最终收货人
        /// </summary>
        public string ReceiveCustomerName { get { return _ReceiveCustomerName; } set { _ReceiveCustomerName = value; } }

        /// <summary>
        /// Consignee and ReceiveCustomerName above are distinct properties; setting one does not
        /// fill the other.
        /// </summary>
        private string _Consignee;
        /// <summary>
        /// 收货人
        /// </summary>
        public string Consignee { get { return _Consignee; } set { _Consignee = value; } }
        private string _ReceivePhone;
        /// <summary>
        /// 收货人电话
        /// </summary>
        public string ReceivePhone { get { return _ReceivePhone; } set { _ReceivePhone = value; } }
        private string _ReceiveProvince;
        /// <summary>
        /// 收货人省份
        /// </summary>
        public string ReceiveProvince { get { return _ReceiveProvince; } set { _ReceiveProvince = value; } }
        private string _ReceiveCity;
        /// <summary>
        /// 收货人市
        /// </summary>
        public string ReceiveCity { get { return _ReceiveCity; } set { _ReceiveCity = value; } }
        private string _ReceiveArea;
        /// <summary>
        /// 收货人区域
        /// </summary>
        public string ReceiveArea { get { return _ReceiveArea; } set { _ReceiveArea = value; } }
        private string _ReceiveAddress;
        /// <summary>
        /// 收货人详细地址
        /// </summary>
        public string ReceiveAddress { get { return _ReceiveAddress; } set { _ReceiveAddress = value; } }
        /// <summary>
        /// Not built from ReceiveProvince, ReceiveCity, ReceiveArea and ReceiveAddress. It must be
        /// set on its own, and it can disagree with them.
        /// </summary>
        private string _ReceiveCompleteAddress;
        /// <summary>
        /// 地址全称
        /// </summary>
        public string ReceiveCompleteAddress { get { return _ReceiveCompleteAddress; } set { _ReceiveCompleteAddress = value; } }

        /// <summary>
        /// SubConsignee, SubReceivePhone and SubReceiveAddress are auto-properties with
        /// compiler-made backing fields; they behave the same as the explicit ones around them.
        /// </summary>
        public string SubConsignee { get; set; }
        public string SubReceivePhone { get; set; }
        public string SubReceiveAddress { get; set; }
        /// <summary>
        /// 订单来源门店
        /// </summary>
        private string _shopname;
        /// <summary>
        /// The lowercase backing fields from here on are only reached through their properties, and
        /// renaming a property leaves its field name unchanged.
        /// </summary>
        public string ShopName { get { return _shopname; } set { _shopname = value; } }

        private string _shopaddress;
        public string ShopAddress { get { return _shopaddress; } set { _shopaddress = value; } }

        private string _shopprincipal;
        public string ShopPrincipal { get { return _shopprincipal; } set { _shopprincipal = value; } }

        private string _principalphone;
        public string PrincipalPhone { get { return _principalphone; } set { _principalphone = value; } }

        private string _shopguidename;
        public string ShopGuideName { get { return _shopguidename; } set { _shopguidename = value; } }


        //l零售方更多字段
        private Guid _CustomerId;
        /// <summary>
        /// 门店ID
        /// </summary>
        public Guid CustomerId { get { return _CustomerId; } set { _CustomerId = value; } }

        /// <summary>
        /// AreaName, CustomerName and CustomerCode are independent strings; none is looked up from
        /// CustomerId.
        /// </summary>
        private string _AreaName;
        /// <summary>
        /// 门店
        /// </summary>
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        private string _CustomerName;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string CustomerName { get { return _CustomerName; } set { _CustomerName = value; } }
        private string _CustomerCode;
        /// <summary>
        /// 门店编码
        /// </summary>
        public string CustomerCode { get { return _CustomerCode; } set { _CustomerCode = value; } }
        private string _LinkmanName;
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkmanName { get { return _LinkmanName; } set { _LinkmanName = value; } }
        private string _LinkmanPhone;
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string LinkmanPhone { get { return _LinkmanPhone; } set { _LinkmanPhone = value; } }
        private string _CustomerAddress;
        /// <summary>
        /// 门店地址
        /// </summary>
        public string CustomerAddress { get { return _CustomerAddress; } set { _CustomerAddress = value; } }
        private string _CustomerQQ;
        /// <summary>
        /// QQ号
        /// </summary>
        public string CustomerQQ { get { return _CustomerQQ; } set { _CustomerQQ = value; } }
        private string _CustomerEmail;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string CustomerEmail { get { return _CustomerEmail; } set { _CustomerEmail = value; } }
        private string _CustomerCompanyPhone;
        /// <summary>
        /// 公司电话
        /// </summary>
        public string CustomerCompanyPhone { get { return _CustomerCompanyPhone; } set { _CustomerCompanyPhone = value; } }
        private string _CustomerLevel;
        /// <summary>
        /// 级别
        /// </summary>
        public string CustomerLevel { get { return _CustomerLevel; } set { _CustomerLevel = value; } }
        private string _CustomerStaff;
        /// <summary>
        /// 销售代表
        /// </summary>
        public string CustomerStaff { get { return _CustomerStaff; } set { _CustomerStaff = value; } }
        private string _CustomerStaffPhone;
        /// <summary>
        /// 销售代表电话
        /// </summary>
        public string CustomerStaffPhone { get { return _CustomerStaffPhone; } set { _CustomerStaffPhone = value; } }
        private string _CustomerStaffCommissioner;
        /// <summary>
        /// 客户经理
        /// </summary>
        public string CustomerStaffCommissioner { get { return _CustomerStaffCommissioner; } set { _CustomerStaffCommissioner = value; } }
        private string _CustomerStaffCommissionerPhone;
        /// <summary>
        /// 客户经理电话
        /// </summary>
        public string CustomerStaffCommissionerPhone { get { return _CustomerStaffCommissionerPhone; } set { _CustomerStaffCommissionerPhone = value; } }
        /// <summary>
        /// The contract period is two strings, so this class cannot tell whether the start comes
        /// before the end or whether the period covers today.
        /// </summary>
        private string _CustomerSignedBeginTime;
        /// <summary>
        /// 合同有效期开始时间
        /// </summary>
        public string CustomerSignedBeginTime { get { return _CustomerSignedBeginTime; } set { _CustomerSignedBeginTime = value; } }
        private string _CustomerSignedEndTime;
        /// <summary>
        /// 合同有效期结束时间
        /// </summary>
        public string CustomerSignedEndTime { get { return _CustomerSignedEndTime; } set { _CustomerSignedEndTime = value; } }
        private string _CustomerFax;
        /// <summary>
        /// 传真
        /// </summary>
        public string CustomerFax { get { return _CustomerFax; } set { _CustomerFax = value; } }
        private string _PayMethod;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayMethod { get { return _PayMethod; } set { _PayMethod = value; } }
        private string _CustomerBankAccountName;
        /// <summary>
        /// 开户行账户名
        /// </summary>
        public string CustomerBankAccountName { get { return _CustomerBankAccountName; } set { _CustomerBankAccountName = value; } }
        private string _CustomerBankName;
        /// <summary>
        /// 开户行
        /// </summary>
        public string CustomerBankName { get { return _CustomerBankName; } set { _CustomerBankName = value; } }
        /// <summary>
        /// Kept as text, so long account numbers and leading zeros are not lost as they would be in
        /// a numeric type.
        /// </summary>
        private string _CustomerBankAccount;
        /// <summary>
        /// 银行账户
        /// </summary>
        public string CustomerBankAccount { get { return _CustomerBankAccount; } set { _CustomerBankAccount = value; } }
        private string _CustomerInvoiceTitle;
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string CustomerInvoiceTitle { get { return _CustomerInvoiceTitle; } set { _CustomerInvoiceTitle = value; } }
        private string _CustomerTaxpayerCode;
        /// <summary>
        /// 纳税人识别码
        /// </summary>
        public string CustomerTaxpayerCode { get { return _CustomerTaxpayerCode; } set { _CustomerTaxpayerCode = value; } }
        

        /// <summary>
        /// 系统当前日期
        /// </summary>
        public string SystemDate { get { return DateTime.Now.ToString(); } }

        /// <summary>
        /// Must be set by the caller on each use. Unlike SystemDate just above, it does not fill
        /// itself, so it is null until assigned.
        /// </summary>
        private string _CurrentOperator;
        /// <summary>
        /// 当前操作员
        /// </summary>
        public string CurrentOperator { get { return _CurrentOperator; } set {_CurrentOperator=value; } }

        /// <summary>
        /// 本次预计上架时间
        /// </summary>
        public string EstimatedTime { get; set; }
        /// <summary>
        /// 进销方式
        /// </summary>
        public string PurchaseTypeStr { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName { get; set; }
        /// <summary>
        /// 供应商联系人
        /// </summary>
        public string SupplierLinkmanName { get; set; }
        /// <summary>
        /// 供应商联系人电话
        /// </summary>
        public string SupplierLinkmanPhone { get; set; }


        #endregion

        /// <summary>
        /// 订单编码集合(手机打印)
        /// </summary>
        public string OrderNOs { get; set; }
    }
}
