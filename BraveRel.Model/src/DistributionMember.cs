/*
 * Describes one distributor: stored identity and contact data, WeChat and mini-program ids,
 * distribution level, audit and use state, a login account, withdrawal settings and optional
 * self-shop branding. It also carries figures a query fills in, such as staff and inviter names,
 * invitation counts, commission totals, join counts per period and bank details. A few read-only
 * properties compute display values on each read from stored fields: formatted creation and birth
 * dates, an audit label, a three-day indicator and a recruited-by-other flag. Several backing
 * fields are declared away from their properties, some in the other region.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class DistributionMember
    {
        #region 扩展属性
        
        /// <summary>
        /// The extension name and phone fields default to string.Empty, so unfilled values read as
        /// "" rather than null.
        /// </summary>
        private string _CustomerName = string.Empty;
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
        private string _StaffName = string.Empty;
        public string StaffName
        {
            get
            {
                return _StaffName;
            }
            set
            {
                _StaffName = value;
            }
        }
        private string _InviterName = string.Empty;
        public string InviterName
        {
            get
            {
                return _InviterName;
            }
            set
            {
                _InviterName = value;
            }
        }
        private string _InviterPhone = string.Empty;
        public string InviterPhone
        {
            get
            {
                return _InviterPhone;
            }
            set
            {
                _InviterPhone = value;
            }
        }
        /// <summary>
        /// StaffId defaults to Guid.Empty until a query assigns it.
        /// </summary>
        private System.Guid _StaffId = Guid.Empty;
        public Guid StaffId
        {
            get
            {
                return _StaffId;
            }
            set
            {
                _StaffId = value;
            }
        }
        /// <summary>
        /// This field backs SettledCommission further down, while the ASK* properties that follow
        /// use fields declared in the Model region.
        /// </summary>
        private decimal _SettledCommission = 0;
        /// <summary>
        /// The ASK* counts are longs and the ASK order total is a decimal, each a plain stored
        /// figure with no derivation here.
        /// </summary>
        public long ASKPeopleAmount
        {
            get
            {
                return _ASKPeopleAmount;
            }
            set
            {
                _ASKPeopleAmount = value;
            }
        }

        public long ASKOrderAmount
        {
            get
            {
                return _ASKOrderAmount;
            }
            set
            {
                _ASKOrderAmount = value;
            }
        }

        public decimal ASKOrderTotal
        {
            get
            {
                return _ASKOrderTotal;
            }
            set
            {
                _ASKOrderTotal = value;
            }
        }

        public decimal OrderTotal
        {
            get { return _OrderTotal; }
            set { _OrderTotal = value; }
        }

        public decimal SettledCommission
        {
            get
            {
                return _SettledCommission;
            }
            set
            {
                _SettledCommission = value;
            }
        }
        private decimal _WaitSettledCommission = 0;
        public decimal WaitSettledCommission
        {
            get
            {
                return _WaitSettledCommission;
            }
            set
            {
                _WaitSettledCommission = value;
            }
        }
        /// <summary>
        /// CommissionTotal is stored on its own, not summed from settled and pending commission, so
        /// nothing here keeps the three consistent.
        /// </summary>
        private decimal _CommissionTotal = 0;
        public decimal CommissionTotal
        {
            get
            {
                return _CommissionTotal;
            }
            set
            {
                _CommissionTotal = value;
            }
        }
        private decimal _DistributionRewards = 0;
        public decimal DistributionRewards
        {
            get
            {
                return _DistributionRewards;
            }
            set
            {
                _DistributionRewards = value;
            }
        }
        /// <summary>
        /// DistributionRewards and Contribution default to 0 and are only read and written.
        /// </summary>
        private decimal _Contribution = 0;
        public decimal Contribution
        {
            get
            {
                return _Contribution;
            }
            set
            {
                _Contribution = value;
            }
        }

        /// <summary>
        /// These auto-properties carry the level setting, today's and unconfirmed commission, and
        /// switch state as supplied, with no logic.
        /// </summary>
        public string SettingName { get; set; }
        public int SettingLevel { get; set; }
        public decimal TodayCommission { get; set; }
        public decimal UnConfirmCommission { get; set; }
        public bool DistributionSwitch { get; set; }
        //分销等级名称
        public string DistributionLevelName { get; set; }
        //分销等级index
        public int DistributionLevelIndex { get; set; }
        public int BindCustomerCount { get; set; }

        /// <summary>
        /// The custom format gives year-month-day plus 24-hour time, for example a 2:05 pm creation
        /// shows as "… 14:05". The ':' is the current culture's time separator, and an unset
        /// CreateTime formats as year 0001.
        /// </summary>
        public string CreateTimeStr
        {
            get { return CreateTime.ToString("yyyy-MM-dd HH:mm"); }
        }
        /// <summary>
        /// Maps 1, 2 and 3 to their labels. Any other value, including the default 0, yields an
        /// empty string.
        /// </summary>
        public string AuditStateStr
        {
            get
            {
                var state = "";
                switch (AuditState)
                {
                    case 1:
                        state = "审核通过";
                        break;
                    case 2:
                        state = "待审核";
                        break;
                    case 3:
                        state = "未通过";
                        break;
                    default:
                        state = string.Empty;
                        break;
                }
                return state;
            }
        }
        public string BirthDateStr
        {
            get
            {
                // Both DateTime.MinValue, the unset default, and SqlDateTime.MinValue, the
                // earliest value SQL Server's datetime type holds, are treated as no birth date
                // and shown as empty.
                if (BirthDate == DateTime.MinValue || BirthDate == (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue)
                {
                    return string.Empty;
                }
                else
                {
                    // Known dates are formatted with a year-month-day pattern and no time part.
                    return BirthDate.ToString("yyyy-MM-dd");
                }
            }
        }

        /// <summary>
        /// 开启下级代理级数
        /// </summary>
        public int OpenDistributionLevel
        {
            // Backed by _OpenDistributionLevel, declared at the end of this region.
            get
            {
                return _OpenDistributionLevel;
            }
            set
            {
                _OpenDistributionLevel = value;
            }
        }

        /// <summary>
        /// 订单总额
        /// </summary>
        public decimal OrderAmountTotal
        {
            get
            {
                return _OrderAmountTotal;
            }
            set
            {
                _OrderAmountTotal = value;
            }
        }

        /// <summary>
        /// 是否在三天内成功开单
        /// </summary>
        public int IsThreeDayBefore
        {
            // Subtracting CreateTime from local DateTime.Now gives whole days via TimeSpan.Days,
            // which truncates: 3 days 23 hours counts as 3 and returns 0, 4 days returns 1. A
            // future CreateTime gives a negative count and also returns 0, while an unset MinValue
            // returns 1. CreateTime must be local time for this comparison to hold.
            get
            {
                var time = CreateTime;
                if ((DateTime.Now.Subtract(time)).Days <= 3)
                {
                    return 0;
                }
                return 1;
            }
           
        }

        /// <summary>
        /// 拉新成功的他人用户数量
        /// </summary>
        public int RecruitedByOtherCounts { get; set; }

        /// <summary>
        /// 是否为被他人拉新的用户
        /// false 否 true 是
        /// </summary>
        public bool IsRecruitedByOther
        {
            // True only for a positive count; zero and negative counts both give false.
            get { 
                if(RecruitedByOtherCounts <= 0)
                    return false;

                return true;
            }
         
        }

        /// <summary>
        /// 扩展属性 银行信息
        /// </summary>
        public string BankInfo { get; set; }

        /// <summary>
        /// 扩展属性 银行名称
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 扩展属性 银行账号
        /// </summary>
        public string BankAccount { get; set; }

        /// <summary>
        /// 扩展属性 银行账户名称
        /// </summary>
        public string BankAccountName { get; set; }

        /// <summary>
        /// The join and member counts are plain stored figures, each 0 unless a query sets them.
        /// </summary>
        public int DistributionMemberTwoCounts { get; set; }

        public int TodayJoinDisMemeberCount { get; set; }

        public int WeekJoinDisMemeberCount { get; set; }

        public int MonthJoinDisMemeberCount { get; set; }

        public int TodayJoinDisCustomerCount { get; set; }

        public int WeekJoinDisCustomerCount { get; set; }

        public int MonthJoinDisCustomerCount { get; set; }

        /// <summary>
        /// Nickname2 and avatarUrl are separate from the stored Nickname and Photo fields and are
        /// not linked to them.
        /// </summary>
        public string Nickname2 { get; set; }

        public string avatarUrl { get; set; }
        
        /// <summary>
        /// 总支付佣金额
        /// </summary>
        private decimal _OrderAmountTotal;
        /// <summary>
        /// 开启代理级数
        /// </summary>
        private int _OpenDistributionLevel;
        
        /// <summary>
        /// 总提现额
        /// </summary>
        private decimal _OrderTotal;
        #endregion

        #region Model
        /// <summary>
        /// Most string fields start as "", but _modifier, _authopenid, _account, _password and
        /// _selfshoplogo, plus the mini-program ids further down, start as null, so readers of
        /// those need null checks.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _affidataid;
        private Guid _customerid;
        private long _ASKPeopleAmount;
        private long _ASKOrderAmount;
        private decimal _ASKOrderTotal;
        private string _name = string.Empty;
        private string _nickname = string.Empty;
        private string _photo = string.Empty;
        /// <summary>
        /// _birthdate defaults to DateTime.MinValue, which BirthDateStr shows as empty.
        /// </summary>
        private DateTime _birthdate;
        private string _identitynumber = string.Empty;
        private string _wxopenid = string.Empty;
        private string _wxname = string.Empty;
        private string _wxnumber = string.Empty;
        private string _phonenumber = string.Empty;
        private string _email = string.Empty;
        private string _qq = string.Empty;
        private string _remark = string.Empty;
        private long _distributionlevelid;
        private int _distributionlevel;
        private int _auditstate;
        private int _usestate;
        private bool _release;
        private Guid _inviterid;
        private Guid _firststaffid;
        private DateTime _createtime;
        private string _modifier;
        private DateTime _updatetime;
        private string _authopenid;
        private string _account;
        private string _password;
        private string _selfshopname = string.Empty;
        private string _selfshoplogo;
        private string _selfshoplinkmanname = string.Empty;
        private string _selfshoplinkmanphone = string.Empty;
        /// <summary>
        /// 编码
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// IdStr and DistributionLevelIdStr are read-only text forms of their long ids, with no
        /// fields of their own.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 团队编号
        /// </summary>
        public Guid QuarazoDataId
        {
            // QuarazoDataId is backed by _affidataid.
            set { _affidataid = value; }
            get { return _affidataid; }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
      
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname
        {
            set { _nickname = value; }
            get { return _nickname; }
        }
        /// <summary>
        /// 头像
        /// </summary>
        public string Photo
        {
            set { _photo = value; }
            get { return _photo; }
        }
        /// <summary>
        /// 出生日期
        /// </summary>
        public DateTime BirthDate
        {
            set { _birthdate = value; }
            get { return _birthdate; }
        }
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdentityNumber
        {
            set { _identitynumber = value; }
            get { return _identitynumber; }
        }
        /// <summary>
        /// 绑定OpenId
        /// </summary>
        public string WXOpenId
        {
            set { _wxopenid = value; }
            get { return _wxopenid; }
        }
        /// <summary>
        /// 绑定微信名称
        /// </summary>
        public string WXName
        {
            set { _wxname = value; }
            get { return _wxname; }
        }
        /// <summary>
        /// 微信号
        /// </summary>
        public string WXNumber
        {
            set { _wxnumber = value; }
            get { return _wxnumber; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string PhoneNumber
        {
            set { _phonenumber = value; }
            get { return _phonenumber; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// QQ
        /// </summary>
        public string QQ
        {
            set { _qq = value; }
            get { return _qq; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 分销等级
        /// </summary>
        public long DistributionLevelId
        {
            set { _distributionlevelid = value; }
            get { return _distributionlevelid; }
        }
        public string DistributionLevelIdStr
        {
            get { return DistributionLevelId.ToString(); }
        }
        /// <summary>
        /// 分销级别:0=>店员级,1=>经理级,3=>代理级(整数)
        /// </summary>
        public int DistributionLevel
        {
            // Any int is stored; the documented level codes are not checked.
            set { _distributionlevel = value; }
            get { return _distributionlevel; }
        }
        /// <summary>
        /// 审核状态:1=审核通过,2=待审核,3=未通过
        /// </summary>
        public int AuditState
        {
            // AuditState is the input to AuditStateStr, so values outside 1 to 3 display as empty.
            set { _auditstate = value; }
            get { return _auditstate; }
        }
        /// <summary>
        /// 启用状态:1=>启用,2=>停用
        /// </summary>
        public int UseState
        {
            // UseState accepts any int, not only the documented two codes.
            set { _usestate = value; }
            get { return _usestate; }
        }
        /// <summary>
        /// 已弃用:已删除的状态标记为:true,未删除的状态标记为:false
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 上级员工编号
        /// </summary>
        public Guid InviterId
        {
            // InviterId and FirstStaffid are Guids defaulting to Guid.Empty until assigned.
            set { _inviterid = value; }
            get { return _inviterid; }
        }
        /// <summary>
        /// 成为分销员第一次归属平台员工编码
        /// </summary>
        public Guid FirstStaffid
        {
            set { _firststaffid = value; }
            get { return _firststaffid; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            // CreateTime feeds both CreateTimeStr and IsThreeDayBefore.
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string Modifier
        {
            set { _modifier = value; }
            get { return _modifier; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// 认证凭证
        /// </summary>
        public string AuthOpenId
        {
            set { _authopenid = value; }
            get { return _authopenid; }
        }
        /// <summary>
        /// 登陆账号
        /// </summary>
        public string Account
        {
            set { _account = value; }
            get { return _account; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            set { _password = value; }
            get { return _password; }
        }
        /// <summary>
        /// 累积可提现金额
        /// </summary>
        private decimal _accumulationamount;
        /// <summary>
        /// AccumulationAmount defaults to 0 and is only stored here; nothing in the class adds to
        /// or subtracts from it.
        /// </summary>
        public decimal AccumulationAmount
        {
            set { _accumulationamount = value; }
            get { return _accumulationamount; }
        }
        /// <summary>
        /// 用户进行提现时，是否支付升级完成
        /// </summary>
        private bool _ispayupgrade;
        /// <summary>
        /// IsPayUpgrade defaults to false.
        /// </summary>
        public bool IsPayUpgrade
        {
            set { _ispayupgrade = value; }
            get { return _ispayupgrade; }
        }

        //小程序商城单独模块
        /// <summary>
        /// 开启单独的小程序商城功能
        /// </summary>
        private bool _isopenselfshopsetting;
        /// <summary>
        /// The self-shop switch defaults to false and is stored independently of the self-shop
        /// name, logo and contact fields below.
        /// </summary>
        public bool IsOpenSelfShopSetting
        {
            set { _isopenselfshopsetting = value; }
            get { return _isopenselfshopsetting; }
        }
        /// <summary>
        /// 自定义商城名称
        /// </summary>
        public string SelfShopName
        {
            set { _selfshopname = value; }
            get { return _selfshopname; }
        }
        /// <summary>
        /// 自定义商城Logo
        /// </summary>
        public string SelfShopLogo
        {
            set { _selfshoplogo = value; }
            get { return _selfshoplogo; }
        }
        /// <summary>
        /// 自定义商城联系人姓名
        /// </summary>
        public string SelfShopLinkmanName
        {
            set { _selfshoplinkmanname = value; }
            get { return _selfshoplinkmanname; }
        }
        /// <summary>
        /// 自定义商城联系人电话
        /// </summary>
        public string SelfShopLinkmanPhone
        {
            set { _selfshoplinkmanphone = value; }
            get { return _selfshoplinkmanphone; }
        }

        private string _wxsmallopenid;
        /// <summary>
        /// The mini-program open id and app id default to null.
        /// </summary>
        public string WXSmallOpenId
        {
            set { _wxsmallopenid = value; }
            get { return _wxsmallopenid; }
        }
        private string _wxsmallappid;
        public string WXSmallAppId
        {
            set { _wxsmallappid = value; }
            get { return _wxsmallappid; }
        }

        private bool _iswxreceiver;
        /// <summary>
        /// IsWxReceiver defaults to false.
        /// </summary>
        public bool IsWxReceiver
        {
            get{return _iswxreceiver;}
            set{_iswxreceiver = value;}
        }

        #endregion Model
    }
}
