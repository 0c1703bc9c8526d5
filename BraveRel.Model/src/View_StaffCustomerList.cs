/*
 * Holds one customer row as seen by a staff member: contact, billing, region, hierarchy,
 * staff-binding and shop-visit values. Nearly all properties pass straight through to a private
 * field or are auto-properties, and the *Str properties give long ids as text. The only real logic
 * is in the two visit-time properties. VisitShopTimeFormat turns VisitShopTime into fixed-format
 * text, or "" when it is unset. VisitShopTimeStr sorts it into a label for today, a number of days
 * ago, a month band or long ago, measured against the current clock. Both read VisitShopTime on
 * each call, so their results change as it changes and as time passes.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// This attribute lets runtime serialization copy every field, including the backing fields of
    /// the auto-properties near the end. The computed string properties hold nothing and are
    /// rebuilt when read.
    /// </summary>
    [Serializable]
    public 	class View_StaffCustomerList
	{

        private Guid _id;
		private Guid _manufacturersid;
		private string _customername;
		private string _customecode;
		/// <summary>
		/// Province, city and area are stored as ints; nothing here looks up their names.
		/// </summary>
		private int _province;
		private int _city;
		private int _area;
		private string _address;
		private string _zipcode;
		private string _companyphone;
		private string _fax;
		/// <summary>
		/// Signing dates default to DateTime.MinValue when never set, and no check keeps the end
		/// after the begin.
		/// </summary>
		private DateTime _signedbegintime;
		private DateTime _signedendtime;
		private string _linkmanname;
		private string _position;
		private string _linkmanphone;
		private string _email;
		private string _qq;
		private string _remark;
		private string _account;
		/// <summary>
		/// Held and returned exactly as set; this class does not transform it.
		/// </summary>
		private string _password;
		private string _bankaccountname;
		private string _bankname;
		private string _bankaccount;
		private string _invoicetitle;
		private string _taxpayercode;
		private DateTime _createtime;
		private bool _release;
        private bool _isban;
        private long _attributionareaid;
        private long _levelid;
        private long _warehouseid;
        private decimal _deposit;
        private Guid _staffid;
        private Guid _staffcommissionerid;
        private bool _ismultilevel;
        private int _levelnum;
        /// <summary>
        /// _parentid (a Guid) and _parent (a long) are two separate parent fields behind ParentId
        /// and Parent; setting one does not update the other.
        /// </summary>
        private Guid _parentid;
        private long _parent;
        private int _accounttype;
        private string _logisticscompanys;
        /// <summary>
        /// Plain int. Values other than 1 or 2 are accepted as they are, including the default 0 on
        /// a new row.
        /// </summary>
        private int _paymentmethod;
        /// <summary>
        /// _paymethod is a Guid id kept apart from the int _paymentmethod; neither is derived from
        /// the other.
        /// </summary>
        private Guid _paymethod;
        private long _distributionmemberid;
        private string _headImg;
        /// <summary>
        /// OldStaffId and BindStaffTime are only stored; changing StaffId does not fill them here.
        /// </summary>
        private Guid _oldstaffid;
        private DateTime _bindstafftime;
        /// <summary>
        /// 客户Id
        /// </summary>
        public Guid Id
        {
            set{ _id=value;}
            get{return _id;}
        }
		/// <summary>
		/// 厂家Id
		/// </summary>
		public Guid ManufacturersId
        {
            set{ _manufacturersid=value;}
            get{return _manufacturersid;}
        }
		/// <summary>
		/// 客户名称
		/// </summary>
		public string CustomerName
        {
            set{ _customername=value;}
            get{return _customername;}
        }
		/// <summary>
		/// 客户编号
		/// </summary>
		public string CustomeCode
        {
            set{ _customecode=value;}
            get{return _customecode;}
        }
		/// <summary>
		/// 省/直辖市
		/// </summary>
		public int Province
        {
            set{ _province=value;}
            get{return _province;}
        }
		/// <summary>
		/// 市/区
		/// </summary>
		public int City
        {
            set{ _city=value;}
            get{return _city;}
        }
		/// <summary>
		/// 县
		/// </summary>
		public int Area
        {
            set{ _area=value;}
            get{return _area;}
        }
		/// <summary>
		/// 地址
		/// </summary>
		public string Address
        {
            set{ _address=value;}
            get{return _address;}
        }
		/// <summary>
		/// 邮政编码
		/// </summary>
		public string Zipcode
        {
            set{ _zipcode=value;}
            get{return _zipcode;}
        }
		/// <summary>
		/// 联系电话
		/// </summary>
		public string CompanyPhone
        {
            set{ _companyphone=value;}
            get{return _companyphone;}
        }
		/// <summary>
		/// 传真
		/// </summary>
		public string Fax
        {
            set{ _fax=value;}
            get{return _fax;}
        }
		/// <summary>
		/// 签约开始日期
		/// </summary>
		public DateTime SignedBeginTime
        {
            set{ _signedbegintime=value;}
            get{return _signedbegintime;}
        }
		/// <summary>
		/// 签约结束日期
		/// </summary>
		public DateTime SignedEndTime
        {
            set{ _signedendtime=value;}
            get{return _signedendtime;}
        }
		/// <summary>
		/// 联系人
		/// </summary>
		public string LinkmanName
        {
            set{ _linkmanname=value;}
            get{return _linkmanname;}
        }
		/// <summary>
		/// 职位
		/// </summary>
		public string Position
        {
            set{ _position=value;}
            get{return _position;}
        }
		/// <summary>
		/// 联系人电话
		/// </summary>
		public string LinkmanPhone
        {
            set{ _linkmanphone=value;}
            get{return _linkmanphone;}
        }
		/// <summary>
		/// 电子邮箱
		/// </summary>
		public string Email
        {
            set{ _email=value;}
            get{return _email;}
        }
		/// <summary>
		/// QQ
		/// </summary>
		public string Qq
        {
            set{ _qq=value;}
            get{return _qq;}
        }
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
        {
            set{ _remark=value;}
            get{return _remark;}
        }
		/// <summary>
		/// 账户
		/// </summary>
		public string Account
        {
            set{ _account=value;}
            get{return _account;}
        }
		/// <summary>
		/// 登录密码
		/// </summary>
		public string Password
        {
            set{ _password=value;}
            get{return _password;}
        }
		/// <summary>
		/// 开户银行名称
		/// </summary>
		public string BankAccountName
        {
            set{ _bankaccountname=value;}
            get{return _bankaccountname;}
        }
		/// <summary>
		/// 银行名称
		/// </summary>
		public string BankName
        {
            set{ _bankname=value;}
            get{return _bankname;}
        }
		/// <summary>
		/// 开户银行账户
		/// </summary>
		public string BankAccount
        {
            set{ _bankaccount=value;}
            get{return _bankaccount;}
        }
		/// <summary>
		/// 发票抬头
		/// </summary>
		public string InvoiceTitle
        {
            set{ _invoicetitle=value;}
            get{return _invoicetitle;}
        }
		/// <summary>
		/// 纳税人识别号
		/// </summary>
		public string TaxpayerCode
        {
            set{ _taxpayercode=value;}
            get{return _taxpayercode;}
        }
		/// <summary>
		/// 创建日期
		/// </summary>
		public DateTime CreateTime
        {
            set{ _createtime=value;}
            get{return _createtime;}
        }
		/// <summary>
		/// 发布
		/// </summary>
		public bool Release
        {
            set{ _release=value;}
            get{return _release;}
        }

        /// <summary>
        /// 是否停用
        /// </summary>
        public bool IsBan
        {
            set { _isban = value; }
            get { return _isban; }
        }
        /// <summary>
        /// 归属区域
        /// </summary>
        public long AttributionAreaId{ set{ _attributionareaid=value;}
            get{return _attributionareaid; } }
        /// <summary>
        /// Text form of AttributionAreaId, rebuilt on each read; e.g. 42 reads as "42", and an
        /// unset id reads as "0", not "".
        /// </summary>
        public string AttributionAreaIdStr
        {
            get { return AttributionAreaId.ToString(); }
        }

        /// <summary>
        /// 客户级别Id
        /// </summary>
        public long LevelId{ set{ _levelid=value;}
            get{return _levelid; } }
        /// <summary>
        /// Same text form, for LevelId.
        /// </summary>
        public string LevelIdStr
        {
            get { return LevelId.ToString(); }
        }

        /// <summary>
        /// 默认仓库
        /// </summary>
        public long WarehouseId{ set{ _warehouseid=value;}
            get{return _warehouseid; } }
        /// <summary>
        /// Same text form, for WarehouseId.
        /// </summary>
        public string WarehouseIdStr
        {
            get { return WarehouseId.ToString(); }
        }

        /// <summary>
        /// 保证金
        /// </summary>
        public decimal Deposit{ set{ _deposit=value;}
            get{return _deposit;}  }
        /// <summary>
		/// 员工Id
		/// </summary>
        public Guid StaffId
        {
            set { _staffid = value; }
            get { return _staffid; }
        }
        /// <summary>
		/// 提成员工Id
		/// </summary>
        public Guid StaffCommissionerId
        {
            set { _staffcommissionerid = value; }
            get { return _staffcommissionerid; }
        }

		/// <summary>
		/// 是否为多级
		/// </summary>
		public bool IsMultiLevel
        {
            set{ _ismultilevel=value;}
            get{return _ismultilevel;}
        }
		/// <summary>
		/// 层级数
		/// </summary>
		public int LevelNum
        {
            set{ _levelnum=value;}
            get{return _levelnum;}
        } 
        /// <summary>
		/// 父级
		/// </summary>
		public Guid ParentId
        {
            set{ _parentid=value;}
            get{return _parentid;}
        }
        /// <summary>
        /// 父级
        /// </summary>
         public long Parent{ set{ _parent=value;}
            get{return _parent;} }
        /// <summary>
        /// Text of the long Parent, not of the Guid ParentId.
        /// </summary>
        public string ParentStr
        {
            get { return Parent.ToString(); }
        }

        /// <summary>
        /// 账户类型
        /// </summary>
        public int AccountType
        {
            set { _accounttype = value; }
            get { return _accounttype; }
        }

        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompanys
        {
            set { _logisticscompanys = value; }
            get { return _logisticscompanys; }
        }

        /// <summary>
        /// 付款方式（1线上，2线下）
        /// </summary>
        public int PaymentMethod
        {
            set { _paymentmethod = value; }
            get { return _paymentmethod; }
        }

        /// <summary>
        /// 支付方式ID
        /// </summary>
        public Guid PayMethod{ set{ _paymethod=value;}
            get{return _paymethod; } }

        /// <summary>
        /// 返利分销会员Id
        /// </summary>
        public long DistributionMemberId
        {
            set { _distributionmemberid = value; }
            get { return _distributionmemberid; }
        }
        /// <summary>
        /// Same text form, for DistributionMemberId; an unset id gives "0".
        /// </summary>
        public string DistributionMemberIdStr
        {
            get { return DistributionMemberId.ToString(); }
        }
        /// <summary>
        /// 头像
        /// </summary>
        public string HeadImg
        {
            set { _headImg = value; }
            get { return _headImg; }
        }

        /// <summary>
        /// 记录转给员工前员工ID
        /// </summary>
        public Guid OldStaffId
        {
            get { return _oldstaffid; }
            set { _oldstaffid = value; }
        }
        //绑定转移时间
        public DateTime BindStaffTime
        {
            set { _bindstafftime = value; }
            get { return _bindstafftime; }
        }

        //是否会员绑定门店 后的第一次进店
        public bool IsNewBind { get; set; }
        //会员表扩展
        public string NickName { get; set; }
        /// <summary>
        /// OpenId, ShopId and the other member values here are auto-properties with no private
        /// field declared above.
        /// </summary>
        public string OpenId { get; set; }
        public long ShopId { get; set; }
        /// <summary>
        /// Text of ShopId, rebuilt on each read; an unset shop gives "0".
        /// </summary>
        public string ShopIdStr
        {
            get { return ShopId.ToString(); }
        }
        /// <summary>
        /// When unset this holds DateTime.MinValue, which the two properties below treat
        /// differently: the first returns "", and the second falls through to its last branch.
        /// </summary>
        public DateTime VisitShopTime{ get; set; }
        //最近一次进店时间
        public string VisitShopTimeFormat
        {
            get
            {
                // DateTime.MinValue is the default of an unset DateTime, so an unfilled visit time
                // shows as an empty string rather than as year 0001.
                if (VisitShopTime == DateTime.MinValue) return "";
                // Custom format of four-digit year, two-digit month and day, and 24-hour hour and
                // minute. The ":" is replaced by the current culture's time separator, while each
                // "-" is written as it is.
                return VisitShopTime.ToString("yyyy-MM-dd HH:mm");
            }
        }

        //进店时间
        public string VisitShopTimeStr
        {
            get
            {
                // Every branch below assigns this, so the empty start value is never returned.
                string colorCode = "";
                // DateTime.Now.Date is midnight at the start of today, so any visit after that
                // midnight counts as today, including a time later than now.
                if (VisitShopTime > DateTime.Now.Date)
                {
                    colorCode = "今天进店";
                }
                else if (VisitShopTime > DateTime.Now.AddDays(-30))
                {
                    // Days is the whole number of days in the elapsed span, truncated. With now at
                    // 10:00, a visit at 20:00 the day before is 14 hours back and gives "0天前进店". A
                    // visit at 09:00 three days before is 3 days 1 hour back and gives "3天前进店".
                    // This band stops just short of exactly 30 days back.
                    colorCode = string.Format("{0}天前进店", DateTime.Now.Subtract(VisitShopTime).Days);
                }
                else if (VisitShopTime > DateTime.Now.AddDays(-60))
                {
                    // Reached for visits more than 30 and at most 60 days back; the bands are 30
                    // days wide, not calendar months.
                    colorCode = string.Format("1个月前进店");
                }
                else if (VisitShopTime > DateTime.Now.AddDays(-90))
                {
                    // Reached for visits more than 60 and at most 90 days back.
                    colorCode = string.Format("2个月前进店");
                }
                else if (VisitShopTime > DateTime.Now.AddDays(-120))
                {
                    // Reached for visits more than 90 and at most 120 days back.
                    colorCode = string.Format("3个月前进店");
                }
                else
                {
                    // Any visit 120 days or more back ends here, including an unset
                    // DateTime.MinValue time.
                    colorCode = string.Format("很久没来过了");
                }
                // Always one of the six labels above, never null.
                return colorCode;
            }
        }

        //会员订单金额之和
        public decimal CustomerStaffOrderAmount { get; set; }
        //上一次会员订单金额之和
        public decimal OldCustomerStaffOrderAmount { get; set; }
	}
}
