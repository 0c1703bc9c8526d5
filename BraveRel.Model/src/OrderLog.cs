/*
 * Serializable record of one order log entry: the order and merchant it belongs to, when it was
 * written, a behavior label, free-text content and a release flag. Each value sits in a private
 * field behind a plain getter and setter. The Str properties add read-only text forms of the long
 * ids.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 订单日志信息
    /// </summary>
    [Serializable]
    public class OrderLog
    {
        #region 私有变量

        private long _id;
        private long _orderid;
        private long _manufacturersid;
        private DateTime _createtime;
        private string _behavior;
        private string _logcontent;
        private bool _release;

        #endregion

        #region 公共属性

        /// <summary>
        /// 订单日志编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// This is rebuilt from Id on each read, so it always matches the current value; for
        /// example, Id 9007199254740993 gives "9007199254740993". It has no setter to keep in step.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        public string OrderIdStr
        {
            get
            {
                return OrderId.ToString();
            }
        }
        /// <summary>
        /// 商家号
        /// </summary>
        public long ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// The merchant number here is a long, unlike the Guid used in OrderData. So this yields
        /// plain digits, for example 42 becomes "42".
        /// </summary>
        public string ManufacturersIdStr
        {
            get
            {
                return ManufacturersId.ToString();
            }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// 行为
        /// </summary>
        public string Behavior
        {
            get { return _behavior; }
            set { _behavior = value; }
        }
        /// <summary>
        /// 日志内容
        /// </summary>
        public string LogContent
        {
            get { return _logcontent; }
            set { _logcontent = value; }
        }

        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        #endregion
    }
}
