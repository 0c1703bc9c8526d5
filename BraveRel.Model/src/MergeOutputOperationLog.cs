/*
 * Records one operation on a merged shipment document. It holds the document, manufacturer and
 * customer Guids, the position, controller and action where the operation happened, integer bill
 * and operation types with a stored operation name, a message, the creator and the time. All
 * members are plain get/set pairs except CreateTimeStr, which formats CreateTime as yyyy-MM-dd
 * HH:mm:ss on each read. HH is a 24-hour clock, so three in the afternoon prints as 15, and an
 * unset time gives year 0001.
 */
using System;

namespace BraveRel.Model
{
    /// <summary> 
    /// 合并发货单操作日志(MergeOutputOperationLog)实体类
    /// </summary>
    [Serializable]
    public class MergeOutputOperationLog
    {
        #region 字段定义
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        /// <summary>
        /// Has the same type as MergeOutput.Id; nothing here checks that a document with this id
        /// exists.
        /// </summary>
        private Guid _mergeoutputid;
        private string _position;
        /// <summary>
        /// _actionname and _controllersname are free text with no validation.
        /// </summary>
        private string _actionname;
        private string _controllersname;
        /// <summary>
        /// _billtype and _optype are bare integers, and _optypename is stored separately, so a
        /// number and its name agree only if the writer sets both consistently.
        /// </summary>
        private Int32 _billtype;
        private Int32 _optype;
        private string _optypename;
        private string _message;
        /// <summary>
        /// CreateTimeStr reads this field. In a .NET custom format the ':' stands for the culture's
        /// time separator, so that character can differ under another culture.
        /// </summary>
        private DateTime _createtime;
        private string _creater;
        #endregion

        #region 构造函数
        /// <summary>
        /// 合并发货单操作日志(MergeOutputOperationLog)构造函数
        /// </summary>
        public MergeOutputOperationLog()
        {
        }
        #endregion

        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// ManufacturersId
        /// </summary>
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }

        /// <summary>
        /// CustomerId
        /// </summary>
        public Guid CustomerId { get { return _customerid; } set { _customerid = value; } }

        /// <summary>
        /// MergeOutputId
        /// </summary>
        public Guid MergeOutputId { get { return _mergeoutputid; } set { _mergeoutputid = value; } }

        /// <summary>
        /// Position
        /// </summary>
        public string Position { get { return _position; } set { _position = value; } }

        /// <summary>
        /// ActionName
        /// </summary>
        public string ActionName { get { return _actionname; } set { _actionname = value; } }

        /// <summary>
        /// ControllersName
        /// </summary>
        public string ControllersName { get { return _controllersname; } set { _controllersname = value; } }

        /// <summary>
        /// BillType
        /// </summary>
        public Int32 BillType { get { return _billtype; } set { _billtype = value; } }

        /// <summary>
        /// OpType
        /// </summary>
        public Int32 OpType { get { return _optype; } set { _optype = value; } }

        /// <summary>
        /// OpTypeName
        /// </summary>
        public string OpTypeName { get { return _optypename; } set { _optypename = value; } }

        /// <summary>
        /// Message
        /// </summary>
        public string Message { get { return _message; } set { _message = value; } }

        /// <summary>
        /// CreateTime
        /// </summary>
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }

        /// <summary>
        /// Creater
        /// </summary>
        public string Creater { get { return _creater; } set { _creater = value; } }

        /// <summary>
        /// 创建时间(String)
        /// </summary>
        public string CreateTimeStr { get { return CreateTime.ToString("yyyy-MM-dd HH:mm:ss"); } }
        #endregion
    }
}
