/*
 * Holds one node of a category tree as a serializable object of plain get/set properties: its own
 * Guid Id, a Parent Guid, an order index, a level number and several flags. The tree exists only
 * through these Guid values. The class keeps no child list and checks nothing, so consistency
 * between Parent, LevelNum and OrderIndex is not enforced here.
 */
using System;

namespace BraveRel.Model
{

    /// <summary>
    /// 场景：分类展示
    /// </summary>
    [Serializable]
    public class Scene
    {

        private Guid _id;
        private Guid _manufacturersid;
        private Guid _affiliationid;
        private bool _issystem;
        private bool _isdefault;
        private string _name;
        private Guid _parent;
        private int _orderindex;
        private int _levelnum;
        private DateTime _creatime;

        /// <summary>
        /// 标识符
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 厂商标识符
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 归属标识符
        /// </summary>
        public Guid AffiliationId
        {
            get { return _affiliationid; }
            set { _affiliationid = value; }
        }

        /// <summary>
        /// 系统定义
        /// </summary>
        public bool IsSystem
        {
            get { return _issystem; }
            set { _issystem = value; }
        }

        /// <summary>
        /// 是否为默认分类
        /// </summary>
        public bool IsDefault
        {
            get { return _isdefault; }
            set { _isdefault = value; }
        }

        /// <summary>
        /// 场景分类名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 父级Id
        /// </summary>
        public Guid Parent
        {
            // Parent defaults to Guid.Empty, and nothing here stops it from equalling Id or
            // forming a loop with other nodes.
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// 分类的层级数
        /// </summary>
        public int LevelNum
        {
            // LevelNum is stored, not computed from the Parent chain, so moving a node to a new
            // parent does not change it.
            get { return _levelnum; }
            set { _levelnum = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreaTime
        {
            get { return _creatime; }
            set { _creatime = value; }
        }
        /// <summary>
        /// IsTop and IsHide are plain auto-properties that start as false and are read by nothing
        /// in this class.
        /// </summary>
        public bool IsTop { get; set; }

        public bool IsHide { get; set; }
    }
}
