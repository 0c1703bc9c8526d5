/*
 * Describes one node of a specification tree as a serializable record: Parent holds another node's
 * Id, LevelNum gives its depth and CategoryId ties the node to a category, with no checks in this
 * class. Only IdStr and ParentStr are computed, each from its number on every read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 竞品规格
    /// </summary>
    [Serializable]
    public class CompetingGoodsSpec
    {
        private Int64 _id;

        private Guid _manufacturersid;

        private Guid _customerid;

        private string _name;

        private Int64 _parent;

        private int _levelnum;

        private int _orderindex;

        private bool _isagency;

        private bool _release;

        /// <summary>
        /// A plain Int64 with no text form, unlike Id and Parent.
        /// </summary>
        private Int64 _categoryId;

        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String IdStr 
        { 
            get { return Id.ToString(); }
        }

        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Int64 Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        public String ParentStr
        {
            // Made from Parent on each read; the field's starting value of 0 reads as "0".
            get { return Parent.ToString(); }
        }
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }
        }

        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        public bool IsAgency
        {
            get { return _isagency; }
            set { _isagency = value; }
        }

        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 中转分类编号
        /// </summary>
        public Int64 CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
    }
}
