/*
 * Pairs a customer Guid with a ManuProductId and one IsSurpassSale flag, plus a text form of the
 * product id. Like the other MultiLevelProduct* rows, it has no key of its own and checks nothing.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MultiLevelProductSurpassSale
    {
        private Guid _customerid;
        private long _manuproductid;
        /// <summary>
        /// IsSurpassSale defaults to false, so a row built without setting it carries false.
        /// </summary>
        private bool _issurpasssale;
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
        
        public bool IsSurpassSale
        {
            get
            {
                return this._issurpasssale;
            }
            set
            {
                this._issurpasssale = value;
            }
        }
    }
}
