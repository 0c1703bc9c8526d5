/*
 * Describes a jump link for a product category: a numeric Type, an item id held as a string, one
 * value string, and a type name.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductCategoryJumpLink{

        private long _id;

        private int _type;

        private string _itemid;

        private string _value1;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return Id.ToString(); }
        }

        public int Type{
            get{ return _type; }
            set{ _type = value; }
        }

        public string ItemId{
            get{ return _itemid; }
            set{ _itemid = value; }
        }

        public string Value1{
            get{ return _value1; }
            set{ _value1 = value; }
        }

        /// <summary>
        /// Initialised when the object is built, so it is not null unless a caller later assigns
        /// null.
        /// </summary>
        public string TypeName { get; set; } = String.Empty;
    }
}
