/*
 * Records one operation on an order as a serializable set of fields, with each property passing
 * straight through to its own private field without validation. The only computed member is the
 * text form of OrderId. The numeric codes and their display names are stored side by side, and the
 * class never checks that they agree.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 单拆分业务记录表（01单接单，02向厂家申请备货，03备货接单，04供应商发货，05厂家接收供应商发货，06厂家发货，07客户确认收货,08厂家取消订单，09供应商取消订单,10供应商退货，11厂家退货，12供应商拒接单，13厂家拒接单，14供应商接收厂家发单）
    /// </summary>
    [Serializable]
    public class BillOperationLog
    {
        /// <summary>
        /// Field-based serializers store these private fields by name, so renaming one alters the
        /// serialized form of every logged entry.
        /// </summary>
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private Int64 _orderid;
        private string _position;
        private string _actionname;
        private string _controllersname;
        private int _billtype;
        private int _optype;
        private string _optypename;
        private string _message;
        private DateTime _createtime;
        private string _creater;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 厂商编号（目标厂商）
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 目标客户/供应商
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 单号
        /// </summary>
        public Int64 OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// Built from OrderId on each read with no setter, so it always matches the current number;
        /// OrderId 42 yields "42".
        /// </summary>
        public String OrderIdStr
        {
            get { return OrderId.ToString(); }
        }

        /// <summary>
        /// 位置
        /// </summary>
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// 公司操作名称
        /// </summary>
        public string ActionName
        {
            get { return _actionname; }
            set { _actionname = value; }
        }

        /// <summary>
        /// 客户操作名称
        /// </summary>
        public string ControllersName
        {
            get { return _controllersname; }
            set { _controllersname = value; }
        }

        /// <summary>
        /// 业务类型（1厂家拆分，2供应商拆分，3厂家备货，4供应商备货）
        /// </summary>
        public int BillType
        {
            get { return _billtype; }
            set { _billtype = value; }
        }

        /// <summary>
        /// 业务说明编号
        /// </summary>
        public int OpType
        {
            // Held apart from OpTypeName and never derived from it, so a caller that changes the
            // code must update the name as well.
            get { return _optype; }
            set { _optype = value; }
        }

        /// <summary>
        /// 业务说明
        /// </summary>
        public string OpTypeName
        {
            get { return _optypename; }
            set { _optypename = value; }
        }

        /// <summary>
        /// 留言
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime CreateTime
        {
            // Nothing in this class stamps the time, so an entry whose time was never set keeps
            // DateTime.MinValue.
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
    }
}
