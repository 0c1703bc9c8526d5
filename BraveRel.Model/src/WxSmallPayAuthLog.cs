/*
 * Records one operation in the transaction-service authorization process: when and by whom it
 * happened, its type code, remarks and, where relevant, the payment amount, remark, method,
 * transaction id and order number. Id has a string twin, IdStr, computed on read; the other
 * members wrap private fields.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 授权交易服务商操作记录数据
    /// </summary>
    [Serializable]
    public class WxSmallPayAuthLog
    {
        #region Constructor
        /// <summary>
        /// Fields start at their type defaults, so Type and PaymentType read 0 on a new instance,
        /// which is the first listed code of each.
        /// </summary>
        public WxSmallPayAuthLog()
        { }
        #endregion  Constructor

        #region Private Members

        private long _id;
        private Guid _manufacturersid;
        private Guid _affidataid;
        private DateTime _createtime;
        /// <summary>
        /// Creater is a string here, while the creator in VisitConclusion is a Guid, so a value
        /// from one cannot be assigned to the other directly.
        /// </summary>
        private string _creater;
        private int _type;
        private string _remark;
        private string _authremark;
        /// <summary>
        /// PaymentAmount, PaymentRemark, PaymentType, TransactionId and PayOrderNo are all optional
        /// in this class; an entry leaves them at 0 or null unless set.
        /// </summary>
        private decimal _paymentamount;
        private string _paymentremark;
        private int _paymenttype;
        private string _transactionid;
        private string _payorderno;

        #endregion Private Members
        #region Public Members

        /// <summary>
        /// ID
        /// </summary>
        public long Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string IdStr
        {
            // Recomputed from Id on each read; an Id of 42 reads "42".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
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
        /// 创建时间。
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// 操作者。
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }

        /// <summary>
        /// 类别（0：授权，1：提交交易服务商交易申请，2：申请被交易服务商拒绝，3：交易申请被交易服务商接受，5：提交交易服务商交易申请重新支付，6：发起支付，7：执行授权微信API操作，8：交易申请成功，9：结算中，10：已结算，11：已授权）。
        /// </summary>
        public int Type
        {
            // The listed codes skip 4, and the setter rejects neither 4 nor any other int.
            set { _type = value; }
            get { return _type; }
        }

        /// <summary>
        /// 备注。
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// 授权备注。
        /// </summary>
        public string AuthRemark
        {
            set { _authremark = value; }
            get { return _authremark; }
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
        /// 支付备注。
        /// </summary>
        public string PaymentRemark
        {
            set { _paymentremark = value; }
            get { return _paymentremark; }
        }

        /// <summary>
        /// 支付方式（0：手动，1：微信支付，2：其他）。
        /// </summary>
        public int PaymentType
        {
            set { _paymenttype = value; }
            get { return _paymenttype; }
        }

        /// <summary>
        /// 交易ID。
        /// </summary>
        public string TransactionId
        {
            set { _transactionid = value; }
            get { return _transactionid; }
        }

        /// <summary>
        /// 流水单号（单号）。
        /// </summary>
        public string PayOrderNo
        {
            set { _payorderno = value; }
            get { return _payorderno; }
        }

        #endregion Public Members
    }
}
