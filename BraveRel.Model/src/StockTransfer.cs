/*
 * Holds a transfer header as a serializable object. It records an out stock room and an in stock
 * room by Guid, a transfer number, creation, out, verification and last-update times, an int
 * State, and display names for the manufacturer, the customer and both rooms. Each property wraps
 * one private field, and IdStr, rebuilt from Id on every read, is the only derived member. Ids and
 * names are stored side by side with no link, so OutStockRoomId and OutStockRoomName can disagree
 * if only one of them is set. The type holds no list of StockTransferDetail lines; that class
 * instead carries a long StockTransferId.
 */
namespace BraveRel.Model
{
    using System;

    [Serializable]
    public class StockTransfer
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private string _stocktransferno;
        /// <summary>
        /// Nothing here stops _outstockroomid and _instockroomid from holding the same Guid, or
        /// both from staying Guid.Empty.
        /// </summary>
        private Guid _outstockroomid;
        private Guid _instockroomid;
        private DateTime _outdatetime;
        private string _creater;
        private string _operator;
        private string _description;
        /// <summary>
        /// _createtime, like _outdatetime, _verifierdatetime and _lastUpdateTime, holds
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// _state is a plain int with no enum in this type; it starts at 0 and any int is accepted.
        /// </summary>
        private int _state;
        private string _verifier;
        private DateTime _verifierdatetime;
        /// <summary>
        /// _lastUpdate is a string and _lastUpdateTime a DateTime; setting one does not touch the
        /// other.
        /// </summary>
        private string _lastUpdate;
        private DateTime _lastUpdateTime;
        /// <summary>
        /// The name fields, together with _outStockNo and _inStockNo, have no initializer and start
        /// null, unlike the string.Empty defaults in StockRecord, so reading an unset one returns
        /// null.
        /// </summary>
        private string _manufacturersName;
        private string _customerName;
        private string _outstockroomName;
        private string _instockroomName;
        private string _outStockNo;
        private string _inStockNo;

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
        /// Read-only and computed on each read from Id with long.ToString; Id 9007199254740993
        /// keeps all of its digits, which a double would round to 9007199254740992.
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }

        public Guid ManufacturersId
        {
            get
            {
                return this._manufacturersid;
            }
            set
            {
                this._manufacturersid = value;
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

        public string StockTransferNo
        {
            get
            {
                return this._stocktransferno;
            }
            set
            {
                this._stocktransferno = value;
            }
        }

        public Guid OutStockRoomId
        {
            get
            {
                return this._outstockroomid;
            }
            set
            {
                this._outstockroomid = value;
            }
        }

        public Guid InStockRoomId
        {
            get
            {
                return this._instockroomid;
            }
            set
            {
                this._instockroomid = value;
            }
        }

        public DateTime OutDateTime
        {
            get
            {
                return this._outdatetime;
            }
            set
            {
                this._outdatetime = value;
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

        public string Operator
        {
            get
            {
                return this._operator;
            }
            set
            {
                this._operator = value;
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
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

        public string Verifier
        {
            get
            {
                return this._verifier;
            }
            set
            {
                this._verifier = value;
            }
        }

        /// <summary>
        /// VerifierDateTime is independent of Verifier and State: setting Verifier neither stamps a
        /// time nor changes State.
        /// </summary>
        public DateTime VerifierDateTime
        {
            get
            {
                return this._verifierdatetime;
            }
            set
            {
                this._verifierdatetime = value;
            }
        }

        public string LastUpdate
        {
            get
            {
                return this._lastUpdate;
            }
            set
            {
                this._lastUpdate = value;
            }
        }

        public DateTime LastUpdateTime
        {
            get
            {
                return this._lastUpdateTime;
            }
            set
            {
                this._lastUpdateTime = value;
            }
        }

        public string ManufacturersName
        {
            get
            {
                return this._manufacturersName;
            }
            set
            {
                this._manufacturersName = value;
            }
        }

        public string CustomerName
        {
            get
            {
                return this._customerName;
            }
            set
            {
                this._customerName = value;
            }
        }

        public string OutStockRoomName
        {
            get
            {
                return this._outstockroomName;
            }
            set
            {
                this._outstockroomName = value;
            }
        }

        public string InStockRoomName
        {
            get
            {
                return this._instockroomName;
            }
            set
            {
                this._instockroomName = value;
            }
        }

        public string OutStockNo
        {
            get
            {
                return this._outStockNo;
            }
            set
            {
                this._outStockNo = value;
            }
        }

        public string InStockNo
        {
            get
            {
                return this._inStockNo;
            }
            set
            {
                this._inStockNo = value;
            }
        }
    }
}
