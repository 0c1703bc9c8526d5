/*
 * Holds one distribution commission set-up plus per-product commission figures. The set-up side
 * covers the switch, level count, condition type, order amount, recruitment states for both
 * levels, self-purchase, review and hold rules with their day counts, and upgrade and
 * first-payment options. The product side covers level-one and level-two ratios, commission types,
 * discounts, incomes, savings and customer level values. Every property is a plain get/set over a
 * private field except IdStr and ProductIdStr, which format ids, and no property checks ranges or
 * ties one value to another.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 分销 佣金 实体
    /// </summary>
    [Serializable]
    public class DistributionCommission
    {
        /// <summary>
        /// Public, unlike the other backing fields, so code can read or write the product id
        /// through either this field or ProductId, and both see the same value.
        /// </summary>
        public Int64 _ProductId;
        /// <summary>
        /// Backing fields for the commission members that follow; each one has exactly one property
        /// reading and writing it, with no conversion.
        /// </summary>
        private decimal _LevelOneIncome;
        private decimal _LevelTwoIncome;
        private decimal _levelone;
        private decimal _leveltwo;
        private long _CustomerLevelId;
        private decimal _CustomerLevelRatio;
        private int _ProductCommissionType;
        private int _ProductCommissionType2;
        private decimal _DisProductDiscount;
        private decimal _DisProductDiscount2;
        private decimal _Income;
        private decimal _Income2;
        private decimal _Thrift2;
        private decimal _Thrift;
        private decimal _Discount;
        private string _LevelItem;
        /// <summary>
        /// Defaults to false; the class does not consult it when LevelTwo or LevelTwoIncome is
        /// read.
        /// </summary>
        private bool _IsDisabledAllTwoLevel;
        /// <summary>
        /// 商品Id
        /// </summary>
        public Int64 ProductId
        {
            set { _ProductId = value; }
            get { return _ProductId; }
        }

        /// <summary>
        /// 商品Id
        /// </summary>
        public String ProductIdStr
        {
            // Reads the field rather than the property, which gives the same result because
            // ProductId's getter returns the field unchanged; an unset id gives "0".
            get { return _ProductId.ToString(); }
        }

        /// <summary>
        /// 1级佣金比例
        /// </summary>
        public decimal LevelOneIncome
        {
            set { _LevelOneIncome = value; }
            get { return _LevelOneIncome; }
        }

        /// <summary>
        /// 2级佣金比例
        /// </summary>
        public decimal LevelTwoIncome
        {
            set { _LevelTwoIncome = value; }
            get { return _LevelTwoIncome; }
        }

        /// <summary>
        /// LevelOne and LevelTwo are separate from LevelOneIncome and LevelTwoIncome; none of them
        /// is computed from the others.
        /// </summary>
        public decimal LevelOne
        {
            set { _levelone = value; }
            get { return _levelone; }
        }

        public decimal LevelTwo
        {
            set { _leveltwo = value; }
            get { return _leveltwo; }
        }

        public long CustomerLevelId
        {
            set { _CustomerLevelId = value; }
            get { return _CustomerLevelId; }
        }

        /// <summary>
        /// Stored as given; no range such as 0 to 1 is checked.
        /// </summary>
        public decimal CustomerLevelRatio
        {
            set { _CustomerLevelRatio = value; }
            get { return _CustomerLevelRatio; }
        }

        /// <summary>
        /// The commission type codes are plain ints; any value is accepted, and the second-level
        /// counterpart is set independently.
        /// </summary>
        public int ProductCommissionType
        {
            set { _ProductCommissionType = value; }
            get { return _ProductCommissionType; }
        }

        public int ProductCommissionType2
        {
            set { _ProductCommissionType2 = value; }
            get { return _ProductCommissionType2; }
        }

        public decimal DisProductDiscount
        {
            set { _DisProductDiscount = value; }
            get { return _DisProductDiscount; }
        }

        public decimal DisProductDiscount2
        {
            set { _DisProductDiscount2 = value; }
            get { return _DisProductDiscount2; }
        }

        /// <summary>
        /// Income, Income2, Thrift, Thrift2 and Discount are stored results; this class does no
        /// commission arithmetic to produce them.
        /// </summary>
        public decimal Income
        {
            set { _Income = value; }
            get { return _Income; }
        }

        public decimal Income2
        {
            set { _Income2 = value; }
            get { return _Income2; }
        }

        public decimal Thrift2
        {
            set { _Thrift2 = value; }
            get { return _Thrift2; }
        }

        public decimal Thrift
        {
            set { _Thrift = value; }
            get { return _Thrift; }
        }

        public decimal Discount
        {
            set { _Discount = value; }
            get { return _Discount; }
        }

        /// <summary>
        /// Free text; nothing here parses it.
        /// </summary>
        public string LevelItem
        {
            set { _LevelItem = value; }
            get { return _LevelItem; }
        }

        public bool IsDisabledAllTwoLevel
        {
            set { _IsDisabledAllTwoLevel = value; }
            get { return _IsDisabledAllTwoLevel; }
        }


        /// <summary>
        /// 晋升佣金比例 自定义(在页面合并是否累加)
        /// </summary>
        public string UpgradeItem { get; set; }

        /// <summary>
        /// Id of the commission set-up itself, distinct from ProductId.
        /// </summary>
        private long _id;
        /// <summary>
        ///   分销佣金ID
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Formats Id on every read, so it always matches the current Id.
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
        private Guid _customerid;
        /// <summary>
        ///   客户ID
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// Only stored; nothing in the class skips or zeroes commission values when it is false.
        /// </summary>
        private bool _switch;
        /// <summary>
        ///   分销开关
        /// </summary>
        public bool Switch
        {
            set { _switch = value; }
            get { return _switch; }
        }
        private string _title;
        /// <summary>
        ///   分销名称
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// Any int is accepted; the ratio, income and discount members cover two levels.
        /// </summary>
        private int _distributionlevel;
        /// <summary>
        ///   分级层数
        /// </summary>
        public int DistributionLevel
        {
            set { _distributionlevel = value; }
            get { return _distributionlevel; }
        }
        /// <summary>
        /// The summary expects 0 or 1, but the setter accepts any int.
        /// </summary>
        private int _type;
        /// <summary>
        ///   分销条件(0:条件分销|1:指定分销)
        /// </summary>
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
        private decimal _orderamount;
        /// <summary>
        ///   订单金额
        /// </summary>
        public decimal OrderAmount
        {
            set { _orderamount = value; }
            get { return _orderamount; }
        }
        /// <summary>
        /// Uses the same 0/1 scheme as TwoRecruitState; each level's state is set separately.
        /// </summary>
        private int _onerecruitstate;
        /// <summary>
        ///   1级招募状态(0:激活|1:审核)
        /// </summary>
        public int OneRecruitState
        {
            set { _onerecruitstate = value; }
            get { return _onerecruitstate; }
        }
        private int _tworecruitstate;
        /// <summary>
        ///   2级招募状态(0:激活|1:审核)
        /// </summary>
        public int TwoRecruitState
        {
            set { _tworecruitstate = value; }
            get { return _tworecruitstate; }
        }
        private bool _isoneself;
        /// <summary>
        ///   是否允许未购买用户自购下单
        /// </summary>
        public bool IsOneself
        {
            set { _isoneself = value; }
            get { return _isoneself; }
        }
        /// <summary>
        /// CheckDays is kept even when IsCheck is false; the flag does not clear it.
        /// </summary>
        private bool _ischeck;
        /// <summary>
        ///   下单后是否需要审核
        /// </summary>
        public bool IsCheck
        {
            set { _ischeck = value; }
            get { return _ischeck; }
        }
        private int _checkdays;
        /// <summary>
        ///   订单审核天数
        /// </summary>
        public int CheckDays
        {
            set { _checkdays = value; }
            get { return _checkdays; }
        }
        /// <summary>
        /// Likewise, TimingDays keeps its value whatever IsTiming holds.
        /// </summary>
        private bool _istiming;
        /// <summary>
        ///   是否定时扣留
        /// </summary>
        public bool IsTiming
        {
            set { _istiming = value; }
            get { return _istiming; }
        }
        private int _timingdays;
        /// <summary>
        ///   定时扣留天数
        /// </summary>
        public int TimingDays
        {
            set { _timingdays = value; }
            get { return _timingdays; }
        }
        private string _remark;
        /// <summary>
        ///   备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// Only a flag; setting it does not clear any other field.
        /// </summary>
        private bool _release;
        /// <summary>
        ///   删除标识
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        private string _creater;
        /// <summary>
        ///   创建人账户
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        private DateTime _createtime;
        /// <summary>
        ///   创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        private string _modifier;
        /// <summary>
        ///   修改人账户
        /// </summary>
        public string Modifier
        {
            set { _modifier = value; }
            get { return _modifier; }
        }
        private DateTime _updatetime;
        /// <summary>
        ///   修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// Stored as given; this class does not itself do the level-one plus level-two summing it
        /// describes.
        /// </summary>
        private bool _issumall;
        /// <summary>
        ///   1级和2级是否累加全部
        /// </summary>
        public bool IsSumAll
        {
            set { _issumall = value; }
            get { return _issumall; }
        }
        /// <summary>
        /// IsUpgradeCondition, IsUpgradePay, IsPayOne and PayOnePercent are independent;
        /// PayOnePercent keeps its value even when IsPayOne is false, and its scale is not checked.
        /// </summary>
        private bool _isupgradecondition;
        /// <summary>
        ///   1级用户是否订货达到晋升条件
        /// </summary>
        public bool IsUpgradeCondition
        {
            set { _isupgradecondition = value; }
            get { return _isupgradecondition; }
        }
        private bool _isupgradepay;
        /// <summary>
        ///   1级用户是否缴纳晋升保证金
        /// </summary>
        public bool IsUpgradePay
        {
            set { _isupgradepay = value; }
            get { return _isupgradepay; }
        }
        private bool _ispayone;
        /// <summary>
        ///   1级用户首次缴费
        /// </summary>
        public bool IsPayOne
        {
            set { _ispayone = value; }
            get { return _ispayone; }
        }
        private decimal _payonepercent;
        /// <summary>
        ///   首元购百分比
        /// </summary>
        public decimal PayOnePercent
        {
            set { _payonepercent = value; }
            get { return _payonepercent; }
        }
    }
}
