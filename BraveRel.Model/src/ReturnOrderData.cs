/*
 * Models one return order tied to an order by OrderId. It holds a state code, remarks, a JSON text
 * of returned items, two timestamps and a soft-delete flag. Fields have no initializers, so
 * strings start null, both DateTime fields start at DateTime.MinValue and State starts at 0.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 退款单
    /// </summary>
    [Serializable]
    public class ReturnOrderData
    {

        #region Model
        private long _id;
        private long _orderid;
        private int _state;
        private string _remark;
        private string _returninformation;
        private DateTime _returntime;
        private DateTime _createtime;
        private bool _release;
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Computed from Id on each read, so it always matches; for example, Id 0 gives "0".
        /// </summary>
        public string IdStr
        {
            get { return this.Id.ToString(); }
        }
        /// <summary>
        /// 订单ID
        /// </summary>		
        public long OrderId
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        public string OrderIdStr
        {
            get { return this.OrderId.ToString(); }
        }
        /// <summary>
        /// 退款单状态 0未出库 1已出库 2已核退
        /// </summary>		
        public int State
        {
            // State accepts any int, so codes beyond those in its summary are stored without
            // complaint.
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 备注
        /// </summary>		
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 退货信息 json字符串  例子  [{\"ProductID\":\"5\",\"Num\":2,\"isGift\":\"0\"},{\"ProductID\":\"3\",\"Num\":2,\"isGift\":\"0\"}]
        /// </summary>		
        public string ReturnInformation
        {
            // Held as raw JSON text; this class does not parse or validate it, so malformed JSON
            // is stored unchanged.
            set { _returninformation = value; }
            get { return _returninformation; }
        }

        /// <summary>
        /// 退货时间
        /// </summary>		
        public DateTime ReturnTime
        {
            // ReturnTime and CreateTime are independent, and nothing here orders them against each
            // other.
            set { _returntime = value; }
            get { return _returntime; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>		
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 假删
        /// </summary>		
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        #endregion Model
    }
}
