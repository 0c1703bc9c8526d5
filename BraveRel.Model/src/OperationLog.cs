/*
 * Stores one operation log entry: the manufacturer's id and name, the position and action where
 * the operation happened with a readable action name, an integer type, a message, the creation
 * time and the acting account's id and name. Every property is a plain set/get over a private
 * field, with no validation and nothing derived.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 实体类OperationLog 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class OperationLog
    {
        #region Model
        private Guid _id;
        private Guid _manufacturersid;
        /// <summary>
        /// The name is stored next to _manufacturersid rather than looked up, so it keeps whatever
        /// text was assigned even if the two disagree.
        /// </summary>
        private string _manufacturersname;
        private string _position;
        private string _action;
        /// <summary>
        /// _actionname is separate text from _action, and nothing keeps the two in step.
        /// </summary>
        private string _actionname;
        /// <summary>
        /// _type is a bare integer, and this class maps it to no names.
        /// </summary>
        private int _type;
        private string _message;
        /// <summary>
        /// Until it is assigned, _createtime stays DateTime.MinValue.
        /// </summary>
        private DateTime _createtime;
        private Guid _accountid;
        /// <summary>
        /// Like the manufacturer name, _accountname is kept beside _accountid with no link between
        /// them.
        /// </summary>
        private string _accountname;
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string ManufacturersName
        {
            set { _manufacturersname = value; }
            get { return _manufacturersname; }
        }
        /// <summary>
        /// 操作位置
        /// </summary>
        public string Position
        {
            set { _position = value; }
            get { return _position; }
        }
        /// <summary>
        /// 方法名
        /// </summary>
        public string Action
        {
            set { _action = value; }
            get { return _action; }
        }
        /// <summary>
        /// 方法名描述
        /// </summary>
        public string ActionName
        {
            set { _actionname = value; }
            get { return _actionname; }
        }
        /// <summary>
        /// 单据类型
        /// </summary>
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 操作信息
        /// </summary>
        public string Message
        {
            set { _message = value; }
            get { return _message; }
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
        /// 账号ID
        /// </summary>
        public Guid AccountId
        {
            set { _accountid = value; }
            get { return _accountid; }
        }
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName
        {
            set { _accountname = value; }
            get { return _accountname; }
        }
        #endregion Model
    }
}
