/*
 * Holds one live-streaming traffic balance for a manufacturer and dealer pair, as a serializable
 * record of get/set properties over private fields. TotalFlow and SurplusFlow are two separate
 * decimals. Nothing here keeps SurplusFlow at or above zero or at or below TotalFlow, so any
 * caller that tops up or consumes traffic updates both itself. Because of [Serializable], every
 * private field is part of the serialized shape, so renaming or removing a field changes that
 * shape.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// 直播流量余额表
    /// </summary>
    [Serializable]
    public class LiveFlowBalance
    {
        /// <summary>
        /// Record key. The class has no constructor, so it stays Guid.Empty until a caller assigns
        /// it.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 经销商ID
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 发票记录ID
        /// </summary>
        private Guid _invoicerecordid;

        /// <summary>
        /// 累计获取流量
        /// </summary>
        private decimal _totalflow;

        /// <summary>
        /// 流量余额
        /// </summary>
        private decimal _surplusflow;

        /// <summary>
        /// 添加人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createddate;

        /// <summary>
        /// 修改人
        /// </summary>
        private string _modifier;

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime _modifierdate;

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _release;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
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
        public decimal TotalFlow
        {
            get { return _totalflow; }
            set { _totalflow = value; }
        }
        /// <summary>
        /// Accepts any decimal, including a negative value or one larger than TotalFlow; no check
        /// is made here.
        /// </summary>
        public decimal SurplusFlow
        {
            get { return _surplusflow; }
            set { _surplusflow = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        /// <summary>
        /// CreatedDate and ModifierDate read as DateTime.MinValue when never assigned, and neither
        /// is stamped automatically when another property changes.
        /// </summary>
        public DateTime CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        public DateTime ModifierDate
        {
            get { return _modifierdate; }
            set { _modifierdate = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
    }
}
