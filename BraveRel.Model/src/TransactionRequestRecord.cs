/*
 * Logs one payment request raised against a goods order: who raised it (manufacturer, staff
 * member, customer), the order it belongs to, the request number, when it was made, and how, why
 * and for how much it is paid. PayType and Sence hold the codes listed on those properties as
 * plain ints, and PayAmount holds the amount as a decimal. Every property is a direct wrapper over
 * a private field except OrderIdStr, which is computed from OrderId.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 交易申请支付请求记录。
    /// </summary>
    [Serializable]
    public class TransactionRequestRecord
    {
        /// <summary>
        /// The constructor does not generate an Id, so Id stays Guid.Empty until assigned, and
        /// every other field starts at its type default.
        /// </summary>
        public TransactionRequestRecord()
        { }

        #region Model

        private Guid _id;
        private Guid _manufacturersid;
        /// <summary>
        /// _affidataid backs QuarazoDataId and _paymemtno backs PayMemtNo. The field and property
        /// names differ, so search by both when tracing a value.
        /// </summary>
        private Guid _affidataid;
        private Guid _customerid;
        private long _orderid;
        private string _paymemtno;
        private DateTime _createtime;
        private string _payid;
        private int _paytype;
        private string _remark;
        private string _payDes;
        private int _sence;
        private decimal _payAmount;

        /// <summary>
        /// 交易申请支付请求记录表的ID。
        /// </summary>
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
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
        /// 员工ID。
        /// </summary>
        public Guid QuarazoDataId
        {
            set { _affidataid = value; }
            get { return _affidataid; }
        }

        /// <summary>
        /// 商品订单的客户id。
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        /// <summary>
        /// 该请求属于的商品订单ID。
        /// </summary>
        public long OrderId
        {
            set { _orderid = value; }
            get { return _orderid; }
        }

        /// <summary>
        /// 该请求属于的商品订单IDStr。
        /// </summary>
        public string OrderIdStr
        {
            // Recomputed from OrderId on each read and never stored. For example, OrderId
            // 9007199254740993 gives "9007199254740993" with every digit kept, which a reader that
            // takes the numeric form as a double would round.
            get { return OrderId.ToString(); }
        }

        /// <summary>
        /// 支付订单的请求订单号。
        /// </summary>
        public string PayMemtNo
        {
            set { _paymemtno = value; }
            get { return _paymemtno; }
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
        /// 支付方式ID。
        /// </summary>
        public string PayId
        {
            set { _payid = value; }
            get { return _payid; }
        }

        /// <summary>
        /// 支付方式（0：手动，1：微信，2：支付宝，3：智能POS）。
        /// </summary>
        public int PayType
        {
            set { _paytype = value; }
            get { return _paytype; }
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
        /// 支付描述。
        /// </summary>
        public string PayDes
        {
            set { _payDes = value; }
            get { return _payDes; }
        }

        /// <summary>
        /// 请求场景（0：交易申请赔款,1：交易申请押金,2：交易申请余额）。
        /// </summary>
        public int Sence
        {
            set { _sence = value; }
            // Any int is stored; the setter does not check the value against the three listed
            // scenes.
            get { return _sence; }
        }

        /// <summary>
        /// 支付金额。
        /// </summary>
        public decimal PayAmount
        {
            // A decimal keeps the amount exact (0.1 plus 0.2 is exactly 0.3), and no rounding is
            // applied here; zero and negative amounts are stored as given.
            set { _payAmount = value; }
            get { return _payAmount; }
        }

        #endregion Model
    }
}
