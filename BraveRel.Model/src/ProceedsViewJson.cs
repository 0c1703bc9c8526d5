/*
 * Describes one proceeds record for display. It extends JsonBase, so the same object also carries
 * Result, Success, Error and the three payload slots. Amounts, states, times and bank details are
 * all held as strings exactly as assigned, and StateId is the only numeric field; nothing here
 * formats or parses them. Attachments are a list of AttachmentJson that starts empty, and two
 * auto-properties mark whether supplier data is involved.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// Because it inherits from JsonBase, one instance can be both the data and the success or
    /// error envelope returned with it.
    /// </summary>
    public class ProceedsViewJson : JsonBase
    {
        private string _idstr = string.Empty;
        private string _customerName = string.Empty;
        private string _paymentNo = string.Empty;
        /// <summary>
        /// Money is text, so its precision and formatting depend on whoever sets it; no decimal
        /// arithmetic happens here.
        /// </summary>
        private string _money = string.Empty;
        private string _state = string.Empty;
        /// <summary>
        /// StateId and State are stored separately, so they agree only if the caller sets both.
        /// </summary>
        private int _stateid = 0;
        private string _orderNo = string.Empty;
        private string _paymentType = string.Empty;
        private string _proceedsInfo = string.Empty;
        /// <summary>
        /// LogTime and CreateTime are strings rather than DateTime, so they hold whatever formatted
        /// text was assigned.
        /// </summary>
        private string _logTime = string.Empty;
        private string _createTime = string.Empty;
        private string _bankName = string.Empty;
        private string _bankAccountName = string.Empty;
        private string _bankAccount = string.Empty;
        private string _remark = string.Empty;
        private string _CancelRemark = string.Empty;
        /// <summary>
        /// Starts as an empty list, so a reader can iterate it without a null check, although the
        /// setter accepts null.
        /// </summary>
        private List<AttachmentJson> _attachment = new List<AttachmentJson>();

        public string IdStr
        {
            get { return _idstr; }
            set { _idstr = value; }
        }

        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        public string PaymentNo
        {
            get { return _paymentNo; }
            set { _paymentNo = value; }
        }
        public string Money
        {
            get { return _money; }
            set { _money = value; }
        }
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }
        public int StateId
        {
            get { return _stateid; }
            set { _stateid = value; }
        }
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }
        public string PaymentType
        {
            get { return _paymentType; }
            set { _paymentType = value; }
        }
        public string ProceedsInfo
        {
            get { return _proceedsInfo; }
            set { _proceedsInfo = value; }
        }
        public string LogTime
        {
            get { return _logTime; }
            set { _logTime = value; }
        }
        public string CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// 对方开户行
        /// </summary>
        public string BankName
        {
            get { return _bankName; }
            set { _bankName = value; }
        }
        /// <summary>
        /// 对方户名
        /// </summary>
        public string BankAccountName
        {
            get { return _bankAccountName; }
            set { _bankAccountName = value; }
        }
        /// <summary>
        /// 银行账户
        /// </summary>
        public string BankAccount
        {
            get { return _bankAccount; }
            set { _bankAccount = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 作废信息
        /// </summary>
        public string CancelRemark
        {
            get { return _CancelRemark; }
            set { _CancelRemark = value; }
        }
        /// <summary>
        /// 上传附件
        /// </summary>
        public List<AttachmentJson> Attachment
        {
            get { return _attachment; }
            set { _attachment = value; }
        }
        /// <summary>
        /// 是否供应商
        /// </summary>
        public bool IsSupplier
        {
            // IsSupplier and IsSupplierOrder have no initializer, so they read false until set.
            get;
            set;
        }

        /// <summary>
        /// 是否供应商订单
        /// </summary>
        public bool IsSupplierOrder
        {
            get;
            set;
        }
    }
}
