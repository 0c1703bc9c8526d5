/*
 * Serializable node of a category tree. Each entry has a long Id, the long Id of its Parent, a
 * LevelNum and an OrderIndex, plus owner Guids, a Name and two flags. Nothing here checks that
 * Parent points at an existing entry, that LevelNum matches the depth of that chain, or that
 * OrderIndex values differ among siblings. Any such rules rest with the code that fills these
 * objects.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductSpecCustomCategory
	{
        private long _id;
        /// <summary>
        /// 鐢熸垚
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        private Guid _manufacturersid;
        /// <summary>
        /// 鍘傚Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        /// <summary>
        /// 瀹㈡埛Id
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Holds another entry's Id by value. A new instance starts with 0, which is also what an
        /// unset Id holds, so the two cannot be told apart by value alone.
        /// </summary>
        private long _parent;
        public long Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        /// <summary>
        /// Text form of Parent, recomputed on every read, so a Parent of 0 reads as "0".
        /// </summary>
        public string ParentStr
        {
            get { return Parent.ToString(); }
        }
        private int _levelnum;
        /// <summary>
        /// 灞傜骇
        /// </summary>
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }
        }
        private int _orderindex;
        /// <summary>
        /// 鎺掑簭
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        private bool _isagency;
        /// <summary>
        /// 鏉ヨ嚜浠ｇ悊鍟嗙殑鏁版嵁
        /// </summary>
        public bool IsAgency
        {
            get { return _isagency; }
            set { _isagency = value; }
        }
        private bool _release;
        /// <summary>
        /// 鏄惁閲婃斁
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
    }
}
