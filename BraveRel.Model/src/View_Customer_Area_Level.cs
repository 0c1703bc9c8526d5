/*
 * Holds one customer account as a flat set of field-backed properties: identity, address by
 * numeric province, city and area codes, contacts, contract dates, login and bank details, invoice
 * data, and links to area, level, warehouse, staff, parent and policy records. Linked records
 * appear both as ids and as separately stored display names. Each long id also has a read-only
 * string form, rebuilt on every read. No property checks its value or relates it to another, so
 * callers must keep ids and names consistent themselves.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Marked Serializable, so runtime serializers copy every private backing field as it stands.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Customer:客户信息表
    /// </summary>
    public class View_Customer_Area_Level
    {
        /// <summary>
        /// Id and ManufacturersId are Guids, so an instance not yet filled reports Guid.Empty for
        /// both.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// 编号
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 生产批次号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        private string _customername;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName
        {
            get { return _customername; }
            set { _customername = value; }
        }

        /// <summary>
        /// CustomerName, CustomeCode and every other string field in this class start null, unlike
        /// the empty-string defaults used elsewhere in the model.
        /// </summary>
        private string _customecode;
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomeCode
        {
            get { return _customecode; }
            set { _customecode = value; }
        }

        /// <summary>
        /// Province, City and Area are int codes, not names; zero is what an unfilled instance
        /// reports.
        /// </summary>
        private int _province;
        /// <summary>
        /// 省
        /// </summary>
        public int Province
        {
            get { return _province; }
            set { _province = value; }
        }

        private int _city;
        /// <summary>
        /// 市
        /// </summary>
        public int City
        {
            get { return _city; }
            set { _city = value; }
        }

        private int _area;
        /// <summary>
        /// 区
        /// </summary>
        public int Area
        {
            get { return _area; }
            set { _area = value; }
        }

        private string _address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        private string _zipcode;
        /// <summary>
        /// 邮编
        /// </summary>
        public string Zipcode
        {
            get { return _zipcode; }
            set { _zipcode = value; }
        }

        private string _companyphone;
        /// <summary>
        /// 公司电话
        /// </summary>
        public string CompanyPhone
        {
            get { return _companyphone; }
            set { _companyphone = value; }
        }

        private string _fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        /// <summary>
        /// SignedBeginTime and SignedEndTime default to DateTime.MinValue, and nothing checks that
        /// the end falls after the start.
        /// </summary>
        private DateTime _signedbegintime;
        /// <summary>
        /// 合同签订开始时间
        /// </summary>
        public DateTime SignedBeginTime
        {
            get { return _signedbegintime; }
            set { _signedbegintime = value; }
        }

        private DateTime _signedendtime;
        /// <summary>
        /// 合同签订结束时间
        /// </summary>
        public DateTime SignedEndTime
        {
            get { return _signedendtime; }
            set { _signedendtime = value; }
        }

        private string _linkmanname;
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkmanName
        {
            get { return _linkmanname; }
            set { _linkmanname = value; }
        }

        private string _position;
        /// <summary>
        /// 职位
        /// </summary>
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        private string _linkmanphone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string LinkmanPhone
        {
            get { return _linkmanphone; }
            set { _linkmanphone = value; }
        }

        private string _email;
        /// <summary>
        /// 邮箱地址
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _qq;
        /// <summary>
        /// QQ号
        /// </summary>
        public string QQ
        {
            get { return _qq; }
            set { _qq = value; }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        private string _account;
        /// <summary>
        /// 登录账户
        /// </summary>
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        private string _password;
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// The bank and invoice fields are free text with no format check, so any string, including
        /// empty or null, is accepted.
        /// </summary>
        private string _bankaccountname;
        /// <summary>
        /// 开户户名
        /// </summary>
        public string BankAccountName
        {
            get { return _bankaccountname; }
            set { _bankaccountname = value; }
        }

        private string _bankname;
        /// <summary>
        /// 开户银行
        /// </summary>
        public string BankName
        {
            get { return _bankname; }
            set { _bankname = value; }
        }

        private string _bankaccount;
        /// <summary>
        /// 开户账号
        /// </summary>
        public string BankAccount
        {
            get { return _bankaccount; }
            set { _bankaccount = value; }
        }

        private string _invoicetitle;
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle
        {
            get { return _invoicetitle; }
            set { _invoicetitle = value; }
        }

        private string _taxpayercode;
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string TaxpayerCode
        {
            get { return _taxpayercode; }
            set { _taxpayercode = value; }
        }

        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// Release and IsBan are independent booleans, both false on a new instance; neither is
        /// derived from the other.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        private bool _isban;
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsBan
        {
            get { return _isban; }
            set { _isban = value; }
        }

        /// <summary>
        /// AttributionAreaId pairs with AttributionAreaName further down; setting the id does not
        /// update the name.
        /// </summary>
        private long _attributionareaid;
        /// <summary>
        /// 客户归属地区
        /// </summary>
        public long AttributionAreaId
        {
            get { return _attributionareaid; }
            set { _attributionareaid = value; }
        }
        /// <summary>
        /// Returns the id as text on each read, so it always tracks AttributionAreaId; an id of
        /// 1024 yields "1024", and an unset one yields "0".
        /// </summary>
        public string AttributionAreaIdStr
        {
            get
            {
                return AttributionAreaId.ToString();
            }
        }

        /// <summary>
        /// LevelId pairs with LevelName; the two are stored separately.
        /// </summary>
        private long _levelid;
        /// <summary>
        /// 客户等级
        /// </summary>
        public long LevelId
        {
            get { return _levelid; }
            set { _levelid = value; }
        }
        /// <summary>
        /// Follows the same pattern as AttributionAreaIdStr: a fresh string of LevelId on every
        /// read, with no setter to write back through.
        /// </summary>
        public string LevelIdStr
        {
            get
            {
                return LevelId.ToString();
            }
        }

        /// <summary>
        /// WarehouseId has no matching name property in this class, only its string form below.
        /// </summary>
        private long _warehouseid;
        /// <summary>
        /// 默认快递仓库
        /// </summary>
        public long WarehouseId
        {
            get { return _warehouseid; }
            set { _warehouseid = value; }
        }
        /// <summary>
        /// Read-only text of WarehouseId, rebuilt on each read.
        /// </summary>
        public string WarehouseIdStr
        {
            get
            {
                return WarehouseId.ToString();
            }
        }

        /// <summary>
        /// Deposit is a decimal with no sign check, so a negative amount is stored as given.
        /// </summary>
        private decimal _deposit;
        /// <summary>
        /// 经销商保证金
        /// </summary>
        public decimal Deposit
        {
            get { return _deposit; }
            set { _deposit = value; }
        }

        /// <summary>
        /// StaffId is a Guid paired with StaffName; an unfilled instance holds Guid.Empty.
        /// </summary>
        private Guid _staffid;
        /// <summary>
        /// 对应员工
        /// </summary>
        public Guid StaffId
        {
            get { return _staffid; }
            set { _staffid = value; }
        }

        /// <summary>
        /// Per their docs, IsMultiLevel, LevelNum and ParentId describe multi-level placement;
        /// MultiLevelName holds separate display text and is not derived from IsMultiLevel.
        /// </summary>
        private bool _ismultilevel;
        /// <summary>
        /// 是否多级代理
        /// </summary>
        public bool IsMultiLevel
        {
            get { return _ismultilevel; }
            set { _ismultilevel = value; }
        }

        /// <summary>
        /// LevelNum is an int with no range check, and it is not derived from ParentId or Parent.
        /// </summary>
        private int _levelnum;
        /// <summary>
        /// 层级
        /// </summary>
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }
        }

        private Guid _parentid;
        /// <summary>
        /// 上级代理商
        /// </summary>
        public Guid ParentId
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        /// <summary>
        /// Parent is a long, distinct from the Guid ParentId; the class keeps both and never
        /// converts between them.
        /// </summary>
        private long _parent;
        public long Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        /// <summary>
        /// Text of Parent on each read; an unset Parent gives "0".
        /// </summary>
        public string ParentStr
        {
            get
            {
                return Parent.ToString();
            }
        }

        /// <summary>
        /// AccountType uses the codes in its doc (1 to 4); other ints are stored without complaint.
        /// </summary>
        private int _accounttype;
        /// <summary>
        /// 账户类型:1=厂商，2=分销商，3=经销商 4=合作商
        /// </summary>
        public int AccountType
        {
            get { return _accounttype; }
            set { _accounttype = value; }
        }

        /// <summary>
        /// LogisticsCompanys is a single string; any list structure inside it is up to the caller.
        /// </summary>
        private string _logisticscompanys;
        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompanys
        {
            get { return _logisticscompanys; }
            set { _logisticscompanys = value; }
        }

        /// <summary>
        /// PaymentMethod is an int code from its doc (1 to 3), while PayMethod below is a separate
        /// Guid; the two are unrelated fields despite their similar names.
        /// </summary>
        private int _paymentmethod;
        /// <summary>
        /// 默认付款方式:1现款，2月结，3预付
        /// </summary>
        public int PaymentMethod
        {
            get { return _paymentmethod; }
            set { _paymentmethod = value; }
        }

        /// <summary>
        /// PayMethod's display text is held in PaymethodName.
        /// </summary>
        private Guid _paymethod;
        /// <summary>
        /// 优惠政策
        /// </summary>
        public Guid PayMethod
        {
            get { return _paymethod; }
            set { _paymethod = value; }
        }

        /// <summary>
        /// This name and the name fields after it are stored as given; none is looked up from its
        /// id here.
        /// </summary>
        private string _attributionareaname;
        /// <summary>
        /// 客户归属地区名称
        /// </summary>
        public string AttributionAreaName
        {
            get { return _attributionareaname; }
            set { _attributionareaname = value; }
        }


        private string _levelname;
        /// <summary>
        /// 客户等级的名称
        /// </summary>
        public string LevelName
        {
            get { return _levelname; }
            set { _levelname = value; }
        }


        private string _staffname;
        /// <summary>
        /// 员工的名称
        /// </summary>
        public string StaffName
        {
            get { return _staffname; }
            set { _staffname = value; }
        }

        private string _paymethodname;
        /// <summary>
        /// 优惠政策名称
        /// </summary>
        public string PaymethodName
        {
            get { return _paymethodname; }
            set { _paymethodname = value; }
        }

        /// <summary>
        /// ComPanyName is stored independently of CustomerName.
        /// </summary>
        private string _companyname;
        /// <summary>
        /// 对厂商的简称
        /// </summary>
        public string ComPanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }
        /// <summary>
        /// MultiLevelName is free text and can disagree with IsMultiLevel, since neither setter
        /// touches the other.
        /// </summary>
        private string _multilevelname;
        /// <summary>
        /// 是否多级代理的名称
        /// </summary>
        public string MultiLevelName
        {
            get { return _multilevelname; }
            set { _multilevelname = value; }
        }
    }
}
