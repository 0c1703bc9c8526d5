/*
 * Describes one node of a company's area hierarchy: each record names an area and points to its
 * parent through Parent, which holds another record's Id. OrderIndex and LevelNum are stored as
 * given. Nothing here checks that Parent refers to an existing record. The Str properties expose
 * Id, ManufacturersId and Parent as text computed on each read.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// AttributionAreaData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class AttributionAreaData
    {
        public AttributionAreaData()
        { }
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private string _name;
        private long _parent;
        private int _orderindex;
        private int _levelnum;
        private bool _release;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        /// <summary>
        /// 所属企业编号
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        public string ManufacturersIdStr
        {
            get
            {
                return this.ManufacturersId.ToString();
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [Required(ErrorMessage = "名称不能为空")]
        public string Name
        {
            // Required rejects null, empty or whitespace-only names only when a DataAnnotations
            // validator runs; the setter itself stores anything.
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 上级编号
        /// </summary>
        public long Parent
        {
            set { _parent = value; }
            get { return _parent; }
        }
        /// <summary>
        /// Computed from Parent on every read; a Parent left at its default of 0 gives "0".
        /// </summary>
        public string ParentStr
        {
            get
            {
                return this.Parent.ToString();
            }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }
        /// <summary>
        /// 等级(等于-1代表一级分类，直接是存储的category的Id值)
        /// </summary>
        public int LevelNum
        {
            set { _levelnum = value; }
            get { return _levelnum; }
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        #endregion


    }
}
