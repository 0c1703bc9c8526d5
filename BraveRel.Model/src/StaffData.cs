/*
 * Models one staff account and also serves as an input form model. Data annotation attributes on
 * Account, Password, Name, Phone, Email, QQ and RePassword drive validation when an MVC model
 * binder or validator checks the object. Most fields have no initializer and start null, 0, false
 * or Guid.Empty; RePassword starts empty and RoleList starts as an empty list of Staff_role_mid.
 * Several values are comma-separated id strings kept as plain text, and nothing here splits or
 * checks them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 员工表
    /// </summary>
    [Serializable]
    public class StaffData
    {
        #region Model
        private Guid _id;
        private Guid _manufacturersid;
        private string _account;
        private string _password;
        private string _name;
        private long _departmentid;
        private string _position;
        private string _phone;
        private string _email;
        private string _qq;
        private bool _isban;
        private DateTime _createtime;
        private string _customerids;
        private bool _release;
        private Guid _parentid;
        private long _parent;
        private int _accounttype;
        private int _levelnum;
        private string _departmentids;
        private string _levelids;
        private string _headImg;
        private bool _IsCustomerService;
        private string _CustomerServiceName;
        private string _WxCardQR;
        private string _KFUrl;
        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id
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
        /// 帐号
        /// </summary>	
        [Display(Name = "帐号")]
        [Required(ErrorMessage = "帐号不能为空")]
        public string Account
        {
            // Required rejects null, empty and whitespace-only strings by default, so an account
            // made only of spaces fails validation.
            set { _account = value; }
            get { return _account; }
        }
        /// <summary>
        /// 密码
        /// </summary>	
        [Display(Name = "密码")]
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "密码不能为空")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        public string Password
        {
            // The length rule counts characters, and 6 to 20 inclusive pass: a 5-character
            // password fails, while a 20-character one passes. DataType.Password only changes how
            // editors render the field, not validation.
            set { _password = value; }
            get { return _password; }
        }
        /// <summary>
        /// 姓名
        /// </summary>	
        [Required(ErrorMessage = "姓名不能为空")]
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 部门
        /// </summary>		
        public long DepartmentId
        {
            set { _departmentid = value; }
            get { return _departmentid; }
        }
        public string DepartmentIdStr
        {
            get { return this.DepartmentId.ToString(); }
        }
        /// <summary>
        /// 职位
        /// </summary>		
        public string Position
        {
            set { _position = value; }
            get { return _position; }
        }
        /// <summary>
        /// 手机号
        /// </summary>	
        [StringLength(11, MinimumLength = 11, ErrorMessage = "手机号码长度不正确")]
        [Required(ErrorMessage = "手机号码不能为空")]
        public string Phone
        {
            // Minimum and maximum length are both 11, so only values of exactly 11 characters
            // pass; a 10- or 12-character entry fails. StringLength alone would accept null, so
            // Required is what rejects a missing number.
            set { _phone = value; }
            get { return _phone; }
        }
        /// <summary>
        /// 电子邮箱
        /// </summary>	
        [RegularExpression("^[a-z0-9]+([._\\-]*[a-z0-9])*@([a-z0-9]+[-a-z0-9]*[a-z0-9]+.){1,63}[a-z0-9]+$", ErrorMessage = "格式不正确")]
        public string Email
        {
            // The pattern is matched case-sensitively and allows only lower-case letters, digits
            // and the listed separators, so an address with capital letters fails. A null or empty
            // value passes, because the regular expression attribute skips empty input.
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 联系QQ
        /// </summary>	
        [RegularExpression("^[\\d]*$", ErrorMessage = "只能输入数字")]
        public string QQ
        {
            // The pattern accepts any run of digits, including none, so "12345" passes and "12a45"
            // fails.
            set { _qq = value; }
            get { return _qq; }
        }
        /// <summary>
        /// 是否禁用
        /// </summary>		
        public bool Isban
        {
            set { _isban = value; }
            get { return _isban; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 管理客户权限 用逗号分割
        /// </summary>		
        public string CustomerIds
        {
            // Stored as one comma-separated string, so adding or removing a customer means
            // rewriting the whole string.
            set { _customerids = value; }
            get { return _customerids; }
        }
        /// <summary>
        /// 假删
        /// </summary>		
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 上级Id
        /// </summary>		
        public Guid ParentId
        {
            set { _parentid = value; }
            get { return _parentid; }
        }
        /// <summary>
        /// Parent is a long kept alongside the Guid ParentId; the two are stored separately, and
        /// ParentStr follows only Parent.
        /// </summary>
        public long Parent
        {
            set { _parent = value; }
            get { return _parent; }
        }
        public string ParentStr
        {
            get { return this.Parent.ToString(); }
        }
        /// <summary>
        /// 0系统管理 1总经理 2 部门经理 3普通员工
        /// </summary>		
        public int AccountType
        {
            // AccountType accepts any int; values outside the codes in its summary are not
            // rejected here.
            set { _accounttype = value; }
            get { return _accounttype; }
        }
        /// <summary>
        /// 层级数字 1开始
        /// </summary>		
        public int LevelNum
        {
            set { _levelnum = value; }
            get { return _levelnum; }
        }
        /// <summary>
        /// 现在隶属的部落Id,支持多个,用逗号隔开
        /// </summary>		
        public string DepartmentIds
        {
            // DepartmentIds and LevelIds are comma-separated text independent of the single
            // DepartmentId, so they may disagree unless set together.
            set { _departmentids = value; }
            get { return _departmentids; }
        }
        /// <summary>
        /// 现在隶属的层级Ids（0,1级区分）,支持多个,用逗号隔开
        /// </summary>		
        public string LevelIds
        {
            set { _levelids = value; }
            get { return _levelids; }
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
        /// 是否客服（是否参与平均分配）
        /// </summary>		
        public bool IsCustomerService
        {
            set { _IsCustomerService = value; }
            get { return _IsCustomerService; }
        }
        /// <summary>
        /// 客服名称
        /// </summary>		
        public string CustomerServiceName
        {
            set { _CustomerServiceName = value; }
            get { return _CustomerServiceName; }
        }
        /// <summary>
        /// 名片二维码
        /// </summary>		
        public string WxCardQR
        {
            set { _WxCardQR = value; }
            get { return _WxCardQR; }
        }
        /// <summary>
        /// 客服链接
        /// </summary>		
        public string KFUrl
        {
            set { _KFUrl = value; }
            get { return _KFUrl; }
        }
        /// <summary>
        /// Compare finds the other property by the name "Password", so renaming Password without
        /// updating this string breaks the match check. The length rule repeats the one on
        /// Password, so both fields report the same limits.
        /// </summary>
        [Display(Name = "确认密码")]
        [Required(ErrorMessage = "确认密码不能为空")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        [System.Web.Mvc.Compare("Password", ErrorMessage = "确认密码和密码不一致")]
        [DataType(DataType.Password)]
        public string RePassword
        {
            get { return _rePassword; }
            set { _rePassword = value; }
        }
        /// <summary>
        /// Declared after RePassword but initialized to an empty string, so a new instance reads ""
        /// rather than null.
        /// </summary>
        private string _rePassword = string.Empty;
        /// <summary>
        /// Starts as an empty List, so a caller can add roles without creating the list first; the
        /// setter accepts any IList, including null.
        /// </summary>
        private IList<Staff_role_mid> _roleList = new List<Staff_role_mid>();
        public IList<Staff_role_mid> RoleList
        {
            get { return _roleList; }
            set { _roleList = value; }
        }

        #endregion Model

        /// <summary>
        /// 代下单客户账号
        /// </summary>
        public string StaffCustomerAccount
        {
            // StaffCustomerAccount and DepartmentName carry no validation attributes and start
            // null.
            get;
            set;
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepartmentName
        {
            get;
            set;
        }
    }
}
