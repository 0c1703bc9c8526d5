/*
 * Records one Alipay payment callback as a serializable object: the paying account, merchant and
 * Alipay trade numbers, amounts, time, and the returned code and message. Each value lives in a
 * private field behind a property that does no validation. The read-only ...Str properties turn
 * the 64-bit ids into strings on every read.
 */
using System;
namespace BraveRel.Model
{
    //支付宝支付回调日志
    /// <summary>
    /// 支付宝支付回调日志一条数据的实体类
    /// </summary>
    [Serializable]
    public class AlipayLog
    {
        /// <summary>
        /// After this constructor, ids are Guid.Empty or 0, strings are null, amounts are 0 and
        /// LogDate is DateTime.MinValue until a caller sets them.
        /// </summary>
        public AlipayLog()
        { }
        #region Model
        private Guid _alipaylogid;
        private Guid _manufacturersid;
        private string _buyer_email;
        private Int64 _orderid;
        private Int64 _proceedsid;
        private Guid _customerid;
        /// <summary>
        /// Buyer_pay_amount and Total_amount are independent decimals; nothing here compares them,
        /// so a log can hold a payment that differs from the order amount.
        /// </summary>
        private decimal _buyer_pay_amount;
        private string _out_trade_no;
        private decimal _total_amount;
        private string _trade_no;
        private DateTime _logdate;
        private string _msg;
        private string _code;
        private string _total_fee;
        public Guid AlipayLogId
        {
            set { _alipaylogid = value; }
            get { return _alipaylogid; }
        }
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 买家支付宝账号
        /// </summary>
        public string Buyer_email
        {
            set { _buyer_email = value; }
            get { return _buyer_email; }
        }
        /// <summary>
        /// 收款记录Id
        /// </summary>
        public Int64 OrderId
        {
            set { _orderid = value; }
            get { return _orderid; }
        }

        /// <summary>
        /// Built from OrderId with ToString on each get, so it has no setter and always tracks the
        /// current OrderId; for example, OrderId 1234567890123 gives "1234567890123", and the
        /// default 0 gives "0".
        /// </summary>
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }

        public Int64 ProceedsId
        {
            set { _proceedsid = value; }
            get { return _proceedsid; }
        }

        /// <summary>
        /// Works the same way as OrderIdStr, but for ProceedsId.
        /// </summary>
        public string ProceedsIdStr
        {
            get { return ProceedsId.ToString(); }
        }
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// 买家付款金额
        /// </summary>
        public decimal Buyer_pay_amount
        {
            set { _buyer_pay_amount = value; }
            get { return _buyer_pay_amount; }
        }
        /// <summary>
        /// 商户订单号
        /// </summary>
        public string Out_trade_no
        {
            set { _out_trade_no = value; }
            get { return _out_trade_no; }
        }
        /// <summary>
        /// 商户订单金额
        /// </summary>
        public decimal Total_amount
        {
            set { _total_amount = value; }
            get { return _total_amount; }
        }
        /// <summary>
        /// 支付宝的交易号
        /// </summary>
        public string Trade_no
        {
            set { _trade_no = value; }
            get { return _trade_no; }
        }
        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime LogDate
        {
            set { _logdate = value; }
            get { return _logdate; }
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string Msg
        {
            set { _msg = value; }
            get { return _msg; }
        }
        /// <summary>
        /// 返回码
        /// </summary>
        public string Code
        {
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// Total_fee is a string, unlike the decimal amounts above, so its text is kept exactly as
        /// assigned and is never parsed.
        /// </summary>
        public string Total_fee
        {
            set { _total_fee = value; }
            get { return _total_fee; }
        }
        #endregion Model

    }
}
