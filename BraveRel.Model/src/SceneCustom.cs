/*
 * Stores a manufacturer's per-scene setting for a scene record: whether that scene's banner is
 * hidden on the dealer home page, with a long key and a last update time.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    ///
    /// 场景副本表
    ///
    /// </summary>
    [Serializable]
    public class SceneCustom
    {
        private long _id;

        /// <summary>
        /// 厂家Id
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 场景主体表ID
        /// </summary>
        private Guid _sceneid;

        /// <summary>
        /// 经销商首页是否隐藏此场景广告条
        /// </summary>
        private bool _ishide;

        /// <summary>
        /// 最后修改时间
        /// </summary>
        private DateTime _updatetime;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Text of the long Id, computed on each read; there is no setter.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public Guid SceneId
        {
            get { return _sceneid; }
            set { _sceneid = value; }
        }
        /// <summary>
        /// Defaults to false, so a new record leaves the banner shown unless it is set.
        /// </summary>
        public bool IsHide
        {
            get { return _ishide; }
            set { _ishide = value; }
        }
        /// <summary>
        /// Not stamped automatically; a caller that changes IsHide sets this itself.
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
    }
}
