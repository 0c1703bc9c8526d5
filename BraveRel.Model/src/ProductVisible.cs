/*
 * Holds one product visibility rule for a manufacturer, scoped to a customer, level, area and
 * item, with a numeric Type, a VisibleType code and a Release flag. Each long id has a read-only
 * text twin that is recomputed on every read.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductVisible{

        private long _id;

        private Guid _manufacturersid;

        private Guid _customerid;

        private long _levelid;

        private long _areaid;

        private int _type;

        private long _itemid;

        private int _visibletype;

        private bool _release;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return Id.ToString(); }
        }

        public Guid ManufacturersId{
            get{ return _manufacturersid; }
            set{ _manufacturersid = value; }
        }

        public Guid CustomerId{
            get{ return _customerid; }
            set{ _customerid = value; }
        }

        public long LevelId{
            get{ return _levelid; }
            set{ _levelid = value; }
        }

        public string LevelIdStr {
            get{ return LevelId.ToString(); }
        }

        public long AreaId{
            get{ return _areaid; }
            set{ _areaid = value; }
        }

        public string AreaIdStr {
            get{ return AreaId.ToString(); }
        }

        public int Type{
            get{ return _type; }
            set{ _type = value; }
        }

        public long ItemId{
            get{ return _itemid; }
            set{ _itemid = value; }
        }

        public string ItemIdStr {
            get{ return ItemId.ToString(); }
        }

        /// <summary>
        /// An int code with no range check, so any value is stored as given.
        /// </summary>
        public int VisibleType{
            get{ return _visibletype; }
            set{ _visibletype = value; }
        }

        public bool Release {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// CustomerName, LevelName and AreaName are auto-properties apart from the id fields.
        /// Nothing in this class fills them from the ids, so they stay null until a caller assigns
        /// them.
        /// </summary>
        public string CustomerName { get; set; }

        public string LevelName { get; set; }

        public string AreaName { get; set; }
    }
}
