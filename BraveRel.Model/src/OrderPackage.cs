/*
 * Holds one package row for an order: a PackageKey, the OrderId, an order index, an int State, a
 * RoomId Guid, a remark, create and update audit fields, and a Release flag. RoomName is an
 * auto-property beside the stored fields and is not looked up from RoomId. Each of the three long
 * keys has a text twin computed on every read.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class OrderPackage
    {
        private long _id;
        /// <summary>
        /// PackageKey is a long separate from Id, so several rows may share one PackageKey while
        /// having different Id values. The class neither prevents nor requires that.
        /// </summary>
        private long _packagekey;
        private long _orderid;
        private int _orderindex;
        /// <summary>
        /// State is a bare int with no named values here, and it starts at 0.
        /// </summary>
        private int _state;
        /// <summary>
        /// RoomId starts as Guid.Empty, which the class does not tell apart from a real room.
        /// </summary>
        private Guid _roomid;
        private string _remark;
        private string _creater;
        /// <summary>
        /// CreateTime and UpdateTime are independent. Changing a property refreshes neither
        /// UpdateTime nor Updater, so callers must set them.
        /// </summary>
        private DateTime _createtime;
        private string _updater;
        private DateTime _updatetime;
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
        
        public long PackageKey
        {
            get
            {
                return this._packagekey;
            }
            set
            {
                this._packagekey = value;
            }
        }

        public string PackageKeyStr
        {
            get
            {
                return this.PackageKey.ToString();
            }
        }

        public long OrderId
        {
            get
            {
                return this._orderid;
            }
            set
            {
                this._orderid = value;
            }
        }

        public string OrderIdStr
        {
            get
            {
                return this.OrderId.ToString();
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
        
        public int State
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
        
        public Guid RoomId
        {
            get
            {
                return this._roomid;
            }
            set
            {
                this._roomid = value;
            }
        }
        
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
        
        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                this._creater = value;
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
        
        public string Updater
        {
            get
            {
                return this._updater;
            }
            set
            {
                this._updater = value;
            }
        }
        
        public DateTime UpdateTime
        {
            get
            {
                return this._updatetime;
            }
            set
            {
                this._updatetime = value;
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
        /// RoomName starts null and stays so unless set, and it is not kept in step with RoomId.
        /// </summary>
        public string RoomName { get; set; }
    }
}
