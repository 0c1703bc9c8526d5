/*
 * Assigns a packing, referenced by the 64-bit ManuPackingId, to a customer with its own order
 * index and release flag. Every member is a plain get/set with no checks, and none of the keys has
 * a text form.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class MultiLevelPacking
    {
        private Int64 _id;
        private Int64 _manupackingid;
        /// <summary>
        /// Initialised explicitly to Guid.Empty, the same value a Guid field gets by default, so an
        /// unassigned customer reads as Guid.Empty.
        /// </summary>
        private Guid _customerid = Guid.Empty;
        private Int32 _orderindex;
        private bool _release;

        public Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public Int64 ManuPackingId
        {
            get
            {
                return _manupackingid;
            }
            set
            {
                _manupackingid = value;
            }
        }

        public Guid CustomerId
        {
            get
            {
                return _customerid;
            }
            set
            {
                _customerid = value;
            }
        }

        public Int32 OrderIndex
        {
            get
            {
                return _orderindex;
            }
            set
            {
                _orderindex = value;
            }
        }

        public bool Release
        {
            get
            {
                return _release;
            }
            set
            {
                _release = value;
            }
        }
    }
}
