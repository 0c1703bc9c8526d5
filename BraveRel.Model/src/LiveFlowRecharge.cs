/*
 * Records one purchase of live-streaming traffic by a dealer: order number, money paid, traffic
 * granted, creator and time, plus two independent status codes, one for approval and one for
 * invoicing. The properties are written in expanded get/set form but only read and write their
 * backing fields. InvoiceRecordId ties the recharge to a LiveFlowInvoiceRecord, whose
 * LiveFlowRechargeId points back here. RechargeFlow is an int while the balance totals are
 * decimal, so adding a recharge to a balance is a widening conversion.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// 直播流量充值表
    /// </summary>
    [Serializable]
    public class LiveFlowRecharge
    {
        /// <summary>
        /// Guid key; Guid.Empty until assigned.
        /// </summary>
        private Guid _id;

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
        /// 直播流量订单编号
        /// </summary>
        private string _livefloworderno;

        /// <summary>
        /// 充值金额
        /// </summary>
        private decimal _rechargemoney;

        /// <summary>
        /// 充值流量
        /// </summary>
        private int _rechargeflow;

        /// <summary>
        /// 添加人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createddate;

        /// <summary>
        /// 充值额度审批状态 0，待审批，1审批通过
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
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public Guid ManufacturersId
        {
            get
            {
                return _manufacturersid;
            }
            set
            {
                _manufacturersid = value;
            }
        }
        public Guid CustomerId
        {
            get
            {
                return _customerid;
            }
            set
            {
                _customerid = value;
            }
        }
        /// <summary>
        /// Defaults to Guid.Empty. Because the type is not nullable, an unlinked recharge cannot be
        /// told apart from one explicitly linked to Guid.Empty.
        /// </summary>
        public Guid InvoiceRecordId
        {
            get
            {
                return _invoicerecordid;
            }
            set
            {
                _invoicerecordid = value;
            }
        }
        public string LiveFlowOrderNo
        {
            get
            {
                return _livefloworderno;
            }
            set
            {
                _livefloworderno = value;
            }
        }
        /// <summary>
        /// Decimal amount paid; no rounding or sign check is applied here.
        /// </summary>
        public decimal RechargeMoney
        {
            get
            {
                return _rechargemoney;
            }
            set
            {
                _rechargemoney = value;
            }
        }

        public int RechargeFlow
        {
            get
            {
                return _rechargeflow;
            }
            set
            {
                _rechargeflow = value;
            }
        }

        public string Creater
        {
            get
            {
                return _creater;
            }
            set
            {
                _creater = value;
            }
        }
        public DateTime CreatedDate
        {
            get
            {
                return _createddate;
            }
            set
            {
                _createddate = value;
            }
        }
        /// <summary>
        /// State and InvoiceState are separate ints that change independently. Nothing here stops
        /// the invoice state from moving while approval is still pending.
        /// </summary>
        public int State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }
        /// <summary>
        /// The listed codes are not in order of progress: 3 is listed as received and ready to
        /// invoice, and 2 as refused. A test such as InvoiceState &gt; 1 would therefore match both
        /// the refused and the ready cases.
        /// </summary>
        public int InvoiceState
        {
            get
            {
                return _invoicestate;
            }
            set
            {
                _invoicestate = value;
            }
        }
        public bool Release
        {
            get
            {
                return _release;
            }
            set
            {
                _release = value;
            }
        }
    }
}
