/*
 * Captures one invoice request and its handling. It stores manufacturer and customer keys, the
 * order number or SMS recharge record it covers, and the invoice title, number, content and
 * amount. It also holds the recipient, mobile number and postal address, a state code, a release
 * flag, a remark, an invoice type and audit fields. Required and StringLength annotations mark
 * what a validator will demand, but assignments never check them, so an instance can hold invalid
 * data until validation runs.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// invoicerecord:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class InvoiceRecord
    {
        /// <summary>
        /// Every Guid key starts as Guid.Empty, InvoiceAmount at 0 and both dates at
        /// DateTime.MinValue. The Required strings start as null, so they fail validation until
        /// set.
        /// </summary>
        public InvoiceRecord()
        { }
        #region Model
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        /// <summary>
        /// OrderNo and SMSRechargeId are independent fields; nothing here requires one or the other
        /// to be filled.
        /// </summary>
        private string _orderno;
        private Guid _smsrechargeid;
        private string _title;
        private string _taxesno;
        private string _invoicecontent;
        /// <summary>
        /// Decimal keeps amounts such as 0.10 exact; no sign or range rule is applied.
        /// </summary>
        private decimal _invoiceamount;
        private string _recipients;
        private string _mobile;
        /// <summary>
        /// Province, City and Area are int codes that start at 0; how they map to places is not
        /// defined in this class.
        /// </summary>
        private int _province;
        private int _city;
        private int _area;
        private string _adress;
        private int _state;
        private bool _release;
        private string _remark;
        private string _creater;
        private DateTime _createtime;
        private string _modifier;
        private DateTime _modifierdate;
        private int _invoiceType;
        /// <summary>
        /// ID
        /// </summary>
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 厂家编号
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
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
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            set { _orderno = value; }
            get { return _orderno; }
        }
        /// <summary>
        /// 充值记录编号
        /// </summary>
        public Guid SMSRechargeId
        {
            set { _smsrechargeid = value; }
            get { return _smsrechargeid; }
        }
        /// <summary>
        /// 抬头
        /// </summary>
        [Required(ErrorMessage = "发票抬头不能为空")]
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 发票号 票号
        /// </summary>
        public string TaxesNo
        {
            set { _taxesno = value; }
            get { return _taxesno; }
        }
        /// <summary>
        /// 开票内容(明细)
        /// </summary>
        [Required(ErrorMessage = "发票内容不能为空")]
        public string InvoiceContent
        {
            set { _invoicecontent = value; }
            get { return _invoicecontent; }
        }
        /// <summary>
        /// 发票金额
        /// </summary>
        public decimal InvoiceAmount
        {
            set { _invoiceamount = value; }
            get { return _invoiceamount; }
        }
        /// <summary>
        /// 收件人
        /// </summary>
        [Required(ErrorMessage = "收件人不能为空")]
        public string Recipients
        {
            set { _recipients = value; }
            get { return _recipients; }
        }
        /// <summary>
        /// 手机号码
        /// </summary>
        [Required(ErrorMessage="手机号码")]
        [StringLength(11, MinimumLength = 11, ErrorMessage = "手机号码长度不正确")]
        public string Mobile
        {
            // Together the two attributes require exactly 11 characters: "13800000000" passes,
            // while a 10- or 12-character value fails, and null or empty text fails the Required
            // check.
            set { _mobile = value; }
            get { return _mobile; }
        }
        /// <summary>
        /// 省份
        /// </summary>
        public int Province
        {
            set { _province = value; }
            get { return _province; }
        }
        /// <summary>
        /// 市
        /// </summary>
        public int City
        {
            set { _city = value; }
            get { return _city; }
        }
        /// <summary>
        /// 区
        /// </summary>
        public int Area
        {
            set { _area = value; }
            get { return _area; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        [Required(ErrorMessage = "地址不能为空")]
        public string Adress
        {
            // Required rejects null, empty and whitespace-only text, so "  " fails validation even
            // though the setter accepts it.
            set { _adress = value; }
            get { return _adress; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int State
        {
            // A plain int status code; allowed values and transitions are not enforced here.
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 发布
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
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
        /// 创建人
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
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
        public DateTime ModifierDate
        {
            // Holds the last modification time in place of an UpdateTime field; it is not set
            // automatically when other fields change.
            set { _modifierdate = value; }
            get { return _modifierdate; }
        }
        /// <summary>
        /// 发票类型
        /// </summary>
        public int InvoiceType
        {
            // A plain int code alongside State; this class does not link the two.
            set { _invoiceType = value; }
            get { return _invoiceType; }
        }
        #endregion Model

    }
}
