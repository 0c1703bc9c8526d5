/*
 * Represents one named label under a ManufacturersId and a CustomerId, with an IsAgency flag, an
 * order index and a Release flag. IsCheck is an auto-property outside the stored fields. It is set
 * by the caller and not derived from any other member.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MemberPointProductLabel
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        /// <summary>
        /// IsAgency and CustomerId are stored independently. The class does not require CustomerId
        /// to be set when IsAgency is true.
        /// </summary>
        private bool _isagency;
        /// <summary>
        /// Name is null on a new instance, and the class does not enforce that names are unique.
        /// </summary>
        private string _name;
        /// <summary>
        /// OrderIndex accepts any int and does not reorder other labels when it changes.
        /// </summary>
        private int _orderindex;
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
        
        public Guid CustomerId
        {
            get
            {
                return this._customerid;
            }
            set
            {
                this._customerid = value;
            }
        }
        
        public bool IsAgency
        {
            get
            {
                return this._isagency;
            }
            set
            {
                this._isagency = value;
            }
        }
        
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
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
        /// IsCheck starts false and is not part of any key or rule here.
        /// </summary>
        public bool IsCheck { get; set; }
    }
}
