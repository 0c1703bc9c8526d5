/*
 * Records one pairing of a LiveId with two Guid ids, ShareUserId and CustomerId, tagged with an
 * int Type and a creation time. There is no Id field of its own, so the class carries no single
 * key, and only LiveId has a text twin.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class LiveShareCustomer
    {
        private long _liveid;
        /// <summary>
        /// Both Guids start as Guid.Empty, which reads the same as an id that was never set.
        /// </summary>
        private Guid _shareuserid;
        private Guid _customerid;
        /// <summary>
        /// Type is a bare int with no named values in this class.
        /// </summary>
        private int _type;
        /// <summary>
        /// CreateTime starts at DateTime.MinValue and is not stamped by the class. Its Kind is
        /// whatever the assigned value had.
        /// </summary>
        private DateTime _createtime;
        public long LiveId
        {
            get
            {
                return this._liveid;
            }
            set
            {
                this._liveid = value;
            }
        }
        
        public string LiveIdStr
        {
            get
            {
                return this.LiveId.ToString();
            }
        }
        
        public Guid ShareUserId
        {
            get
            {
                return this._shareuserid;
            }
            set
            {
                this._shareuserid = value;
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
