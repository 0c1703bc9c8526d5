using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 整铺风格设置
    /// </summary>
    [Serializable]
    public class WholeHouseStyle
    {
        #region 实体属性
        /// <summary>
        /// 编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            // Referred to by WholeHouse.StyleId.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商编号
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 风格名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 风格名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            // A sort key for the styles.
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        /// <summary>
        /// An unpublished style can still be referred to by the schemes that use it.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        #endregion
    }
}
