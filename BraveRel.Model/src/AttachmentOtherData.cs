/*
 * Serializable file record shaped like AttachmentDataSys but scoped to a merchant. It adds a
 * default flag, a creation time and an isSystem flag. Properties wrap private fields directly,
 * except isSystem, which is an auto-property. IdStr and SizeStr are text forms computed on every
 * read.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// AttachmentData:文件
    /// </summary>
    [Serializable]
    public class AttachmentOtherData
    {
        private long _id;
        private string _savename;
        private string _oldname;
        private long _size;
        private int _category;
        private Guid _itemid;
        private int _orderindex;
        private Guid _manufacturersid;
        /// <summary>
        /// Backs IsDefault, which is a plain flag. Nothing in the class keeps it unique among one
        /// merchant's files.
        /// </summary>
        private bool _isdefault;
        private DateTime _createtime;

        /// <summary>
        /// 文件Id
        /// </summary>
        public long Id
        {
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
        /// 文件保存名
        /// </summary>
        public string SaveName
        {
            get { return _savename; }
            set { _savename = value; }
        }

        /// <summary>
        /// 文件原名
        /// </summary>
        public string OldName
        {
            get { return _oldname; }
            set { _oldname = value; }
        }

        /// <summary>
        /// 文件路径及名称
        /// </summary>
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string SizeStr
        {
            // Read-only text of Size. For example, 512 reads as "512".
            get { return Size.ToString(); }
        }

        /// <summary>
        /// 栏目
        /// </summary>
        public int Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// 内容模块编号
        /// </summary>
        public Guid ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// 排序编号
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// Owning merchant, which is Guid.Empty if never set. It is independent of ItemId.
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        public bool IsDefault
        {
            get { return _isdefault; }
            set { _isdefault = value; }
        }

        /// <summary>
        /// DateTime.MinValue until assigned. No time is stamped automatically.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 是否系统文件
        /// </summary>
        public bool isSystem { get; set; }

    }
}
