/*
 * Holds one advertisement row for a company: title, link, image name, ordering, category id, two
 * item references and a release flag. Every member is a plain stored value except the three Str
 * properties, which format an id on each read and have no setter. Nothing in the class checks
 * fields or links them to each other. The only declared rule is the Required attribute on Title,
 * and it takes effect only when a DataAnnotations validator is run over the object.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// AdvertisementData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable()]
    public class AdvertisementData
    {
        public AdvertisementData()
        { }
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private string _title;
        private string _url;
        private DateTime _createtime;
        private int _orderindex;
        private long _itemid;
        private int _category;
        private string _imgname;
        private bool _release;
        private Guid _item2id;
        /// <summary>
        /// 广告编号
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Read-only text form of Id, recomputed from the field on every read so it always matches
        /// Id; for example, an Id of 1024 yields "1024".
        /// </summary>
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
        /// <summary>
        /// Uses Guid's default format of 32 hex digits in hyphenated groups; an unset
        /// ManufacturersId gives the text of Guid.Empty.
        /// </summary>
        public string ManufacturersIdStr
        {
            get
            {
                return this.ManufacturersId.ToString();
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        [Required(ErrorMessage = "标题不能为空")]
        public string Title
        {
            // Under validation, Required rejects null, empty and whitespace-only titles, but this
            // setter accepts any value, so an invalid Title can be stored and fails only when the
            // object is validated.
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 移动url
        /// </summary>
        public string Url
        {
            set { _url = value; }
            get { return _url; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }
        public long ItemId
        {
            set { _itemid = value; }
            get { return _itemid; }
        }
        public string ItemIdStr
        {
            get
            {
                return this.ItemId.ToString();
            }
        }
        /// <summary>
        /// 类型，直接是存储的category的Id值
        /// </summary>
        public int Category
        {
            set { _category = value; }
            get { return _category; }
        }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string ImgName
        {
            set { _imgname = value; }
            get { return _imgname; }
        }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 补充字段一，默认使用该字段存储sku以便同时支持第三方商品的处理
        /// </summary>
        public Guid Item2Id
        {
            // Stays Guid.Empty unless set; nothing here ties it to ItemId, so the two item
            // references are kept and read separately.
            set { _item2id = value; }
            get { return _item2id; }
        }
        #endregion


    }
}
