/*
 * Records one WeChat Pay callback as a serializable object: order and proceeds ids, payer code,
 * customer, amounts, trade and transaction numbers, time, and the returned code and message. As in
 * the Alipay log, every value sits in a private field behind a property that does no validation.
 * The read-only ...Str properties give the long ids as strings.
 */
using System;

namespace BraveRel.Model
{
    //微信支付回调日志
    /// <summary>
    ///     微信支付回调日志一条数据的实体类
    /// </summary>
    [Serializable]
    public class WeixPayLog
    {
        /// <summary>
        /// Leaves Guids at Guid.Empty, longs and decimals at 0, strings at null and LogDate at
        /// DateTime.MinValue.
        /// </summary>
        public WeixPayLog()
        {
        }

        #region Model

        /// <summary>
        /// Binary serialization of a [Serializable] class records these private fields by name, so
        /// renaming one changes the serialized form.
        /// </summary>
        private Guid _weixpaylogid;
        private long _orderid;
        private string _buyer_code;
        private Guid _customerid;
        private decimal _buyer_pay_amount;
        private decimal _total_amount;
        private string _trade_no;
        private DateTime _logdate;
        private string _msg;
        private string _code;
        private long _proceedsid;
        private string _transaction_id;
        private Guid _manufacturersid;

        public Guid WeixPayLogId
        {
            set { _weixpaylogid = value; }
            get { return _weixpaylogid; }
        }

        /// <summary>
        ///     收款记录Id
        /// </summary>
        public long OrderId
        {
            set { _orderid = value; }
            get { return _orderid; }
        }

        /// <summary>
        /// Computed from OrderId on every read, with no setter, so it can never drift from OrderId;
        /// for example, 42 gives "42".
        /// </summary>
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }

        public string Buyer_code
        {
            set { _buyer_code = value; }
            get { return _buyer_code; }
        }

        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        /// <summary>
        ///     买家付款金额
        /// </summary>
        public decimal Buyer_Pay_amount
        {
            // The property name has a capital P (Buyer_Pay_amount), unlike Buyer_pay_amount in the
            // Alipay log, so any code that maps by name must use this exact spelling.
            set { _buyer_pay_amount = value; }
            get { return _buyer_pay_amount; }
        }

        /// <summary>
        ///     商户订单金额
        /// </summary>
        public decimal Total_amount
        {
            set { _total_amount = value; }
            get { return _total_amount; }
        }

        /// <summary>
        ///     第三方支付的交易号
        /// </summary>
        public string Trade_no
        {
            set { _trade_no = value; }
            get { return _trade_no; }
        }

        /// <summary>
        ///     日志时间
        /// </summary>
        public DateTime LogDate
        {
            set { _logdate = value; }
            get { return _logdate; }
        }

        /// <summary>
        ///     返回信息
        /// </summary>
        public string Msg
        {
            set { _msg = value; }
            get { return _msg; }
        }

        /// <summary>
        ///     返回码
        /// </summary>
        public string Code
        {
            set { _code = value; }
            get { return _code; }
        }
        public long ProceedsId
        {
            set { _proceedsid = value; }
            get { return _proceedsid; }
        }

        /// <summary>
        /// Computed from ProceedsId on each get, just as OrderIdStr is.
        /// </summary>
        public string ProceedsIdStr
        {
            get { return ProceedsId.ToString(); }
        }
        /// <summary>
        /// Transaction_id is stored apart from Trade_no, and neither value is checked against the
        /// other.
        /// </summary>
        public string Transaction_id
        {
            set { _transaction_id = value; }
            get { return _transaction_id; }
        }
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        #endregion Model
    }
}
