/*
 * Describes one commission grant made against an order, for first-level and second-level
 * distributors. The Model region holds the stored columns: order and customer keys, settlement
 * status and timing rules, each level's distributor id, amount and income, and the rule text. The
 * extension region holds figures a query fills in, such as order, customer and distributor names,
 * settled and pending totals, and commission sums split by WeChat, non-WeChat and other payment.
 * Only the *Str properties and LevelName compute anything; the *Str properties turn long ids into
 * strings and LevelName reads one token out of RuleDetail.
 */
using System;
using System.ComponentModel;

namespace BraveRel.Model
{
    /// <summary>
    /// 分销佣金兑现表
    /// </summary>
    [Serializable]
    public class DistributionCommissionGrant
    {
        #region 扩展属性
        /// <summary>
        /// The Description attributes attach Chinese display labels to these columns, which
        /// System.ComponentModel reflection can read.
        /// </summary>
        [Description("订单号")]
        public string OrderNo { get; set; }
        [Description("订单金额")]
        public decimal NewSumPrice { get; set; }
        [Description("订单状态")]
        public int OrderState { get; set; }
        [Description("付款状态")]
        public int PaymentState { get; set; }
        public string PartName { get; set; }
        [Description("订单结算名")]
        public string PayMethodName { get; set; }
        [Description("订单来源")]
        public int OrderSource { get; set; }
        public bool IsSpecial { get; set; }
        public decimal SpecialPrice { get; set; }


        [Description("客户名称")]
        public string CustomerName { get; set; }
        [Description("一级分销员名称")]
        public string SalesOneName { get; set; }
        [Description("二级分销员名称")]
        public string SalesTwoName { get; set; }
        [Description("所属业务员")]
        public string StaffName { get; set; }
        [Description("开单员")]
        public string MerchandiserName { get; set; }
        /// <summary>
        /// Derived from RuleDetail on every read. The text is split on both ':' and ',' and the
        /// fifth piece is returned, for example "2:10,5,0,1," splits into "2","10","5","0","1",""
        /// and yields "1".
        /// </summary>
        public string LevelName
        {
            get
            {
                // A null or empty RuleDetail yields an empty string rather than an exception.
                if (!string.IsNullOrEmpty(RuleDetail))
                {
                    var ruleDetails = RuleDetail.Split(new[] { ':', ',' });
                    // With four pieces or fewer there is no index 4, so the result is "".
                    if (ruleDetails.Length > 4)
                    {
                        return ruleDetails[4];
                    }
                }
                return "";
            }
            // The setter discards whatever is assigned, so a mapper or deserializer writing
            // LevelName has no effect and the value always comes from RuleDetail.
            set
            {
            }
        }
        /// <summary>
        /// Settled, pending, today's and unconfirmed amounts are plain stored figures; nothing here
        /// derives them from the per-level amounts below.
        /// </summary>
        public decimal SettledCommission { get; set; }
        public decimal WaitSettledCommission { get; set; }
        public decimal TodayAmount { get; set; }
        public decimal UnconfirmAmount { get; set; }

        /// <summary>
        /// GrantTypes is a free-form string, separate from the integer GrantType column.
        /// </summary>
        public string GrantTypes { get; set; }

        public string SalesOnePhone { get; set; }
        public string SalesTwoPhone { get; set; }
        /// <summary>
        /// ProtectionType is stored as given, with no meaning assigned to its values here.
        /// </summary>
        public int ProtectionType { get; set; }

        //微信支付总额
        public decimal WxPayMoney { get; set; }
        //非微信支付总额
        public decimal NoWxPayMoney { get; set; }

        //微信支付,一级发放的佣金总和
        public decimal WxCommissionOne { get; set; }
        //非微信支付,一级发放的佣金总和
        public decimal NoWxCommissionOne { get; set; }
        //其他支付,一级发放的佣金总和
        public decimal OtherCommissionOne { get; set; }

        //微信支付,二级发放的佣金总和
        public decimal WxCommissionTwo { get; set; }
        //非微信支付,二级发放的佣金总和
        public decimal NoWxCommissionTwo { get; set; }
        //其他支付,二级发放的佣金总和
        public decimal OtherCommissionTwo { get; set; }

        /// <summary>
        //接口中实际给分销员的佣金总和
        /// </summary>
        //一级
        //微信
        public decimal WxCommissionOnePayed { get; set; }
        //非微信
        public decimal NoWxCommissionOnePayed { get; set; }
        //转入余额
        public decimal OneTransferCommission { get; set; }

        //二级
        //微信
        public decimal WxCommissionTwoPayed { get; set; }
        //非微信
        public decimal NoWxCommissionTwoPayed { get; set; }
        //转入余额
        public decimal TwoTransferCommission { get; set; }

        /// <summary>
        /// 付款方式 3-->微信，7-->现金支付，1-->银行卡支付，6-账户余额支付，,个其它支付方式，多个时用,隔开
        /// </summary>
        public string PaymentTypes { get; set; }
        #endregion

