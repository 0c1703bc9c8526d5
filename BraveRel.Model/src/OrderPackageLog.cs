/*
 * Holds one log entry for an operation on an order: the order and connected order ids, numeric
 * bill and operation type codes, a display name for the operation, a message, and who created the
 * entry and when. Each property only reads or writes its private field with no checks, so it
 * accepts any value, null strings included. CreateTime and CreaterType are plain fields, and
 * nothing here fills them in.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class OrderPackageLog{

        private long _id;

        private long _orderid;

        private long _connectorderid;

        private int _billtype;

        private int _optype;

        private string _optypename;

        private string _message;

        private DateTime _createtime;

        private int _creatertype;

        private String _creater;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        /// <summary>
        /// Text form of Id, rebuilt from Id on every read. It has no setter, so it can never hold a
        /// value that differs from Id. OrderIdStr and ConnectOrderIdStr below work the same way.
        /// </summary>
        public string IdStr {
            get{ return this.Id.ToString(); }
        }

        public long OrderId{
            get{ return _orderid; }
            set{ _orderid = value; }
        }

        public string OrderIdStr
        {
            get { return this.OrderId.ToString(); }
        }

        public long ConnectOrderId{
            get{ return _connectorderid; }
            set{ _connectorderid = value; }
        }

        public string ConnectOrderIdStr
        {
            get { return this.ConnectOrderId.ToString(); }
        }

        public int BillType{
            get{ return _billtype; }
            set{ _billtype = value; }
        }

        public int OpType{
            get{ return _optype; }
            set{ _optype = value; }
        }

        public string OpTypeName{
            get{ return _optypename; }
            set{ _optypename = value; }
        }

        public string Message{
            get{ return _message; }
            set{ _message = value; }
        }

        public DateTime CreateTime{
            get{ return _createtime; }
            set{ _createtime = value; }
        }

        public int CreaterType{
            get{ return _creatertype; }
            set{ _creatertype = value; }
        }

        public String Creater{
            get{ return _creater; }
            set{ _creater = value; }
        }
    }
}
