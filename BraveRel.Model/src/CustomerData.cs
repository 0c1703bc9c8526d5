/*
 * Holds one customer record as a serializable set of properties. Most are a plain get and set over
 * a private field, so each setter changes only its own field, and nothing here checks one value
 * against another. Validation attributes on the name, contact, account, password, level and
 * payment properties are read by DataAnnotations and MVC validation, which checks the whole object
 * after it is filled. Read-only Str properties turn long ids and CreateTime into text on every
 * read. Name properties such as StaffName or LevelName only carry text; nothing here looks them up
 * from the matching ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户资料需要的数据对象
    /// </summary>
    [Serializable]
    public class CustomerData
    {
        #region Parameter

        /// <summary>
        /// Starts as Guid.Empty until assigned, as do the other Guid fields such as
        /// _manufacturersid, _staffid, _parentid and _paymethod.
        /// </summary>
        private Guid _id;

        private Guid _manufacturersid;

        private string _customername;

        private string _customecode;

        /// <summary>
        /// Province, City and Area are numeric codes with 0 as the unset default. Their display
        /// text lives separately in ProvinceValue, CityValue and AreaValue and is never derived
        /// from these codes here.
        /// </summary>
        private int _province;

        private int _city;

        private int _area;

        private string _address;

        private string _zipcode;

        private string _companyphone;

        private string _fax;

        /// <summary>
        /// Both signing times start at DateTime.MinValue; nothing in this class keeps the begin
        /// time before the end time.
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

        private string _password;

        private string _bankaccountname;

        private string _bankname;

        private string _bankaccount;

        private string _invoicetitle;

        private string _taxpayercode;

        /// <summary>
        /// Also starts at DateTime.MinValue, which CreateTimeStr renders as 0001-01-01 00:00.
        /// </summary>
        private DateTime _createtime;

        private bool _release;

        private bool _isban;

        /// <summary>
        /// _attributionareaid, _levelid, _warehouseid and _parent are long ids, each with a
        /// read-only text twin (AttributionAreaIdStr and so on) computed from it.
        /// </summary>
        private long _attributionareaid;

        private long _levelid;

        private long _warehouseid;

        private decimal _deposit;

        private Guid _staffid;

        private Guid _staffcommissionerid;

        private bool _ismultilevel;

        private int _levelnum;

        private Guid _parentid;

        private long _parent;

        private int _accounttype;

        private string _logisticscompanys;

        /// <summary>
        /// _paymentmethod is an int settlement choice, while _paymethod is a separate Guid channel
        /// id. The two are stored independently and never cross-checked.
        /// </summary>
        private int _paymentmethod;

        private Guid _paymethod;

        /// <summary>
        /// 推广人员
        /// </summary>

        private long _distributionmemberid;

        /// <summary>
        /// 头像
        /// </summary>

        private string _headImg;

        private Guid _oldstaffid;

        private DateTime _bindstafftime;

        private DateTime _bindDisMembertime;

        private bool _isstaffread;

        private Guid _staffaccount;

        /// <summary>
        /// TotalPoint and SurplusPoint are independent ints: setting one never adjusts the other,
        /// and no bound such as SurplusPoint not exceeding TotalPoint is applied.
        /// </summary>
        private int _totalpoint;

        private int _surpluspoint;

        private bool _isreadagreement;

        /// <summary>
        /// 主营品片
        /// </summary>

        private string _mainBusiness;

        /// <summary>
        /// 已合作
        /// </summary>

        private bool _isCooperation;

        /// <summary>
        /// An int code whose text form, SourceName, is a separate property set on its own.
        /// </summary>
        private int _source;

        private string _personalId;

        /// <summary>
        /// 企业社会信用代码
        /// </summary>

        private string _houseId;

        /// <summary>
        /// 客户区分：营业执照里公司名称上一级的归属
        /// </summary>
        private string _subname;

        /// <summary>
        /// 客户区分编号，工商注册号
        /// </summary>
        private string _customerno;

        private bool _isconnectsupplier;

        private bool _isordernoaudit;

        private bool _isproductnoaudit;

        /// <summary>
        /// Null until a list is assigned. The property returns this same reference, so a caller
        /// that adds to the returned list changes this object's list.
        /// </summary>
        private List<ReceiveAddressData> receiveDefaultAddressData;

        private string provinceValue;

        private string cityValue;

        private string areaValue;

        private bool isvalid;

        private bool isMulite;

        private int recount;

        private string comPanyName;

        private string serverPhone;

        /// <summary>
        /// customerLevel, staffName and staffCommissionerName hold text set by whoever fills the
        /// object. They are not read from LevelId, StaffId or StaffCommissionerId here.
        /// </summary>
        private string customerLevel;

        private string staffName;

        private string staffCommissionerName;

        private string companyId;

        private string companyLogoImgName;

        private string _serviceComPanyName;

        private decimal _Contribution;

        private string gAttributionAreaValue;

        private bool isManuAccount;

        private string _levelname;

        private string _paymethodname;

        private string _attributionAreaName;

        private bool _isNoAllowUpdatePwd;

        private bool _IsDistributionMember;

        private int _DistributionLevel;

        private int _ActiveState;

        private int _DisUserType;

        private bool _isSwitch;

        /// <summary>
        /// Read and written through the property DicCustomerUser, whose name differs from this
        /// field's, so searching for the field name alone will not find the property.
        /// </summary>
        private int _DisCustomerUser;

        private int _DisUseState;

        private int _IsNew;

        /// <summary>
        /// Unlike the other string fields, these two start as string.Empty, so reading them before
        /// any set yields an empty string rather than null.
        /// </summary>
        private string _WeChatNickName = string.Empty;

        private string _BindDistributionWXName = string.Empty;
        #endregion
        #region Property
        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        [Required(ErrorMessage = "客户名称不能为空")]
        public string CustomerName
        {
            // Required leaves AllowEmptyStrings false, so null, an empty string and
            // whitespace-only text all fail, each with the ErrorMessage text.
            get { return _customername; }
            set { _customername = value; }
        }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomeCode
        {
            get { return _customecode; }
            set { _customecode = value; }
        }

        /// <summary>
        /// 所在地省
        /// </summary>
        public int Province
        {
            get { return _province; }
            set { _province = value; }
        }

        /// <summary>
        /// 所在地市
        /// </summary>
        public int City
        {
            get { return _city; }
            set { _city = value; }
        }

        /// <summary>
        /// 所在地区
        /// </summary>
        public int Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string Zipcode
        {
            get { return _zipcode; }
            set { _zipcode = value; }
        }

        /// <summary>
        /// 公司电话
        /// </summary>
        public string CompanyPhone
        {
            get { return _companyphone; }
            set { _companyphone = value; }
        }

        /// <summary>
        /// 传真
        /// </summary>
        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        /// <summary>
        /// 签约开始
        /// </summary>
        public DateTime SignedBeginTime
        {
            get { return _signedbegintime; }
            set { _signedbegintime = value; }
        }

        /// <summary>
        /// 签约结束
        /// </summary>
        public DateTime SignedEndTime
        {
            get { return _signedendtime; }
            set { _signedendtime = value; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        [Required(ErrorMessage = "联系人不能为空")]
        public string LinkmanName
        {
            get { return _linkmanname; }
            set { _linkmanname = value; }
        }

        /// <summary>
        /// 职位
        /// </summary>
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// 联系人电话
        /// </summary>
        [Required(ErrorMessage = "联系人电话号码")]
        [RegularExpression(@"\d+", ErrorMessage = "手机号码必须是数字")]
        public string LinkmanPhone
        {
            // Required rejects a missing value. RegularExpression must match the whole string, so
            // \d+ accepts digits only: "13800000000" passes, while "138-0000-0000" fails. In .NET,
            // \d also matches other Unicode decimal digits such as full-width ones.
            get { return _linkmanphone; }
            set { _linkmanphone = value; }
        }

        /// <summary>
        /// 邮箱地址
        /// </summary>
        [RegularExpression(@"^[a-z0-9]+([._\-]+[a-z0-9]+)*@([a-z0-9][-a-z0-9]*[a-z0-9]\.){1,63}[a-z0-9]+$", ErrorMessage = "格式不正确")]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// QQ号码
        /// </summary>
        [RegularExpression(@"^[\d]*$", ErrorMessage = "只能输入数字")]
        public string Qq
        {
            // ^[\d]*$ accepts any run of digits, including the empty string, and null also passes,
            // so the field stays optional: "12345" passes, while "12a45" fails.
            get { return _qq; }
            set { _qq = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [StringLength(500, ErrorMessage = "备注不能超过500字")]
        public string Remark
        {
            // StringLength counts UTF-16 characters and sets no minimum. Null and text of up to
            // 500 characters pass, and a 501-character value fails.
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 供应商需要的登录帐户
        /// </summary>
        [Required(ErrorMessage = "帐号不能为空")]
        public string Account
        {
            // As with CustomerName, Required fails whitespace-only text such as "   " as well as
            // null or empty.
            get { return _account; }
            set { _account = value; }
        }

        /// <summary>
        /// 供应商的登录密码
        /// </summary>
        [Display(Name ="密码")]
        [Required(ErrorMessage = "密码不能为空")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        public string Password
        {
            // The length check is inclusive at both ends: "abc123" (6 characters) and a
            // 20-character value pass, while "abc12" (5) fails. Null passes StringLength and is
            // caught by Required instead.
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Confirmation copy of Password. The MVC Compare attribute looks up the Password property
        /// by its string name and fails when the two strings differ, so renaming Password breaks
        /// this check. Because the initializer sets string.Empty, a CustomerData whose RePassword
        /// is never assigned fails Required when validated as a whole object, so code that builds
        /// one outside a form and validates it must set RePassword to the password too.
        /// </summary>
        [Display(Name = "确认密码")]
        [Required(ErrorMessage = "确认密码不能为空")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        [System.Web.Mvc.Compare("Password", ErrorMessage = "确认密码和密码不一致")]
        [DataType(DataType.Password)]
        public string RePassword { get; set; } = string.Empty;

        /// <summary>
        /// 开户名称
        /// </summary>
        public string BankAccountName
        {
            get { return _bankaccountname; }
            set { _bankaccountname = value; }
        }

        /// <summary>
        /// 开户银行
        /// </summary>
        public string BankName
        {
            get { return _bankname; }
            set { _bankname = value; }
        }

        /// <summary>
        /// 开户帐号
        /// </summary>
        public string BankAccount
        {
            get { return _bankaccount; }
            set { _bankaccount = value; }
        }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle
        {
            get { return _invoicetitle; }
            set { _invoicetitle = value; }
        }

        /// <summary>
        /// 纳税人识别码
        /// </summary>
        public string TaxpayerCode
        {
            get { return _taxpayercode; }
            set { _taxpayercode = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 是否被禁用
        /// </summary>
        public bool IsBan
        {
            get { return _isban; }
            set { _isban = value; }
        }

        /// <summary>
        /// Wraps _WeChatNickName, so it starts as an empty string from the field initializer.
        /// Assigning null still stores null.
        /// </summary>
        public string WeChatNickName { get => _WeChatNickName; set => _WeChatNickName = value; }

        public string BindDistributionWXName { get => _BindDistributionWXName; set => _BindDistributionWXName = value; }

        /// <summary>
        /// 归属地
        /// </summary>
        public long AttributionAreaId
        {
            get { return _attributionareaid; }
            set { _attributionareaid = value; }
        }

        public string AttributionAreaIdStr
        {
            // Computed from AttributionAreaId on every read with no stored field, so it cannot go
            // stale and is not part of field-based serialization. The default 0 reads as "0", and
            // 1234567890123 reads as "1234567890123".
            get { return AttributionAreaId.ToString(); }
        }

        /// <summary>
        /// 级别主键
        /// </summary>
        [Required(ErrorMessage = "级别还没选择")]
        public long LevelId
        {
            // Required can never fail on a non-nullable long: the value is never null, so the
            // default 0 passes the attribute itself.
            get { return _levelid; }
            set { _levelid = value; }
        }

        public string LevelIdStr
        {
            // Text twin of LevelId, rebuilt on each read like the other Str properties.
            get { return LevelId.ToString(); }
        }

        /// <summary>
        /// 仓库
        /// </summary>
        public long WarehouseId
        {
            get { return _warehouseid; }
            set { _warehouseid = value; }
        }

        public string WarehouseIdStr
        {
            get { return WarehouseId.ToString(); }
        }

        /// <summary>
        /// 押金
        /// </summary>
        public decimal Deposit
        {
            get { return _deposit; }
            set { _deposit = value; }
        }

        /// <summary>
        /// 业务员主键
        /// </summary>
        public Guid StaffId
        {
            get { return _staffid; }
            set { _staffid = value; }
        }

        /// <summary>
        /// 跟进员主键
        /// </summary>
        public Guid StaffCommissionerId
        {
            get { return _staffcommissionerid; }
            set { _staffcommissionerid = value; }
        }

        /// <summary>
        /// 是否多层开户
        /// </summary>
        public bool IsMultiLevel
        {
            get { return _ismultilevel; }
            set { _ismultilevel = value; }
        }

        /// <summary>
        /// 层级数
        /// </summary>
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }
        }

        /// <summary>
        /// 父ID
        /// </summary>
        public Guid ParentId
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        /// <summary>
        /// 父层级
        /// </summary>
        public long Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public string ParentStr
        {
            // Follows Parent, so a value assigned to Parent shows here on the next read. This long
            // Parent is unrelated to the Guid ParentId above.
            get { return Parent.ToString(); }
        }

        /// <summary>
        /// 账户类型
        /// </summary>
        public int AccountType
        {
            get { return _accounttype; }
            set { _accounttype = value; }
        }

        /// <summary>
        /// 使用物流公司
        /// </summary>
        public string LogisticsCompanys
        {
            get { return _logisticscompanys; }
            set { _logisticscompanys = value; }
        }

        /// <summary>
        /// 结算方式
        /// </summary>
        [Required(ErrorMessage = "结算方式不能为空")]
        public int PaymentMethod
        {
            // As with LevelId, Required on a non-nullable int never sees null, so the default 0
            // passes the attribute.
            get { return _paymentmethod; }
            set { _paymentmethod = value; }
        }

        /// <summary>
        /// 支付渠道
        /// </summary>
        public Guid PayMethod
        {
            get { return _paymethod; }
            set { _paymethod = value; }
        }

        /// <summary>
        /// 推广人员主键
        /// </summary>
        public long DistributionMemberId
        {
            get { return _distributionmemberid; }
            set { _distributionmemberid = value; }
        }

        public string DistributionMemberIdStr
        {
            // Derived from DistributionMemberId on each read. It has no setter, so it cannot be
            // assigned directly.
            get { return DistributionMemberId.ToString(); }
        }

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadImg
        {
            get { return _headImg; }
            set { _headImg = value; }
        }

        /// <summary>
        /// 原业务员主键
        /// </summary>
        public Guid OldStaffId
        {
            get { return _oldstaffid; }
            set { _oldstaffid = value; }
        }

        /// <summary>
        /// 员工绑定会员时间
        /// </summary>
        public DateTime BindStaffTime
        {
            // Both binding times default to DateTime.MinValue until set. A check for "never bound"
            // therefore compares against that value, since a DateTime cannot be null.
            get { return _bindstafftime; }
            set { _bindstafftime = value; }
        }

        /// <summary>
        /// 绑定推广员时间
        /// </summary>
        public DateTime BindDisMemberTime
        {
            get { return _bindDisMembertime; }
            set { _bindDisMembertime = value; }
        }

        /// <summary>
        /// 是否阅读员工鉴权
        /// </summary>
        public bool IsStaffRead
        {
            get { return _isstaffread; }
            set { _isstaffread = value; }
        }

        /// <summary>
        /// 员工鉴权的帐户主键
        /// </summary>
        public Guid StaffAccount
        {
            get { return _staffaccount; }
            set { _staffaccount = value; }
        }

        /// <summary>
        /// 累计总积分
        /// </summary>
        public int TotalPoint
        {
            get { return _totalpoint; }
            set { _totalpoint = value; }
        }

        /// <summary>
        /// 剩余积分
        /// </summary>
        public int SurplusPoint
        {
            get { return _surpluspoint; }
            set { _surpluspoint = value; }
        }

        /// <summary>
        /// 是否阅读阅读协议
        /// </summary>
        public bool IsReadAgreement
        {
            get { return _isreadagreement; }
            set { _isreadagreement = value; }
        }

        /// <summary>
        /// 主营品片
        /// </summary>
        public string MainBusiness
        {
            get { return _mainBusiness; }
            set { _mainBusiness = value; }
        }

        /// <summary>
        /// 已合作
        /// </summary>
        public bool IsCooperation
        {
            get { return _isCooperation; }
            set { _isCooperation = value; }
        }
        /// <summary>
        /// 客户来源
        /// </summary>
        public int Source
        {
            get { return _source; }
            set { _source = value; }
        }
        public string PersonalId
        {
            get { return _personalId; }
            set { _personalId = value; }
        }
        /// <summary>
        /// 企业社会信用代码
        /// </summary>
        public string HouseId
        {
            get { return _houseId; }
            set { _houseId = value; }
        }
        /// <summary>
        /// 客户区分：营业执照里公司名称上一级的归属
        /// </summary>
        public string SubName
        {
            get { return _subname; }
            set { _subname = value; }
        }
        /// <summary>
        /// 客户区分编号，工商注册号
        /// </summary>
        public string CustomerNo
        {
            get { return _customerno; }
            set { _customerno = value; }
        }

        /// <summary>
        /// 是否开启平台版
        /// </summary>
        public bool IsConnectSupplier
        {
            get { return _isconnectsupplier; }
            set { _isconnectsupplier = value; }
        }

        /// <summary>
        /// 是否开启订单审核
        /// </summary>
        public bool IsOrderNoAudit
        {
            get { return _isordernoaudit; }
            set { _isordernoaudit = value; }
        }

        /// <summary>
        /// 是否开启商品审核
        /// </summary>
        public bool IsProductNoAudit { get => _isproductnoaudit; set => _isproductnoaudit = value; }

        /// <summary>
        /// 自定义字段
        /// </summary>
        public string ServiceComPanyName { get => _serviceComPanyName; set => _serviceComPanyName = value; }
        public string ProvinceValue
        {
            get { return provinceValue; }
            set { provinceValue = value; }
        }

        public string CityValue
        {
            get { return cityValue; }
            set { cityValue = value; }
        }

        public string AreaValue
        {
            get { return areaValue; }
            set { areaValue = value; }
        }


        public List<ReceiveAddressData> ReceiveDefaultAddressData
        {
            get { return receiveDefaultAddressData; }
            set { receiveDefaultAddressData = value; }
        }

        /// <summary>
        /// 辅助项页面表单
        /// </summary>
        public string GAttributionAreaValue
        {
            get { return gAttributionAreaValue; }
            set { gAttributionAreaValue = value; }
        }

        public string CompanyLogoImgName
        {
            get { return companyLogoImgName; }
            set { companyLogoImgName = value; }
        }

        public string CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        public bool Isvalid
        {
            get { return isvalid; }
            set { isvalid = value; }
        }

        public bool IsMulite
        {
            get { return isMulite; }
            set { isMulite = value; }
        }

        public int Recount
        {
            get { return recount; }
            set { recount = value; }
        }
        public string CustomerLevel
        {
            get { return customerLevel; }
            set { customerLevel = value; }
        }

        public string StaffName
        {
            get { return staffName; }
            set { staffName = value; }
        }

        public string StaffCommissionerName
        {
            get { return staffCommissionerName; }
            set { staffCommissionerName = value; }
        }

        public string ComPanyName
        {
            get { return comPanyName; }
            set { comPanyName = value; }
        }

        public string ServerPhone
        {
            get { return serverPhone; }
            set { serverPhone = value; }
        }

        public bool IsManuAccount
        {
            get { return isManuAccount; }
            set { isManuAccount = value; }
        }

        /// <summary>
        /// 级别名称
        /// </summary>
        public string LevelName
        {
            get { return _levelname; }
            set { _levelname = value; }
        }

        public string PaymethodName
        {
            get { return _paymethodname; }
            set { _paymethodname = value; }
        }

        /// <summary>
        /// 归属地名称
        /// </summary>
        public string AttributionAreaName
        {
            get { return _attributionAreaName; }
            set { _attributionAreaName = value; }
        }

        /// <summary>
        /// 禁止修改密码
        /// </summary>
        public bool IsNoAllowUpdatePwd
        {
            get { return _isNoAllowUpdatePwd; }
            set { _isNoAllowUpdatePwd = value; }
        }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal Contribution
        {
            // Contribution is decimal, while TotalPoint, SurplusPoint, UsePoint and ClearPoint are
            // int. The class keeps them as separate values with no conversion between them.
            get { return _Contribution; }
            set { _Contribution = value; }
        }
        /// <summary>
        /// 是否推广人员
        /// </summary>
        public bool IsDistributionMember
        {
            get { return _IsDistributionMember; }
            set { _IsDistributionMember = value; }
        }
        /// <summary>
        /// Auto-property with no initializer, so it reads null until set. The same holds for
        /// LevelCode, ParentName, AgencyName, PointCustomerTypeName and SourceName below.
        /// </summary>
        public string BindDistributionCustomerName { get; set; }
        /// <summary>
        /// 推广员等级
        /// </summary>
        public int DistributionLevel
        {
            get { return _DistributionLevel; }
            set { _DistributionLevel = value; }
        }

        /// <summary>
        /// 激活状态
        /// </summary>
        public int ActiveState { get => _ActiveState; set => _ActiveState = value; }
        /// <summary>
        /// 推广员种类
        /// </summary>
        public int DisUserType
        {
            get { return _DisUserType; }
            set { _DisUserType = value; }
        }

        /// <summary>
        /// 是否切换
        /// </summary>
        public bool isSwitch
        {
            get { return _isSwitch; }
            set { _isSwitch = value; }
        }
        /// <summary>
        /// 推广等级code
        /// </summary>
        public string LevelCode { get; set; }
        /// <summary>
        /// 客户绑定 0解绑 1绑定
        /// </summary>
        public int DicCustomerUser { get => _DisCustomerUser; set => _DisCustomerUser = value; }

        /// <summary>
        /// 推广会员状态
        /// </summary>
        public int DisUseState { get => _DisUseState; set => _DisUseState = value; }

        /// <summary>
        /// Two separate references, both null until assigned, so setting one leaves the other
        /// unchanged. Because the class is [Serializable], binary serialization also walks these
        /// objects, so their type must itself be serializable for that to succeed.
        /// </summary>
        public DistributionMember DistributionMember { get; set; }

        public DistributionMember QuarazoDistributionMember { get; set; }

        /// <summary>
        /// 客户级别是否升级
        /// </summary>
        public bool IsLevelUpdate { get; set; }

        /// <summary>
        /// 是否挂客户渠道收到打折页面
        /// </summary>
        public bool IsQuarazoCustomer { get; set; }

        /// <summary>
        /// 是否有搜索权限
        /// </summary>
        public bool IsOpenSearch { get; set; }

        /// <summary>
        /// 是否有客服权限
        /// </summary>
        public bool IsOpenCustomerService { get; set; }

        /// <summary>
        /// 货到付款权限
        /// </summary>
        public bool IsAddPurchaseModeSkilled { get; set; }

        /// <summary>
        /// 等级折扣
        /// </summary>
        public decimal DisLevelDiscount { get; set; }

        /// <summary>
        /// 推广订单数
        /// </summary>
        public int DistributionOrderCount { get; set; }
        /// <summary>
        /// 推广订单总额
        /// </summary>
        public decimal DistributionOrderAmount { get; set; }

        public string CreateTimeStr
        {
            get
            {
                // The custom format gives 24-hour time without seconds, so 14:07:59 renders as
                // 14:07, and the unset default renders as 0001-01-01 00:00. In custom formats ":"
                // is the current culture's time separator and the year follows that culture's
                // calendar, so the text can vary with the thread culture.
                return this.CreateTime.ToString("yyyy-MM-dd HH:mm");
            }
        }

        /// <summary>
        /// 合伙人信息
        /// </summary>
        public bool IsShowRolePopup { get; set; }

        /// <summary>
        /// 是否新会员：1：新会员，其他那个不是
        /// </summary>
        public int IsNew { get => _IsNew; set => _IsNew = value; }

        /// <summary>
        /// 上级名称
        /// </summary>
        public string ParentName { get; set; }

        public string AgencyName { get; set; }

        /// <summary>
        /// An int code with PointCustomerTypeName as separate text; nothing here keeps the two in
        /// step.
        /// </summary>
        public int PointCustomerType
        {
            get; set;
        }

        public string PointCustomerTypeName { get; set; }

        public int UsePoint
        {
            get; set;
        }

        /// <summary>
        /// UsePoint and ClearPoint start at 0 and, like the other point counters, are not checked
        /// against TotalPoint or SurplusPoint.
        /// </summary>
        public int ClearPoint { get; set; }

        /// <summary>
        /// 是否支持图搜索
        /// </summary>
        public bool isImageSearch { get; set; }

        public string SourceName { get; set; }

        /// <summary>
        /// 关联企业是否存在未读业务
        /// </summary>
        public bool IsNotReadAssignmentCustomer { get; set; }


        /// <summary>
        /// 是否存在订单
        /// </summary>
        public bool IsExistsOrder { get; set; }


        #endregion
    }
}
