/*
 * Records one data push or pull made while connecting to another platform: the merchant, the JSON
 * payload, the target server, the controller name, a try counter and two timestamps. It is a
 * serializable holder with plain get/set properties, and nothing here sends data or moves the
 * counter.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 对接平台时的数据推送日志Model
    /// </summary>
	[Serializable] 
    public class ButtJointDataLog
    {
        /// <summary>
        /// Guid.Empty until assigned, since the class generates no id itself.
        /// </summary>
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 商家ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        private string _manufacturersname;
        /// <summary>
        /// 商家名称
        /// </summary>
        public string ManufacturersName
        {
            get { return _manufacturersname; }
            set { _manufacturersname = value; }
        }

        private string _jsondata;
        /// <summary>
        /// 推送或拉取的json数据
        /// </summary>
        public string JsonData
        {
            get { return _jsondata; }
            set { _jsondata = value; }
        }

        /// <summary>
        /// An int that starts at 0 on a new object. Whatever retries the push must raise it,
        /// because nothing in this class does.
        /// </summary>
        private int _trialtimes;
        /// <summary>
        /// 尝试次数（默认为0）
        /// </summary>
        public int TrialTimes
        {
            get { return _trialtimes; }
            set { _trialtimes = value; }
        }

        private string _serverurl;
        /// <summary>
        /// 目标服务器（对方）URL
        /// </summary>
        public string ServerUrl
        {
            get { return _serverurl; }
            set { _serverurl = value; }
        }

        private string _typename;
        /// <summary>
        /// 控制器名称（推送对象）
        /// </summary>
        public string TypeName
        {
            get { return _typename; }
            set { _typename = value; }
        }

        /// <summary>
        /// An unset DateTime field reads as DateTime.MinValue, not the current time, so the code
        /// that fills the log must stamp it.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// Kept apart from CreateTime and never synced with it, so the two are only as consistent
        /// as their writers make them.
        /// </summary>
        private DateTime _updatetime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
    }
}
