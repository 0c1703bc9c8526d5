using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户意见反馈
    /// </summary>
    [Serializable]
    public class CustomerSuggestion
    {
        #region 映射字段

        /// <summary>
        /// 主键编号
        /// </summary>
        private Int64 _id;

        /// <summary>
        /// 客户编号
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 反馈内容
        /// </summary>
        private string _suggestion;

        /// <summary>
        /// 电话号
        /// </summary>
        private string _phone;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool _release;

        #endregion

        #region 公有字段

        /// <summary>
        /// 主键编号
        /// </summary>
        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// String copy of the Int64 id, for full precision on clients.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 反馈内容
        /// </summary>
        public string Suggestion
        {
            get { return _suggestion; }
            set { _suggestion = value; }
        }

        /// <summary>
        /// 电话号
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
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
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        #endregion

        #region 拓展字段

        /// <summary>
        /// 客户账号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 经销商编号
        /// </summary>
        public Guid AgencyId { get; set; }

        /// <summary>
        /// 经销商名称
        /// </summary>
        public string AgencyName { get; set; }

        /// <summary>
        /// 经销商等级名
        /// </summary>
        public string LevelName { get; set; }

        #endregion
    }
}
