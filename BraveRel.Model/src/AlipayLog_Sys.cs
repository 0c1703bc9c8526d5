/*
 * Serializable log entry for an Alipay payment. It records who paid (merchant, customer and buyer
 * account) and which order and proceeds record the payment belongs to. It also keeps the amounts,
 * the trade numbers and the reply message and code. Every property wraps a private field directly,
 * so no value is parsed, checked or linked to another. The trade amount is kept both as a decimal
 * in Total_amount and as raw text in Total_fee.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class AlipayLog_Sys
    {
        /// <summary>
        /// The log row is keyed by a Guid rather than a long, unlike most neighbouring models. It
        /// is Guid.Empty until assigned.
        /// </summary>
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private string _buyer_email;
        private string _orderno;
        private long _proceedsid;
        /// <summary>
        /// Amounts use decimal, which keeps currency values such as 12.30 exact where a double
        /// would round.
        /// </summary>
        private decimal _buyer_pay_amount;
        private string _out_trade_no;
        private decimal _total_amount;
        private string _trade_no;
        private DateTime _logdate;
        private string _msg;
        private string _code;
        private string _total_fee;
        private DateTime _createtime;

        /// <summary>
        /// 支付宝同步日志Id
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 供应商Id
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 客户Id
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        /// <summary>
        /// 支付宝交易付款账号
        /// </summary>
        public string Buyer_email
        {
            set { _buyer_email = value; }
            get { return _buyer_email; }
        }

        /// <summary>
        /// 充值的订单号
        /// </summary>
        public string OrderNo
        {
            set { _orderno = value; }
            get { return _orderno; }
        }


        /// <summary>
        /// 流水订单详情Id
        /// </summary>
        public long ProceedsId
        {
            set { _proceedsid = value; }
            get { return _proceedsid; }
        }
        /// <summary>
        /// 流水订单详情Id
        /// </summary>
        public string ProceedsIdStr
        {
            // Text form of ProceedsId, computed on every read with no setter. For example, 1001
            // reads as "1001".
            get { return ProceedsId.ToString(); }
        }

        /// <summary>
        /// 付款总金额
        /// </summary>  
        public decimal Buyer_pay_amount
        {
            set { _buyer_pay_amount = value; }
            get { return _buyer_pay_amount; }
        }

        /// <summary>
        /// 外部交易号
        /// </summary>
        public string Out_trade_no
        {
            set { _out_trade_no = value; }
            get { return _out_trade_no; }
        }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal Total_amount
        {
            set { _total_amount = value; }
            get { return _total_amount; }
        }
        /// <summary>
        /// 支付宝交易号
        /// </summary>
        public string Trade_no
        {
            set { _trade_no = value; }
            get { return _trade_no; }
        }
        /// <summary>
        /// 交易时间
        /// </summary>
        public DateTime LogDate
        {
            set { _logdate = value; }
            get { return _logdate; }
        }
        /// <summary>
        /// 消息
        /// </summary>
        public string Msg
        {
            // Msg and Code keep the reply text and code exactly as assigned. No success or failure
            // value is interpreted here.
            set { _msg = value; }
            get { return _msg; }
        }
        /// <summary>
        /// 错误码
        /// </summary>
        public string Code
        {
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// 交易金额
        /// </summary>
        public string Total_fee
        {
            // Kept as a string, separate from the decimal Total_amount. Neither is computed from
            // the other, so the two can disagree if only one is set.
            set { _total_fee = value; }
            get { return _total_fee; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
    }
}
