/*
 * Describes one decoration record: owner, titles, cover image, style and space ids, release state
 * and audit times, plus child lists of linked products, images, image labels and product data.
 * Most members are plain get/set values. A few read-only properties derive text from them: the id
 * strings, a favourite flag from FacoritesId, and a shortened count text that GetBigNumberText
 * builds from the virtual and real quantities. The four lists start empty, so a new object can be
 * iterated or added to at once, and nothing here checks that the children's DecorateId values
 * match this Id.
 */
using System;
using System.Collections.Generic;


namespace BraveRel.Model
{
    /// <summary>
    /// LifeDecorate
    /// </summary>	
    [Serializable]
    public class LifeDecorate
    {
        #region Model
        /// <summary>
        /// Initialised to an empty list so callers can Add without a null check; assigning null
        /// afterwards is still allowed.
        /// </summary>
        public List<LifeDecorateProduct> LifeDecorateProductList { get; set; }
        = new List<LifeDecorateProduct>();
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Base-10 text of Id; a string carries every digit of a 64-bit id, which a reader that
        /// turns numbers into doubles would round above 2^53.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        private System.Guid _manufacturersid;
        /// <summary>
        /// 厂家ID
        /// </summary>
        public System.Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        private string _subtitle;
        /// <summary>
        /// 副标题
        /// </summary>
        public string SubTitle
        {
            set { _subtitle = value; }
            get { return _subtitle; }
        }
        private string _coverimg;
        /// <summary>
        /// 封面图
        /// </summary>
        public string CoverImg
        {
            set { _coverimg = value; }
            get { return _coverimg; }
        }
        private long _styleid;
        /// <summary>
        /// 风格Id
        /// </summary>
        public long StyleId
        {
            set { _styleid = value; }
            get { return _styleid; }
        }
        public string StyleIdStr
        {
            get
            {
                return StyleId.ToString();
            }
        }
        private long _spaceid;
        /// <summary>
        /// 空间Id
        /// </summary>
        public long SpaceId
        {
            set { _spaceid = value; }
            get { return _spaceid; }
        }
        public string SpaceIdStr
        {
            get
            {
                return SpaceId.ToString();
            }
        }
        /// <summary>
        /// Added to FactQty in ShowQtyText, so this value raises the shown count without changing
        /// FactQty itself.
        /// </summary>
        private int _virtualqty;
        /// <summary>
        /// 虚拟量
        /// </summary>
        public int VirtualQty
        {
            set { _virtualqty = value; }
            get { return _virtualqty; }
        }

        //数量
        public int ProductCount
        {
            get;set;
        }
        //数量
        public int FactQty
        {
            get; set;
        }
        /// <summary>
        /// Sums VirtualQty and FactQty as ints, then formats the result through GetBigNumberText:
        /// 3000 + 4500 gives "7500", while 8000 + 4500 gives 12500, which is shown as "1.3w".
        /// </summary>
        public string ShowQtyText
        {
            get
            {
                return GetBigNumberText((VirtualQty + FactQty)); 
            }
        }
        public string StyleName
        {
            get;set;
        }
        public string SpaceName
        {
            get;set;
        }
        public string CoverImgURL
        {
            get;set;
        }
        //分享封面图
        public string CoverImgShareURL
        {
            get; set;
        }
        //商品总额
        public decimal ProductTotalPrice
        {
            get; set;
        }

        /// <summary>
        /// 0 means no favourite entry; IsFacorites keys off this value.
        /// </summary>
        public long FacoritesId
        {
            get;set;
        }
        public string FacoritesIdStr
        {
            get { return FacoritesId.ToString(); }
           
        }
        /// <summary>
        /// True only for a positive id, so both 0 and any negative value read as not a favourite.
        /// </summary>
        public bool IsFacorites
        {
            get
            {
                return FacoritesId>0;
            }
        }

        /// <summary>
        /// Below 10000 the number is printed as is. Otherwise it is divided by 1000, rounded up,
        /// divided by 10 and given a "w" suffix, so 10001 becomes 11 and then "1.1w", and 20000
        /// becomes "2w". Rounding always goes upward, and ToString uses the current culture's
        /// decimal separator.
        /// </summary>
        public string GetBigNumberText(decimal d)
        {
            if(d < 10000)
            {
                return d.ToString();
            }
            return (Math.Ceiling(d / 1000) / 10).ToString()+"w";
        }

        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        private string _creater;
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        private System.DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        private System.DateTime _updatetime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public System.DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        private string _describe;
        /// <summary>
        /// 描述
        /// </summary>
        public string Describe
        {
            set { _describe = value; }
            get { return _describe; }
        }

        private string _vrurl;
        public string VRUrl
        {
            set { _vrurl = value; }
            get { return _vrurl; }
        }

        #endregion Model

        /// <summary>
        /// Starts empty like the other lists; it is filled apart from LifeDecorateProductList, and
        /// nothing keeps the two in step.
        /// </summary>
        public List<ProductData> LifeProductList
        {
            get; set;
        }=new List<ProductData>();

        public List<LifeDecorateImage> LifeDecorateImgList { get; set; }= new List<LifeDecorateImage>();
        public List<LifeDecorateImageLabel> LifeImgLabelList { get; set; }
        = new List<LifeDecorateImageLabel>();
    }
}
