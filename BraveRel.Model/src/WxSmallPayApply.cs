/*
 * Holds one merchant onboarding application: the licence and ID card images, bank account details,
 * merchant and administrator details, the review state and signing state, payment facts, the
 * effective end date, refusal reasons, the dealer's name, level and account, and a list of special
 * qualification images. Every property except IdStr and the image list wraps one private field,
 * and IdStr is computed from Id on read. State, SignedSate and HasPaid are independent fields, so
 * the class keeps no rule linking review state to payment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 小微商户入驻申请记录信息。
    /// </summary>
    [Serializable]
    public class WxSmallPayApply
    {
        /// <summary>
        /// A new instance has State 0 and SignedSate 0. State 0 is not among the codes listed for
        /// State, while SignedSate 0 is, so an unset signing state reads like a listed one.
        /// </summary>
        public WxSmallPayApply()
        { }

        #region Model

        /// <summary>
        /// These private fields are what [Serializable] stores. SpecialQualificationsImgList is an
        /// auto-property with no initializer, so it is null until assigned and must be checked
        /// before iterating.
        /// </summary>
        private long _id;
        private Guid _affidataid;
        /// <summary>
        /// The image fields hold strings, not image data, and this class does not check what they
        /// contain.
        /// </summary>
        private string _businesslicenseimg;
        private string _accountname;
        private string _bankname;
        /// <summary>
        /// Bank account, ID card and phone numbers are kept as strings, which preserves leading
        /// zeros and separators that a numeric type would drop.
        /// </summary>
        private string _bankaccount;
        private string _legalpersonidcardimg1;
        private string _legalpersonidcardimg2;
        private string _merchantname;
        private string _administratorname;
        private string _adminphone;
        private string _adminemail;
        private string _adminidcard;
        private int _state;
        private DateTime _updatetime;
        private DateTime _createtime;
        private bool _haspaid;
        /// <summary>
        /// PaymentAmount is a decimal, so amounts stay exact; HasPaid and PaymentTime are set
        /// separately and are not derived from it.
        /// </summary>
        private decimal _paymentamount;
        private DateTime _paymenttime;
        private string _linkmanphone;
        private string _linkmanname;
        private string _paymentremark;
        private int _signedsate;
        private DateTime _effectivetimeend;
        /// <summary>
        /// A single string holds the refusal reasons, and this class applies no separator or format
        /// to it.
        /// </summary>
        private string _refusereason;
        private Guid _manufacturersid;
        private string _agencyname;
        private int _agencylevelnum;
        private string _agencyaccount;

        /// <summary>
        /// 入驻申请记录表ID。
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 入驻申请记录表IDStr。
        /// </summary>
        public string IdStr
        {
            // Recomputed from Id on each read and not serialized as a field; Id 0 yields "0".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 用户表ID。
        /// </summary>
        public Guid QuarazoDataId
        {
            set { _affidataid = value; }
            get { return _affidataid; }
        }

        /// <summary>
        /// 营业执照照片。
        /// </summary>
        public string BusinessLicenseImg
        {
            set { _businesslicenseimg = value; }
            get { return _businesslicenseimg; }
        }

        /// <summary>
        /// 对公银行账户名称。
        /// </summary>
        public string AccountName
        {
            set { _accountname = value; }
            get { return _accountname; }
        }

        /// <summary>
        /// 对公银行账户开户银行。
        /// </summary>
        public string BankName
        {
            set { _bankname = value; }
            get { return _bankname; }
        }

        /// <summary>
        /// 对公银行账户。
        /// </summary>
        public string BankAccount
        {
            set { _bankaccount = value; }
            get { return _bankaccount; }
        }

        /// <summary>
        /// 法人身份证照片正面。
        /// </summary>
        public string LegalPersonIDCardImg1
        {
            set { _legalpersonidcardimg1 = value; }
            get { return _legalpersonidcardimg1; }
        }

        /// <summary>
        /// 法人身份证照片背面。
        /// </summary>
        public string LegalPersonIDCardImg2
        {
            set { _legalpersonidcardimg2 = value; }
            get { return _legalpersonidcardimg2; }
        }

        /// <summary>
        /// 商户简称。
        /// </summary>
        public string MerchantName
        {
            set { _merchantname = value; }
            get { return _merchantname; }
        }

        /// <summary>
        /// 超级管理员姓名。
        /// </summary>
        public string AdministratorName
        {
            set { _administratorname = value; }
            get { return _administratorname; }
        }

        /// <summary>
        /// 超级管理员手机。
        /// </summary>
        public string AdminPhone
        {
            set { _adminphone = value; }
            get { return _adminphone; }
        }

        /// <summary>
        /// 超级管理员邮箱。
        /// </summary>
        public string AdminEmail
        {
            set { _adminemail = value; }
            get { return _adminemail; }
        }

        /// <summary>
        /// 超级管理员身份证号。
        /// </summary>
        public string AdminIDCard
        {
            set { _adminidcard = value; }
            get { return _adminidcard; }
        }

        /// <summary>
        /// 入驻申请记录状态（1：待支付，2：已审核，3：审核不通过，4：未申请）。
        /// </summary>
        public int State
        {
            // Any int is stored; the setter checks the value neither against the four listed codes
            // nor against HasPaid.
            set { _state = value; }
            get { return _state; }
        }

        /// <summary>
        /// 修改时间。
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }

        /// <summary>
        /// 创建时间。
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// 是否支付。
        /// </summary>
        public bool HasPaid
        {
            set { _haspaid = value; }
            get { return _haspaid; }
        }

        /// <summary>
        /// 费用金额。
        /// </summary>
        public decimal PaymentAmount
        {
            set { _paymentamount = value; }
            get { return _paymentamount; }
        }

        /// <summary>
        /// 填写汇款时间。
        /// </summary>
        public DateTime PaymentTime
        {
            set { _paymenttime = value; }
            get { return _paymenttime; }
        }

        /// <summary>
        /// 联系人手机。
        /// </summary>
        public string LinkmanPhone
        {
            set { _linkmanphone = value; }
            get { return _linkmanphone; }
        }

        /// <summary>
        /// 联系人姓名。
        /// </summary>
        public string LinkmanName
        {
            set { _linkmanname = value; }
            get { return _linkmanname; }
        }

        /// <summary>
        /// 支付备注。
        /// </summary>
        public string PaymentRemark
        {
            set { _paymentremark = value; }
            get { return _paymentremark; }
        }

        /// <summary>
        /// 签约状态（0：正常、1：审核中 2：同步成功 ）。
        /// </summary>
        public int SignedSate
        {
            // SignedSate uses its own codes 0 to 2, separate from State's 1 to 4, so the same
            // number means different things in the two fields.
            set { _signedsate = value; }
            get { return _signedsate; }
        }

        /// <summary>
        /// 生效时间的截止日期。
        /// </summary>
        public DateTime EffectiveTimeEnd
        {
            // Defaults to DateTime.MinValue, so an unset end date compares earlier than any real
            // date.
            set { _effectivetimeend = value; }
            get { return _effectivetimeend; }
        }

        /// <summary>
        /// 审核拒绝原因列表。
        /// </summary>
        public string RefuseReason
        {
            set { _refusereason = value; }
            get { return _refusereason; }
        }

        /// <summary>
        /// 厂商ID。
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 经销商名称。
        /// </summary>
        public string AgencyName
        {
            set { _agencyname = value; }
            get { return _agencyname; }
        }

        /// <summary>
        /// 层级数字标记。
        /// </summary>
        public int AgencyLevelNum
        {
            set { _agencylevelnum = value; }
            // A plain int with no range enforced.
            get { return _agencylevelnum; }
        }

        /// <summary>
        /// 帐号。
        /// </summary>
        public string AgencyAccount
        {
            set { _agencyaccount = value; }
            get { return _agencyaccount; }
        }

        /// <summary>
        /// 特定资质证明材料照片列表。
        /// </summary>
        public List<AttachmentDataSys> SpecialQualificationsImgList { get; set; }

        #endregion Model
    }
}
