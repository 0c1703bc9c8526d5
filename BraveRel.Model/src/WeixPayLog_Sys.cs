/*
 * Logs one WeChat payment for a manufacturer and customer. It keeps the order number, the buyer's
 * payment code, the amounts, the trade and transaction numbers, the returned code and message, and
 * the receipt the payment belongs to. Its key is a Guid, WeixPayLogId. ProceedsIdStr turns the
 * long receipt number into text on each read. Accessors only move values in and out of private
 * fields, so amounts and codes are stored exactly as given.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 微信付款日志
    /// </summary>
    [Serializable]
    public class WeixPayLog_Sys
    {

        #region 实体属性

        private Guid _weixpaylogid;
        /// <summary>
        /// 编号
        /// </summary>
        public Guid WeixPayLogId
        {
            get { return _weixpaylogid; }
            set { _weixpaylogid = value; }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        private Guid _customerid;
        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        private string _orderno;
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }

        private string _buyer_code;
        /// <summary>
        /// 客户付款码
        /// </summary>
        public string Buyer_code
        {
            get { return _buyer_code; }
            set { _buyer_code = value; }
        }

        /// <summary>
        /// A decimal set on its own; nothing here links it to Total_amount or checks one against
        /// the other.
        /// </summary>
        private decimal _buyer_pay_amount;
        /// <summary>
        /// 客户实际出资
        /// </summary>
        public decimal Buyer_Pay_amount
        {
            get { return _buyer_pay_amount; }
            set { _buyer_pay_amount = value; }
        }

        private decimal _total_amount;
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal Total_amount
        {
            get { return _total_amount; }
            set { _total_amount = value; }
        }

        private string _trade_no;
        /// <summary>
        /// 交易单号
        /// </summary>
        public string Trade_no
        {
            get { return _trade_no; }
            set { _trade_no = value; }
        }

        /// <summary>
        /// LogDate and CreateTime are two separate DateTime values; neither is derived from the
        /// other, and both are DateTime.MinValue until set.
        /// </summary>
        private DateTime _logdate;
        /// <summary>
        /// 生成日期
        /// </summary>
        public DateTime LogDate
        {
            get { return _logdate; }
            set { _logdate = value; }
        }

        private string _msg;
        /// <summary>
        /// 返回消息
        /// </summary>
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// The return code is kept as text and not interpreted here; Msg carries the matching
        /// message separately.
        /// </summary>
        private string _code;
        /// <summary>
        /// 返回码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// A long reference to a receipt, 0 until assigned; ProceedsIdStr formats it, so 4512
        /// becomes "4512".
        /// </summary>
        private long _proceedsid;
        /// <summary>
        /// 收款单编号
        /// </summary>
        public long ProceedsId
        {
            get { return _proceedsid; }
            set { _proceedsid = value; }
        }

        /// <summary>
        /// 收款单编号字符串
        /// </summary>
        public string ProceedsIdStr
        {
            get { return ProceedsId.ToString(); }
        }


        private string _transaction_id;
        /// <summary>
        /// 交易条码
        /// </summary>
        public string Transaction_id
        {
            get { return _transaction_id; }
            set { _transaction_id = value; }
        }



        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        #endregion
    }
}
