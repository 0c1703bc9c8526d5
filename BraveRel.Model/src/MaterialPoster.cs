/*
 * Describes one poster image row. It holds an owner Guid (AffidataId), an int Type and UseState,
 * an image file name, an IsOnlyQRCode flag and an order index. It also keeps a creator, a creation
 * time and a Release flag. ImgUrl and IsSystem are extra auto-properties that are not derived from
 * the stored fields; in particular, ImgUrl is not built from ImgName here.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MaterialPoster
    {
        private long _id;
        /// <summary>
        /// AffidataId defaults to Guid.Empty, and the class does not tell an empty owner from a
        /// real one.
        /// </summary>
        private Guid _affidataid;
        /// <summary>
        /// _type and _usestate are raw ints with no named values here. Any int, negatives included,
        /// is accepted.
        /// </summary>
        private int _type;
        private string _imgname;
        private int _usestate;
        /// <summary>
        /// IsOnlyQRCode is only a stored flag. The class does not clear or ignore ImgName when it
        /// is true.
        /// </summary>
        private bool _isonlyqrcode;
        /// <summary>
        /// OrderIndex has no uniqueness or range rule in this class. Two posters may share a value,
        /// and how ties sort is up to the reader.
        /// </summary>
        private int _orderindex;
        private DateTime _createtime;
        private string _creater;
        private bool _release;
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
        
        public Guid AffidataId
        {
            get
            {
                return this._affidataid;
            }
            set
            {
                this._affidataid = value;
            }
        }
        
        public int Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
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
        
        public int UseState
        {
            get
            {
                return this._usestate;
            }
            set
            {
                this._usestate = value;
            }
        }
        
        public bool IsOnlyQRCode
        {
            get
            {
                return this._isonlyqrcode;
            }
            set
            {
                this._isonlyqrcode = value;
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
        
        /// <summary>
        /// ImgUrl stays null unless assigned. Changing ImgName does not update it.
        /// </summary>
        public string ImgUrl { get; set; }
        
        /// <summary>
        /// IsSystem is not derived from AffidataId or Creater, and it is false unless set.
        /// </summary>
        public bool IsSystem { get; set; }
    }
}
