/*
 * Holds one product permission rule for a manufacturer and a customer, scoped by area, level and
 * item ids, with numeric Type and PermissionType codes. Each long id has a read-only text twin
 * computed on every read. AreaName, LevelName and CustomerName are auto-properties with no field
 * above, and nothing here fills them, so they stay null until a caller sets them.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductPermissionOther{

        private Guid _id;

        private Guid _manufacturersid;

        private Guid _customerid;

        private long _areaid;

        private long _levelid;

        private long _itemid;

        private int _type;

        private int _permissiontype;

        public Guid Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public Guid ManufacturersId{
            get{ return _manufacturersid; }
            set{ _manufacturersid = value; }
        }

        public Guid CustomerId{
            get{ return _customerid; }
            set{ _customerid = value; }
        }

        public long AreaId{
            get{ return _areaid; }
            set{ _areaid = value; }
        }

        public string AreaIdStr {
            get{ return AreaId.ToString(); }
        }

        public long LevelId{
            get{ return _levelid; }
            set{ _levelid = value; }
        }

        public string LevelIdStr {
            get{ return LevelId.ToString(); }
        }

        public long ItemId{
            get{ return _itemid; }
            set{ _itemid = value; }
        }

        public string ItemIdStr {
            get{ return ItemId.ToString(); }
        }

        public int Type{
            get{ return _type; }
            set{ _type = value; }
        }

        /// <summary>
        /// A second int code kept apart from Type. The two are stored independently, and nothing
        /// here ties one to the other.
        /// </summary>
        public int PermissionType{
            get{ return _permissiontype; }
            set{ _permissiontype = value; }
        }

        public string AreaName { get; set; }

        public string LevelName { get; set; }

        public string CustomerName { get; set; }
    }
}
