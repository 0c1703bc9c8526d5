/*
 * Holds one promotion row: ids, title, link, creation time, order index, category, release flag,
 * image name and two item identifiers. Each property is backed by a private field with no checks.
 * IdStr is the only computed member; ManufacturersIdStr just passes its value through.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 视图:推广信息
    /// </summary>
    public class View_Advertisement
    {
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// IdStr is rebuilt from Id on every read, so it always matches Id; an Id of 42 returns
        /// "42".
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private string _manufacturersid;
        /// <summary>
        /// 生产批次ID
        /// </summary>
        public string ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// ManufacturersId is already a string, so this returns it unchanged, null included.
        /// </summary>
        public string ManufacturersIdStr
        {
            get { return ManufacturersId; }
        }

        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _url;
        /// <summary>
        /// 链接地址
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// ItemId (long) and Item2Id (Guid) share the same doc text but are separate fields;
        /// setting one leaves the other untouched.
        /// </summary>
        private long _itemid;
        /// <summary>
        /// 规则对应唯一标识
        /// </summary>
        public long ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        private string _adid;
        /// <summary>
        /// 推广id
        /// </summary>
        public string Adid
        {
            get { return _adid; }
            set { _adid = value; }
        }

        private int _category;
        /// <summary>
        /// 推广类型
        /// </summary>
        public int Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Release defaults to false, so a new instance reads as unpublished until it is set.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        private string _imgName;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImgName
        {
            get { return _imgName; }
            set { _imgName = value; }
        }


        /// <summary>
        /// Pid has no doc and no default; it stays null until assigned.
        /// </summary>
        private string pid;
        public string Pid
        {
            get { return pid; }
            set { pid = value; }
        }

        /// <summary>
        /// Item2Id holds Guid.Empty until it is set.
        /// </summary>
        private Guid _item2Id;
        /// <summary>
        /// 规则对应唯一标识
        /// </summary>
        public Guid Item2Id
        {
            get { return _item2Id; }
            set { _item2Id = value; }
        }
    }
}
