/*
 * Links two orders, CustomerOrderId and ConnectOrderId, with a party Guid, an int party type, an
 * order index and a Release flag. The row Id and both order ids have text twins. The class does
 * not check that the two order ids differ or that either is set, so a new instance links order 0
 * to order 0.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class OrderConnectData
    {
        private long _id;
        private long _customerorderid;
        private long _connectorderid;
        /// <summary>
        /// _affidataid and _affitype back QuarazoDataId and QuarazoType under different names.
        /// Field-based serialization therefore writes _affidataid and _affitype, while
        /// property-based serialization writes QuarazoDataId and QuarazoType.
        /// </summary>
        private Guid _affidataid;
        private int _affitype;
        /// <summary>
        /// OrderIndex has no uniqueness rule, so several links may share a value.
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
        
        public long CustomerOrderId
        {
            get
            {
                return this._customerorderid;
            }
            set
            {
                this._customerorderid = value;
            }
        }
        
        public string CustomerOrderIdStr
        {
            get
            {
                return this.CustomerOrderId.ToString();
            }
        }
        
        public long ConnectOrderId
        {
            get
            {
                return this._connectorderid;
            }
            set
            {
                this._connectorderid = value;
            }
        }
        
        public string ConnectOrderIdStr
        {
            get
            {
                return this.ConnectOrderId.ToString();
            }
        }
        
        /// <summary>
        /// QuarazoDataId and QuarazoType name the party that owns the linked order; QuarazoType tells what
        /// kind of party QuarazoDataId is.
        /// </summary>
        public Guid QuarazoDataId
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
        
        /// <summary>
        /// QuarazoType is an int with no named values here, and it is 0 on a new instance.
        /// </summary>
        public int QuarazoType
        {
            get
            {
                return this._affitype;
            }
            set
            {
                this._affitype = value;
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
    }
}
