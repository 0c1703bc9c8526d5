/*
 * Holds one serializable file record for a merchant: ids, the module code it belongs to, a display
 * name, a link, a storage path, flags and a sort position. Each property reads and writes its own
 * private field with no validation. Unassigned values stay at their type defaults: 0, false, null,
 * Guid.Empty or DateTime.MinValue. IdStr is worked out from Id on every read, while CreateTimeStr
 * is a separately stored string.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 文件管理通用模块
    /// </summary>
    [Serializable]
    public class AIOFile
    {
        /// <summary>
        /// Backing fields for the properties below. Because the class is marked [Serializable],
        /// field-based serializers carry these private fields rather than the properties.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private string _modulecode;
        private string _filename;
        private string _linkurl;
        private string _imgpath;
        private bool _isfirstimgpath;
        private string _remark;
        private bool _release;
        private DateTime _createtime;
        private string _CreateTimeStr;
        private int _sortnumber;
        private int _type;
        private bool _isupdate;

        /// <summary>
        /// 编号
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
            // Built from Id on every read and has no setter. For example, Id 1024 reads as "1024".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 商户编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 客户Id
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        /// <summary>
        /// 模块编码
        /// </summary>
        public string ModuleCode
        {
            get { return _modulecode; }
            set { _modulecode = value; }
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string LinkUrl
        {
            set { _linkurl = value; }
            get { return _linkurl; }
        }
        /// <summary>
        /// 实际存储路径
        /// </summary>
        public string ImgPath
        {
            set { _imgpath = value; }
            get { return _imgpath; }
        }

        /// <summary>
        /// A plain flag that has no link in this class to ImgPath. Nothing here stops several
        /// records from having it set at once.
        /// </summary>
        public bool IsFirstImgPath
        {
            get { return _isfirstimgpath; }
            set { _isfirstimgpath = value; }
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
        /// 是否发布
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// Stored on its own and not kept in step with CreateTime. Assigning CreateTime leaves this
        /// string unchanged, so callers that read both must fill both.
        /// </summary>
        public string CreateTimeStr
        {
            get { return _CreateTimeStr; }
            set { _CreateTimeStr = value; }
        }

        public int SortNumber
        {
            get { return _sortnumber; }
            set { _sortnumber = value; }
        }

        /// <summary>
        /// Type and SortNumber are plain ints with no range check. Any meaning of their values is
        /// decided wherever the record is used.
        /// </summary>
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }

        public bool IsUpdate
        {
            set { _isupdate = value; }
            get { return _isupdate; }
        }
    }

}
