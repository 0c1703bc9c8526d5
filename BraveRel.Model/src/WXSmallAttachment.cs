using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 小程序介绍页配置详细信息
    /// </summary>
    [Serializable]
    public class WXSmallAttachment
    {
        #region 实体属性

        /// <summary>
        /// 系统编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 系统编号
        /// </summary>
        public long Id
        {
            // A long key, with IdStr giving its text form.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 系统编号字符串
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
        /// 保存名称
        /// </summary>
        private string _savename;

        /// <summary>
        /// 保存名称
        /// </summary>
        public string SaveName
        {
            get { return _savename; }
            set { _savename = value; }
        }
        /// <summary>
        /// 文件名称
        /// </summary>
        private string _oldname;

        /// <summary>
        /// 文件名称
        /// </summary>
        public string OldName
        {
            get { return _oldname; }
            set { _oldname = value; }
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        private long _size;

        /// <summary>
        /// 文件大小
        /// </summary>
        public long Size
        {
            // The unit of the size is not defined here; SizeStr gives its text form.
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        public string SizeStr
        {
            get { return Size.ToString(); }
        }

        /// <summary>
        /// 类型（1：图片 2：文档 3：视频）
        /// </summary>
        private int _type;

        /// <summary>
        /// 类型（1：图片 2：文档 3：视频）
        /// </summary>
        public int Type
        {
            // 1 means image, 2 document, 3 video.
            get { return _type; }
            set { _type = value; }
        }


        /// <summary>
        /// 分类（1：首页贴图 2：产品详情 3：活动详情 4：案例详情）
        /// </summary>
        private int _category;

        /// <summary>
        /// 分类（1：首页贴图 2：产品详情 3：活动详情 4：案例详情）
        /// </summary>
        public int Category
        {
            // Category decides which table ItemId points to: 1 home page, 2 product, 3 activity, 4
            // case.
            get { return _category; }
            set { _category = value; }
        }
        /// <summary>
        /// 关联项编号（根据分类确定内关联关系）
        /// </summary>
        private long _itemid;

        /// <summary>
        /// 关联项编号（根据分类确定内关联关系）
        /// </summary>
        public long ItemId
        {
            // Read ItemId only together with Category, because the same number means different
            // things in different categories.
            get { return _itemid; }
            set { _itemid = value; }
        }
        /// <summary>
        /// 关联项编号字符串
        /// </summary>
        public string ItemIdStr
        {
            get { return ItemId.ToString(); }
        }

        /// <summary>
        /// 排序
        /// </summary>
        private int _sortnumber;

        /// <summary>
        /// 排序
        /// </summary>
        public int SortNumber
        {
            get { return _sortnumber; }
            set { _sortnumber = value; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 跳转链接
        /// </summary>
        private string _linkurl;

        /// <summary>
        /// 跳转链接
        /// </summary>
        public string LinkUrl
        {
            get { return _linkurl; }
            set { _linkurl = value; }
        }

        /// <summary>
        /// 描叙
        /// </summary>
        private string _describe;

        /// <summary>
        /// 描叙
        /// </summary>
        public string Describe
        {
            get { return _describe; }
            set { _describe = value; }
        }

        /// <summary>
        /// 跳转关联项编号
        /// </summary>
        private string _detailid;

        /// <summary>
        /// 跳转关联项编号
        /// </summary>
        public string DetailId
        {
            // A string, unlike ItemId, and read together with DetailType.
            get { return _detailid; }
            set { _detailid = value; }
        }

        /// <summary>
        /// 跳转关联项类型（1：产品 2：文章 3：案例）
        /// </summary>
        private int _detailtype;

        /// <summary>
        /// 跳转关联项类型（1：产品 2：文章 3：案例）
        /// </summary>
        public int DetailType
        {
            // 1 means product, 2 article, 3 case.
            get { return _detailtype; }
            set { _detailtype = value; }
        } 

        /// <summary>
        /// 图片链接
        /// </summary>
        private string picUrl;

        /// <summary>
        /// 图片链接
        /// </summary>
        public string PicUrl
        {
            get { return picUrl; }
            set { picUrl = value; }
        }
        #endregion

        /// <summary>
        /// 跳转标题
        /// </summary>
        public string DetailName { get; set; }
    }
}
