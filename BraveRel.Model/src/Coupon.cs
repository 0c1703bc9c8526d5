/*
 * Holds one coupon: its definition (value, discount, threshold, validity and issuing windows,
 * quantities, stacking rules), its customer and product scope as comma-joined ID strings, and
 * customer-facing figures such as claimed, used and expired counts. Most properties are plain
 * get/set pairs with no checks, so range and consistency rules belong to whatever fills the
 * object. The computed members are IdStr, which formats Id, and PartProduct, which turns
 * IsProductOpen and the four product-scope strings into one scope code. Being [Serializable], it
 * exposes its private fields, including auto-property backing fields, to field-based serializers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BraveRel.Model
{
    /// <summary>
    ///优惠券
    /// </summary>
    [Serializable]
    public class Coupon
    {
        /// <summary>
        /// Coupon ids are 64-bit; Id reads and writes this field directly, so it stays 0 until
        /// something sets it.
        /// </summary>
        private long _id;
        /// <summary>
        ///   优惠券ID
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Text form of Id, built on every read with long.ToString, so 9007199254740993 becomes
        /// exactly that string; a reader holding numbers as doubles could not keep every digit of
        /// such a value.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        private Guid _manufacturersid;
        /// <summary>
        ///   厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        private string _couponcode;
        /// <summary>
        ///   优惠券编码
        /// </summary>
        public string CouponCode
        {
            set { _couponcode = value; }
            get { return _couponcode; }
        }
        private string _couponname;
        /// <summary>
        ///   优惠券名称
        /// </summary>
        public string CouponName
        {
            set { _couponname = value; }
            get { return _couponname; }
        }
        private decimal _nominalvalue;
        /// <summary>
        ///   优惠券面值
        /// </summary>
        public decimal NominalValue
        {
            set { _nominalvalue = value; }
            get { return _nominalvalue; }
        }
        /// <summary>
        /// Stored as given; nothing in this class relates it to Type or applies it to an amount,
        /// and no scale such as 0.9 versus 90 is enforced.
        /// </summary>
        private decimal _discount;
        /// <summary>
        ///   折扣
        /// </summary>
        public decimal Discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        private decimal _threshold;
        /// <summary>
        ///   订单金额限制(消费门槛)
        /// </summary>
        public decimal Threshold
        {
            set { _threshold = value; }
            get { return _threshold; }
        }
        /// <summary>
        /// No check keeps EffectiveTimeBegin before EffectiveTimeEnd, and EffectiveTimeBeginStr and
        /// EffectiveTimeEndStr are separate properties that do not follow these values.
        /// </summary>
        private DateTime _effectivetimebegin;
        /// <summary>
        ///   优惠券有效期开始时间
        /// </summary>
        public DateTime EffectiveTimeBegin
        {
            set { _effectivetimebegin = value; }
            get { return _effectivetimebegin; }
        }
        private DateTime _effectivetimeend;
        /// <summary>
        ///   优惠券有效期结束时间
        /// </summary>
        public DateTime EffectiveTimeEnd
        {
            set { _effectivetimeend = value; }
            get { return _effectivetimeend; }
        }
        private bool _isallowoverlaycoupon;
        /// <summary>
        ///   是否允许与其他优惠券叠加使用
        /// </summary>
        public bool IsAllowOverlayCoupon
        {
            set { _isallowoverlaycoupon = value; }
            get { return _isallowoverlaycoupon; }
        }
        private bool _isallowoverlaysales;
        /// <summary>
        ///   是否允许与商品促销共享
        /// </summary>
        public bool IsAllowOverlaySales
        {
            set { _isallowoverlaysales = value; }
            get { return _isallowoverlaysales; }
        }
        private bool _isallownewuser;
        /// <summary>
        ///   是否仅限新注册用户领取
        /// </summary>
        public bool IsAllowNewUser
        {
            set { _isallownewuser = value; }
            get { return _isallownewuser; }
        }
        /// <summary>
        /// TotalQty, TotalLeadQty and MaxQty are independent ints; the class does not cap claims at
        /// TotalQty or per person at MaxQty.
        /// </summary>
        private int _totalqty;
        /// <summary>
        ///   发布数量
        /// </summary>
        public int TotalQty
        {
            set { _totalqty = value; }
            get { return _totalqty; }
        }
        private int _totalleadqty;
        /// <summary>
        ///   总领取数量(总领用量)
        /// </summary>
        public int TotalLeadQty
        {
            set { _totalleadqty = value; }
            get { return _totalleadqty; }
        }
        private int _maxqty;
        /// <summary>
        ///   单人限领数量
        /// </summary>
        public int MaxQty
        {
            set { _maxqty = value; }
            get { return _maxqty; }
        }
        private DateTime _puttimebegin;
        /// <summary>
        ///  发放开始时间
        /// </summary>
        public DateTime PutTimeBegin
        {
            set { _puttimebegin = value; }
            get { return _puttimebegin; }
        }
        /// <summary>
        /// Set on its own; reading it never formats PutTimeBegin, so it stays null until a caller
        /// assigns text.
        /// </summary>
        public string PutTimeBeginStr { get; set; }
        private DateTime _puttimeend;
        /// <summary>
        ///  发放结束时间
        /// </summary>
        public DateTime PutTimeEnd
        {
            set { _puttimeend = value; }
            get { return _puttimeend; }
        }
        /// <summary>
        /// Likewise independent of PutTimeEnd.
        /// </summary>
        public string PutTimeEndStr { get; set; }
        /// <summary>
        /// Only the integer is stored; values other than 0 and 1 are accepted unchanged.
        /// </summary>
        private int _puttype;
        /// <summary>
        ///  发放方式(0:直接领取,1:自动发放)
        /// </summary>
        public int PutType
        {
            set { _puttype = value; }
            get { return _puttype; }
        }
        private bool _ispopup;
        /// <summary>
        ///  是否显示在访问商城时弹出
        /// </summary>
        public bool IsPopup
        {
            set { _ispopup = value; }
            get { return _ispopup; }
        }
        private string _creater;
        /// <summary>
        ///  创建人
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        private DateTime _createtime;
        /// <summary>
        ///  创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        private string _modifier;
        /// <summary>
        ///  修改人
        /// </summary>
        public string Modifier
        {
            set { _modifier = value; }
            get { return _modifier; }
        }
        private DateTime _updatetime;
        /// <summary>
        ///  修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// IsCusOpen does not clear or gate LevelIds, AttributionAreaIds or CustomerIds; those
        /// strings keep their values whichever way it is set.
        /// </summary>
        private bool _iscusopen;
        /// <summary>
        ///   是否开启适用客户
        /// </summary>
        public bool IsCusOpen
        {
            set { _iscusopen = value; }
            get { return _iscusopen; }
        }
        /// <summary>
        /// Kept as one string; nothing in this class splits, sorts or checks the IDs it holds.
        /// </summary>
        private string _levelids;
        /// <summary>
        ///   客户等级IDs(有序英文逗号组合)
        /// </summary>
        public string LevelIds
        {
            set { _levelids = value; }
            get { return _levelids; }
        }
        private string _attributionareaids;
        /// <summary>
        ///   归属区域IDs(有序英文逗号组合)
        /// </summary>
        public string AttributionAreaIds
        {
            set { _attributionareaids = value; }
            get { return _attributionareaids; }
        }
        private string _customerids;
        /// <summary>
        ///   客户IDs(有序英文逗号组合)
        /// </summary>
        public string CustomerIds
        {
            set { _customerids = value; }
            get { return _customerids; }
        }
        /// <summary>
        /// IsProductOpen, CategoryIds, BrandIds, LabelIds and ProductIds together feed PartProduct
        /// below.
        /// </summary>
        private bool _isproductopen;
        /// <summary>
        ///   是否开启适用产品范围
        /// </summary>
        public bool IsProductOpen
        {
            set { _isproductopen = value; }
            get { return _isproductopen; }
        }
        private string _categoryids;
        /// <summary>
        ///   适用的产品类别IDs(有序英文逗号组合)
        /// </summary>
        public string CategoryIds
        {
            set { _categoryids = value; }
            get { return _categoryids; }
        }
        private string _brandids;
        /// <summary>
        ///   适用的产品品牌IDs(有序英文逗号组合)
        /// </summary>
        public string BrandIds
        {
            set { _brandids = value; }
            get { return _brandids; }
        }
        private string _labelids;
        /// <summary>
        ///   适用的产品标签IDs(有序英文逗号组合)
        /// </summary>
        public string LabelIds
        {
            set { _labelids = value; }
            get { return _labelids; }
        }
        private string _productids;
        /// <summary>
        ///   适用的产品IDs(有序英文逗号组合)
        /// </summary>
        public string ProductIds
        {
            set { _productids = value; }
            get { return _productids; }
        }
        private int _type;
        /// <summary>
        ///   优惠券类型(0:抵价券,1:折扣券,2:优惠额,3:优惠折)
        /// </summary>
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// Display text kept next to Type; the Type setter leaves it untouched, so each must be set
        /// separately.
        /// </summary>
        public string TypeName { get; set; }
        private int _applyto;
        /// <summary>
        ///   优惠券使用范围(0:线上商城 1.透析终端 3.订货助手 5.共销平台)
        /// </summary>
        public int ApplyTo
        {
            set { _applyto = value; }
            get { return _applyto; }
        }
        private int _state;
        /// <summary>
        ///   状态(0:暂存,1:已发布)
        /// </summary>
        public int State
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// Like TypeName, a separate display string that the State setter does not fill.
        /// </summary>
        public string StateName { get; set; }
        private bool _release;
        /// <summary>
        ///   删除标识(1删除,0未删除)
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }

        /// <summary>
        /// Comma-joined agency IDs as text; AgencyList is filled independently of it.
        /// </summary>
        private string _agencyids;
        public string AgencyIds
        {
            set { _agencyids = value; }
            get { return _agencyids; }
        }
        /// <summary>
        /// Starts as an empty list so callers can add items without a null check; setting AgencyIds
        /// does not rebuild it.
        /// </summary>
        public List<ItemValue> AgencyList { get; set; } = new List<ItemValue>();
        public int OrderIndex { get; set; }
        private bool _isAcross;
        public bool IsAcross
        {
            set { _isAcross = value; }
            get { return _isAcross; }
        }

        /// <summary>
        ///   适用产品范围类型(0:产品类别 1:产品品牌 2:产品标签 3:产品 -1:未开启或未设置)
        /// </summary>
        public int PartProduct
        {
            // The scope code comes from the first match in a fixed order: category, brand, label,
            // product.
            get
            {
                // A closed product scope returns -1 no matter which ID strings are set.
                if (!IsProductOpen)
                {
                    return -1;
                }

                // Category wins when several lists are set: with CategoryIds "1,2" and BrandIds
                // "7", the result is 0.
                if (!string.IsNullOrEmpty(CategoryIds))
                {
                    return 0;
                }

                // Reached only when CategoryIds is null or empty; BrandIds "7" with no categories
                // gives 1.
                if (!string.IsNullOrEmpty(BrandIds))
                {
                    return 1;
                }

                if (!string.IsNullOrEmpty(LabelIds))
                {
                    return 2;
                }

                // Only when the category, brand and label lists are all null or empty does
                // ProductIds decide, giving 3.
                if (!string.IsNullOrEmpty(ProductIds))
                {
                    return 3;
                }
                // An open scope with every list null or empty also yields -1, the same code as a
                // closed scope.
                return -1;
            }
        }

        /// <summary>
        ///   客户信息
        /// </summary>
        public IList<CustomerData> CustomerList { get; set; }
        /// <summary>
        ///   产品信息 
        /// </summary>
        public IList<ProductData> ProductList { get; set; }      

        /// <summary>
        /// CustomerId and the quantity counters after it are plain auto-properties with no link to
        /// TotalQty or TotalLeadQty.
        /// </summary>
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 优惠券预领数量
        /// </summary>
        public int LeadQty { get; set; }
        /// <summary>
        /// 已领数量
        /// </summary>
        public int AlreadyLeadQty { get; set; }
        /// <summary>
        /// 已使用数量
        /// </summary>
        public int UseQty { get; set; }
        /// <summary>
        /// 待使用数量
        /// </summary>
        public int NoUseQty { get; set; }
        /// <summary>
        /// 已过期数量
        /// </summary>
        public int ExpiredQty { get; set; }
        /// <summary>
        /// 禁用数量
        /// </summary>
        public int DisableQty { get; set; }

        /// <summary>
        /// CouponRuleDesc and OrderPrivilegePrice are stored as set; nothing here composes the text
        /// or computes the amount from Threshold, NominalValue or Discount.
        /// </summary>
        public string CouponRuleDesc { get; set; }
        public decimal OrderPrivilegePrice { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsUsable { get; set; }

        /// <summary>
        /// IsOnlinePayment has no effect on IsUsable or NoUseReason within this class.
        /// </summary>
        public bool IsOnlinePayment { get; set; }

        /// <summary>
        /// 不可用原因
        /// </summary>
        public string NoUseReason { get; set; }

        /// <summary>
        /// Backed by _isAcrossAllowOverlaySales, declared further down; member order within a class
        /// does not change which field a property uses.
        /// </summary>
        public bool IsAcrossAllowOverlaySales
        {
            set { _isAcrossAllowOverlaySales = value; }
            get { return _isAcrossAllowOverlaySales; }
        }

        /// <summary>
        /// Backed by _customerScope near the end of the class; it holds whatever text is assigned,
        /// with no link to IsCusOpen or the ID strings.
        /// </summary>
        public string CustomerScope
        {
            set { _customerScope = value; }
            get { return _customerScope; }
        }           
        public string EffectiveTimeBeginStr { get; set; }

        public string EffectiveTimeEndStr { get; set; }

        private bool _isAcrossAllowOverlaySales;

        /// <summary>
        /// 领用类型显示限制 
        /// </summary>
        public int CurrentReceCount { get; set; }

        /// <summary>
        /// An int rather than a bool; any value is stored unchanged, and it defaults to 0.
        /// </summary>
        public int IsProprietary { set; get; }

        private string _customerScope;


    }
}
