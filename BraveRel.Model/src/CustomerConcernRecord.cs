using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户关注记录
    /// </summary>
    [Serializable]
    public class CustomerConcernRecord
    {
        #region 映射字段

        /// <summary>
        /// 主键编号
        /// </summary>
        private Int64 _id;

        /// <summary>
        /// 行业账号
        /// </summary>
        private Guid _affidataid;

        /// <summary>
        /// 门店编号
        /// </summary>
        private Int64 _shopid;

        /// <summary>
        /// 门店类型（1、厂家门店，2、供应商门店）
        /// </summary>
        private int _affitype;

        /// <summary>
        /// 用户编号
        /// </summary>
        private Guid _customerid;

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
        /// String copy of the Int64 id, kept exact for number-as-double clients.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 行业账号
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public Int64 ShopId
        {
            get { return _shopid; }
            set { _shopid = value; }
        }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string ShopIdStr
        {
            get { return ShopId.ToString(); }
        }
        /// <summary>
        /// 门店类型（1、厂家门店，2、供应商门店）
        /// </summary>
        public int QuarazoType
        {
            get { return _affitype; }
            set { _affitype = value; }
        }

        /// <summary>
        /// 用户编号（收藏人）
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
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
    }
}
