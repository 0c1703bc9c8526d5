/*
 * Serializable description of an uploaded attachment: its stored name, original name, size,
 * category, sort order, owning content item, remark and file address. Properties read and write
 * private fields with no checks. IdStr and SizeStr format the two longs as text on every read. The
 * class has no merchant or creation-time field, unlike AttachmentOtherData.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    [Serializable]
    public class AttachmentDataSys
    {
        private long _id;
        private string _savename;
        /// <summary>
        /// SaveName and OldName are kept apart, so the stored name can differ from the uploaded
        /// one. Neither is derived from the other here.
        /// </summary>
        private string _oldname; 
        private long _size;
        private int _category;
        private int _orderindex;
        private Guid _itemid;
        private string _remark;
        private string _fileUrl;

        /// <summary>
        /// 文件Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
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
            set { _savename = value; }
            get { return _savename; }
        }

        /// <summary>
        /// 文件原名
        /// </summary>
        public string OldName
        {
            set { _oldname = value; }
            get { return _oldname; }
        }

        /// <summary>
        /// 文件路径及名称
        /// </summary>
        public long Size
        {
            // Size is a plain long, and no unit is fixed by this class. SizeStr formats it on
            // every read; for example, 2048 reads as "2048".
            set { _size = value; }
            get { return _size; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string SizeStr
        {
            get { return Size.ToString(); }
        }

        /// <summary>
        /// 栏目 1招聘简章  2部门简介
        /// </summary>
        public int Category
        {
            // Values 1 and 2 are listed in the comment above, but the setter accepts any int.
            set { _category = value; }
            get { return _category; }
        }

        /// <summary>
        /// 排序编号
        /// </summary>
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }
        /// <summary>
        /// 内容模块编号
        /// </summary>
        public Guid ItemId
        {
            set { _itemid = value; }
            get { return _itemid; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 文件地址
        /// </summary>
        public string fileUrl
        {
            // The lower-case property name is used as it stands. It is a plain stored string with
            // no link to SaveName.
            set { _fileUrl = value; }
            get { return _fileUrl; }
        }
    }
}
