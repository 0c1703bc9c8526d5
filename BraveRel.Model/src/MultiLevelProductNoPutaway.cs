/*
 * Pairs a customer Guid with a ManuProductId and a single IsPutaway flag, with a text form of the
 * product id. It has the same shape as its two MultiLevelProduct* siblings and differs only in the
 * flag it carries.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MultiLevelProductNoPutaway
    {
        private Guid _customerid;
        private long _manuproductid;
        /// <summary>
        /// IsPutaway starts false, so an instance built without setting it reads false.
        /// </summary>
        private bool _isputaway;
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
        
        public long ManuProductId
        {
            get
            {
                return this._manuproductid;
            }
            set
            {
                this._manuproductid = value;
            }
        }
        
        public string ManuProductIdStr
        {
            get
            {
                return this.ManuProductId.ToString();
            }
        }
        
        public bool IsPutaway
        {
            get
            {
                return this._isputaway;
            }
            set
            {
                this._isputaway = value;
            }
        }
    }
}
