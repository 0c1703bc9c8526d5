/*
 * Holds one record tying a stored file to a merchant, with the name it was saved under, its
 * original name, and size, category, item, ordering and release values. It is marked serializable,
 * and every value is a plain property with no checks. The read-only Str properties give the
 * numeric fields as text.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 用于初始化数据文件关联的模型
    /// </summary>
	[Serializable] 
    public class AttachmentDataTempSys
    {
        /// <summary>
        /// Default is Guid.Empty until a caller assigns an id.
        /// </summary>
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        private string _savename;
        public string SaveName
        {
            get { return _savename; }
            set { _savename = value; }
        }

        private string _oldname;
        public string OldName
        {
            get { return _oldname; }
            set { _oldname = value; }
        }

        private long _size;
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }
        /// <summary>
        /// Read-only text form of Size, built on each read from the backing field. With no setter,
        /// any binding that writes properties back skips it.
        /// </summary>
        public string SizeStr
        {
            get { return this._size.ToString(); }
        }

        private long _category;
        public long Category
        {
            get { return _category; }
            set { _category = value; }
        }
        /// <summary>
        /// Text form of Category, computed the same way as SizeStr. It always matches the current
        /// numeric value.
        /// </summary>
        public string CategoryStr
        {
            get { return this._category.ToString(); }
        }

        /// <summary>
        /// Unlike the other ids here, the item id is kept as a free-form string, so it can be null.
        /// </summary>
        private string _itemid;
        public string ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        private long _orderindex;
        public long OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        public string OrderIndexStr
        {
            get { return this._orderindex.ToString(); }
        }

        /// <summary>
        /// Release is a long rather than a flag, so any value can be stored. It starts at 0.
        /// </summary>
        private long _release;
        public long Release
        {
            get { return _release; }
            set { _release = value; }
        }
        public string ReleaseStr
        {
            get { return this._release.ToString(); }
        }

    }
}
