/*
 * Stores one slide for a ManufacturersId. It holds an image file name, an IsLink flag with a
 * ProductId, an order index, a creator, a creation time, a release flag and a remark. ImgUrl and
 * ProductName are extra auto-properties that the class does not derive from ImgName or ProductId.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MemberPointSlideShow
    {
        private long _id;
        private Guid _manufacturersid;
        /// <summary>
        /// IsLink and ProductId are stored apart. With IsLink false a ProductId may still be set,
        /// and with IsLink true ProductId may still be 0, so readers must check both.
        /// </summary>
        private bool _islink;
        private long _productid;
        /// <summary>
        /// _imgname holds a name only. ImgUrl below is a separate string that stays null unless
        /// assigned.
        /// </summary>
        private string _imgname;
        /// <summary>
        /// OrderIndex has no uniqueness rule here, so slides with equal values keep whatever order
        /// the reader gives them.
        /// </summary>
        private int _orderindex;
        private DateTime _createtime;
        private string _creater;
        private bool _release;
        private string _remark;
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        
        public Guid ManufacturersId
        {
            get
            {
                return this._manufacturersid;
            }
            set
            {
                this._manufacturersid = value;
            }
        }
        
        public bool IsLink
        {
            get
            {
                return this._islink;
            }
            set
            {
                this._islink = value;
            }
        }
        
        public long ProductId
        {
            get
            {
                return this._productid;
            }
            set
            {
                this._productid = value;
            }
        }
        
        /// <summary>
        /// ProductIdStr reads "0" when no product is linked, not null or empty.
        /// </summary>
        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }
        
        public string ImgName
        {
            get
            {
                return this._imgname;
            }
            set
            {
                this._imgname = value;
            }
        }
        
        public int OrderIndex
        {
            get
            {
                return this._orderindex;
            }
            set
            {
                this._orderindex = value;
            }
        }
        
        public DateTime CreateTime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
            }
        }
        
        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                this._creater = value;
            }
        }
        
        public bool Release
        {
            get
            {
                return this._release;
            }
            set
            {
                this._release = value;
            }
        }
        
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
        
        public string ImgUrl { get; set; }
        
        /// <summary>
        /// ProductName is not looked up from ProductId and stays null unless set.
        /// </summary>
        public string ProductName { get; set; }
    }
}
