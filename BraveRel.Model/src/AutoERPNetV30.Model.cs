/*
 * Account models. AccountManager carries an agency or supplier account with its limits and parent
 * link, and AccountValidate is the login and password form model checked by data annotations.
 * AccountManager is plain get and set, so the account tree, the MaxAccountCount countdown and the
 * MaxLevel bound described in its comments are not enforced here. AccountValidate's attributes run
 * during MVC model validation. They require Account and Password to be non-empty, Password to be 6
 * to 20 characters, and RePassword to equal Password.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BraveRel.Validate;

namespace BraveRel.Model
{
    ///<summary>
    ///代理商账户设置
    ///</summary>
    [Serializable]
    public class AccountManager
    {
        /// <summary>
        /// Explicit parameterless constructor that sets nothing. ParentCompanyData and DataBaseName
        /// stay null, and the Guid members stay Guid.Empty, until assigned.
        /// </summary>
        public AccountManager() { }

        public CompanyData ParentCompanyData { get; set; }
        public string DataBaseName { get; set; }
        //附加数据
        /// <summary>
        /// 供应商代理商所属用户DataId
        /// </summary>
        public Guid QuarazoDataId { get; set; }
        /// <summary>
        /// 供应商代理商所属用户DataId 父ID
        /// </summary>
        public Guid QuarazoDataAccountParentId { get; set; }
        /// <summary>
        /// 供应商代理商所属用户DataId(初始化为供货商后台帐号的Data_Guid)
        /// </summary>
        public Guid QuarazoDataId_Live { get; set; }
        /// <summary>
        /// 供应商代理商所属用户DataId 父ID
        /// </summary>
        public Guid QuarazoDataAccountParentId_Live { get; set; }

        #region Model
        /// <summary>
        /// Backing fields for the region's properties. _type starts at 0 unless assigned, which
        /// Type's documentation reads as a supplier account, so an agency account needs Type set
        /// explicitly. _isban starts false (enabled), and _maxaccountcount and _maxlevel start at
        /// 0.
        /// </summary>
        private Guid _id;
        private Guid _manufacturersid;
        private string _account;
        private string _password;
        private int _type;
        private bool _isban;
        private Guid _parentid;
        private bool _ismultilevel;
        private int _maxaccountcount;
        private int _maxlevel;
        private string _phone;
        private int _maxMultiAccountCount;
        /// <summary>
        /// 代理商或供应商Id
        /// </summary>
        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 厂商Id
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 登录账户
        /// </summary>
        public string Account
        {
            set { _account = value; }
            get { return _account; }
        }
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }
        /// <summary>
        /// 帐户类型，0：供应商 1：一级代理商（默认） 2：二级代理商
        /// </summary>
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 是否禁用，false（默认）：启用 true：禁用
        /// </summary>
        public bool IsBan
        {
            set { _isban = value; }
            get { return _isban; }
        }
        /// <summary>
        ///  上级账户ID
        /// </summary>
        public Guid ParentId
        {
            set { _parentid = value; }
            get { return _parentid; }
        }
        /// <summary>
        /// 是否可以多级账户，false 无下级账户（默认） true 允许创建下级账户
        /// </summary>
        public bool IsMultiLevel
        {
            set { _ismultilevel = value; }
            get { return _ismultilevel; }
        }
        /// <summary>
        /// 可创建的多级账户数（IsMultiLevel=1时此设定1级创建几级账户） 自动递减 供应商此值为-1无限级，代理商根据用户设置递减直到为0
        /// </summary>
        public int MaxAccountCount
        {
            set { _maxaccountcount = value; }
            get { return _maxaccountcount; }
        }
        /// <summary>
        /// 最大层级设置 1 2 3层
        /// </summary>
        public int MaxLevel
        {
            set { _maxlevel = value; }
            get { return _maxlevel; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone
        {
            set { _phone = value; }
            get { return _phone; }
        }
        /// <summary>
        /// 动态授权账户中,保存各个"加盟酒店","预约饭店","室型包厢预约"模块可同时操作的账号数量 2014-08-18 22:22:59
        /// </summary>
        public int MaxMultiAccountCount
        {
            set { _maxMultiAccountCount = value; }
            get { return _maxMultiAccountCount; }
        }
        #endregion Model
    }

    //登录验证
    public class AccountValidate
    {
        /// <summary>
        /// 帐号
        /// </summary>
        [Display(Name = "帐号")]
        [Required(ErrorMessage = "帐号不能为空")]
        public string Account { get { return _account; } set { _account = value; } }

        /// <summary>
        /// 登录的帐号
        /// </summary>
        public string LoginAccount { get { return _loginaccount; } set { _loginaccount = value; } }


        /// <summary>
        /// 是否记住登录
        /// </summary>
        public bool IsRememberLogin { get { return _isRememberLogin; } set { _isRememberLogin = value; } }
        /// <summary>
        /// 记住登录的账户
        /// </summary>
        public string RememberLoginAccount { get { return _rememberLoginAccount; } set { _rememberLoginAccount = value; } }

        /// <summary>
        /// 密码
        /// </summary>
        [Display(Name = "密码")]
        [Required(ErrorMessage = "密码不能为空")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        [DataType(DataType.Password)]
        public string Password { get { return _password; } set { _password = value; } }

        /// <summary>
        /// 确认密码
        /// </summary>
        [Display(Name = "确认密码")]
        [Required(ErrorMessage = "确认密码不能为空")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        [System.Web.Mvc.Compare("Password", ErrorMessage = "确认密码和密码不一致")]
        [DataType(DataType.Password)]
        public string RePassword { get { return _rePassword; } set { _rePassword = value; } }

        /// <summary>
        /// 登录地址
        /// </summary>
        public string LoginUrl { get { return _loginUrl; } set { _loginUrl = value; } }

        /// <summary>
        /// Has no validation attributes and defaults to false through its field. LoginType's
        /// documentation ties it to this flag, but nothing in this class links the two.
        /// </summary>
        public bool IsLevelDoainAutoLogin { get { return _isLevelDoainAutoLogin; } set { _isLevelDoainAutoLogin = value; } }

        /// <summary>
        /// IsLevelDoainAutoLogin=true时才有效 1：视屏
        /// </summary>
        public int LoginType { get; set; }

        /// <summary>
        /// 是否密码加密，意味着DoNetApi Plugin中的 RSAHelper.RSADecrypt(pwd) 解密
        /// </summary>
        public bool IsEncrypt { get { return _isEncrypt; } set { _isEncrypt = value; } }

        /// <summary>
        /// These initializers make every string start as string.Empty rather than null. A field the
        /// binder never sets therefore stays empty, and Required still rejects it, because empty
        /// strings are not allowed by default.
        /// </summary>
        private string _account = string.Empty;
        private string _loginaccount = string.Empty;
        /// <summary>
        /// Backs Password, whose StringLength allows 6 to 20 characters: "abc12" (5) fails,
        /// "abc123" (6) passes, and 21 characters fail. RePassword must also match it exactly
        /// through Compare.
        /// </summary>
        private string _password = string.Empty;
        private string _rePassword = string.Empty;
        private string _loginUrl = string.Empty;
        private string _rememberLoginAccount = string.Empty;
        /// <summary>
        /// Starts false, so remembering the login is off unless the form sets it.
        /// </summary>
        private bool _isRememberLogin = false;
        private bool _isLevelDoainAutoLogin = false;
        /// <summary>
        /// Starts false. This model only carries the flag and decrypts nothing itself.
        /// </summary>
        private bool _isEncrypt = false;
    }
}
