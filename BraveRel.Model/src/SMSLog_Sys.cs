/*
 * Logs one SMS send: manufacturer and dealer, send time, content, recipient list, the result text,
 * a success state, a send count, and an action code and name for what triggered it. Its fields sit
 * in a Model region without notes. Each property lists its setter before its getter, which has no
 * effect on behaviour.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// L_SMSLog_Sys:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class SMSLog_Sys
    {
        #region Model
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private DateTime _sendtime;
        private string _sendcontent;
        /// <summary>
        /// Holds all recipients in one comma-separated string, so a reader splits on commas. The
        /// limit of 1000 numbers noted on the property is not checked here.
        /// </summary>
        private string _received;
        /// <summary>
        /// Result text is stored apart from State, so the two can disagree if a caller sets one
        /// without the other.
        /// </summary>
        private string _result;
        private int _state;
        /// <summary>
        /// A plain int that starts at 0 for a new instance and is not incremented by this class.
        /// </summary>
        private int _times;
        private string _description;
        /// <summary>
        /// ActionCode and ActionName are free text, and no list of valid codes is defined in this
        /// class.
        /// </summary>
        private string _actioncode;
        private string _actionname;
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 经销商ID
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime
        {
            set { _sendtime = value; }
            get { return _sendtime; }
        }
        /// <summary>
        /// 短信发送内容
        /// </summary>
        public string SendContent
        {
            set { _sendcontent = value; }
            get { return _sendcontent; }
        }
        /// <summary>
        /// 接收手机号码多个用逗号隔开(最多1000个)
        /// </summary>
        public string Received
        {
            set { _received = value; }
            get { return _received; }
        }
        /// <summary>
        /// 发送结果
        /// </summary>
        public string Result
        {
            set { _result = value; }
            get { return _result; }
        }
        /// <summary>
        /// 发送状态 0,失败，1成功
        /// </summary>
        public int State
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 发送次数
        /// </summary>
        public int Times
        {
            set { _times = value; }
            get { return _times; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// 操作指令编码
        /// </summary>
        public string ActionCode
        {
            set { _actioncode = value; }
            get { return _actioncode; }
        }
        /// <summary>
        /// 操作指令描述
        /// </summary>
        public string ActionName
        {
            set { _actionname = value; }
            get { return _actionname; }
        }
        #endregion Model

    }
}