        #region Model
        /// <summary>
        /// None of these fields has an initializer, so a new instance has 0 numbers, Guid.Empty
        /// ids, false flags, null strings and DateTime.MinValue times until a loader fills them.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _orderid;
        private decimal _orderamount;
        private int _settlementstatus;
        private int _granttype;
        private bool _isoneself;
        private bool _ischeck;
        private int _checkdays;
        private int _istimingtype;
        private int _timingdays;
        private long _salesoneid;
        private decimal _salesoneamount;
        private long _salestwoid;
        private decimal _salestwoamount;
        private DateTime _settlementtime;
        private DateTime _updatetime;
        private string _settlementremark;
        private string _ruledetail;
        private string _ruledescription;
        private bool _ischange;
        private bool _release;
        private DateTime _createtime;
        private int _selftype;
        private decimal _salesoneincome;
        private decimal _salestwoincome;
        private int _finishprofitstate;
        
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// A read-only decimal text form of Id with no field of its own, so it always tracks Id;
        /// OrderIdStr, SalesOneIdStr and SalesTwoIdStr follow the same pattern.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// 订单表Id
        /// </summary>
        public long OrderId
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal OrderAmount
        {
            // OrderAmount is a separate stored column from the extension field NewSumPrice, and
            // nothing here keeps the two in sync.
            set { _orderamount = value; }
            get { return _orderamount; }
        }
        /// <summary>
        /// 结算状态:0=>未结算，1=>已结算
        /// </summary>
        public int SettlementStatus
        {
            // Any int is accepted; the documented 0 and 1 are not enforced.
            set { _settlementstatus = value; }
            get { return _settlementstatus; }
        }
        /// <summary>
        /// 返利类型:来同一配置表
        /// </summary>
        public int GrantType
        {
            // GrantType is stored as a raw int with no check against the configuration it refers
            // to.
            set { _granttype = value; }
            get { return _granttype; }
        }
        /// <summary>
        /// 是否自购返利
        /// </summary>
        public bool IsOneself
        {
            set { _isoneself = value; }
            get { return _isoneself; }
        }
        /// <summary>
        /// 是否确认收货后返利
        /// </summary>
        public bool IsCheck
        {
            set { _ischeck = value; }
            get { return _ischeck; }
        }
        /// <summary>
        /// 确认收货后N天返利
        /// </summary>
        public int CheckDays
        {
            // CheckDays applies together with IsCheck, but the model stores both independently and
            // does not require days to be positive.
            set { _checkdays = value; }
            get { return _checkdays; }
        }
        /// <summary>
        /// 是否定时结算分销费用
        /// </summary>
        public int IsTimingType
        {
            // IsTimingType is an int, not a bool, so it can carry more than two values even though
            // its name reads like a flag.
            set { _istimingtype = value; }
            get { return _istimingtype; }
        }
        /// <summary>
        /// 定时结算N天
        /// </summary>
        public int TimingDays
        {
            set { _timingdays = value; }
            get { return _timingdays; }
        }
        /// <summary>
        /// 一级上级Id
        /// </summary>
        public long SalesOneId
        {
            // A zero SalesOneId or SalesTwoId is stored like any other id; the model itself does
            // not mark a missing level.
            set { _salesoneid = value; }
            get { return _salesoneid; }
        }
        public string SalesOneIdStr
        {
            get { return SalesOneId.ToString(); }
        }
        /// <summary>
        /// 一级上级佣金
        /// </summary>
        public decimal SalesOneAmount
        {
            set { _salesoneamount = value; }
            get { return _salesoneamount; }
        }
        /// <summary>
        /// 二级上级Id
        /// </summary>
        public long SalesTwoId
        {
            set { _salestwoid = value; }
            get { return _salestwoid; }
        }
        public string SalesTwoIdStr
        {
            get { return SalesTwoId.ToString(); }
        }
        /// <summary>
        /// 二级上级佣金
        /// </summary>
        public decimal SalesTwoAmount
        {
            set { _salestwoamount = value; }
            get { return _salestwoamount; }
        }
        /// <summary>
        /// 结算时间
        /// </summary>
        public DateTime SettlementTime
        {
            set { _settlementtime = value; }
            get { return _settlementtime; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// 结算备注
        /// </summary>
        public string SettlementRemark
        {
            set { _settlementremark = value; }
            get { return _settlementremark; }
        }
        /// <summary>
        /// 返利规则详情:2:10,5,0,1,
        /// </summary>
        public string RuleDetail
        {
            // RuleDetail is the only input to LevelName, so changing its token layout changes
            // which piece LevelName returns.
            set { _ruledetail = value; }
            get { return _ruledetail; }
        }
        /// <summary>
        /// 规则描述:一级佣金:1,二级佣金:0,二级佣金需满足:客户数不限,上级总佣金不限
        /// </summary>
        public string RuleDescription
        {
            // RuleDescription is kept as separate text and is not parsed by anything in this
            // class.
            set { _ruledescription = value; }
            get { return _ruledescription; }
        }
        /// <summary>
        /// 是否是更改过
        /// </summary>
        public bool IsChange
        {
            set { _ischange = value; }
            get { return _ischange; }
        }
        public bool Release
        {
            // Release is a plain flag with no behaviour attached here.
            set { _release = value; }
            get { return _release; }
        }
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 分销员类型:1=>终端客户，2=>拓展员
        /// </summary>
        public int SelfType
        {
            // SelfType accepts any int; the documented codes are not validated.
            set { _selftype = value; }
            get { return _selftype; }
        }
        /// <summary>
        /// 一级收益
        /// </summary>
        public decimal SalesOneIncome
        {
            // Income per level is stored separately from the per-level commission amounts above
            // and is not computed from them.
            set { _salesoneincome = value; }
            get { return _salesoneincome; }
        }
        /// <summary>
        /// 二级收益
        /// </summary>
        public decimal SalesTwoIncome
        {
            set { _salestwoincome = value; }
            get { return _salestwoincome; }
        }
        /// <summary>
        /// 完成收益:0=>未完成，1=>已完成
        /// </summary>
        public int FinishProfitState
        {
            // FinishProfitState is an int flag stored as given.
            set { _finishprofitstate = value; }
            get { return _finishprofitstate; }
        }        
        #endregion Model

    }
}
