/*
 * Records one push of product data to customers: the push target ids held as a single string, how
 * many customers there were, how many were pushed, a numeric state and a creation time. Properties
 * pass straight through to their fields with no validation, and nothing here checks the two counts
 * against each other.
 */
using System;

namespace BraveRel.Model {
    /// <summary>
    /// Record of a push of product data to customers, keyed by QuarazoDataId.
    /// </summary>
    [Serializable]
    public class ProductAllPushCustomer{

        private long _id;

        private Guid _affidataid;

        private string _pushcustomerid;

        private int _customercount;

        private int _pushcustomercount;

        private int _pushstate;

        private DateTime _createtime;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return this.Id.ToString(); }
        }

        /// <summary>
        /// Backed by the field _affidataid, so field-based serialization uses that name while
        /// property-based serializers use QuarazoDataId.
        /// </summary>
        public Guid QuarazoDataId{
            get{ return _affidataid; }
            set{ _affidataid = value; }
        }

        public string PushCustomerId{
            get{ return _pushcustomerid; }
            set{ _pushcustomerid = value; }
        }

        public int CustomerCount{
            get{ return _customercount; }
            set{ _customercount = value; }
        }

        public int pushCustomerCount{
            get{ return _pushcustomercount; }
            set{ _pushcustomercount = value; }
        }

        public int PushState{
            get{ return _pushstate; }
            set{ _pushstate = value; }
        }

        public DateTime CreateTime{
            get{ return _createtime; }
            set{ _createtime = value; }
        }
    }
}
