/*
 * Logs one print job: the order it belongs to by id and number, the owning QuarazoDataId, the
 * printed content and when it was created. Both long ids have text forms rebuilt on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 易联云打印记录
    /// </summary>
    [Serializable]
    public class YilianyunPrintRecord
    {
        /// <summary>
        /// 记录Id
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 记录Id
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 订单Id
        /// </summary>
        private long _orderid;
        /// <summary>
        /// OrderId and OrderNo are stored apart; nothing checks that they name the same order.
        /// </summary>
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderIdStr
        {
            // OrderId 1002 reads as "1002".
            get { return OrderId.ToString(); }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        private string _orderno;
        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        /// <summary>
        /// 账户Id
        /// </summary>
        private Guid _affidataid;
        /// <summary>
        /// Backed by _affidataid; the property and field names differ, so field-based serialization
        /// writes _affidataid.
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }
        /// <summary>
        /// 打印内容
        /// </summary>
        private string _printconent;
        /// <summary>
        /// Holds the content as one string, null until set.
        /// </summary>
        public string PrintConent
        {
            get { return _printconent; }
            set { _printconent = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
    }
}
