/*
 * Describes one shop category node that belongs to a manufacturer and a customer: its name, parent
 * id and level number, three image strings, a sort index, a creation time and a Release flag.
 * Parent holds another node's id and LevelNum holds a depth number. Nothing here checks that the
 * two agree or that the parent exists. Properties are plain field accessors.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductCategoryShopData{

        private long _id;

        private Guid _manufacturersid;

        private Guid _customerid;

        private int _affitype;

        private string _name;

        private long _parent;

        private int _levelnum;

        private string _categoryimg;

        private string _originalcategoryimg;

        private string _categoryposterimg;

        private int _orderindex;

        private DateTime _createtime;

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

        /// <summary>
        /// Backed by the field _affitype, so field-based serialization uses that name while
        /// property-based serializers use QuarazoType.
        /// </summary>
        public int QuarazoType{
            get{ return _affitype; }
            set{ _affitype = value; }
        }

        public string Name{
            get{ return _name; }
            set{ _name = value; }
        }

        public long Parent{
            get{ return _parent; }
            set{ _parent = value; }
        }

        /// <summary>
        /// Text form of Parent, recomputed on every read. It is read-only, so the only way to
        /// change it is to assign Parent.
        /// </summary>
        public string ParentStr { get => Parent.ToString(); }

        public int LevelNum{
            get{ return _levelnum; }
            set{ _levelnum = value; }
        }

        public string CategoryImg{
            get{ return _categoryimg; }
            set{ _categoryimg = value; }
        }

        public string OriginalCategoryImg{
            get{ return _originalcategoryimg; }
            set{ _originalcategoryimg = value; }
        }

        public string CategoryPosterImg{
            get{ return _categoryposterimg; }
            set{ _categoryposterimg = value; }
        }

        /// <summary>
        /// Plain int with no uniqueness check, so two nodes may share an index.
        /// </summary>
        public int OrderIndex{
            get{ return _orderindex; }
            set{ _orderindex = value; }
        }

        public DateTime CreateTime{
            get{ return _createtime; }
            set{ _createtime = value; }
        }

        public bool Release{
            get{ return _release; }
            set{ _release = value; }
        }
    }
}
