/*
 * Pairs a customer Guid with a ManuProductId and one bool flag, IsAutoSoldout. It has no Id of its
 * own, so CustomerId and ManuProductId together are its only identifying values. The class does
 * not stop two instances from sharing them.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MultiLevelProductAutoSoldout
    {
        private Guid _customerid;
        private long _manuproductid;
        /// <summary>
        /// A new instance reads false here, the same as an explicit false.
        /// </summary>
        private bool _isautosoldout;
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
        
        public bool IsAutoSoldout
        {
            get
            {
                return this._isautosoldout;
            }
            set
            {
                this._isautosoldout = value;
            }
        }
    }
}
