/*
 * Collects everything for one enterprise's registration with the payment service: request and
 * merchant numbers, names and certificate data, legal person and contact details, two industry
 * levels, region and address, licence values, business term and scope, bank account and branch
 * data, product and file info, a notify URL, a register type and two product flags. It is a flat
 * record; no member validates or links values, except RegisterTypeStr, which renders RegisterType
 * as text. Unset values read as null strings, RegisterType 0, OrgCodeExpiry DateTime.MinValue and
 * false for both flags.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 易宝企业入驻
    /// </summary>
    [Serializable]
    public class YopEnterpriseRegister
    {
        /// <summary>
        /// 易宝ID
        /// </summary>
        private Guid _yopid;
        /// <summary>
        /// Guid is also the key type of YopConfigModel and YopEnterpriseRegisterResult under the
        /// same name; nothing here links the three.
        /// </summary>
        public Guid YopId
        {
            get { return _yopid; }
            set { _yopid = value; }
        }
        /// <summary>
        /// 服务商ID
        /// </summary>
        private Guid _manufacturesid;
        public Guid ManufacturesId
        {
            get { return _manufacturesid; }
            set { _manufacturesid = value; }
        }
        /// <summary>
        /// 唯一请求号
        /// </summary>
        private string _requestno;
        /// <summary>
        /// The result type has a Requestno property of the same type with different casing, so a
        /// case-sensitive name mapper will not pair them.
        /// </summary>
        public string RequestNo
        {
            get { return _requestno; }
            set { _requestno = value; }
        }
        /// <summary>
        /// 服务商编号
        /// </summary>
        private string _parentmerchantno;
        /// <summary>
        /// Same name and type as ParentMerchantNo on YopConfigModel and the result record.
        /// </summary>
        public string ParentMerchantNo
        {
            get { return _parentmerchantno; }
            set { _parentmerchantno = value; }
        }
        /// <summary>
        /// 商户全称
        /// </summary>
        private string _merfullname;
        /// <summary>
        /// MerFullName and MerShortName are separate inputs; the short name is not derived from the
        /// full one.
        /// </summary>
        public string MerFullName
        {
            get { return _merfullname; }
            set { _merfullname = value; }
        }
        /// <summary>
        /// 商户简称
        /// </summary>
        private string _mershortname;
        public string MerShortName
        {
            get { return _mershortname; }
            set { _mershortname = value; }
        }
        /// <summary>
        /// 企业证件类型
        /// </summary>
        private string _mercerttype;
        /// <summary>
        /// The certificate type is a free string, not an enum, so any code text is accepted.
        /// </summary>
        public string MerCertType
        {
            get { return _mercerttype; }
            set { _mercerttype = value; }
        }
        /// <summary>
        /// 证件编号
        /// </summary>
        private string _mercertno;
        public string MerCertNo
        {
            get { return _mercertno; }
            set { _mercertno = value; }
        }
        /// <summary>
        /// 法人姓名
        /// </summary>
        private string _legalname;
        public string LegalName
        {
            get { return _legalname; }
            set { _legalname = value; }
        }
        /// <summary>
        /// 法人身份证号码
        /// </summary>
        private string _legalidcard;
        /// <summary>
        /// LegalIdCard, MerLegalPhone and MerLegalEmail are plain strings with no format checks in
        /// the class.
        /// </summary>
        public string LegalIdCard
        {
            get { return _legalidcard; }
            set { _legalidcard = value; }
        }
        /// <summary>
        /// 法人手机号
        /// </summary>
        private string _merlegalphone;
        public string MerLegalPhone
        {
            get { return _merlegalphone; }
            set { _merlegalphone = value; }
        }
        /// <summary>
        /// 法人邮箱
        /// </summary>
        private string _merlegalemail;
        public string MerLegalEmail
        {
            get { return _merlegalemail; }
            set { _merlegalemail = value; }
        }
        /// <summary>
        /// 一级行业
        /// </summary>
        private string _merlevel1no;
        /// <summary>
        /// MerLevel1No and MerLevel2No are stored apart; nothing checks that the second belongs
        /// under the first.
        /// </summary>
        public string MerLevel1No
        {
            get { return _merlevel1no; }
            set { _merlevel1no = value; }
        }
        /// <summary>
        /// 二级行业
        /// </summary>
        private string _merlevel2no;
        public string MerLevel2No
        {
            get { return _merlevel2no; }
            set { _merlevel2no = value; }
        }
        /// <summary>
        /// 省份
        /// </summary>
        private string _merprovince;
        /// <summary>
        /// Province, city and district are three free strings; MerAddress carries the address
        /// separately.
        /// </summary>
        public string MerProvince
        {
            get { return _merprovince; }
            set { _merprovince = value; }
        }
        /// <summary>
        /// 市区
        /// </summary>
        private string _mercity;
        public string MerCity
        {
            get { return _mercity; }
            set { _mercity = value; }
        }
        /// <summary>
        /// 所属地区
        /// </summary>
        private string _merdistrict;
        public string MerDistrict
        {
            get { return _merdistrict; }
            set { _merdistrict = value; }
        }
        /// <summary>
        /// 商户经营地址
        /// </summary>
        private string _meraddress;
        public string MerAddress
        {
            get { return _meraddress; }
            set { _meraddress = value; }
        }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        private string _mercontactname;
        /// <summary>
        /// Contact name, phone and email form a second group beside the legal-person set; the class
        /// keeps both and compares neither.
        /// </summary>
        public string MerContactName
        {
            get { return _mercontactname; }
            set { _mercontactname = value; }
        }
        /// <summary>
        /// 联系人手机号
        /// </summary>
        private string _mercontactphone;
        public string MerContactPhone
        {
            get { return _mercontactphone; }
            set { _mercontactphone = value; }
        }
        /// <summary>
        /// 联系人邮箱
        /// </summary>
        private string _mercontactemail;
        public string MerContactEmail
        {
            get { return _mercontactemail; }
            set { _mercontactemail = value; }
        }
        /// <summary>
        /// 税务登记证
        /// </summary>
        private string _taxregistcert;
        /// <summary>
        /// TaxRegistCert, AccountLicense and OrgCode hold their licence values as text.
        /// </summary>
        public string TaxRegistCert
        {
            get { return _taxregistcert; }
            set { _taxregistcert = value; }
        }
        /// <summary>
        /// 银行开户许可证
        /// </summary>
        private string _accountlicense;
        public string AccountLicense
        {
            get { return _accountlicense; }
            set { _accountlicense = value; }
        }
        /// <summary>
        /// 组织机构代码证
        /// </summary>
        private string _orgcode;
        public string OrgCode
        {
            get { return _orgcode; }
            set { _orgcode = value; }
        }
        /// <summary>
        /// 是否营业期限
        /// </summary>
        private string _isorgcodelong;
        /// <summary>
        /// A string rather than a bool, so callers compare its text; it sits apart from
        /// OrgCodeExpiry, which is set or left at DateTime.MinValue regardless.
        /// </summary>
        public string IsOrgCodeLong
        {
            get { return _isorgcodelong; }
            set { _isorgcodelong = value; }
        }
        /// <summary>
        /// 营业期限
        /// </summary>
        private DateTime _orgcodeexpiry;
        /// <summary>
        /// Defaults to DateTime.MinValue, so a fresh instance carries that date until a real term
        /// end is assigned.
        /// </summary>
        public DateTime OrgCodeExpiry
        {
            get { return _orgcodeexpiry; }
            set { _orgcodeexpiry = value; }
        }
        /// <summary>
        /// 经营范围
        /// </summary>
        private string _merscope;
        /// <summary>
        /// Business scope as one free string.
        /// </summary>
        public string MerScope
        {
            get { return _merscope; }
            set { _merscope = value; }
        }
        /// <summary>
        /// 银行账号
        /// </summary>
        private string _cardno;
        /// <summary>
        /// CardNo, HeadBankCode and BankCode are independent strings; nothing checks that the
        /// branch sits under the head bank.
        /// </summary>
        public string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        /// <summary>
        /// 总行编号
        /// </summary>
        private string _headbankcode;
        public string HeadBankCode
        {
            get { return _headbankcode; }
            set { _headbankcode = value; }
        }
        /// <summary>
        /// 支行编号
        /// </summary>
        private string _bankcode;
        public string BankCode
        {
            get { return _bankcode; }
            set { _bankcode = value; }
        }
        /// <summary>
        /// 支行所属省
        /// </summary>
        private string _bankprovince;
        /// <summary>
        /// BankProvince and BankCity describe the branch, separate from the merchant's MerProvince
        /// and MerCity.
        /// </summary>
        public string BankProvince
        {
            get { return _bankprovince; }
            set { _bankprovince = value; }
        }
        /// <summary>
        /// 支行所属市
        /// </summary>
        private string _bankcity;
        public string BankCity
        {
            get { return _bankcity; }
            set { _bankcity = value; }
        }
        /// <summary>
        /// 开通产品
        /// </summary>
        private string _productinfo;
        /// <summary>
        /// ProductInfo and FileInfo each hold one string; any structure inside them is the caller's
        /// to build and read.
        /// </summary>
        public string ProductInfo
        {
            get { return _productinfo; }
            set { _productinfo = value; }
        }
        /// <summary>
        /// 文件信息
        /// </summary>
        private string _fileinfo;
        public string FileInfo
        {
            get { return _fileinfo; }
            set { _fileinfo = value; }
        }

        /// <summary>
        /// 商户功能
        /// </summary>
        private string _businessfunction;
        /// <summary>
        /// BusinessFunction is free text, null until set.
        /// </summary>
        public string BusinessFunction
        {
            get { return _businessfunction; }
            set { _businessfunction = value; }
        }
        /// <summary>
        /// 异步通知url
        /// </summary>
        private string _notifyurl;
        /// <summary>
        /// Stored as text; the class does not call or check the URL.
        /// </summary>
        public string NotifyUrl
        {
            get { return _notifyurl; }
            set { _notifyurl = value; }
        }
        /// <summary>
        /// 个人授权
        /// </summary>
        private string _merauthorizetype;
        /// <summary>
        /// A free string like the other coded fields.
        /// </summary>
        public string MerAuthorizeType
        {
            get { return _merauthorizetype; }
            set { _merauthorizetype = value; }
        }
        /// <summary>
        /// 注册类型 1签约支付 2企业营销
        /// </summary>
        private long _registertype;
        /// <summary>
        /// A long, though the comment lists only 1 and 2; a new instance holds 0.
        /// </summary>
        public long RegisterType
        {
            get { return _registertype; }
            set { _registertype = value; }
        }
        public string RegisterTypeStr
        {
            // Recomputed on each read: RegisterType 2 gives "2", and the default gives "0".
            get { return RegisterType.ToString(); }
        }        /// <summary>
                 /// 是否申请快捷支付
                 /// </summary>
        private bool _Sf_OneKeyPay;
        /// <summary>
        /// Sf_OneKeyPay and Sf_BankPay are independent bools, both false until set, so either, both
        /// or neither may be requested.
        /// </summary>
        public bool Sf_OneKeyPay
        {
            get { return _Sf_OneKeyPay; }
            set { _Sf_OneKeyPay = value; }
        }
        /// <summary>
        /// 是否申请网银支付
        /// </summary>
        private bool _Sf_BankPay;
        public bool Sf_BankPay
        {
            get { return _Sf_BankPay; }
            set { _Sf_BankPay = value; }
        }
    }
}
