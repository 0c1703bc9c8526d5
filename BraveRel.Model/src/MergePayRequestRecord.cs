/*
 * Stores one request row with an OrderIds string, the customer Guid, a decimal Money total,
 * remarks and a creation time. The class does not split OrderIds or sum anything into Money, so
 * the two can disagree unless the caller keeps them aligned.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MergePayRequestRecord
    {
        private long _id;
        /// <summary>
        /// OrderIds is one string, not a list. Its format is whatever the writer uses, and a new
        /// instance holds null.
        /// </summary>
        private string _orderids;
        private Guid _customerid;
        /// <summary>
        /// Money accepts any decimal, zero and negatives included.
        /// </summary>
        private decimal _money;
        /// <summary>
        /// The property is Remarks, plural, unlike Remark in the other classes, so name-based
        /// mapping must use that spelling.
        /// </summary>
        private string _remarks;
        private DateTime _createtime;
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
        
        public string OrderIds
        {
            get
            {
                return this._orderids;
            }
            set
            {
                this._orderids = value;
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
        
        public decimal Money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
            }
        }
        
        public string Remarks
        {
            get
            {
                return this._remarks;
            }
            set
            {
                this._remarks = value;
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
    }
}
