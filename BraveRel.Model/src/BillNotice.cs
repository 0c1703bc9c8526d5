/*
 * Holds one notice record as a serializable bag of fields. Each property reads and writes its own
 * private field with no checks, and the only computed member is the text form of OrderId. Nothing
 * ties the properties together, so callers set every value themselves, including the separate
 * display string for the creation time.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 消息通知表
    /// </summary>
    [Serializable]
    public class BillNotice
    {
        /// <summary>
        /// Because the type is marked [Serializable], field-based serializers write these private
        /// fields by name, so renaming one changes the serialized form even when the public
        /// property keeps its name.
        /// </summary>
        private Guid _id;
        private Guid _affidataid;
        private string _title;
        private string _content;
        private DateTime _createtime;
        private int _accounttype;
        private Guid _targetuserid;
        private Guid _senduserid;
        private Int64 _orderid;
        private bool _isread;
        private string _remark;
        private string _actioncode;
        private string _actionname;
        private bool _iscustomerms;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 账号类型（1、行业总账号，2、厂家账号，3、经销商账号）
        /// </summary>
        public int AccountType
        {
            get { return _accounttype; }
            set { _accounttype = value; }
        }

        /// <summary>
        /// 目标用户编号
        /// </summary>
        public Guid TargetUserId
        {
            get { return _targetuserid; }
            set { _targetuserid = value; }
        }

        /// <summary>
        /// 发送用户编号
        /// </summary>
        public Guid SendUserId
        {
            get { return _senduserid; }
            set { _senduserid = value; }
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
        /// Computed from OrderId on every read and has no setter, so it can never drift from the
        /// number; OrderId 123456789012 reads as "123456789012". Text keeps every digit for readers
        /// that hold numbers as doubles, which lose exactness above 2^53.
        /// </summary>
        public String OrderIdStr
        {
            get { return OrderId.ToString(); }
        }

        /// <summary>
        /// 已读消息
        /// </summary>
        public bool IsRead
        {
            get { return _isread; }
            set { _isread = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public string ActionCode
        {
            get { return _actioncode; }
            set { _actioncode = value; }
        }
        public string ActionName
        {
            get { return _actionname; }
            set { _actionname = value; }
        }

        /// <summary>
        /// 客户标记
        /// </summary>
        public bool IsCustomerMs
        {
            get { return _iscustomerms; }
            set { _iscustomerms = value; }
        }

        /// <summary>
        /// Starts as string.Empty rather than null and is never derived from CreateTime, so
        /// changing CreateTime leaves this text untouched and whoever sets one must set the other.
        /// </summary>
        private string _createTimeStr = string.Empty;
        public string CreateTimeStr
        {
            get { return _createTimeStr; }
            set { _createTimeStr = value; }
        }
    }
}
