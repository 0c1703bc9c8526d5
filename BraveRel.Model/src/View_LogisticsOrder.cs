/*
 * Holds one flattened row that joins a logistics (outbound) record with its order, manufacturer,
 * customer, receiver, carrier and single product-line details, read as a view rather than edited
 * by rules. Every member except SystemDate is a plain get/set pair. Each setter stores the value
 * as given and each getter returns it, with no validation, conversion or cross-field checks, so
 * the object keeps no invariants of its own and its consistency depends entirely on whatever fills
 * it. Most totals, counts, flags and dates are held as strings, while the per-product prices,
 * quantity and subtotal are decimals and the keys are long or Guid. SystemDate is the only
 * computed member: it reads the local clock on each access and has no setter.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 表的实体类View_LogisticsOrder
    /// </summary>
    public class View_LogisticsOrder
    {
        #region Property
        /// <summary>
        /// Backing fields for the properties below. Unset string fields stay null, and unset long,
        /// decimal and bool fields keep their type defaults (0, 0m, false), so for those members a
        /// missing value cannot be told apart from a real zero or false.
        /// </summary>
        private long _id;
        private long _orderid;
        private string _outputno;
        /// <summary>
        /// A numeric company key, kept apart from the name and phone fields that follow; changing
        /// one does not touch the others.
        /// </summary>
        private long _logisticscompany;
        private string _logisticscompanyName;
        private string _LogisticsCompanyLinkphone;
        private string _logisticsno;
        /// <summary>
        /// Backs the LogisticsRemark property, whose name differs from this field's.
        /// </summary>
        private string _remark;
        private string _state;
        /// <summary>
        /// Output and shipment dates are text, so their format is whatever the filler supplied, and
        /// sorting them as strings need not match chronological order.
        /// </summary>
        private string _outputtime;
        private string _shipmentstime;
        /// <summary>
        /// Backs the Release property; false until assigned.
        /// </summary>
        private bool _release;
        private System.Guid _stockroomid;
        private string _RoomName;
        /// <summary>
        /// Shipment totals are strings rather than numbers, so arithmetic on them needs parsing
        /// first, and parsing a null or non-numeric value throws.
        /// </summary>
        private string _OutPutProductTotalQty;
        private string _OutPutTotalSumPrice;
        /// <summary>
        /// Held separately from _OutPutTotalSumPrice. Nothing here derives one from the other, so
        /// changing the numeric total leaves this text as it was.
        /// </summary>
        private string _OutPutTotalSumPriceToChinese;
        private string _OutPutTotalSumMarketPrice;
        private string _OutPutTotalSumVolume;
        private string _printCount;
        /// <summary>
        /// Manufacturer block: plain text copies with no key field in this class linking them to a
        /// manufacturer record.
        /// </summary>
        private string _ManuName;
        private string _ManuAddress;
        private string _ManuServerPhone;
        private string _ManuZipCode;
        private string _ManuFax;
        private string _ManuLinkMan;
        private string _ManuLinkPhone;
        private string _ManuQQ;
        private string _ManuEmail;
        private string _ManuCompanyWebsite;
        private string _ManuInvoiceTitle;
        private string _ManuTaxpayerCode;
        /// <summary>
        /// Order-level fields. The order's numeric key is _orderid above, and this string number is
        /// stored independently of it.
        /// </summary>
        private string _OrderNo;
        /// <summary>
        /// Backs CreateTime; the property and field names differ in case.
        /// </summary>
        private string _Createtime;
        private string _ReceiveTime;
        private string _PaymentStateStr;
        private string _OrderStateStr;
        /// <summary>
        /// Order amounts are strings. The class does not compute _NewSumPrice from _OldSumPrice,
        /// _PrivilegePrice or _CouponPrice, nor _UnPaidMoney from _PaidMoney, so any such relation
        /// holds only if the filler keeps it.
        /// </summary>
        private string _OldSumPrice;
        private string _PrivilegePrice;
        private string _CouponPrice;
        private string _NewSumPrice;
        private string _OrderRemark;
        private string _Communication;
        private string _Creater;
        private string _SalesName;
        private string _OrderSource;
        /// <summary>
        /// Order product count, distinct from _OutPutProductTotalQty; the two are not compared or
        /// synchronized here.
        /// </summary>
        private string _PrductTotalQty;
        private string _PaidMoney;
        private string _UnPaidMoney;
        /// <summary>
        /// Carrier details recorded on the order, stored apart from the shipment's own
        /// _logisticscompanyName and _LogisticsCompanyLinkphone, so the two sets can hold different
        /// values.
        /// </summary>
        private string _OrderLogisticsCompanyName;
        private string _OrderLogisticsCompanyLinkman;
        private string _OrderLogisticsCompanyLinkphone;
        private string _OrderLogisticsCompanyAddress;
        /// <summary>
        /// A yes/no flag stored as a string, not a bool, so readers compare text; no set of allowed
        /// values is enforced.
        /// </summary>
        private string _IsSpecial;
        private string _SpecialDiscountPrice;
        private string _SpecialCause;
        /// <summary>
        /// Receiver fields. The province, city, area and street parts are not combined into the
        /// composed address strings by this class.
        /// </summary>
        private string _ReceiveCustomerName;
        private string _Consignee;
        private string _ReceivePhone;
        private string _ReceiveProvince;
        private string _ReceiveCity;
        private string _ReceiveArea;
        private string _ReceiveAddress;
        private string _ReceiveCompleteAddress;
        private string _ReceiveInfo;
        private string _AreaName;
        /// <summary>
        /// Customer master data copied as text; nothing links it to a customer key held here.
        /// </summary>
        private string _CustomerName;
        private string _CustomerCode;
        private string _LinkmanName;
        private string _LinkmanPhone;
        private string _CustomerAddress;
        private string _CustomerQQ;
        private string _CustomerEmail;
        private string _CustomerCompanyPhone;
        private string _CustomerLevel;
        private string _CustomerStaff;
        private string _CustomerStaffPhone;
        private string _CustomerStaffCommissioner;
        private string _CustomerStaffCommissionerPhone;
        /// <summary>
        /// Signing window bounds stored as text; no check that the begin time precedes the end
        /// time.
        /// </summary>
        private string _CustomerSignedBeginTime;
        private string _CustomerSignedEndTime;
        private string _CustomerFax;
        private string _PayMethod;
        private string _CustomerBankAccountName;
        private string _CustomerBankName;
        /// <summary>
        /// Bank account and taxpayer codes are strings, so leading zeros and letters survive as
        /// stored.
        /// </summary>
        private string _CustomerBankAccount;
        private string _CustomerInvoiceTitle;
        private string _CustomerTaxpayerCode;
        /// <summary>
        /// Product fields for a single product, so one instance describes at most one product line
        /// alongside the shared header fields above.
        /// </summary>
        private string _ProductCode;
        private string _ProductName;
        private string _CustomSpecs;
        private string _ProductSpec;
        private string _ModelNum;
        private string _CategoryName;
        private string _BrandName;
        private string _ProductLabel;
        /// <summary>
        /// Line amounts are decimals, unlike the string totals above, and read as 0 when never
        /// assigned.
        /// </summary>
        private decimal _CostPrice;
        private decimal _MarketPrice;
        private decimal _UnitPrice;
        private decimal _OutputCount;
        private string _UnitName;
        /// <summary>
        /// Assigned from outside; not computed from _UnitPrice and _OutputCount.
        /// </summary>
        private decimal _SubtotalPrice;
        private string _ProductRemark;
        private string _CurrentOperator;
        /// <summary>
        /// Numeric key of the logistics record. The setter accepts any long, including 0 and
        /// negatives.
        /// </summary>
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// Order key, held independently of OrderNo; the class does not check that the two refer to
        /// the same order.
        /// </summary>
        public long OrderId
        {
            get
            {
                return _orderid;
            }
            set
            {
                _orderid = value;
            }
        }
        /// <summary>
        /// Output document number as text; null, empty and duplicate values are all accepted.
        /// </summary>
        public string OutputNo
        {
            get
            {
                return _outputno;
            }
            set
            {
                _outputno = value;
            }
        }
        /// <summary>
        /// Company key as a long. The name and phone in the next two properties are separate, so
        /// assigning a new key leaves them describing the old company until they are also set.
        /// </summary>
        public long LogisticsCompany
        {
            get
            {
                return _logisticscompany;
            }
            set
            {
                _logisticscompany = value;
            }
        }
        /// <summary>
        /// 物流名称
        /// </summary>		
        public string LogisticsCompanyName
        {
            // Returns the stored name unchanged, null if never set.
            get
            {
                return _logisticscompanyName;
            }
            set
            {
                _logisticscompanyName = value;
            }
        }
        /// <summary>
        /// 物流联系电话
        /// </summary>		
        public string LogisticsCompanyLinkphone
        {
            get
            {
                return _LogisticsCompanyLinkphone;
            }
            set
            {
                _LogisticsCompanyLinkphone = value;
            }
        }
        /// <summary>
        /// 物流单编号
        /// </summary>		
        public string LogisticsNo
        {
            // Tracking number kept as a string, so leading zeros and letters are preserved.
            get
            {
                return _logisticsno;
            }
            set
            {
                _logisticsno = value;
            }
        }
        /// <summary>
        /// Exposes _remark under this name. Code that maps columns or properties by name must use
        /// LogisticsRemark.
        /// </summary>
        public string LogisticsRemark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }
        /// <summary>
        ///物流状态,拟定中,待打印,已打印,待入库,已入库
        /// </summary>		
        public string LogisticsState
        {
            // The states listed above are not enforced: any string, including null or an unlisted
            // value, is stored and returned.
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }
        /// <summary>
        ///出库日期
        /// </summary>		
        public string OutputTime
        {
            // Returned exactly as stored. No DateTime parsing happens here, so a malformed date
            // only shows up where a caller parses it.
            get
            {
                return _outputtime;
            }
            set
            {
                _outputtime = value;
            }
        }
        /// <summary>
        ///发货日期
        /// </summary>		
        public string ShipmentsTime
        {
            // Independent of OutputTime; nothing checks that shipment follows output.
            get
            {
                return _shipmentstime;
            }
            set
            {
                _shipmentstime = value;
            }
        }
        /// <summary>
        ///已释放
        /// </summary>		
        public bool Release
        {
            // Reads false when never set, so an unfilled row looks not released.
            get
            {
                return _release;
            }
            set
            {
                _release = value;
            }
        }
        /// <summary>
        ///出库仓库ID
        /// </summary>		
        public System.Guid StockRoomId
        {
            // Stockroom key paired with RoomName below; the two are assigned separately and not
            // checked against each other.
            get
            {
                return _stockroomid;
            }
            set
            {
                _stockroomid = value;
            }
        }
        /// <summary>
        ///仓库名称
        /// </summary>		
        public string RoomName
        {
            get
            {
                return _RoomName;
            }
            set
            {
                _RoomName = value;
            }
        }
        /// <summary>
        ///实出商品总数
        /// </summary>		
        public string OutPutProductTotalQty
        {
            // Quantity kept as text; summing several rows means parsing each value first.
            get
            {
                return _OutPutProductTotalQty;
            }
            set
            {
                _OutPutProductTotalQty = value;
            }
        }
        /// <summary>
        ///出库商品总额
        /// </summary>		
        public string OutPutTotalSumPrice
        {
            // Total as a string. Its number of decimal places is whatever the filler formatted.
            get
            {
                return _OutPutTotalSumPrice;
            }
            set
            {
                _OutPutTotalSumPrice = value;
            }
        }
        /// <summary>
        ///出库商品总额大写
        /// </summary>		
        public string OutPutTotalSumPriceToChinese
        {
            // Returns whatever text was assigned; it is not regenerated when OutPutTotalSumPrice
            // changes.
            get
            {
                return _OutPutTotalSumPriceToChinese;
            }
            set
            {
                _OutPutTotalSumPriceToChinese = value;
            }
        }
        /// <summary>
        ///出库商品吊牌价总额
        /// </summary>		
        public string OutPutTotalSumMarketPrice
        {
            // Separate from OutPutTotalSumPrice; no relation between the two is enforced.
            get
            {
                return _OutPutTotalSumMarketPrice;
            }
            set
            {
                _OutPutTotalSumMarketPrice = value;
            }
        }
        /// <summary>
        ///出库商品体积合计
        /// </summary>		
        public string OutPutTotalSumVolume
        {
            // Volume total as text; not summed from per-product volumes here.
            get
            {
                return _OutPutTotalSumVolume;
            }
            set
            {
                _OutPutTotalSumVolume = value;
            }
        }

        /// <summary>
        /// 打印总次数
        /// </summary>		
        public string PrintCount
        {
            // Held as text. Counting another print means parsing, adding one and storing back,
            // e.g. "2" becomes 3 and then "3"; the class performs no increment itself.
            get
            {
                return _printCount;
            }
            set
            {
                _printCount = value;
            }
        }


        /// <summary>
        /// 出库总数量
        /// </summary>		
        public string OutputCountMSum
        {
            // Auto-property with no named field above. It starts null and is not summed from any
            // per-product count.
            get;set;
        }

        /// <summary>
        /// 厂商名称
        /// </summary>		
        public string ManuName
        {
            // Manufacturer name, returned unchanged.
            get
            {
                return _ManuName;
            }
            set
            {
                _ManuName = value;
            }
        }
        /// <summary>
        /// 厂商地址
        /// </summary>		
        public string ManuAddress
        {
            get
            {
                return _ManuAddress;
            }
            set
            {
                _ManuAddress = value;
            }
        }
        /// <summary>
        /// 厂商400电话
        /// </summary>		
        public string ManuServerPhone
        {
            // Phone numbers are strings, so formatting characters and leading zeros are kept.
            get
            {
                return _ManuServerPhone;
            }
            set
            {
                _ManuServerPhone = value;
            }
        }
        /// <summary>
        /// 厂商邮编
        /// </summary>		
        public string ManuZipCode
        {
            // Postal code as text, so leading zeros are preserved.
            get
            {
                return _ManuZipCode;
            }
            set
            {
                _ManuZipCode = value;
            }
        }
        /// <summary>
        /// 厂商传真
        /// </summary>		
        public string ManuFax
        {
            get
            {
                return _ManuFax;
            }
            set
            {
                _ManuFax = value;
            }
        }
        /// <summary>
        /// 厂商联系人
        /// </summary>		
        public string ManuLinkMan
        {
            get
            {
                return _ManuLinkMan;
            }
            set
            {
                _ManuLinkMan = value;
            }
        }
        /// <summary>
        /// 厂商联系人电话
        /// </summary>		
        public string ManuLinkPhone
        {
            get
            {
                return _ManuLinkPhone;
            }
            set
            {
                _ManuLinkPhone = value;
            }
        }
        /// <summary>
        /// 厂商qq
        /// </summary>		
        public string ManuQQ
        {
            get
            {
                return _ManuQQ;
            }
            set
            {
                _ManuQQ = value;
            }
        }
        /// <summary>
        /// 厂商邮箱
        /// </summary>		
        public string ManuEmail
        {
            get
            {
                return _ManuEmail;
            }
            set
            {
                _ManuEmail = value;
            }
        }
        /// <summary>
        /// 厂商公司网址
        /// </summary>		
        public string ManuCompanyWebsite
        {
            get
            {
                return _ManuCompanyWebsite;
            }
            set
            {
                _ManuCompanyWebsite = value;
            }
        }
        /// <summary>
        /// 厂商发票抬头
        /// </summary>		
        public string ManuInvoiceTitle
        {
            // Invoice title and taxpayer code are stored independently with no format check.
            get
            {
                return _ManuInvoiceTitle;
            }
            set
            {
                _ManuInvoiceTitle = value;
            }
        }
        /// <summary>
        /// 厂商纳税人识别码
        /// </summary>		
        public string ManuTaxpayerCode
        {
            get
            {
                return _ManuTaxpayerCode;
            }
            set
            {
                _ManuTaxpayerCode = value;
            }
        }

        /// <summary>
        /// 订单编号
        /// </summary>		
        public string OrderNo
        {
            // Order number text; the class does not relate it to OrderId.
            get
            {
                return _OrderNo;
            }
            set
            {
                _OrderNo = value;
            }
        }
        /// <summary>
        /// 下单日期
        /// </summary>		
        public string CreateTime
        {
            // Reads and writes _Createtime; the names differ only in case.
            get
            {
                return _Createtime;
            }
            set
            {
                _Createtime = value;
            }
        }
        /// <summary>
        /// 客户收货日期
        /// </summary>		
        public string ReceiveTime
        {
            // Receipt date as text; null until the filler supplies it.
            get
            {
                return _ReceiveTime;
            }
            set
            {
                _ReceiveTime = value;
            }
        }
        /// <summary>
        /// 收款状态,待收款,部分收款,完全收款
        /// </summary>		
        public string PaymentStateStr
        {
            // The listed payment states are not enforced and are not derived from PaidMoney or
            // UnPaidMoney.
            get
            {
                return _PaymentStateStr;
            }
            set
            {
                _PaymentStateStr = value;
            }
        }
        /// <summary>
        /// 订单状态
        /// </summary>		
        public string OrderStateStr
        {
            // Order state text; any value is accepted.
            get
            {
                return _OrderStateStr;
            }
            set
            {
                _OrderStateStr = value;
            }
        }
        /// <summary>
        /// 原总金额
        /// </summary>		
        public string OldSumPrice
        {
            // Stored as given; it is not recomputed when the discount or coupon fields change.
            get
            {
                return _OldSumPrice;
            }
            set
            {
                _OldSumPrice = value;
            }
        }        
        /// <summary>
        /// 优惠金额
        /// </summary>		
        public string PrivilegePrice
        {
            // Discount amount as text, with no sign or range check.
            get
            {
                return _PrivilegePrice;
            }
            set
            {
                _PrivilegePrice = value;
            }
        }
        /// <summary>
        /// 使用优惠券金额
        /// </summary>		
        public string CouponPrice
        {
            // Coupon amount as text, independent of the other price fields.
            get
            {
                return _CouponPrice;
            }
            set
            {
                _CouponPrice = value;
            }
        }
        /// <summary>
        /// 现总金额
        /// </summary>		
        public string NewSumPrice
        {
            // Not derived here. With OldSumPrice "100", PrivilegePrice "10" and CouponPrice "5",
            // this returns whatever string was assigned, which equals "85" only if the filler
            // computed it.
            get
            {
                return _NewSumPrice;
            }
            set
            {
                _NewSumPrice = value;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>		
        public string OrderRemark
        {
            // Order remark, separate from LogisticsRemark and ProductRemark.
            get
            {
                return _OrderRemark;
            }
            set
            {
                _OrderRemark = value;
            }
        }
        /// <summary>
        /// Free text, stored as given.
        /// </summary>
        public string Communication
        {
            get
            {
                return _Communication;
            }
            set
            {
                _Communication = value;
            }
        }
        /// <summary>
        /// Spelled as declared; name-based mapping must use Creater.
        /// </summary>
        public string Creater
        {
            get
            {
                return _Creater;
            }
            set
            {
                _Creater = value;
            }
        }
        /// <summary>
        /// Sales person's name as text, with no link to CustomerStaff.
        /// </summary>
        public string SalesName
        {
            get
            {
                return _SalesName;
            }
            set
            {
                _SalesName = value;
            }
        }
        /// <summary>
        ///订单来源：pc、mobile、app、crm
        /// </summary>		
        public string OrderSource
        {
            // The listed sources are not enforced; any string, or null, is stored.
            get
            {
                return _OrderSource;
            }
            set
            {
                _OrderSource = value;
            }
        }
        /// <summary>
        /// 商品总数
        /// </summary>		
        public string PrductTotalQty
        {
            // Spelled as declared. Distinct from OutPutProductTotalQty, and no comparison between
            // them happens here.
            get
            {
                return _PrductTotalQty;
            }
            set
            {
                _PrductTotalQty = value;
            }
        }
        /// <summary>
        /// 已收款
        /// </summary>		
        public string PaidMoney
        {
            // Paid and unpaid amounts are stored independently. For example "100" paid with "50"
            // unpaid is kept as is, whatever NewSumPrice holds.
            get
            {
                return _PaidMoney;
            }
            set
            {
                _PaidMoney = value;
            }
        }
        /// <summary>
        /// 未收款
        /// </summary>		
        public string UnPaidMoney
        {
            get
            {
                return _UnPaidMoney;
            }
            set
            {
                _UnPaidMoney = value;
            }
        }
        /// <summary>
        /// The order's carrier name, which can differ from LogisticsCompanyName for the shipment
        /// itself.
        /// </summary>
        public string OrderLogisticsCompanyName
        {
            get
            {
                return _OrderLogisticsCompanyName;
            }
            set
            {
                _OrderLogisticsCompanyName = value;
            }
        }
        /// <summary>
        /// 承运商联系人姓名
        /// </summary>		
        public string OrderLogisticsCompanyLinkman
        {
            get
            {
                return _OrderLogisticsCompanyLinkman;
            }
            set
            {
                _OrderLogisticsCompanyLinkman = value;
            }
        }
        /// <summary>
        /// 承运商联系方式
        /// </summary>		
        public string OrderLogisticsCompanyLinkphone
        {
            get
            {
                return _OrderLogisticsCompanyLinkphone;
            }
            set
            {
                _OrderLogisticsCompanyLinkphone = value;
            }
        }
        /// <summary>
        /// 承运商网点地址
        /// </summary>		
        public string OrderLogisticsCompanyAddress
        {
            get
            {
                return _OrderLogisticsCompanyAddress;
            }
            set
            {
                _OrderLogisticsCompanyAddress = value;
            }
        }
        /// <summary>
        /// 是否是特批
        /// </summary>		
        public string IsSpecial
        {
            // A flag in string form; callers must agree on its text values, since no bool
            // conversion happens here.
            get
            {
                return _IsSpecial;
            }
            set
            {
                _IsSpecial = value;
            }
        }
        /// <summary>
        ///特批折扣价
        /// </summary>		
        public string SpecialDiscountPrice
        {
            // Stored regardless of IsSpecial's value.
            get
            {
                return _SpecialDiscountPrice;
            }
            set
            {
                _SpecialDiscountPrice = value;
            }
        }
        /// <summary>
        /// 特批原因
        /// </summary>		
        public string SpecialCause
        {
            // Free text, kept even if IsSpecial does not mark the order as special.
            get
            {
                return _SpecialCause;
            }
            set
            {
                _SpecialCause = value;
            }
        }
        /// <summary>
        /// Receiving customer's name, kept apart from CustomerName and Consignee, so the three can
        /// differ.
        /// </summary>
        public string ReceiveCustomerName
        {
            get
            {
                return _ReceiveCustomerName;
            }
            set
            {
                _ReceiveCustomerName = value;
            }
        }
        /// <summary>
        /// 收货人
        /// </summary>		
        public string Consignee
        {
            get
            {
                return _Consignee;
            }
            set
            {
                _Consignee = value;
            }
        }
        /// <summary>
        /// 收货人电话
        /// </summary>		
        public string ReceivePhone
        {
            get
            {
                return _ReceivePhone;
            }
            set
            {
                _ReceivePhone = value;
            }
        }
        /// <summary>
        /// 收货地址省份
        /// </summary>		
        public string ReceiveProvince
        {
            // Province, city and area are independent strings; none of the composed address
            // properties is built from them here.
            get
            {
                return _ReceiveProvince;
            }
            set
            {
                _ReceiveProvince = value;
            }
        }
        /// <summary>
        /// 收货地址城市
        /// </summary>		
        public string ReceiveCity
        {
            get
            {
                return _ReceiveCity;
            }
            set
            {
                _ReceiveCity = value;
            }
        }
        /// <summary>
        /// 收货地址区域
        /// </summary>		
        public string ReceiveArea
        {
            get
            {
                return _ReceiveArea;
            }
            set
            {
                _ReceiveArea = value;
            }
        }
        /// <summary>
        /// 收货地址
        /// </summary>		
        public string ReceiveAddress
        {
            get
            {
                return _ReceiveAddress;
            }
            set
            {
                _ReceiveAddress = value;
            }
        }
        /// <summary>
        /// 收货地址街道
        /// </summary>		
        public string ReceiveCompleteAddress
        {
            get
            {
                // Returned as stored; not assembled from the parts above.
                return _ReceiveCompleteAddress;
            }
            set
            {
                _ReceiveCompleteAddress = value;
            }
        }
        /// <summary>
        /// 收货地址及收货人信息
        /// </summary>		
        public string ReceiveInfo
        {
            get
            {
                // Combined receiver text supplied by the filler, not composed here.
                return _ReceiveInfo;
            }
            set
            {
                _ReceiveInfo = value;
            }
        }
        /// <summary>
        ///收货地址区域，如广州，广州天河区
        /// </summary>		
        public string AreaName
        {
            // Area label as text, separate from ReceiveArea.
            get
            {
                return _AreaName;
            }
            set
            {
                _AreaName = value;
            }
        }
        /// <summary>
        /// 客户名称
        /// </summary>		
        public string CustomerName
        {
            get
            {
                return _CustomerName;
            }
            set
            {
                _CustomerName = value;
            }
        }
        /// <summary>
        /// 客户编码
        /// </summary>		
        public string CustomerCode
        {
            // Customer code text with no uniqueness or format check.
            get
            {
                return _CustomerCode;
            }
            set
            {
                _CustomerCode = value;
            }
        }
        /// <summary>
        /// 客户联系人姓名
        /// </summary>		
        public string LinkmanName
        {
            get
            {
                return _LinkmanName;
            }
            set
            {
                _LinkmanName = value;
            }
        }
        /// <summary>
        /// 客户联系人电话
        /// </summary>		
        public string LinkmanPhone
        {
            get
            {
                return _LinkmanPhone;
            }
            set
            {
                _LinkmanPhone = value;
            }
        }
        /// <summary>
        /// 客户地址
        /// </summary>		
        public string CustomerAddress
        {
            get
            {
                return _CustomerAddress;
            }
            set
            {
                _CustomerAddress = value;
            }
        }
        /// <summary>
        /// 客户QQ
        /// </summary>		
        public string CustomerQQ
        {
            get
            {
                return _CustomerQQ;
            }
            set
            {
                _CustomerQQ = value;
            }
        }
        /// <summary>
        /// 客户邮箱
        /// </summary>		
        public string CustomerEmail
        {
            get
            {
                return _CustomerEmail;
            }
            set
            {
                _CustomerEmail = value;
            }
        }
        /// <summary>
        /// 客户公司电话
        /// </summary>		
        public string CustomerCompanyPhone
        {
            get
            {
                return _CustomerCompanyPhone;
            }
            set
            {
                _CustomerCompanyPhone = value;
            }
        }
        /// <summary>
        /// 客户等级,A,B,C
        /// </summary>		
        public string CustomerLevel
        {
            // The listed levels are not enforced; any string is accepted.
            get
            {
                return _CustomerLevel;
            }
            set
            {
                _CustomerLevel = value;
            }
        }
        /// <summary>
        /// 客户业务员
        /// </summary>		
        public string CustomerStaff
        {
            // Staff and commissioner names and phones are four independent strings.
            get
            {
                return _CustomerStaff;
            }
            set
            {
                _CustomerStaff = value;
            }
        }
        /// <summary>
        /// 客户业务员电话
        /// </summary>		
        public string CustomerStaffPhone
        {
            get
            {
                return _CustomerStaffPhone;
            }
            set
            {
                _CustomerStaffPhone = value;
            }
        }
        /// <summary>
        /// 客户业务员专员
        /// </summary>		
        public string CustomerStaffCommissioner
        {
            get
            {
                return _CustomerStaffCommissioner;
            }
            set
            {
                _CustomerStaffCommissioner = value;
            }
        }
        /// <summary>
        /// 客户业务员专员电话
        /// </summary>		
        public string CustomerStaffCommissionerPhone
        {
            get
            {
                return _CustomerStaffCommissionerPhone;
            }
            set
            {
                _CustomerStaffCommissionerPhone = value;
            }
        }
        /// <summary>
        /// 签收开始时间
        /// </summary>		
        public string CustomerSignedBeginTime
        {
            // Begin and end are stored separately with no ordering check.
            get
            {
                return _CustomerSignedBeginTime;
            }
            set
            {
                _CustomerSignedBeginTime = value;
            }
        }
        /// <summary>
        /// 签收截止时间
        /// </summary>		
        public string CustomerSignedEndTime
        {
            get
            {
                return _CustomerSignedEndTime;
            }
            set
            {
                _CustomerSignedEndTime = value;
            }
        }
        /// <summary>
        /// 客户传真
        /// </summary>		
        public string CustomerFax
        {
            get
            {
                return _CustomerFax;
            }
            set
            {
                _CustomerFax = value;
            }
        }

        /// <summary>
        /// 结款方式
        /// </summary>		
        public string PayMethod
        {
            // Payment method text; no fixed set of values is enforced.
            get
            {
                return _PayMethod;
            }
            set
            {
                _PayMethod = value;
            }
        }
        /// <summary>
        /// 开户名
        /// </summary>		
        public string CustomerBankAccountName
        {
            get
            {
                return _CustomerBankAccountName;
            }
            set
            {
                _CustomerBankAccountName = value;
            }
        }
        /// <summary>
        /// 开户行
        /// </summary>		
        public string CustomerBankName
        {
            get
            {
                return _CustomerBankName;
            }
            set
            {
                _CustomerBankName = value;
            }
        }
        /// <summary>
        /// 银行帐号
        /// </summary>		
        public string CustomerBankAccount
        {
            // Kept as a string so long account numbers keep every digit and leading zero.
            get
            {
                return _CustomerBankAccount;
            }
            set
            {
                _CustomerBankAccount = value;
            }
        }
        /// <summary>
        /// 客户发票抬头
        /// </summary>		
        public string CustomerInvoiceTitle
        {
            get
            {
                return _CustomerInvoiceTitle;
            }
            set
            {
                _CustomerInvoiceTitle = value;
            }
        }
        /// <summary>
        /// 客户纳税人识别码
        /// </summary>		
        public string CustomerTaxpayerCode
        {
            // Taxpayer code as text, so letters and leading zeros stay intact.
            get
            {
                return _CustomerTaxpayerCode;
            }
            set
            {
                _CustomerTaxpayerCode = value;
            }
        }
        /// <summary>
        ///商品编号
        /// </summary>		
        public string ProductCode
        {
            // Product code for this row's single product line.
            get
            {
                return _ProductCode;
            }
            set
            {
                _ProductCode = value;
            }
        }
        /// <summary>
        /// 商品简称加型号
        /// </summary>		
        public string ProductName
        {
            // Product display name, separate from ModelNum even though the two may overlap in
            // content.
            get
            {
                return _ProductName;
            }
            set
            {
                _ProductName = value;
            }
        }
        /// <summary>
        ///定制规格
        /// </summary>		
        public string CustomSpecs
        {
            // Custom spec text held alongside ProductSpec; neither replaces the other here.
            get
            {
                return _CustomSpecs;
            }
            set
            {
                _CustomSpecs = value;
            }
        }
        /// <summary>
        /// 商品规格
        /// </summary>		
        public string ProductSpec
        {
            get
            {
                return _ProductSpec;
            }
            set
            {
                _ProductSpec = value;
            }
        }
        /// <summary>
        /// 商品型号
        /// </summary>		
        public string ModelNum
        {
            get
            {
                return _ModelNum;
            }
            set
            {
                _ModelNum = value;
            }
        }
        /// <summary>
        ///商品类别
        /// </summary>		
        public string CategoryName
        {
            get
            {
                return _CategoryName;
            }
            set
            {
                _CategoryName = value;
            }
        }
        /// <summary>
        /// 商品品牌
        /// </summary>		
        public string BrandName
        {
            get
            {
                return _BrandName;
            }
            set
            {
                _BrandName = value;
            }
        }
        /// <summary>
        /// 商品标签
        /// </summary>		
        public string ProductLabel
        {
            get
            {
                return _ProductLabel;
            }
            set
            {
                _ProductLabel = value;
            }
        }
        /// <summary>
        ///成本价
        /// </summary>		
        public decimal CostPrice
        {
            // Decimal amount, 0 when unset; no non-negative check.
            get
            {
                return _CostPrice;
            }
            set
            {
                _CostPrice = value;
            }
        }
        /// <summary>
        /// 市场价
        /// </summary>		
        public decimal MarketPrice
        {
            get
            {
                return _MarketPrice;
            }
            set
            {
                _MarketPrice = value;
            }
        }
        /// <summary>
        ///单价
        /// </summary>		
        public decimal UnitPrice
        {
            // Per-unit price as a decimal; no rounding is applied on set.
            get
            {
                return _UnitPrice;
            }
            set
            {
                _UnitPrice = value;
            }
        }
        /// <summary>
        ///总数
        /// </summary>		
        public decimal OutputCount
        {
            // A decimal here, while View_LogisticsProduct.OutputCount is a string, so moving
            // values between the two needs conversion.
            get
            {
                return _OutputCount;
            }
            set
            {
                _OutputCount = value;
            }
        }
        /// <summary>
        /// 单位
        /// </summary>		
        public string UnitName
        {
            get
            {
                return _UnitName;
            }
            set
            {
                _UnitName = value;
            }
        }
        /// <summary>
        ///小计
        /// </summary>		
        public decimal SubtotalPrice
        {
            // Returned as assigned. With UnitPrice 12.5 and OutputCount 4 this holds 50 only if
            // the filler stored 50.
            get
            {
                return _SubtotalPrice;
            }
            set
            {
                _SubtotalPrice = value;
            }
        }
        /// <summary>
        ///商品备注
        /// </summary>		
        public string ProductRemark
        {
            // Product remark, independent of OrderRemark and LogisticsRemark.
            get
            {
                return _ProductRemark;
            }
            set
            {
                _ProductRemark = value;
            }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>		
        public string SupplierName
        {
            // Auto-property with no named field above; null until set.
            get;set;
        }
        /// <summary>
        /// 系统日期
        /// </summary>		
        public string SystemDate
        {
            // Computed on every read, so two reads can return different values and nothing is
            // cached.
            get {
                // Uses local time and the parameterless ToString, which formats with the current
                // culture's general date/time pattern, so the text depends on the machine's
                // culture settings. With no setter, a binder that assigns properties cannot
                // override it.
                return DateTime.Now.ToString();               
            }
        }
        /// <summary>
        /// 当前操作人
        /// </summary>		
        public string CurrentOperator
        {
            // Operator name as text, set by whoever fills the object.
            get
            {
                return _CurrentOperator;
            }
            set
            {
                _CurrentOperator = value;
            }
        }
        #endregion Model
    }
}
