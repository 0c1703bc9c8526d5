using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户日志
    /// </summary>
    [Serializable]
    public class customerLog
    {
        #region 映射字段

        /// <summary>
        /// 主键编号
        /// </summary>
        private Int64 _id;

        /// <summary>
        /// 行业账号编号
        /// </summary>
        private Guid _affidataid;

        /// <summary>
        /// 客户编号
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 客户行为
        /// </summary>
        private string _behavior;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建人
        /// </summary>
        private string _creater;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _release;

        #endregion

        #region 公有属性

        /// <summary>
        /// 主键编号
        /// </summary>
        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Text form of the Int64 id, so it keeps all its digits on the client.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }

        /// <summary>
        /// 行业账号编号
        /// </summary>
        public Guid AffidataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 客户行为
        /// </summary>
        public string behavior
        {
            get { return _behavior; }
            set { _behavior = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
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

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool release
        {
            get { return _release; }
            set { _release = value; }
        }

        #endregion
    }
}
