/*
 * Models one supplier account owned by a customer under a manufacturer: code, name, address,
 * contacts, login account and password, ban, audit and release flags, commission percent, and
 * follow counts. An extra region adds form and display values such as RePassword and the shop
 * name, category, label and logo. Validation attributes link the form fields: RePassword must
 * match Password through the MVC Compare attribute, both are limited to 6 to 20 characters, and
 * Account to 20. Two nested enums, ReviewState and FeedbackState, give names to status numbers for
 * supplier products and supplier orders.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_Supplier实体类
    /// </summary>
    [Serializable]
    public class Supplier
    {
        #region 附加属性
        /// <summary>
        /// Compare refers to the Password property by its name as a string, so renaming Password
        /// without changing this string breaks the check. RePassword is Required but Password is
        /// not, so a form with both left empty is rejected on this field rather than on Password.
        /// </summary>
        [Display(Name = "确认密码")]
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "确认密码不能为空")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        [System.Web.Mvc.Compare("Password", ErrorMessage = "确认密码和密码不一致")]
        public string RePassword { get; set; }

        /// <summary>
        /// 原来的货源为供应商的产品数
        /// </summary>
        public int SupplierProductCount { get; set; }

        /// <summary>
        /// 供货状态
        /// </summary>
        public int SupplyProductCount { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 店铺分类ID
        /// </summary>
        public string ShopCategoryId { get; set; }

        /// <summary>
        /// 店铺分类名称
        /// </summary>
        public string ShopCategoryName { get; set; }

        /// <summary>
        /// 店铺标签ID
        /// </summary>
        public string ShopLabelId { get; set; }

        /// <summary>
        /// 店铺标签名称
        /// </summary>
        public string ShopLabelName { get; set; }

        /// <summary>
        /// 店铺LOGO
        /// </summary>
        public string ShopLogo { get; set; }

        #endregion

        /// <summary>
        /// Supplier is keyed by a Guid, unlike the long ids of the product, label and promotion
        /// records.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置主键。
        }

        /// <summary>
        /// Manufacturer the supplier works under. CustomerId below names the owning customer.
        /// </summary>
        private Guid _manufacturersid;


        /// <summary>
        /// 厂家Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }//取得或设置厂家Id。
        }

        /// <summary>
        /// Per the summary, a supplier is removed together with its owning customer. This class
        /// does not carry out that removal itself.
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 归属客户Id(该供应商所属客户,客户消亡时其供应商一并消亡)
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }//取得或设置归属客户Id(该供应商所属客户,客户消亡时其供应商一并消亡)。
        }

        /// <summary>
        /// Required is enforced only during validation. The property itself stores null.
        /// </summary>
        private string _suppliercode;

        /// <summary>
        /// 供应商编号
        /// </summary>
        [Required(ErrorMessage = "供应商编号不能为空")]
        public string SupplierCode
        {
            get { return _suppliercode; }
            set { _suppliercode = value; }//取得或设置供应商编号。
        }

        private string _suppliername;

        /// <summary>
        /// 供应商名称
        /// </summary>
        [Required(ErrorMessage = "供应商名称不能为空")]
        public string SupplierName
        {
            get { return _suppliername; }
            set { _suppliername = value; }//取得或设置供应商名称。
        }

        /// <summary>
        /// Province, City and Area are integer region ids, and each defaults to 0 when unset.
        /// Nothing here checks that they form a valid hierarchy.
        /// </summary>
        private int _province;

        /// <summary>
        /// 省Id
        /// </summary>
        public int Province
        {
            get { return _province; }
            set { _province = value; }//取得或设置省Id。
        }

        private int _city;

        /// <summary>
        /// 市Id
        /// </summary>
        public int City
        {
            get { return _city; }
            set { _city = value; }//取得或设置市Id。
        }

        private int _area;

        /// <summary>
        /// 区Id
        /// </summary>
        public int Area
        {
            get { return _area; }
            set { _area = value; }//取得或设置区Id。
        }

        private string _address;

        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }//取得或设置地址。
        }

        private string _zipcode;

        /// <summary>
        /// 邮编
        /// </summary>
        public string Zipcode
        {
            get { return _zipcode; }
            set { _zipcode = value; }//取得或设置邮编。
        }

        /// <summary>
        /// Stored flag only. Nothing in this class reads it.
        /// </summary>
        private bool _release;

        /// <summary>
        /// 发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }//取得或设置发布。
        }

        /// <summary>
        /// Required, along with SupplierCode, SupplierName and Mobile. LinkmanPhone and Email have
        /// no such rule.
        /// </summary>
        private string _linkmanname;

        /// <summary>
        /// 联系人
        /// </summary>
        [Required(ErrorMessage = "联系人不能为空")]
        public string LinkmanName
        {
            get { return _linkmanname; }
            set { _linkmanname = value; }//取得或设置联系人。
        }

        private string _linkmanphone;

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string LinkmanPhone
        {
            get { return _linkmanphone; }
            set { _linkmanphone = value; }//取得或设置联系人电话。
        }

        /// <summary>
        /// Required only. No phone format is checked here.
        /// </summary>
        private string _mobile;

        /// <summary>
        /// 手机
        /// </summary>
        [Required(ErrorMessage = "手机不能为空")]
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }//取得或设置手机。
        }

        private string _email;

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }//取得或设置邮箱。
        }

        private string _remark;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }//取得或设置备注。
        }

        /// <summary>
        /// StringLength caps the length at 20 but does not require a value, so null passes.
        /// </summary>
        private string _account;

        /// <summary>
        /// 账号
        /// </summary>
        [StringLength(20, ErrorMessage = "账号不能超过20个字")]
        public string Account
        {
            get { return _account; }
            set { _account = value; }//取得或设置账号。
        }

        /// <summary>
        /// MinimumLength 6 applies only when a value is present, because StringLength treats null
        /// as valid. Example: "abc" fails and "abcdef" passes.
        /// </summary>
        private string _password;

        /// <summary>
        /// 密码
        /// </summary>
        [Display(Name = "密码")]
        [StringLength(20, MinimumLength = 6, ErrorMessage = "密码长度在6到20位之间")]
        public string Password
        {
            get { return _password; }
            set { _password = value; }//取得或设置密码。
        }

        /// <summary>
        /// Ban flag. BanRemark is stored separately and is not cleared when this becomes false.
        /// </summary>
        private bool _isban;

        /// <summary>
        /// 是否禁止使用
        /// </summary>
        public bool IsBan
        {
            get { return _isban; }
            set { _isban = value; }//取得或设置是否禁止使用。
        }

        private string _headimg;

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadImg
        {
            get { return _headimg; }
            set { _headimg = value; }//取得或设置头像。
        }

        /// <summary>
        /// Stored as given, with no format rule.
        /// </summary>
        private string _customerservicename;

        /// <summary>
        /// 客服QQ
        /// </summary>
        public string CustomerServiceName
        {
            get { return _customerservicename; }
            set { _customerservicename = value; }//取得或设置客服QQ。
        }

        private bool _isfromsupply;

        /// <summary>
        /// 是否来自货源：1是,2否
        /// </summary>
        public bool IsFromSupply
        {
            get { return _isfromsupply; }
            set { _isfromsupply = value; }//取得或设置是否来自货源：1是,2否。
        }

        private string _banremark;

        /// <summary>
        /// 禁止使用原因
        /// </summary>
        public string BanRemark
        {
            get { return _banremark; }
            set { _banremark = value; }//取得或设置禁止使用原因。
        }

        private string _paymethodname;

        /// <summary>
        /// 结算方式
        /// </summary>
        public string PayMethodName
        {
            get { return _paymethodname; }
            set { _paymethodname = value; }//取得或设置结算方式。
        }

        private bool _isbanbythird;

        /// <summary>
        /// 是否为第三方
        /// </summary>
        public bool IsBanByThird
        {
            get { return _isbanbythird; }
            set { _isbanbythird = value; }//取得或设置是否为第三方。
        }

        /// <summary>
        /// A decimal read as a percent per its summary, so 5 stands for 5%. No range check is made
        /// here.
        /// </summary>
        private decimal _commissionpercent;

        /// <summary>
        /// 委托销售佣金百分比
        /// </summary>
        public decimal CommissionPercent
        {
            get { return _commissionpercent; }
            set { _commissionpercent = value; }//取得或设置委托销售佣金百分比。
        }

        /// <summary>
        /// ConcernQty and VirtualQty are stored separately. No member adds them together.
        /// </summary>
        private int _concernqty;

        /// <summary>
        /// 店铺关注量
        /// </summary>
        public int ConcernQty
        {
            get { return _concernqty; }
            set { _concernqty = value; }//取得或设置店铺关注量。
        }

        private int _virtualqty;

        /// <summary>
        /// 店铺虚拟关注量
        /// </summary>
        public int VirtualQty
        {
            get { return _virtualqty; }
            set { _virtualqty = value; }//取得或设置店铺虚拟关注量。
        }

        /// <summary>
        /// Stored flag with no audit logic in this class.
        /// </summary>
        private bool _isproductnoaudit;

        /// <summary>
        /// 商品免审核（true：是 ; false：否）
        /// </summary>
        public bool IsProductNoAudit
        {
            get { return _isproductnoaudit; }
            set { _isproductnoaudit = value; }//取得或设置商品免审核（true：是 ; false：否）。
        }

        /// <summary>
        /// Independent of IsProductNoAudit. Each flag is set on its own.
        /// </summary>
        private bool _isshopnoaudit;

        /// <summary>
        /// 店铺免审核（true：是 ; false：否）
        /// </summary>
        public bool IsShopNoAudit
        {
            get { return _isshopnoaudit; }
            set { _isshopnoaudit = value; }//取得或设置店铺免审核（true：是 ; false：否）。
        }

        /// <summary>
        /// Stored flag that marks whether products are re-released after an edit. This class does
        /// not act on it.
        /// </summary>
        private bool _ischange;

        /// <summary>
        /// 用于修改以后是否重新发布产品
        /// </summary>
        public bool IsChange
        {
            get { return _ischange; }
            set { _ischange = value; }//取得或设置用于修改以后是否重新发布产品。
        }

        /// <summary>
        /// Stored as given. The class does not set it on creation.
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }//取得或设置创建时间。
        }


        // Named by BLL SupplierProductBll as BraveRel.Model.Supplier.X
        /// <summary>
        /// 供应商商品审核状态（SupplierProduct.AuditState；值同 SupplierAuditState：2已审核）
        /// </summary>
        public enum ReviewState
        {
            /// <summary>
            /// Only value 2, 已审核, is defined. Casting any other audit number to this enum gives a
            /// value with no name.
            /// </summary>
            已审核 = 2
        }
        /// <summary>
        /// 供应商订单反馈状态（SupplierOrder.FeedbackState；值同 SupplierProductFeedbackState：3已处理/已录入 4取消）
        /// </summary>
        public enum FeedbackState
        {
            /// <summary>
            /// 3 means entered or processed and 4 means cancelled. Other numbers cast to this enum
            /// have no name.
            /// </summary>
            已录入 = 3,
            订单取消 = 4
        }
    }
}
