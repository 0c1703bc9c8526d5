/*
 * Holds the state of one signed-in account: identity, tenant and company data, credentials,
 * database connection details, many boolean switches, and links to related customer and login
 * records. It is marked Serializable, and it can hold other LoginData instances in OrderLoginData
 * and SupplyLoginData, so one object may carry a small graph of logins. Fields with explicit
 * initializers start as Guid.Empty, empty strings, 0 or DateTime.MinValue. Auto-properties without
 * initializers start at null, false or 0. No property validates or derives anything; each returns
 * the last value set.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Runtime serialization of this attribute's kind copies every field, including the nested
    /// CustomerData and LoginData references. Each of those referenced types must itself be
    /// serializable whenever the reference is non-null, or serialization fails.
    /// </summary>
    [Serializable]
    public class LoginData
    {
        private Guid _id = Guid.Empty;

        private Guid _manufacturersId = Guid.Empty;
        private string _manufacturersName = string.Empty;
        private string _loginDomain = string.Empty;
        private Guid _parentId = Guid.Empty;
        private Guid _quarazoDataId = Guid.Empty; 
        private int _type = 0;
        private int _CustomerAccountType;
        private string _account = string.Empty;
        private string _name = string.Empty;
        private string _password = string.Empty;
        private string _dBName = string.Empty;
        private bool _isBan;
        private bool _isMultiLevel;
        private CustomerData _CustomerInfo;
        private CustomerData _parentInfo;
        private int _maxAccountCount;
        private int _maxLevel;
        private string _loginUrl = string.Empty;
        /// <summary>
        /// These two fields hold other LoginData objects, so a login can carry the login records
        /// linked to it. Both start null.
        /// </summary>
        private LoginData _SupplyLoginData;
        private LoginData _OrderLoginData;
        private string _phone = string.Empty;
        private long _companyId=0;
        private string _companyName = string.Empty;
        private string _pcLogo = string.Empty;
        private string _appLogo = string.Empty;
        /// <summary>
        /// _createTime starts at DateTime.MinValue. AccountTypeForSmallCard, declared just below,
        /// starts at 5 rather than 0, so a new instance already has that value before any
        /// assignment.
        /// </summary>
        private DateTime _createTime = DateTime.MinValue;
        /// <summary>
        /// 小卡片账号显示类型
        /// </summary>
        public int AccountTypeForSmallCard { get; set; } = 5;

        /// <summary>
        /// 登陆Id
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 厂商id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersId; }
            set { _manufacturersId = value; }
        }
        /// <summary>
        /// 厂商名称
        /// </summary>
        public string ManufacturersName
        {
            get { return _manufacturersName; }
            set { _manufacturersName = value; }
        }
        /// <summary>
        /// 登陆域
        /// </summary>
        public string LoginDomain
        {
            get { return _loginDomain; }
            set { _loginDomain = value; }
        }
        /// <summary>
        /// 父Id
        /// </summary>
        public Guid ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        public Guid QuarazoDataId
        {
            get { return _quarazoDataId; }
            set { _quarazoDataId = value; }
        }

        /// <summary>
        /// ConnectionString and DBName are separate values; setting one does not update the other.
        /// ConnectionString has no initializer and starts null.
        /// </summary>
        public string ConnectionString
        {
            get; set;
        }
        public int IsDistribution
        {
            get; set;
        }

        /// <summary>
        /// 账号类型  1员工 2客户-主账号 3客户-普通账号 4分销商 4微店
        /// </summary>
        public int Type
        {
            // Type is a plain int with no check, so a code outside those listed in its summary is
            // kept as given.
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 客户类型
        /// </summary>
        public int CustomerAccountType {
            get { return _CustomerAccountType; }
            set { _CustomerAccountType = value; }
        }

        /// <summary>
        /// 分销商ID
        /// </summary>
        public string DistributionId { get; set; }

        /// <summary>
        /// 关联账号的类型 1员工账号登录过来的 2客户账号登录过来的
        /// </summary>
        public int RelativeType
        {
            // RelativeType, RelativeAccount and RelativePassword are auto-properties with no
            // initializer, so they read 0 or null until the linked account's values are assigned.
            get; set;
        }

        /// <summary>
        /// 登录账号
        /// </summary>
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }
        /// <summary>
        /// 登陆账号关联的账号
        /// </summary>
        public string RelativeAccount
        {
            get; set;
        }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// 登陆账号关联账号的密码
        /// </summary>
        public string RelativePassword
        {
            get; set;
        }
        /// <summary>
        /// 登录姓名
        /// </summary>
        public string LoginName
        {
            get { return _name; }
            set { _name = value; }
        }
        public string DBName
        {
            get { return _dBName; }
            set { _dBName = value; }
        }
        public bool IsBan
        {
            get { return _isBan; }
            set { _isBan = value; }
        }
        public bool IsMultiLevel
        {
            get { return _isMultiLevel; }
            set { _isMultiLevel = value; }
        }
        /// <summary>
        /// This bool auto-property and the ones after it have no initializer, so each reads false
        /// until set.
        /// </summary>
        public bool IsLevelDoainAutoLogin
        {
            get;
            set;
        }
        public bool IsLoadingFeePower
        {
            get;
            set;
        }
        public bool IsShowAgreement
        {
            get;
            set;
        }
        public bool IsShowReconciliation
        {
            get;
            set;
        }
        public bool IsFJKefu
        {
            get;
            set;
        }
        public bool IsCustomerVisit
        {
            get;
            set;
        }

        /// <summary>
        /// These flags keep their lower-case names as written, so serialization output uses exactly
        /// those spellings.
        /// </summary>
        public bool isShowCompetingGoods
        {
            get;set;
        }
        public bool isShowVisitRecords
        {
            get; set;
        }
        public bool isShowStaffCheck
        {
            get; set;
        }
        public bool isImageSearch
        {
            get; set;
        }
        public bool isCurAccount
        {
            get; set;
        }
        public bool isDownloadProductImg
        {
            get; set;
        }

        public bool IsUseProductListStyleGrid
        {
            get;
            set;
        }
        public bool IsDeliver
        {
            get;
            set;
        }
        /// <summary>
        /// StockDisplay has no initializer, so it starts null, unlike the field-backed strings
        /// here, which start empty.
        /// </summary>
        public string StockDisplay { get;set; }

        /// <summary>
        /// CustomerInfo and ParentInfo start null, so a reader needs a null check before using
        /// their members.
        /// </summary>
        public CustomerData CustomerInfo
        {
            get { return _CustomerInfo; }
            set { _CustomerInfo = value; }
        }

        public CustomerData ParentInfo
        {
            get { return _parentInfo; }
            set { _parentInfo = value; }
        }

        /// <summary>
        /// Both limits start at 0 and accept any int; nothing in this class enforces them.
        /// </summary>
        public int MaxAccountCount { get { return _maxAccountCount; } set { _maxAccountCount = value; } }
        public int MaxLevel { get { return _maxLevel; } set { _maxLevel = value; } }

        /// <summary>
        /// 登陆后跳转链接
        /// </summary>
        public string LoginUrl
        {
            get { return _loginUrl; }
            set { _loginUrl = value; }
        }
        /// <summary>
        /// 客户订单登录信息
        /// </summary>
        public LoginData OrderLoginData
        {
            get { return _OrderLoginData; }
            set { _OrderLoginData = value; }
        }
        /// <summary>
        /// 供应商登录信息
        /// </summary>
        public LoginData SupplyLoginData
        {
            get { return _SupplyLoginData; }
            set { _SupplyLoginData = value; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        /// CompanyIdStr is its own auto-property and is not derived from CompanyId, so the two can
        /// differ unless the caller sets both.
        /// </summary>
        public string CompanyIdStr { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
        /// <summary>
        /// PC端logo
        /// </summary>
        public string PCLogo
        {
            get { return _pcLogo; }
            set { _pcLogo = value; }
        }
        /// <summary>
        /// APP端logo
        /// </summary>
        public string APPLogo
        {
            get { return _appLogo; }
            set { _appLogo = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
    }
}
