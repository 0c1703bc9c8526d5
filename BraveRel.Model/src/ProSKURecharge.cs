/*
 * Records one purchase or grant of SKU upload slots: amount paid, quantity, order number, approval
 * and invoice states, how the slots were obtained, a validity window, and names and a transaction
 * ID stored beside the IDs. RechargeBatchId groups rows that share one purchase across several
 * parties, so one payment can give several rows with the same batch ID but different Ids.
 * OriginalRechargeId refers to an earlier recharge, as its field note describes for self-purchase
 * refunds. Status codes, date ranges and links are all kept by callers; the class has no logic.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    ///
    /// 可上传的Skuid充值表
    ///
    /// </summary>
    [Serializable]
    public class ProSKURecharge
    {
        /// <summary>
        /// Row key. Unlike RechargeBatchId, it identifies a single row.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// 充值批次ID（一次充值商品SKUUID可能多主体多使用，根据这个判断是哪一批次）
        /// </summary>
        private Guid _rechargebatchid;
        /// <summary>
        /// 厂商ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 经销商ID
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 发票记录表ID
        /// </summary>
        private Guid _invoicerecordid;

        /// <summary>
        /// 商品SKU订单编号
        /// </summary>
        private string _proskuorderno;

        /// <summary>
        /// 充值金额(实付)
        /// </summary>
        private decimal _rechargemoney;

        /// <summary>
        /// 充值SKU数
        /// </summary>
        private int _rechargeqty;

        /// <summary>
        /// 添加人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createddate;

        /// <summary>
        /// 充值额度审批状态 0，待审批，1审批通过，2审核不同意
        /// </summary>
        private int _state;

        /// <summary>
        /// 开票状态 0，未开票，1已开票，3已到账可开票，2不予开票
        /// </summary>
        private int _invoicestate;

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _release;

        /// <summary>
        /// 商品SKU购买方式；0 未知  1 Affi自购   2 手动加入 3批量加入
        /// </summary>
        private int _purchasemethod;

        /// <summary>
        /// 有效开始时间
        /// </summary>
        private DateTime _effectivetimebegin;

        /// <summary>
        /// 有效结束时间
        /// </summary>
        private DateTime _effectivetimeend;

        /// <summary>
        /// 购买备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 原始充值ID，用于SKU自购要退款记录ID
        /// </summary>
        private Guid _originalrechargeid;

        /// <summary>
        /// 经销商名称
        /// </summary>
        private string _customername;

        /// <summary>
        /// 厂家名称
        /// </summary>
        private string _manufacturersname;

        /// <summary>
        /// 交易成功ID
        /// </summary>
        private string _transactionid;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Shared by all rows of one batch, so it is not unique and cannot be used to locate a
        /// single row.
        /// </summary>
        public Guid RechargeBatchId
        {
            get { return _rechargebatchid; }
            set { _rechargebatchid = value; }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        public Guid InvoiceRecordId
        {
            get { return _invoicerecordid; }
            set { _invoicerecordid = value; }
        }
        public string ProSKUOrderNo
        {
            get { return _proskuorderno; }
            set { _proskuorderno = value; }
        }
        public decimal RechargeMoney
        {
            get { return _rechargemoney; }
            set { _rechargemoney = value; }
        }
        public int RechargeQty
        {
            get { return _rechargeqty; }
            set { _rechargeqty = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        public DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        /// <summary>
        /// Unlike LiveFlowRecharge.State, this state also lists 2 for a rejected request. Code
        /// shared between the two recharge types must handle a value that the traffic version does
        /// not list.
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        public int InvoiceState
        {
            get { return _invoicestate; }
            set { _invoicestate = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        /// <summary>
        /// 0 is listed as unknown and is also the int default, so a row whose method was never set
        /// reads the same as one explicitly marked unknown.
        /// </summary>
        public int PurchaseMethod
        {
            get { return _purchasemethod; }
            set { _purchasemethod = value; }
        }
        public DateTime EffectiveTimeBegin
        {
            get { return _effectivetimebegin; }
            set { _effectivetimebegin = value; }
        }
        /// <summary>
        /// Both ends of the validity window default to DateTime.MinValue when unset, and no order
        /// between them is enforced.
        /// </summary>
        public DateTime EffectiveTimeEnd
        {
            get { return _effectivetimeend; }
            set { _effectivetimeend = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Guid.Empty when the row is not tied to an earlier recharge, which is also the value for
        /// any row created without it.
        /// </summary>
        public Guid OriginalRechargeId
        {
            get { return _originalrechargeid; }
            set { _originalrechargeid = value; }
        }
        public string CustomerName
        {
            get { return _customername; }
            set { _customername = value; }
        }
        public string ManufacturersName
        {
            get { return _manufacturersname; }
            set { _manufacturersname = value; }
        }
        /// <summary>
        /// Free text with no format check here.
        /// </summary>
        public string TransactionId
        {
            get { return _transactionid; }
            set { _transactionid = value; }
        }
    }
}
