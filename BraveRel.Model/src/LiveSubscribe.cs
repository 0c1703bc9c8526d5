/*
 * Stores one subscription row. It holds a LiveId, the customer both by Guid and by an OpenId
 * string together with an AppId, and an IsSubscribe flag. It also records the outcome of a message
 * send, kept as IsSubMsgSendSuccess plus a SendResult string. Nothing here sends anything or keeps
 * those two outcome members in step, so a caller that records a send must set both.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class LiveSubscribe
    {
        private long _id;
        private long _liveid;
        private Guid _customerid;
        /// <summary>
        /// OpenId and AppId are separate strings. A new instance has both null, not empty.
        /// </summary>
        private string _openid;
        /// <summary>
        /// IsSubscribe is stored apart from the send fields. Setting it to false leaves
        /// IsSubMsgSendSuccess and SendResult unchanged.
        /// </summary>
        private bool _issubscribe;
        /// <summary>
        /// IsSubMsgSendSuccess defaults to false. A row whose send was never tried therefore reads
        /// the same as one whose send failed, unless SendResult was set.
        /// </summary>
        private bool _issubmsgsendsuccess;
        private string _sendresult;
        private DateTime _createtime;
        private string _appid;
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
        
        /// <summary>
        /// IdStr and LiveIdStr are rebuilt from their long values on every read and cannot be
        /// assigned.
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        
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
        
        public string OpenId
        {
            get
            {
                return this._openid;
            }
            set
            {
                this._openid = value;
            }
        }
        
        public bool IsSubscribe
        {
            get
            {
                return this._issubscribe;
            }
            set
            {
                this._issubscribe = value;
            }
        }
        
        public bool IsSubMsgSendSuccess
        {
            get
            {
                return this._issubmsgsendsuccess;
            }
            set
            {
                this._issubmsgsendsuccess = value;
            }
        }
        
        public string SendResult
        {
            get
            {
                return this._sendresult;
            }
            set
            {
                this._sendresult = value;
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
        
        public string AppId
        {
            get
            {
                return this._appid;
            }
            set
            {
                this._appid = value;
            }
        }
    }
}
