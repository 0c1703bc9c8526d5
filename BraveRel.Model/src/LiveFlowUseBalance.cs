/*
 * Logs one deduction of live-streaming traffic against a live broadcast: manufacturer and dealer,
 * the broadcast's LiveId, the traffic used, and who recorded it and when. It carries creator
 * fields but no modifier fields.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    ///
    /// 直播流量直播时间消耗记录表
    ///
    /// </summary>
    [Serializable]
    public class LiveFlowUseBalance
    {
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
        /// 直播ID
        /// </summary>
        private long _liveid;

        /// <summary>
        /// 使用流量
        /// </summary>
        private decimal _useflow;

        /// <summary>
        /// 添加人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _createdate;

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
        /// <summary>
        /// A long rather than a Guid like the other IDs in this record; LiveIdStr exposes it as
        /// text.
        /// </summary>
        public long LiveId
        {
            get { return _liveid; }
            set { _liveid = value; }
        }
        /// <summary>
        /// Computed on each read with long.ToString(); for example, LiveId 123 gives "123". It has
        /// no setter, so deserializers that only fill settable properties ignore it.
        /// </summary>
        public string LiveIdStr
        {
            get { return LiveId.ToString(); }
        }
        /// <summary>
        /// Decimal amount with no check against any balance here.
        /// </summary>
        public decimal UseFlow
        {
            get { return _useflow; }
            set { _useflow = value; }
        }
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
    }
}
